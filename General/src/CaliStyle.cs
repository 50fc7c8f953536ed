namespace General
{
	/// <summary>
	/// Quantitation style: external or internal standard (cbCalcu order).
	/// </summary>
	public enum CaliStyle
	{
		ESTD,
		ISTD,
	}
}
