namespace General
{
	/// <summary>
	/// Response of a peak used for calibration; stored as a byte, so the order is fixed.
	/// </summary>
	public enum RespStyle
	{
		Area,
		LnArea,
		SqrtArea,
		Height,
	}
}
