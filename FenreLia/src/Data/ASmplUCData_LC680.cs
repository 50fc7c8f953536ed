/*
 * Keeps an autosampler's method settings and turns them into display text. ASmplUCData_LC680 owns
 * a SysBean, an AdvBean, two wash values and a list of MoveMixBean steps. Default fills all of
 * these with fresh objects. LoadUCData replaces them with the fields of an instance that
 * ctrlService builds from a DataSet, then rebuilds infoStr. UpdateInfoStr reads both beans and
 * asks each step for its own line, so changed fields show up on its next run.
 */
using System;
using System.Collections.Generic;

using SzIDataService.Service;
using SzIDataService.Data;
using SzUtil;

namespace FenreLia.Data
{
    public class ASmplUCData_LC680 : BaseUCData
    {
        public ASmplUCData_LC680(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
            infoTitle = Lang.PS("自动进样器");
        }

        public SysBean Sys { get; set; }
        public AdvBean Adv { get; set; }

        public int WashVolume { get; set; }
        public int WashPumpSec { get; set; }

        public List<MoveMixBean> MoveMixList { get; set; }

        /// <summary>
        /// Calls base.Default first, then gives each bean a new instance set to its own defaults,
        /// so no object from before the reset stays shared; MoveMixList starts empty rather than
        /// null.
        /// </summary>
        public override void Default()
        {
            base.Default();

            Sys = new SysBean();
            Sys.Default();

            Adv = new AdvBean();
            Adv.Default();

            WashVolume = 200;
            WashPumpSec = 10;

            MoveMixList = new List<MoveMixBean>();
        }

        /// <summary>
        /// The converted object only carries values: its bean and list references are taken over as
        /// they are. Because of the 'as' cast, a conversion result of another type makes the reads
        /// below throw NullReferenceException. infoStr is rebuilt last so it shows the loaded
        /// values.
        /// </summary>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            ASmplUCData_LC680 chro = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ASmplUCData_LC680;

            Sys = chro.Sys;
            Adv = chro.Adv;

            WashPumpSec = chro.WashPumpSec;
            WashVolume = chro.WashVolume;

            MoveMixList = chro.MoveMixList;

            infoStr = UpdateInfoStr();

        }

