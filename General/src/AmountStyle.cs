namespace General
{
	/// <summary>
	/// Amount axis of a calibration curve: the amount itself or its log.
	/// </summary>
	public enum AmountStyle
	{
		Origin,
		LnAmount,
	}
}
