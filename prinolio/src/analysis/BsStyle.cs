namespace prinolio.analysis
{
	/// <summary>
	/// The style of baseline calculation
	/// </summary>
	public enum BsStyle: int
	{
		/// <summary>
		/// General
		/// </summary>
		General =0,
		/// <summary>
		/// Forward horizon baseline
		/// </summary>
		ForwHorz =1,
		/// <summary>
		/// Backword horizon baseline
		/// </summary>
		BackHorz =2,
	}
}
