/*
 * Holds the settings shown for one autosampler panel as plain properties. It can fill them with
 * default values, refresh them from a DataSet, or turn them into a text summary. LoadUCData asks
 * ctrlService to build an ASmplUCData_Welratra from the tables for this name, copies every
 * property from it and then rebuilds infoStr, so the summary follows each load. Default only
 * resets the properties and leaves infoStr as it was until the next UpdateInfoStr call.
 */
using System;
using System.Data;

using SzIDataService.Service;
using SzIDataService.Data;

namespace SzCtrlWelratra.Data
{
    /// <summary>自动进样器界面数据
    /// </summary>
    public class ASmplUCData_Welratra : BaseUCData
    {
        /// <summary>
        /// Sets the summary title from SzUtil.Lang.PS; the properties keep their type defaults (0,
        /// false) until Default or LoadUCData runs.
        /// </summary>
        public ASmplUCData_Welratra(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            infoTitle = SzUtil.Lang.PS("自动进样器");
        }

        /// <summary>进样器 规格
        /// </summary>
        public Int32 SyringSpec { get; set; } //0-127,250,500,1000

        /// <summary>小瓶传感器深度
        /// </summary>
        public Int32 VialSensorDepth { get; set; } //0-254

        /// <summary>空气段
        /// </summary>
        public Single AirSegment { get; set; }

        /// <summary>液体等待时间
        /// </summary>
        public Int32 LiquidWaitTime { get; set; } //0-10

        /// <summary>转换段
        /// </summary>
        public Single TransferSegment { get; set; } //0-12.5ul

        /// <summary>额外体积
        /// </summary>
        public Single ExtraVolume { get; set; }

        /// <summary>冲击长度
        /// </summary>
        public Int32 ImpulseLength { get; set; } //0-255

        /// <summary>定量环体积
        /// </summary>
        public Int32 SampleLoopVolume { get; set; } //0-65535 ul

        /// <summary>注射类型 0-Large Syringe Pump Drive 1-Small Syringe Pump drive
        /// </summary>
        public Int32 SyringType { get; set; } //0-1

        /// <summary>使用小瓶传感器
        /// </summary>
        public Boolean UseVialSensor { get; set; }    //0-1

        /// <summary>
        /// Each default lies inside the range noted on its property: for example, SyringSpec 500 is
        /// one of the listed sizes and VialSensorDepth 20 is within 0-254.
        /// </summary>
        public override void Default()
        {
            SyringSpec = 500;
            VialSensorDepth = 20;
            AirSegment = 3;
            LiquidWaitTime = 2;
            TransferSegment = 5;
            ExtraVolume = 0;

            ImpulseLength = 1;
            SampleLoopVolume = 100;

            SyringType = 0;
            UseVialSensor = true;
        }

        public override void LoadUCData(DataSet ds)
        {
            // If the converted object is not an ASmplUCData_Welratra, the as-cast gives null and
            // the first copy below throws NullReferenceException.
            ASmplUCData_Welratra data = (ctrlService.ConvertDataTableToUCData(ds.Tables, name)) as ASmplUCData_Welratra;
            SyringSpec = data.SyringSpec;
            VialSensorDepth = data.VialSensorDepth;
            AirSegment = data.AirSegment;
            LiquidWaitTime = data.LiquidWaitTime;
            TransferSegment = data.TransferSegment;
            ExtraVolume = data.ExtraVolume;
            ImpulseLength = data.ImpulseLength;
            SampleLoopVolume = data.SampleLoopVolume;
            SyringType = data.SyringType;
            UseVialSensor = data.UseVialSensor;

            // Built after every copy, because UpdateInfoStr reads the properties just set.
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr()
        {
            // Lines take the form "label|value unit" and are joined by CRLF under the bracketed
            // title and the section header; with the defaults the depth line ends in "|20 mm".
            string str = "【" + infoTitle + "】\r\n";
            str += "<" + SzUtil.Lang.PS("系统设置") + ">\r\n";
            str += SzUtil.Lang.PS("进样器规格")+"|" + SyringSpec + "\r\n";
            str += SzUtil.Lang.PS("小瓶传感器深度")+"|" + VialSensorDepth + " mm\r\n";
            str += SzUtil.Lang.PS("空气段")+"|" + AirSegment + " mm\r\n";
            str += SzUtil.Lang.PS("液体等待时间")+"|" + LiquidWaitTime + " sec\r\n";
            str += SzUtil.Lang.PS("转换段")+"|" + TransferSegment + " ul\r\n";
            str += SzUtil.Lang.PS("额外体积")+"|" + ExtraVolume + " ul\r\n";
            str += SzUtil.Lang.PS("脉冲")+"|" + ImpulseLength + " sec\r\n";
            str += SzUtil.Lang.PS("定量环")+"|" + SampleLoopVolume + "\r\n";
            // 0 shows the first drive label; 1 and any other value show the second.
            str += SzUtil.Lang.PS("注射类型")+"|" + (SyringType == 0 ? SzUtil.Lang.PS("大驱动") : SzUtil.Lang.PS("小驱动")) + "\r\n";
            str += SzUtil.Lang.PS("使用小瓶传感器")+"|" + (UseVialSensor ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否")) + "\r\n";
            return str;
        }
    }
}
