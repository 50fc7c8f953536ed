namespace ZenbeDorAll
{
    /// <summary>
    /// Start-up of the edition with every instrument plug-in: the base start with SysConfig_All.
    /// </summary>
    public class Work_All : ZenbeDor.Work
    {
        public Work_All(string[] args) : base(args) { }

        protected override SelbeRo.SysConfig CreateSysConfig()
        {
            return new SysConfig_All();
        }
    }
}