        /// <summary>
        /// Builds CRLF-separated lines of the form label|value, with any unit in square brackets
        /// after the label, under a 【title】 line and a &lt;section&gt; line. A null bean prints one
        /// Lang.PS("无") line in its place. A null or empty MoveMixList leaves only the list header.
        /// With SysBean defaults the system block ends in |20, |250 and |1.
        /// </summary>
        public override string UpdateInfoStr()
        {
            string s = "【" + infoTitle + "】\r\n";

            s += "<" + Lang.PS("方法设置") + ">\r\n";
            s += Lang.PS("系统设置") + ":\r\n";
            if (Sys != null)
            {
                s += Lang.PS("定量环规格") + "[ul]|" + Sys.RingSpec + "\r\n";
                s += Lang.PS("注射泵规格") + "[ul]|" + Sys.PumpSpec + "\r\n";
                s += Lang.PS("清洗槽个数") + "|" + Sys.CleanNum + "\r\n";
            }
            else
            {
                s += Lang.PS("无") + "\r\n";
            }

            s += Lang.PS("高级设置") + ":\r\n";
            if (Adv != null)
            {
                s += Lang.PS("机械臂X轴速度") + "[ul]|" + Adv.XSpeed + "\r\n";
                s += Lang.PS("机械臂Y轴速度") + "[ul]|" + Adv.YSpeed + "\r\n";
                s += Lang.PS("机械臂Z轴速度") + "[ul]|" + Adv.ZSpeed + "\r\n";
                s += Lang.PS("延时时间") + "[s]|" + Adv.Delay + "\r\n";
                s += Lang.PS("空气间隙") + "[ul]|" + Adv.AirGap + "\r\n";

                s += Lang.PS("进样补偿体积") + "[ul]|" + Adv.BC + "\r\n";
                s += Lang.PS("取样时针距瓶底距离") + "[mm]|" + Adv.BDis + "\r\n";
                s += Lang.PS("清洗速度") + "[ul]|" + Adv.Wash + "\r\n";
                s += Lang.PS("进样速度") + "[ul]|" + Adv.Inject + "\r\n";
            }
            else
            {
                s += Lang.PS("无") + "\r\n";
            }

            s += Lang.PS("移液") + "/" + Lang.PS("混匀") + ":\r\n";
            if (MoveMixList != null && MoveMixList.Count > 0)
            {
                for (int i = 0; i < MoveMixList.Count; i++)
                {
                    s += MoveMixList[i].ToString() + "\r\n";
                }
            }

            return s;
        }
    }

    public class SysBean
    {
        public int RingSpec { get; set; }
        public int PumpSpec { get; set; }
        public int CleanNum { get; set; }

        public void Default()
        {
            RingSpec = 20;
            PumpSpec = 250;
            CleanNum = 1;
        }
    }

    /// <summary>
    /// The three axis speeds are codes 0 to 2, not amounts. Wash, Inject and Drain are levels,
    /// shown by their Str properties with a Lang.PS("档") suffix.
    /// </summary>
    public class AdvBean
    {
        public int XSpeed { get; set; }
        public int YSpeed { get; set; }
        public int ZSpeed { get; set; }
        public int Delay { get; set; }
        public int AirGap { get; set; }
        public int BC { get; set; }
        public int BDis { get; set; }
        public int Wash { get; set; }
        public int Inject { get; set; }
        public int Drain { get; set; }

        /// <summary>
        /// Codes 0, 1 and 2 map to three labels, and any other code gives an empty string;
        /// YSpeedStr and ZSpeedStr use the same mapping.
        /// </summary>
        public string XSpeedStr
        {
            get
            {
                if (XSpeed == 0) return Lang.PS("低速");
                if (XSpeed == 1) return Lang.PS("中速");
                if (XSpeed == 2) return Lang.PS("高速");
                return "";
            }
        }

        public string YSpeedStr
        {
            get
            {
                if (YSpeed == 0) return Lang.PS("低速");
                if (YSpeed == 1) return Lang.PS("中速");
                if (YSpeed == 2) return Lang.PS("高速");
                return "";
            }
        }

        public string ZSpeedStr
        {
            get
            {
                if (ZSpeed == 0) return Lang.PS("低速");
                if (ZSpeed == 1) return Lang.PS("中速");
                if (ZSpeed == 2) return Lang.PS("高速");
                return "";
            }
        }

        /// <summary>
        /// Appends the level suffix to the number, so the default Wash of 8 gives "8" followed by
        /// the suffix.
        /// </summary>
        public string WashStr
        {
            get
            {
                return Wash + Lang.PS("档");
            }
        }

        public string InjectStr
        {
            get
            {
                return Inject + Lang.PS("档");
            }
        }

        public string DrainStr
        {
            get
            {
                return Drain + Lang.PS("档");
            }
        }

        /// <summary>
        /// Every axis starts at code 2, the last of the three speed labels, and Drain starts two
        /// levels above Wash and Inject (10 against 8).
        /// </summary>
        public void Default()
        {
            XSpeed = 2;
            YSpeed = 2;
            ZSpeed = 2;
            Delay = 1;
            AirGap = 0;

            BC = 0;
            BDis = 2;
            Wash = 8;
            Inject = 8;
            Drain = 10;
        }
    }

    /// <summary>
    /// One step of the move/mix list. Type selects which fields apply: the Mv group for 0, the Mx
    /// group for 1, and WtWaitTimeMin for a wait.
    /// </summary>
    public class MoveMixBean
    {
        public MoveMixBean() { }

        public int Type { get; set; }
        /// <summary>
        /// Any Type other than 0 or 1 gets the wait label here.
        /// </summary>
        public string TypeStr
        {
            get
            {
                if (Type == 0) return Lang.PS("移液");
                if (Type == 1) return Lang.PS("混匀");
                return Lang.PS("等待");
            }
        }

        //移液参数
        public string MvCur { get; set; }
        public bool MvCurWashP { get; set; }//true时液位置改为清洗液瓶
        public int MvInLiquidVolume { get; set; }//ul
        public int MvInLiquidSpeed { get; set; }
        public string MvTar { get; set; }
        public int MvOutLiquidVolume { get; set; }
        public int MvOutLiquidSpeed { get; set; }
        public bool MvNeedWash { get; set; }//是否需要清洗
        public int MvWashVolume { get; set; }
        public int MvPump { get; set; }
        public int MvAirGap { get; set; }//空气间隙
        public int MvDelayTime { get; set; }//延时时间

        //混匀参数
        public string MxTar { get; set; }
        public int MxInLiquidVolume { get; set; }//ul
        public int MxInLiquidSpeed { get; set; }
        public int MxOutLiquidSpeed { get; set; }
        public bool MxNeedWash { get; set; }
        public int MxWashVolume { get; set; }
        public int MxPump { get; set; }
        public int MxDelayTime { get; set; }
        public int MxCount { get; set; }//次数
        public int MxAirGap { get; set; }

        //等待参数
        public float WtWaitTimeMin { get; set; }//等待时间 min

        /// <summary>
        /// Sets every parameter group at once but leaves Type untouched, so a new step that only
        /// calls Default stays at 0, a move step.
        /// </summary>
        public void Default()
        {
            MvCur = "L-A1";
            MvCurWashP = false;
            MvInLiquidVolume = 100;
            MvInLiquidSpeed = 6;
            MvTar = "R-A1";
            MvOutLiquidVolume = 100;
            MvOutLiquidSpeed = 6;
            MvNeedWash = false;
            MvWashVolume = 500;
            MvPump = 5;
            MvAirGap = 0;
            MvDelayTime = 5;
            MxTar = "R-A1";
            MxInLiquidVolume = 100;
            MxInLiquidSpeed = 6;
            MxOutLiquidSpeed = 6;
            MxNeedWash = false;
            MxWashVolume = 500;
            MxPump = 5;
            MxDelayTime = 5;
            MxCount = 2;
            MxAirGap = 0;
            WtWaitTimeMin = 2.6f;
        }

        /// <summary>
        /// A Type outside 0 to 2 falls back to object.ToString, which returns the full type name.
        /// </summary>
        public override string ToString()
        {
            if (Type == 0) return ToMvString();
            if (Type == 1) return ToMxString();
            if (Type == 2) return ToWtString();

            return base.ToString();
        }

        /// <summary>
        /// Builds one space-separated line of label:value pairs. When MvCurWashP is true, the
        /// source shows the wash-liquid label in place of MvCur. Wash volume and pump time appear
        /// only when MvNeedWash is true.
        /// </summary>
        public string ToMvString()
        {
            string s = Lang.PS("原液位置") + ":" + (MvCurWashP ? Lang.PS("清洗液") : MvCur) + " ";
            s += Lang.PS("吸液速度") + ":" + MvInLiquidSpeed + Lang.PS("档") + " ";
            s += Lang.PS("吸液体积") + ":" + MvInLiquidVolume + "ul "; ;
            s += Lang.PS("目标液位置") + ":" + MvTar + " ";
            s += Lang.PS("排液速度") + ":" + MvOutLiquidSpeed + Lang.PS("档") + " ";
            s += Lang.PS("排液体积") + ":" + MvOutLiquidVolume + "ul "; ;
            s += Lang.PS("清洗") + ":" + (MvNeedWash ? Lang.PS("是") : Lang.PS("否")) + " ";
            if (MvNeedWash)
            {
                s += Lang.PS("清洗体积") + ":" + MvWashVolume + "ul "; ;
                s += Lang.PS("气泵动作时间") + ":" + MvPump + "s "; ;
            }
            s += Lang.PS("延时时间") + ":" + MvDelayTime + "s "; ;
            s += Lang.PS("空气间隙") + ":" + MvAirGap + "ul "; ;

            return s;
        }

        /// <summary>
        /// Uses the same layout as ToMvString for the mix fields, with no source position and no
        /// dispense volume.
        /// </summary>
        public string ToMxString()
        {
            string s = Lang.PS("目标液位置") + ":" + MxTar + " ";
            s += Lang.PS("吸液速度") + ":" + MxInLiquidSpeed + Lang.PS("档") + " ";
            s += Lang.PS("吸液体积") + ":" + MxInLiquidVolume + "ul "; ;
            s += Lang.PS("排液速度") + ":" + MxOutLiquidSpeed + Lang.PS("档") + " ";
            s += Lang.PS("清洗") + ":" + (MxNeedWash ? Lang.PS("是") : Lang.PS("否")) + " ";
            if (MxNeedWash)
            {
                s += Lang.PS("清洗体积") + ":" + MxWashVolume + "ul "; ;
                s += Lang.PS("气泵动作时间") + ":" + MxPump + "s "; ;
            }
            s += Lang.PS("次数") + ":" + MxCount + "s "; ;
            s += Lang.PS("延时时间") + ":" + MxDelayTime + "s "; ;
            s += Lang.PS("空气间隙") + ":" + MxAirGap + "ul "; ;

            return s;
        }

        /// <summary>
        /// The float is appended using the current culture's format, so the default 2.6 gives
        /// "2.6min " where the decimal separator is a dot.
        /// </summary>
        public string ToWtString()
        {
            string s = Lang.PS("等待时间") + ":" + WtWaitTimeMin + "min ";

            return s;
        }
    }
}
