namespace prinolio.display
{
	/// <summary>
	/// Lady-in-waiting Info Style
	/// </summary>
	public enum AuxStyle: int
	{
		/// <summary>
		/// None
		/// </summary>
		None=0,
        /// <summary>
        /// Gradient, embedded
        /// </summary>
        icGradient = 1,
        /// <summary>
        /// FlowRate, embedded
        /// </summary>
        icFlowRate = 2,
        /// <summary>
        /// Temperature, embedded
        /// </summary>
        icProgTemp = 3,
        /// <summary>
        /// Wave Length, embedded
        /// </summary>
        icProgWave = 4,
        /// <summary>
        /// Pressure vs Time
        /// </summary>
        Pressure = 5,
		/// <summary>
		/// FlowRate vs Time
		/// </summary>
		FlowRate=6,
		/// <summary>
		/// Temperature vs Time
		/// </summary>
		Temperature=7,
	}
}
