namespace SzCtrlWelratra.Win
{
    /// <summary>
    /// This structure contains the parameters contained in a method
    /// </summary>
    public class Method
    {
        /// <summary>
        /// Program Number
        /// </summary>
        public int ProgNumber { get; set; }
        /// <summary>
        /// Volume of sample to inject
        /// </summary>
        public float InjectionVolume { get; set; }
        /// <summary>
        /// Wash program to use after injection 
        /// </summary>
        public string WashProgram { get; set; }
        /// <summary>
        /// Wait and analysis times are floats, matching the current-time fields in ProgramStatus
        /// that report progress against them.
        /// </summary>
        public float WaitTime { get; set; }
        public float AnalysisTime { get; set; }
        /// <summary>
        ///INJECT: Injection from bottle to needle port depth in millimeters
        /// External program sets injection volume and the sampler sets this depth
        /// </summary>
        public int DepthNI { get; set; }
        /// <summary>
        /// INJECT: Injection from bottle to syringe depth in millimeters
        /// External program sets injection volume and the sampler sets this depth
        /// </summary>
        public int DepthNA { get; set; }
        /// <summary>
        /// INJECT: Syringe speed (from bottle to needle port)
        /// External program sets sets this speed
        /// </summary>
        public int SyringeSpeedSample { get; set; }
        /// <summary>
        /// WASH: Syringe speed (wash cycle)
        /// External program sets sets this speed
        /// </summary>
        public int SyringeSpeedWash { get; set; }
    }

    /// <summary>
    /// This structure contains the parameters contained in the QSampler.ini file
    /// </summary>
    public class DefaultParam
    {
        /// <summary>
        /// X and Y values are separate axes; the shown code places no range limits on any of these
        /// values.
        /// </summary>
        public int XAcc { get; set; }
        public int YAcc { get; set; }
        public int XSpeed { get; set; }
        public int YSpeed { get; set; }
        public int XMax { get; set; }
        public int YMax { get; set; }
        /// <summary>
        /// AN and IN pairs mirror the DepthNA and DepthNI needle settings in Method, as
        /// acceleration and speed values.
        /// </summary>
        public int ANAcc { get; set; }
        public int INAcc { get; set; }
        public int ANSpeed { get; set; }
        public int INSpeed { get; set; }
        /// <summary>
        /// Method-prefixed values fill the needle depths and syringe speeds of a Method when the
        /// external program does not set them.
        /// </summary>
        public int MethodANeedle { get; set; }
        public int MethodINeedle { get; set; }
        public int MethodISpeed { get; set; }
        public int MethodWSpeed { get; set; }
        public int IPortANeedle { get; set; }
        public int IPortINeedle { get; set; }
        public int WPortANeedle { get; set; }
        public int WPortINeedle { get; set; }
    }

    /// <summary>
    /// This structure contains the sampler system parameters
    /// </summary>
    public class SysParam
    {
        /// <summary>
        /// Syringe Specification
        /// </summary>
        public int SyringSpec { get; set; }
        /// <summary>
        /// Vial Sensor Depth
        /// </summary>
        public int VialSensorDepth { get; set; }
        /// <summary>
        /// Air, transfer and extra volumes are floats while the sample loop volume is an int, so
        /// volume arithmetic between them mixes types.
        /// </summary>
        public  float AirSegment { get; set; }
        public int LiquidWaitTime { get; set; }
        public  float TransferSegment { get; set; }
        public  float ExtraVolume { get; set; }
        public int ImpulseLength { get; set; }
        public  int SampleLoopVolume { get; set; }
        /// <summary>
        /// Syringe Type
        /// </summary>
        public int SyringType { get; set; }
        /// <summary>
        /// This flag and VialSensorDepth are independent properties; nothing here ties one to the
        /// other.
        /// </summary>
        public bool UseVialSensor { get; set; }
    }

    /// <summary>
    /// This structure contains the pump correction parameters
    /// </summary>
    public class QPumpParams
    {
        /// <summary>
        /// Four pump flow-correction coefficients; all default to zero when an instance is created.
        /// </summary>
        public float CorrA { get; set; }
        public float CorrB { get; set; }
        public float CorrC { get; set; }
        public float CorrD { get; set; }
    }
}
