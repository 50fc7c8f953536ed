namespace SzCtrlWelratra.Win
{
    /// <summary>
    /// Holds Program Status and is used by both QPump and QSampler for two-way communication
    /// with external components
    /// </summary>
    public class ProgramStatus
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramStatus()
        {
        }
        /// <summary>
        /// Current QPump program state
        /// </summary>
        public string ProgStatus { get; set; }
        /// <summary>
        /// Current position of the running program; these values are only as current as the last
        /// update from the instrument.
        /// </summary>
        public int CurrentVial { get; set; }
        public int CurrentInjection { get; set; }
        public int CurrentWashCycle { get; set; }
        /// <summary>
        /// Times are floats so fractional values carry through unrounded between the program and
        /// external components.
        /// </summary>
        public float CurrentAnalysisTime { get; set; }
        public float CurrentWaitTime { get; set; }
    }
}
