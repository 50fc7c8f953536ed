/*
 * Holds the autosampler settings of one named control and turns them into display text. Default
 * fills a fresh SysParam with fixed values. LoadUCData has ctrlService rebuild an instance from a
 * DataSet, copies that instance's settings into its own new SysParam, then refreshes infoStr.
 * UpdateInfoStr reads only sysParam, so it must run after Default or LoadUCData has set it.
 */
using System;
using SzIDataService.Service;
using SzIDataService.Data;
using System.Data;
using SzDataService.Util;
using SzUtil;

namespace SzCtrlSpark.Data
{
    public class ASmplUCData_Spark : BaseUCData
    {
        public ASmplUCData_Spark(ICtrlService ctrlService, String name)
            : base(ctrlService, name)
        {
            // infoTitle is set once here and becomes the bracketed header line of UpdateInfoStr.
            infoTitle = Lang.PS("自动进样器");
        }

        public SysParam sysParam
        {
            get;
            set;
        }

        public override void Default()
        {
            // A new object is assigned, so a SysParam obtained earlier from this instance keeps
            // its old values.
            sysParam = new SysParam();
            sysParam.LoopVolume = 100;
            sysParam.SyringeVolume = 500;
            sysParam.IsTrayCoolingHeaterOn = false;
            sysParam.InjectionMode = 1;
            sysParam.SampleNeedleHeight = 2;
            sysParam.SyringeSpeed = 1;
            sysParam.UseAirSegment = false;
            sysParam.UseHeadSpacePressure = false;
        }

        public override void LoadUCData(DataSet ds)
        {
            // ConvertDataTableToUCData is given ds.Tables and this instance's name, and its result
            // is cast to this class.
            ASmplUCData_Spark data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ASmplUCData_Spark;

            // Fields are copied one by one into a new SysParam, so this instance does not share
            // the converted instance's SysParam object.
            sysParam = new SysParam();
            sysParam.LoopVolume = data.sysParam.LoopVolume;
            sysParam.SyringeVolume = data.sysParam.SyringeVolume;
            sysParam.IsTrayCoolingHeaterOn = data.sysParam.IsTrayCoolingHeaterOn;
            sysParam.InjectionMode = data.sysParam.InjectionMode;
            sysParam.SampleNeedleHeight = data.sysParam.SampleNeedleHeight;
            sysParam.SyringeSpeed = data.sysParam.SyringeSpeed;
            sysParam.UseAirSegment = data.sysParam.UseAirSegment;
            sysParam.UseHeadSpacePressure = data.sysParam.UseHeadSpacePressure;

            // The text is rebuilt only after every field is copied, so it shows the loaded values.
            infoStr = UpdateInfoStr();
        }

        public override String UpdateInfoStr()
        {
            String dispStr = "【" + infoTitle + "】\r\n";            
            dispStr+= "<" + Lang.PS("系统设置") + ">\r\n";
            // Each line is a label, a '|' separator, then the value. A unit such as [ul] goes
            // after the label, while " mm" goes after the value.
            dispStr += Lang.PS("进样环体积") + "[ul]|" + sysParam.LoopVolume + "\r\n";
            dispStr += Lang.PS("进样深度") + "|" + sysParam.SampleNeedleHeight + " mm\r\n";
            dispStr += Lang.PS("注射器体积") + "[ul]|" + sysParam.SyringeVolume + "\r\n";
            // Speed 1 shows low and 2 shows normal. Any other number shows high, so 0 and 3 both
            // read as high.
            dispStr += Lang.PS("注射速度") + "|" + ((sysParam.SyringeSpeed == 1) ? Lang.PS("低") : (sysParam.SyringeSpeed == 2)? Lang.PS("正常") : Lang.PS("高")) + "\r\n";
            // Mode 1 shows partial, 2 shows full loop and 3 shows no-loss. Any other value,
            // including 0, shows none.
            dispStr += Lang.PS("进样模式") + "|" + ((sysParam.InjectionMode == 1) ? Lang.PS("部分进样") : (sysParam.InjectionMode == 2) ? Lang.PS("满环进样") : (sysParam.InjectionMode == 3) ? Lang.PS("无损进样"): Lang.PS("无")) + "\r\n";
            dispStr += Lang.PS("盘制冷制热") + "|" + ((sysParam.IsTrayCoolingHeaterOn) ? Lang.PS("开") : Lang.PS("关")) + "\r\n";
            dispStr += Lang.PS("空气段") + "|" + ((sysParam.UseAirSegment) ? Lang.PS("使用") : Lang.PS("无")) + "\r\n";               
            dispStr += Lang.PS("顶空压力") + "|" + ((sysParam.UseHeadSpacePressure) ? Lang.PS("使用") : Lang.PS("无")) + "\r\n";

            return dispStr;
        }
    }
}
