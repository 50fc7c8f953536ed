using System;
using System.Data;

using SzIDataService.Service;
using SzIDataService.Data;
using SzUtil;

namespace SzCtrlALS10.Data
{
    /// <summary>
    /// 自动进样器参数
    /// </summary>
    [Serializable]
    public class ASmplUCData_ALS10 : BaseUCData
    {
        /// <summary>
        /// Sets infoTitle, which UpdateInfoStr uses as the heading of the summary.
        /// </summary>
        public ASmplUCData_ALS10(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            infoTitle = Lang.PS("自动进样器");
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        public SysParam sysParam { get; set; }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public override void Default()
        {
            base.Default();
            // A fresh SysParam leaves every speed at 0, so the three speeds are then set here.
            sysParam = new SysParam();
            sysParam.SpeedStart = 50;
            sysParam.SpeedKeep = 150;
            sysParam.SpeedStop = 800;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="ds"></param>
        public override void LoadUCData(DataSet ds)
        {
            // If the result is not an ASmplUCData_ALS10, the cast gives null and the next line
            // throws.
            ASmplUCData_ALS10 dufData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ASmplUCData_ALS10;
            // Takes over the loaded object's SysParam instance as it is, not a field-by-field
            // copy.
            sysParam = dufData.sysParam;
            // Rebuilt after loading so the summary shows the loaded speeds and not the earlier
            // ones.
            this.infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 参数更新
        /// </summary>
        /// <returns></returns>
        public override string UpdateInfoStr()
        {
            // Each line holds a label and a value split by "|", e.g. 启动速度|200.
            string str = "【" + infoTitle + "】\r\n";
            str += "<" + Lang.PS("系统设置") + ">\r\n";
            str += Lang.PS("启动速度") + "|" + sysParam.SpeedStart + "\r\n";
            str += Lang.PS("保持速度") + "|" + sysParam.SpeedKeep + "\r\n";
            str += Lang.PS("停止速度") + "|" + sysParam.SpeedStop + "\r\n";
            return str;
        }
    }
}
