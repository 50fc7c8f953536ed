namespace General
{
	/// <summary>
	/// How a new injection of a level recalibrates it: keep the first, replace, or average all.
	/// </summary>
	public enum RecaliMode
	{
		None,
		Replace,
		Average,
	}
}
