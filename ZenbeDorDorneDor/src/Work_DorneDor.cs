namespace ZenbeDorDorneDor
{
    /// <summary>
    /// Start-up of the DorneDor edition: the base start with SysConfig_DorneDor.
    /// </summary>
    public class Work_DorneDor : ZenbeDor.Work
    {
        public Work_DorneDor(string[] args) : base(args) { }

        protected override SelbeRo.SysConfig CreateSysConfig()
        {
            return new SysConfig_DorneDor();
        }
    }
}
