/*
 * Holds the autosampler's three speeds in a SysParam: Default fills them with fixed start values,
 * and LoadUCData asks the control service to rebuild an instance from stored tables and takes its
 * speeds.
 */
using SzIDataService.Service;
using SzIDataService.Data;
using System.Data;

namespace SzCtrlALS10.Data
{
    public class ASmplUCData_ALS10 : BaseUCData
    {
        public SysParam sysParam { get; set; }

        public ASmplUCData_ALS10(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {

        }

        public override void Default()
        {
            sysParam = new SysParam();

            sysParam.SpeedStart = 50;
            sysParam.SpeedKeep = 150;
            sysParam.SpeedStop = 800;
        }

        public override void LoadUCData(DataSet ds)
        {
            // The service builds a fresh instance. Only its sysParam is kept, and infoStr is
            // rebuilt afterwards.
            ASmplUCData_ALS10 instrumentData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ASmplUCData_ALS10;

            this.sysParam = instrumentData.sysParam;

            this.infoStr = this.UpdateInfoStr();
        }
    }
}
