/*
 * Instrument manager that keeps the base construction as is and changes only the data sampling
 * control: each call to CreateDataSampleUC yields a new DataSampleUC_DorneDor.
 */
using System.Windows.Forms;
using log4net;
using SzIDataService.Service;
using SelbeRo.Common;
using SelbeRo.UserCtrls;
using SelbeRo.Manage;
using ZenbeDorAll;
using ZenbeDorDorneDor;
using ZenbeDorDorneDor.UserCtrls;

namespace ZenbeDorDorneDor.Manage
{
    public class InstruManage_DorneDor : InstruManage_All
    {
        public InstruManage_DorneDor(MyInstru instru, ConfigManage configManage) : base(instru, configManage)
        {
        }

        public override DataSampleUC CreateDataSampleUC()
        {
            return new DataSampleUC_DorneDor();
        }
    }
}
