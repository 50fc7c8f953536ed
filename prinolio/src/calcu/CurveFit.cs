namespace prinolio.calcu
{
	/// <summary>
	/// Style of curve fitting
	/// </summary>
	public enum CurveFit: int
	{
		/// <summary>
		/// No interoperability
		/// </summary>
		Free=0,
		/// <summary>
		/// Full interoperability
		/// </summary>
		PtToPt=1,
		/// <summary>
		/// Least squares method
		/// </summary>
		Linear=2,
		/// <summary>
		/// Quadratic least squares method
		/// </summary>
		Quadratic=3,
		/// <summary>
		/// Cubic least squares method
		/// </summary>
		Cubic=4,
	}
}
