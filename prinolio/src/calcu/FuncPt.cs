namespace prinolio.calcu
{
	/// <summary>
	/// One calibration point: x = amount, y = response. A struct, so a level's points need no new.
	/// </summary>
	public struct FuncPt
	{
		public float amountF;
		public float responseF;

		/// <summary>
		/// A zeroed (or not finite) point is not used.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return amountF != 0 && responseF != 0 &&
					!float.IsNaN(amountF) && !float.IsInfinity(amountF) &&
					!float.IsNaN(responseF) && !float.IsInfinity(responseF);
			}
		}
	}
}
