namespace ZenbeDorDorneDor.UserCtrls
{
    /// <summary>
    /// Data-sampling panel of this edition's instruments (InstruManage_DorneDor.CreateDataSampleUC).
    /// </summary>
    public class DataSampleUC_DorneDor : SelbeRo.UserCtrls.DataSampleUC
    {
        public DataSampleUC_DorneDor() { }
    }
}
