namespace General
{
	/// <summary>
	/// Called when MyCDF.ApplyChromMethod has finished in the background.
	/// </summary>
	public delegate void ApplyMethodFinishHandler(MyCDF cdf);
}
