/*
 * Holds the autosampler's system settings for one named module and turns them into a labelled text
 * summary. ASmplUCData_Clarus owns one SysInfo. Default gives it fixed starting values. LoadUCData
 * asks the control service to build a fresh instance from the DataSet's tables, takes that
 * instance's SysInfo and then rebuilds infoStr. SysInfo.UpdateInfoStr writes one "label|value"
 * line per setting under a "<...>" heading, and the outer UpdateInfoStr puts a "【title】" line
 * before them.
 */
using System.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/ASmplClarus
 * 创建日期: 20190620
 * 功能描述: 自动进样器模块功能界面数据管理类
 */

namespace TalmeTec.Data
{
    public class ASmplUCData_Clarus: BaseUCData
    {
        /// <summary>
        /// Replaced as a whole by Default and by LoadUCData, never edited field by field here.
        /// UpdateInfoStr reads it without a null check, so it must be set first.
        /// </summary>
        public SysInfo SysInfo { get; set; }
        
        public ASmplUCData_Clarus(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
            this.infoTitle = Lang.PS("自动进样器");
        }

        public override void Default()
        {
            this.SysInfo = new SysInfo();
            this.SysInfo.Default();
        }

        public override void LoadUCData(DataSet ds)
        {
            // The converter gets every table plus this module's name and picks its own table by
            // name. If it returns null or another type, the cast gives null and the next line
            // throws NullReferenceException.
            ASmplUCData_Clarus ucdata = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ASmplUCData_Clarus;

            this.SysInfo = ucdata.SysInfo;
            
            // infoStr is rebuilt only after SysInfo is swapped, so the cached summary shows the
            // loaded values.
            infoStr = this.UpdateInfoStr();
        }

        public override string UpdateInfoStr()
        {
            var info = "【" + this.infoTitle + "】\r\n";
            info += this.SysInfo.UpdateInfoStr();
            return info;
        }
    }

    /// <summary>
    /// 系统参数设置
    /// </summary>
    public class SysInfo
    {
        /// <summary>
        /// 注射器体积
        /// 值-uL
        /// </summary>
        public float SyringCapacity { get; set; }

        /// <summary>
        /// 进样速度
        /// </summary>
        public int InjectionSpeed { get; set; }

        /// <summary>
        /// 进样前抽取样品次数
        /// </summary>
        public int SamplePumps { get; set; }

        /// <summary>
        /// 延迟
        /// </summary>
        public int ViscosityDelay { get; set; }

        /// <summary>
        /// Selectable syringe volumes in uL. The value 5 set by Default is one of them.
        /// </summary>
        public float[] SyringCapacityItems = new float[] { 0.5f, 5f, 50f };
        /// <summary>
        /// 进样速度Cfg_
        /// </summary>
        public static string[] InjectionSpeedItems = new[] { Lang.PS("正常"), Lang.PS("慢"), Lang.PS("快") };
        /// <summary>
        /// 进样速度Inst_
        /// </summary>
        public static string[] InjectionSpeedItemsV = new[] { "NORM", "ONCOL", "FAST" };

        public SysInfo()
        { }

        public void Default()
        {
            SyringCapacity = 5f;
            // InjectionSpeed is an index, not a speed. With 1, the summary shows the second entry
            // of InjectionSpeedItems; the matching instrument code is "ONCOL" in
            // InjectionSpeedItemsV.
            InjectionSpeed = 1;
            SamplePumps = 6;
            ViscosityDelay = 0;
        }

        public string UpdateInfoStr()
        {
            var info = "<" + Lang.PS("系统设置") + ">\r\n";
            info += Lang.PS("注射器体积") + "|" + SyringCapacity + " uL\r\n";
            // InjectionSpeedItems and InjectionSpeedItemsV line up by index, so an index must stay
            // within 0..2 for both. Any other value throws IndexOutOfRangeException here.
            info += Lang.PS("进样速度") + "|" + InjectionSpeedItems[InjectionSpeed] + "\r\n";
            info += Lang.PS("进样前抽取样品次数") + "|" + SamplePumps + "\r\n";
            info += Lang.PS("粘度延迟") + "|" + ViscosityDelay + "\r\n";
            return info;
        }
    }
}
