/*
 * Encodes commands for a sample-handling device into length-prefixed JSON frames and decodes the
 * device's frames back into typed data and delegate calls. Each Smpl* builder fills a JSON
 * payload, often through a nested data class's ConvertTo* helper. DataTrim then wraps that payload
 * with cmd, index and time fields behind a four-byte length. Incoming bytes go to Resolve, which
 * keeps partial frames in instance fields across calls and passes each complete JSON text to
 * SmplResolveData. That method switches on the cmd value, builds the nested data objects, raises
 * the matching On* delegate and reports a log line through OnResolveDataStr.
 */
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SzUtil;

namespace FenreLia
{
    /// <summary>
    /// LC680的ASmpl协议
    /// </summary>
    public class Protocol_LC680_ASmpl : SelbeRo.Common.Protocol
    {
        #region 日志
        /// <summary>
        /// Logger shared by all instances. LogInfo writes successful parses at debug level, and the
        /// catch in SmplResolveData writes failures and their stack traces at error level.
        /// </summary>
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region 枚举
        /// <summary>
        /// 执行状态
        /// </summary>
        public enum ActionStates
        {
            /// <summary>
            /// 准备
            /// </summary>
            PREPARE = 0,
            /// <summary>
            /// 采集数据
            /// </summary>
            DATA,
            /// <summary>
            /// 进样
            /// </summary>
            SAMPLE,
            /// <summary>
            /// 清洗
            /// </summary>
            CLEAN,
            /// <summary>
            /// 移液
            /// </summary>
            MOVE,
            /// <summary>
            /// 混匀
            /// </summary>
            MIX,
            /// <summary>
            /// 等待
            /// </summary>
            WAIT,
        }

        #endregion

        #region 内部类

        /// <summary>
        /// 进样数据
        /// </summary>
        public class InjectListData
        {
            /// <summary>
            /// Leaves every int property at 0 and Pos null until the setters are used.
            /// </summary>
            public InjectListData() { }

            /// <summary>
            /// The argument order follows the wire layout. The first four values feed
            /// ConvertToContent, the next five feed ConvertToMethod, and Pos and Id come last as
            /// separate keys of the injectList entry.
            /// </summary>
            public InjectListData(
                int injMode, int injVolume, int injNum, int analyTimeSec, int prePumpSec, int preWashVolume, int aftPumpSec, int aftWashVolume, int smpWashVolume,string pos,int id)
            {
                this.InjMode = injMode;
                this.InjVolume = injVolume;
                this.InjNum = injNum;
                this.AnalyTimeSec = analyTimeSec;
                this.PrePumpSec = prePumpSec;
                this.PreWashVolume = preWashVolume;
                this.AftPumpSec = aftPumpSec;
                this.AftWashVolume = aftWashVolume;
                this.SmpWashVolume = smpWashVolume;
                this.Pos = pos;
                this.Id = id;
            }

            /// <summary>
            /// 进样模式
            /// </summary>
            public int InjMode { get; set; }
            /// <summary>
            /// 进样体积
            /// </summary>
            public int InjVolume { get; set; }
            /// <summary>
            /// 进样次数
            /// </summary>
            public int InjNum { get; set; }
            /// <summary>
            /// 采集时间
            /// </summary>
            public int AnalyTimeSec { get; set; }
            /// <summary>
            /// 进样前注射泵时间
            /// </summary>
            public int PrePumpSec { get; set; }
            /// <summary>
            /// 进样前洗针
            /// </summary>
            public int PreWashVolume { get; set; }
            /// <summary>
            /// 进样后注射泵时间
            /// </summary>
            public int AftPumpSec { get; set; }
            /// <summary>
            /// 进样后洗针
            /// </summary>
            public int AftWashVolume { get; set; }
            /// <summary>
            /// 预清洗量
            /// </summary>
            public int SmpWashVolume { get; set; }
            /// <summary>
            /// 进样样品位置             
            /// </summary>
            public string Pos { get; set; }
            /// <summary>
            /// ID
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Builds the content array of one injectList entry. It is positional with no keys, so
            /// the order mode, volume, count, acquisition time must not change.
            /// </summary>
            public JArray ConvertToContent()
            {
                return new JArray() { this.InjMode, this.InjVolume, this.InjNum, this.AnalyTimeSec };
            }

            public JArray ConvertToMethod()
            {
                // The method array is positional with eight slots. Zero-based slots 4, 5 and 7 are
                // always 0, and SmpWashVolume sits in slot 6. Example: PrePumpSec 6, PreWashVolume
                // 3, AftPumpSec 6, AftWashVolume 3 and SmpWashVolume 5 give [6,3,6,3,0,0,5,0], the
                // array shown in the injectList sample below.
                return new JArray() { this.PrePumpSec, this.PreWashVolume, this.AftPumpSec, this.AftWashVolume, 0, 0, this.SmpWashVolume, 0 };
            }
        }

        /// <summary>
        /// 高级设置数据
        /// </summary>
        public class AdvSetData
        {
            /// <summary>
            /// SmplResolveData builds this from an advSet frame, and SmplSetAdvSet reads it back
            /// field by field. The same ten values therefore make the round trip under the keys x,
            /// y, z, delay, airGap, bc, bDis, wash, inject and drain.
            /// </summary>
            public AdvSetData(int x, int y, int z, int delay, int airGap, int bc, int bDis, int wash, int inject, int drain)
            {
                this.X = x;
                this.Y = y;
                this.Z = z;
                this.Delay = delay;
                this.AirGap = airGap;
                this.BC = bc;
                this.BDis = bDis;
                this.Wash = wash;
                this.Inject = inject;
                this.Drain = drain;
            }
            /// <summary>
            /// X轴速度
            /// </summary>
            public int X { get; set; }
            /// <summary>
            /// Y轴速度
            /// </summary>
            public int Y { get; set; }
            /// <summary>
            /// Z轴速度
            /// </summary>
            public int Z { get; set; }
            /// <summary>
            /// 注射泵动作间隔时间
            /// </summary>
            public int Delay { get; set; }
            /// <summary>
            /// 空气段体积
            /// </summary>
            public int AirGap { get; set; }
            /// <summary>
            /// 蠕动泵速度
            /// </summary>
            public int BC { get; set; }
            /// <summary>
            /// 少量稀释流速
            /// </summary>
            public int BDis { get; set; }
            /// <summary>
            /// 清洗泵速度
            /// </summary>
            public int Wash { get; set; }
            /// <summary>
            /// 进样速度
            /// </summary>
            public int Inject { get; set; }
            /// <summary>
            /// 废液泵速度
            /// </summary>
            public int Drain { get; set; }

            public string XStr
            {
                get
                {
                    // Maps speed code 0, 1 or 2 to the Lang.PS text for low, medium or high speed.
                    // Any other code, negative included, yields an empty string rather than an
                    // error.
                    switch (this.X)
                    {
                        case 0: return Lang.PS("低速");
                        case 1: return Lang.PS("中速");
                        case 2: return Lang.PS("高速");
                        default: return "";
                    }
                }
            }

            public string YStr
            {
                get
                {
                    // Same three-way mapping as XStr, applied to the Y value; unknown codes give
                    // an empty string.
                    switch (this.Y)
                    {
                        case 0: return Lang.PS("低速");
                        case 1: return Lang.PS("中速");
                        case 2: return Lang.PS("高速");
                        default: return "";
                    }
                }
            }

            public string ZStr
            {
                get
                {
                    // Same three-way mapping as XStr, applied to the Z value; unknown codes give
                    // an empty string.
                    switch (this.Z)
                    {
                        case 0: return Lang.PS("低速");
                        case 1: return Lang.PS("中速");
                        case 2: return Lang.PS("高速");
                        default: return "";
                    }
                }
            }

            public string WashStr
            {
                get
                {
                    // Appends the Lang.PS unit text to the raw number with no range check. For
                    // example, Wash = 3 gives "3" followed by that text.
                    return this.Wash + Lang.PS("档");
                }
            }

            public string InjectStr
            {
                get
                {
                    // Same number-plus-unit format as WashStr, built from Inject.
                    return this.Inject + Lang.PS("档");
                }
            }

            public string DrainStr
            {
                get
                {
                    // Same number-plus-unit format as WashStr, built from Drain.
                    return this.Drain + Lang.PS("档");
                }
            }

        }

        /// <summary>
        /// 校准位置数据
        /// </summary>
        public class CaliPosData
        {
            public CaliPosData() { }

            /// <summary>
            /// SmplResolveData fills this from an askCaliPos frame, where lc and rc arrive as
            /// integers and become true only when equal to 1. SmplSetToCaliPos sends the same
            /// twelve values back, writing LC and RC as JSON booleans rather than integers.
            /// </summary>
            public CaliPosData(
                float lx, float ly, float lz, float rx, float ry, float rz, float cx, float cz, bool lc, int lh, bool rc, int rh)
            {
                this.LX = lx;
                this.LY = ly;
                this.LZ = lz;
                this.RX = rx;
                this.RY = ry;
                this.RZ = rz;
                this.CX = cx;
                this.CZ = cz;
                this.LC = lc;
                this.LH = lh;
                this.RC = rc;
                this.RH = rh;
            }

            /// <summary>
            /// 左样品盘X轴位置
            /// </summary>
            public float LX { get; set; }
            /// <summary>
            /// 左样品盘Y轴位置
            /// </summary>
            public float LY { get; set; }
            /// <summary>
            /// 左样品盘Z轴位置
            /// </summary>
            public float LZ { get; set; }
            /// <summary>
            /// 右样品盘X轴位置
            /// </summary>
            public float RX { get; set; }
            /// <summary>
            /// 右样品盘Y轴位置
            /// </summary>
            public float RY { get; set; }
            /// <summary>
            /// 右样品盘Z轴位置
            /// </summary>
            public float RZ { get; set; }
            /// <summary>
            /// 清洗槽X轴位置
            /// </summary>
            public float CX { get; set; }
            /// <summary>
            /// 清洗槽Z轴位置
            /// </summary>
            public float CZ { get; set; }
            /// <summary>
            /// 是否是左样品盘
            /// </summary>
            public bool LC { get; set; }
            /// <summary>
            /// 左样品盘高度
            /// </summary>
            public int LH { get; set; }
            /// <summary>
            /// 是否是右样品盘
            /// </summary>
            public bool RC { get; set; }
            /// <summary>
            /// 右样品盘高度
            /// </summary>
            public int RH { get; set; }

            public override string ToString()
            {
                // Feeds the askCaliPos log line. The float values are formatted with the current
                // culture, so the decimal separator in the log can differ between machines.
                return "LX=" + this.LX + ",LY=" + this.LY + ",LZ=" + this.LZ + ",RX=" + this.RX + ",RY=" + this.RY + ",RZ=" + this.RZ + ",CX=" + this.CX + ",CZ=" + this.CZ + ",LC=" + this.LC + ",LH=" + this.LH + ",RC=" + this.RC + ",RH=" + this.RH;
            }
        }

        /// <summary>
        /// 获取当前进样状态数据
        /// </summary>
        public class AllStateListData
        {
            /// <summary>
            /// Holds one entry of an allState reply. SmplResolveData fills StepStateStr from
            /// StepState with the same 1–6 text mapping it uses for injection frames.
            /// </summary>
            public AllStateListData(int id, string step,int stepState, string stepStateStr,string stTime,string endTime,int num)
            {
                this.Id = id;
                this.Step = step;
                this.StepState = stepState;
                this.StepStateStr = stepStateStr;
                this.StTime = stTime;
                this.EndTime = endTime;
                this.Num = num;
            }
            /// <summary>
            /// 进样位置
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// 进样步骤
            /// </summary>
            public string Step { get; set; }
            /// <summary>
            /// 执行状态
            /// </summary>
            public int StepState { get; set; }
            /// <summary>
            /// 执行状态-文本
            /// </summary>
            public string StepStateStr { get; set; }
            /// <summary>
            /// 开始时间
            /// </summary>
            public string StTime { get; set; }
            /// <summary>
            /// 结束时间
            /// </summary>
            public string EndTime { get; set; }
            /// <summary>
            /// 进样次数
            /// </summary>
            public int Num { get; set; }

            public override string ToString()
            {
                // Appended in square brackets to the allState log text, once for each list entry.
                return "Id=" + this.Id + ",Step=" + this.Step + ",StepState=" + this.StepState + ",StepStateStr=" + this.StepStateStr + ",StTime=" + this.StTime + ",EndTime=" + this.EndTime + ",Num=" + this.Num;
            }
        }

        /// <summary>
        /// 移液混匀等待列表数据
        /// </summary>
        public class PmListData
        {
            public PmListData() { }

            /// <summary>
            /// Base for the three pmList entry kinds. SmplSetPmList sends an entry only when Type
            /// agrees with the subclass: 0 with PmMoveListData, 1 with PmMixListData and 2 with
            /// PmWaitListData.
            /// </summary>
            public PmListData (int id,int type,string cur,string tar)
            {
                this.Id = id;
                this.Type = type;
                this.Cur = cur;
                this.Tar = tar;
            }

            /// <summary>
            /// 命令id 由主机插入
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// 0-移液 1-混匀 2-等待
            /// </summary>
            public int Type { get; set; }
            /// <summary>
            /// 当前位置
            /// </summary>
            public string Cur { get; set; }
            /// <summary>
            /// 目标位置
            /// </summary>
            public string Tar { get; set; }
        }

        /// <summary>
        /// Pipetting entry, sent with type 0. Its parameters travel as the positional para array
        /// built by ConvertToPara.
        /// </summary>
        public class PmMoveListData : PmListData
        {
            public PmMoveListData() { }

            /// <summary>
            /// Several parameters share the exact name of a property, such as InLiquidSpeed and
            /// NeedWash. The this. prefix in the assignments below makes them write the property;
            /// without it, those lines would assign each parameter to itself and leave the property
            /// at its default.
            /// </summary>
            public PmMoveListData(
                int id, int type, string cur, string tar, int inLiquidVolume, int InLiquidSpeed, int outLiquidVolume, int OutLiquidSpeed, int WashVolume, bool NeedWash, int AirGap, int DelayTime, int Pump)
                :base(id,type,cur,tar)
            {
                this.InLiquidVolume = inLiquidVolume;
                this.InLiquidSpeed = InLiquidSpeed;
                this.OutLiquidVolume = outLiquidVolume;
                this.OutLiquidSpeed = OutLiquidSpeed;
                this.WashVolume = WashVolume;
                this.NeedWash = NeedWash;
                this.AirGap = AirGap;
                this.DelayTime = DelayTime;
                this.Pump = Pump;
            }

            /// <summary>
            /// 吸液量
            /// </summary>
            public int InLiquidVolume { get; set; }
            /// <summary>
            /// 吸液速度
            /// </summary>
            public int InLiquidSpeed { get; set; }
            /// <summary>
            /// 出液量
            /// </summary>
            public int OutLiquidVolume { get; set; }
            /// <summary>
            /// 出液速度
            /// </summary>
            public int OutLiquidSpeed { get; set; }
            /// <summary>
            /// 清洗量
            /// </summary>
            public int WashVolume { get; set; }
            /// <summary>
            /// 是否需要清洗
            /// </summary>
            public bool NeedWash { get; set; }
            /// <summary>
            /// 空气段
            /// </summary>
            public int AirGap { get; set; }
            /// <summary>
            /// 注射泵停顿时间
            /// </summary>
            public int DelayTime { get; set; }
            /// <summary>
            /// 泵类型
            /// </summary>
            public int Pump { get; set; }

            public JArray ConvertToPara()
            {
                // Nine positional values, with NeedWash going out as a JSON boolean and Pump last.
                // Example: volumes 5 and 5 at speeds 2 and 2, wash 10, NeedWash true, air gap 1,
                // delay 2 and pump 0 give [5,2,5,2,10,true,1,2,0].
                return new JArray() { this.InLiquidVolume, this.InLiquidSpeed, this.OutLiquidVolume, this.OutLiquidSpeed, this.WashVolume, this.NeedWash, this.AirGap, this.DelayTime,this.Pump };
            }
        }

        /// <summary>
        /// Mixing entry, sent with type 1. Its para array keeps the move layout, except that the
        /// third slot is fixed at 0 and MixCount is inserted before Pump.
        /// </summary>
        public class PmMixListData : PmListData
        {
            public PmMixListData() { }

            public PmMixListData(
                int id, int type, string cur, string tar, int inLiquidVolume, int inLiquidSpeed, int outLiquidSpeed, int washVolume, bool needWash, int airGap, int delayTime, int mixCount,int pump)
                :base(id,type,cur,tar)
            {
                this.InLiquidVolume = inLiquidVolume;
                this.InLiquidSpeed = inLiquidSpeed;
                this.OutLiquidSpeed = outLiquidSpeed;
                this.WashVolume = washVolume;
                this.NeedWash = needWash;
                this.AirGap = airGap;
                this.DelayTime = delayTime;
                this.MixCount = mixCount;
                this.Pump = pump;
            }

            /// <summary>
            /// 吸排液量
            /// </summary>
            public int InLiquidVolume { get; set; }
            /// <summary>
            /// 吸排液速度
            /// </summary>
            public int InLiquidSpeed { get; set; }
            /// <summary>
            /// 出液速度
            /// </summary>
            public int OutLiquidSpeed { get; set; }
            /// <summary>
            /// 清洗量
            /// </summary>
            public int WashVolume { get; set; }
            /// <summary>
            /// 是否需要洗针
            /// </summary>
            public bool NeedWash { get; set; }
            /// <summary>
            /// 空气段
            /// </summary>
            public int AirGap { get; set; }
            /// <summary>
            /// 注射泵停顿时间
            /// </summary>
            public int DelayTime { get; set; }
            /// <summary>
            /// 混匀次数
            /// </summary>
            public int MixCount { get; set; }
            /// <summary>
            /// 泵类型
            /// </summary>
            public int Pump { get; set; }

            public JArray ConvertToPara()
            {
                // Ten positional values. Zero-based slot 2, which carries OutLiquidVolume in a
                // move entry, is always 0 here, and MixCount precedes Pump, so this array is one
                // element longer than a move entry's.
                return new JArray() { this.InLiquidVolume, this.InLiquidSpeed ,0 , this.OutLiquidSpeed, this.WashVolume, this.NeedWash, this.AirGap, this.DelayTime, this.MixCount,this.Pump };
            }
        }

        /// <summary>
        /// Wait entry, sent with type 2. Only WaitTime goes into para, as a one-element array,
        /// while Cur, Tar and Id still come from the base class.
        /// </summary>
        public class PmWaitListData : PmListData
        {
            public PmWaitListData() { }

            public PmWaitListData(
                int id, int type, string cur, string tar, int waitTime)
                :base(id,type,cur,tar)
            {
                this.WaitTime = waitTime;
            }
            /// <summary>
            /// 等待时间
            /// </summary>
            public int WaitTime { get; set; }

            public JArray ConvertToPara()
            {
                return new JArray() { this.WaitTime };
            }
        }

        /// <summary>
        /// 移液混匀等待执行状态反馈
        /// </summary>
        public class PmStaData
        {
            /// <summary>
            /// SmplResolveData builds this from a pmSta frame through this parameterless
            /// constructor and the property setters.
            /// </summary>
            public PmStaData() { }

            public PmStaData(int id, string cur, string tar, int type, int state, string time)
            {
                this.Id = id;
                this.Cur = cur;
                this.Tar = tar;
                this.Type = type;
                this.State = state;
                this.Time = time;
            }

            /// <summary>
            /// 列表命令ID
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// 当前位置
            /// </summary>
            public string Cur { get; set; }
            /// <summary>
            /// 目标位置
            /// </summary>
            public string Tar { get; set; }
            /// <summary>
            /// 0-移液 1-混匀 2-等待
            /// </summary>
            public int Type { get; set; }
            /// <summary>
            /// 状态 1-开始 2-结束
            /// </summary>
            public int State { get; set; }
            /// <summary>
            /// 状态文本
            /// </summary>
            public string StateStr
            {
                get
                {
                    // Codes 1–6 map to the same texts used for injection stepState. A code of 0 or
                    // anything above 6 gives an empty string, since the text is derived on each
                    // read rather than stored.
                    switch (this.State)
                    {
                        case 1: return Lang.PS("开始");
                        case 2: return Lang.PS("结束");
                        case 3: return Lang.PS("异常");
                        case 4: return Lang.PS("中途停止");
                        case 5: return Lang.PS("作废");
                        case 6: return Lang.PS("未检测到小瓶");
                        default: return "";
                    }
                }
            }

            /// <summary>
            /// 时间
            /// </summary>
            public string Time { get; set; }

            public override string ToString()
            {
                // Every field is followed by a comma, so the result ends with a trailing comma. It
                // is appended to the pmSta log line.
                string str = "";
                str += "Id=" + this.Id + ",";
                str += "Cur=" + this.Cur + ",";
                str += "Tar=" + this.Tar + ",";
                str += "Type=" + this.Type + ",";
                str += "State=" + this.State + ",";
                str += "StateStr=" + this.StateStr + ",";
                str += "Time=" + this.Time + ",";
                return str;
            }
        }

        /// <summary>
        /// Holds one entry of an allPMState reply. Unlike PmStaData, StateStr here is a plain
        /// settable property that SmplResolveData does not fill, so it stays null; start and end
        /// times are kept separately.
        /// </summary>
        public class PmStateData
        {
            public PmStateData() { }
            public PmStateData(int id, string cur, string tar, int type, int state, string stTime, string endTime)
            {
                this.Id = id;
                this.Cur = cur;
                this.Tar = tar;
                this.Type = type;
                this.State = state;
                this.StTime = stTime;
                this.EndTime = endTime;
            }
            /// <summary>
            /// 命令ID
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// 当前位置
            /// </summary>
            public string Cur { get; set; }
            /// <summary>
            /// 目标位置
            /// </summary>
            public string Tar { get; set; }
            /// <summary>
            /// 0-移液 1-混匀 2-等待
            /// </summary>
            public int Type { get; set; }
            /// <summary>
            /// 状态 1-开始 2-结束
            /// </summary>
            public int State { get; set; }
            /// <summary>
            /// 状态文本
            /// </summary>
            public string StateStr { get; set; }
            /// <summary>
            /// 执行状态开始时间
            /// </summary>
            public string StTime { get; set; }
            /// <summary>
            /// 执行状态结束时间
            /// </summary>
            public string EndTime { get; set; }
        }
        #endregion

        #region 委托
        /// <summary>
        /// Raised for a sysSet frame without any payload; handlers only learn that the request
        /// arrived.
        /// </summary>
        public delegate void DelegateASmplResolveSysSet();

        public delegate void DelegateASmplResolveAdvSet(AdvSetData datas);

        /// <summary>
        /// hasClean is the raw data number, and msg is its text, or empty for an unmapped value.
        /// </summary>
        public delegate void DelegateASmplResolveClean(int hasClean, string msg);

        public delegate void DelegateASmplResolveStopClean();

        /// <summary>
        /// stepStateStr is empty when stepState is outside 1–6; stepTime is passed on exactly as
        /// the device sent it.
        /// </summary>
        public delegate void DelegateASmplResolveInjection(int id, string step, int stepState, string stepStateStr, string stepTime);

        public delegate void DelegateASmplResolveInjectStop();

        /// <summary>
        /// Carries the id, step and num keys of an injectCurNum frame without conversion.
        /// </summary>
        public delegate void DelegateASmplResolveInjectCurNum(int id, string step, int num);

        /// <summary>
        /// code is the top-level code field of an error frame, and msg is its text, or empty for an
        /// unmapped code.
        /// </summary>
        public delegate void DelegateASmplResolveError(int code, string msg);

        /// <summary>
        /// actionStates and actionStatesStr are parallel arrays of equal length, and a slot of the
        /// text array is null for an unmapped code. The lh parameter receives the frame's ledSta
        /// value.
        /// </summary>
        public delegate void DelegateASmplResolveHeartbeatR(
            string deviceId, bool init, int lTrayType, int rTrayType, int[] actionStates, string[] actionStatesStr, int lh, string ver);

        public delegate void DelegateASmplResolveAskCaliPos(CaliPosData caliPos);

        public delegate void DelegateASmplResolveToCaliPos(int type, string msg);

        public delegate void DelegateASmplResolveTrayType(int lTrayType, int rTrayType);

        /// <summary>
        /// Each argument is null when the frame lacks the corresponding data or type key.
        /// </summary>
        public delegate void DelegateASmplResolveReply(int? data, int? type);

        /// <summary>
        /// btn is the reply's btn field, passed on unchanged, together with one entry per list
        /// element.
        /// </summary>
        public delegate void DelegateASmplResolveAllState(int btn, List<AllStateListData> allStates);

        /// <summary>
        /// Receives the integer data of a pmNext frame.
        /// </summary>
        public delegate void DelegateASmplResolvePmNext(int get);

        public delegate void DelegateASmplResolvePmSta(PmStaData data);

        /// <summary>
        /// Receives every list element of an allPMState reply; the reply's btn value is not passed.
        /// </summary>
        public delegate void DelegateASmplResolveAllPmState(List<PmStateData> allStates);

        /// <summary>
        /// Receives the integer data of an injectNext frame.
        /// </summary>
        public delegate void DelegateASmplResolveInjectNext(int next);
        #endregion

        #region 属性变量

        /// <summary>
        /// 获得系统和高级设置请求
        /// </summary>
        public DelegateASmplResolveSysSet OnASmplResolveSysSet { get; set; }
        /// <summary>
        /// 获得高级设置
        /// </summary>
        public DelegateASmplResolveAdvSet OnASmplResolveAdvSet { get; set; }
        /// <summary>
        /// 获得清洗命令返回
        /// </summary>
        public DelegateASmplResolveClean OnASmplResolveClean { get; set; }
        /// <summary>
        /// 获得停止清洗的返回
        /// </summary>
        public DelegateASmplResolveStopClean OnASmplResolveStopClean { get; set; }
        /// <summary>
        /// 进样中
        /// </summary>
        public DelegateASmplResolveInjection OnASmplResolveInjection { get; set; }
        /// <summary>
        /// 获得进样停止返回
        /// </summary>
        public DelegateASmplResolveInjectStop OnASmplResolveInjectStop { get; set; }
        /// <summary>
        /// 当前进样次数
        /// </summary>
        public DelegateASmplResolveInjectCurNum OnASmplResolveInjectCurNum { get; set; }
        /// <summary>
        /// 获得异常反馈
        /// </summary>
        public DelegateASmplResolveError OnASmplResolveError { get; set; }
        /// <summary>
        /// 获得心跳包回复
        /// </summary>
        public DelegateASmplResolveHeartbeatR OnASmplResolveHeartbeatR { get; set; }
        /// <summary>
        /// 获得校准位置
        /// </summary>
        public DelegateASmplResolveAskCaliPos OnASmplResolveAskCaliPos { get; set; }
        /// <summary>
        /// 获得校准位置应答
        /// </summary>
        public DelegateASmplResolveToCaliPos OnASmplResolveToCaliPos { get; set; }
        /// <summary>
        /// 获得样品盘类型
        /// </summary>
        public DelegateASmplResolveTrayType OnASmplResolveTrayType { get; set; }
        /// <summary>
        /// 获得应答
        /// </summary>
        public DelegateASmplResolveReply OnASmplResolveReply { get; set; }
        /// <summary>
        /// 获得设备当前进样状态返回
        /// </summary>
        public DelegateASmplResolveAllState OnASmplResolveAllState { get; set; }
        /// <summary>
        /// 移液混匀等待数据需分包
        /// </summary>
        public DelegateASmplResolvePmNext OnASmplResolvePmNext { get; set; }
        /// <summary>
        /// 移液混匀等待状态反馈
        /// </summary>
        public DelegateASmplResolvePmSta OnASmplResolvePmSta { get; set; }
        /// <summary>
        /// 所有移液混匀等待状态反馈
        /// </summary>
        public DelegateASmplResolveAllPmState OnASmplResolveAllPmState { get; set; }
        /// <summary>
        /// 进样包请求
        /// </summary>
        public DelegateASmplResolveInjectNext OnASmplResolveInjectNext { get; set; }
        #endregion

        #region 构造解析数据方法
        /// <summary>
        /// True while a frame body is being collected. While it is set, further marker matches are
        /// ignored until len bytes have arrived.
        /// </summary>
        bool start;
        /// <summary>
        /// Body length taken from the four bytes just before the marker, read most significant byte
        /// first. It counts only the JSON text, not the prefix.
        /// </summary>
        int len;
        /// <summary>
        /// The frame body being collected, starting at the opening brace of the marker. Its count
        /// is compared with len after each added byte.
        /// </summary>
        List<byte> validData;
        /// <summary>
        /// Raw bytes searched for the next marker. The buffer is cleared when a marker is accepted;
        /// otherwise it keeps growing across Resolve calls, so a header split between two reads is
        /// still found.
        /// </summary>
        List<byte> tmpData = new List<byte>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Protocol_LC680_ASmpl()
        { }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="datas">数据</param>
        public override bool Resolve(byte[] datas)
        {
            bool resolved = false;
            // Works one byte at a time, so a frame may start, end or span anywhere inside the
            // datas chunk and across chunks.
            for (int i = 0; i < datas.Length; i++)
            {
                tmpData.Add(datas[i]);
                // ASCII decoding gives exactly one character per byte, and bytes above 0x7F become
                // '?'. A character index in str is therefore also a byte index in tmpData, which
                // the GetRange call below relies on.
                string str = Encoding.ASCII.GetString(tmpData.ToArray());
                int idx = str.IndexOf("{\"cmd\"");
                // A marker with fewer than four bytes in front of it is not taken as a frame
                // start, because the length prefix could not be read.
                if (idx >= 4 && !start)
                {
                    byte[] lenData = tmpData.GetRange(idx - 4, 4).ToArray();
                    start = true;
                    // The prefix is reversed before BitConverter reads it, so on a little-endian
                    // host it is read big-endian. For example, bytes 00 00 01 2C give a len of
                    // 300.
                    len = BitConverter.ToInt32(Enumerable.Reverse(lenData).ToArray(),0);

                    tmpData.Clear();
                    // The last marker character, the byte just added, is left out here because the
                    // block below appends datas[i]. Example: with the prefix at bytes 0–3 and the
                    // marker ending on byte 9, str has 10 characters, the substring takes 5
                    // ({"cmd), and the add brings the body to 6.
                    validData = Encoding.ASCII.GetBytes(str.Substring(idx,str.Length-idx-1)).ToList();
                }
                if (start)
                {
                    validData.Add(datas[i]);
                    // The count is checked after every single added byte. The frame therefore ends
                    // on the exact byte where the count reaches len, and the bytes that follow are
                    // treated as fresh input.
                    if (validData.Count == len)
                    {
                        // Cleared first so that the next marker found in tmpData can open a new
                        // frame. The finished body is then decoded as ASCII and dispatched.
                        start = false;
                        //这里是一个完整的数据包
                        string vstr = Encoding.ASCII.GetString(validData.ToArray());
                        // Every complete frame in the chunk is dispatched. Parsing errors are
                        // handled inside SmplResolveData, so this method still returns true for
                        // that frame.
                        SmplResolveData(vstr);
                        // Any bytes after this frame in the same datas array are still read by
                        // the loop, so a following frame is found and buffered.
                        resolved = true;
                    }
                }
            }
            // True when at least one frame completed in this chunk. False when the bytes only
            // extended a partial frame or no marker was found.
            return resolved;
        }

        /// <summary>
        /// 高级设置
        /// {
        /// "cmd": "advSet",
        /// "index": 0,
        /// "data": {
        /// "x": 2,//x轴速度
        /// "y": 0,
        /// "z": 2,
        /// "delay": 500,//注射泵动作间隔时间
        /// "airGap": 1,//16.7ul空气段体积
        /// "bc": 11,//蠕动泵速度
        /// "bDis": 2,//少量稀释流速
        /// "wash": 1,//清洗泵
        /// "inject": 1,//切阀速度
        /// "drain": 2//废液泵
        /// }
        /// }
        /// </summary>
        /// <param name="adv"></param>
        public byte[] SmplSetAdvSet(AdvSetData adv)
        {
            // Uses the same key names that SmplResolveData reads from an advSet reply, so an
            // AdvSetData received from the device can be sent back unchanged.
            JObject jobj = new JObject();
            jobj.Add("x", adv.X);
            jobj.Add("y", adv.Y);
            jobj.Add("z", adv.Z);
            jobj.Add("delay", adv.Delay);
            jobj.Add("airGap", adv.AirGap);
            jobj.Add("bc", adv.BC);
            jobj.Add("bDis", adv.BDis);
            jobj.Add("wash", adv.Wash);
            jobj.Add("inject", adv.Inject);
            jobj.Add("drain", adv.Drain);
            // Sent with index 0 and without total or cur keys, like the other single-object
            // commands built here.
            return DataTrim("advSet", 0, jobj);
        }

        /// <summary>
        /// 系统设置
        /// {
        /// "cmd": "sysSet",
        /// "index": 0,
        /// "data": {
        /// "ringSpec":230,//针筒6ml=230,10ml=290
        /// "pumpSpec":500,//泵速5%=100,10%=200, 每次加1%, 100-->800
        /// "cleanNum":3//处理样品两后的清洗次数
        /// }
        /// }
        /// </summary>
        /// <param name="ringSpec"></param>
        /// <param name="pumpSpec"></param>
        public byte[] SmplSetSysSet(int ringSpec,int pumpSpec,int cleanNum)
        {
            // The three values are passed through without range checks; the ranges noted in the
            // summary are not enforced by this method.
            JObject jobj = new JObject();
            jobj.Add("ringSpec", ringSpec);
            jobj.Add("pumpSpec", pumpSpec);
            jobj.Add("cleanNum", cleanNum);
            return DataTrim("sysSet", 0, jobj);
        }

        /// <summary>
        /// 进样数据
        /// 
        /// </summary>
        /// <param name="injDatas"></param>
        /*
         {
 "cmd": "injectList",
 "index": 0,
 "total": 1,
 "cur": 0,
 "data": [
 {
 "content": [
 1,
 5,
 5,
 5
 ],
 "method": [
 6,
 3,
 6,
 3,
 0,
 0,
 5,
 0
 ],
 "pos": "0",
 "id": 1
 }
 ]
 }
         */
        public byte[] SmplSetInjectList(List<InjectListData> injDatas)
        {
            // Each entry becomes an object holding positional content and method arrays plus its
            // pos and id.
            JArray jarr = new JArray();
            foreach(InjectListData data in injDatas)
            {
                JObject jobj = new JObject();
                jobj.Add("content", data.ConvertToContent());
                jobj.Add("method", data.ConvertToMethod());
                jobj.Add("pos", data.Pos);
                jobj.Add("id", data.Id);
                jarr.Add(jobj);
            }
            // All entries go in one frame, with total set to the entry count and cur set to 0. For
            // example, three entries give total 3 and cur 0, and an empty list still sends a frame
            // with an empty data array and total 0.
            return DataTrim("injectList", 0, jarr,jarr.Count,0);
        }

        /// <summary>
        /// 进样停止操作
        /// </summary>
        /// <returns></returns>
        public byte[] SmplRunInjectStopApp()
        {
            // data is the constant 1. The device's injectStopApp reply is only logged, while an
            // injectStop reply raises OnASmplResolveInjectStop.
            return DataTrim("injectStopApp", 0, 1);
        }

        /// <summary>
        /// 下发清洗命令
        /// {
        /// "cmd": "clean",
        /// "index": 0,
        /// "data": {
        /// "times": 0,//清洗次数
        /// "v": 200,//清洗量
        /// "soakTime": 10,//浸泡时间
        /// "displayV": 0//清洗体积
        /// }
        /// }
        /// </summary>
        /// <param name="volumeUL"></param>
        /// <param name="pumpSec"></param>
        public byte[] SmplSetClean(int volumeUL, int pumpSec)
        {
            // times and displayV are always sent as 0. volumeUL is sent as v, and pumpSec is sent
            // under soakTime.
            JObject jobj = new JObject();
            jobj.Add("times", 0);
            jobj.Add("v", volumeUL);
            jobj.Add("soakTime", pumpSec);
            jobj.Add("displayV", 0);
            return DataTrim("clean", 0, jobj);
        }

        /// <summary>
        /// 清洗停止
        /// </summary>
        public byte[] SmplStopClean()
        {
            // data is the constant 1; the stopClean reply raises OnASmplResolveStopClean.
            return DataTrim("stopClean", 0, 1);
        }

        /// <summary>
        /// 心跳包
        /// {"cmd": "heartbeat", "index" : 0, "data":1}
        /// </summary>
        public byte[] SmplRunHeartbeat()
        {
            // The answer arrives under cmd heartbeatR, not heartbeat, and SmplResolveData decodes
            // it in its own branch.
            return DataTrim("heartbeat", 0, 1);
        }

        /// <summary>
        /// 获得校准位置
        /// {"cmd": "askCaliPos", "index" : 0, "data":0}
        /// </summary>
        public byte[] SmplGetAskCaliPos()
        {
            // data 0 requests the positions. The askCaliPos reply carries them as an object, which
            // becomes a CaliPosData.
            return DataTrim("askCaliPos", 0, 0);
        }

        /// <summary>
        /// 移动到校准位置 type:1-左 2-右 3-清洗槽
        /// </summary>
        public byte[] SmplSetToCaliPos(int type,CaliPosData cp)
        {
            // type selects the target, and all twelve calibration values are sent with it whatever
            // the type. The toCaliPos reply echoes a type number, where 4 also has a text.
            JObject jobj = new JObject();
            jobj.Add("type", type);
            jobj.Add("lx", cp.LX);
            jobj.Add("ly", cp.LY);
            jobj.Add("lz", cp.LZ);
            jobj.Add("rx", cp.RX);
            jobj.Add("ry", cp.RY);
            jobj.Add("rz", cp.RZ);
            jobj.Add("cx", cp.CX);
            jobj.Add("cz", cp.CZ);
            jobj.Add("lc", cp.LC);
            jobj.Add("lh", cp.LH);
            jobj.Add("rc", cp.RC);
            jobj.Add("rh", cp.RH);
            return DataTrim("toCaliPos", 0, jobj);
        }

        /// <summary>
        /// 下发异常进样是否继续
        /// {
        /// "cmd": "ErrConfirm",
        /// "index": 0,
        /// "data": 0
        /// }
        /// </summary>
        public byte[] SmplSetErrConfirm(bool continu)
        {
            // Inverted mapping: continuing sends 0 and stopping sends 1. SmplSetNotFallOff uses
            // the same inversion.
            return DataTrim("ErrConfirm", 0, continu?0:1);
        }

        /// <summary>
        /// 获得样品盘类型
        /// {
        /// "cmd": "trayType",
        /// "index": 0,
        /// "data": 0
        /// }
        /// </summary>
        public byte[] SmplGetTrayType()
        {
            // The reply has no dedicated branch in SmplResolveData, so it reaches the generic
            // reply delegate with its data and type parsed as integers.
            return DataTrim("trayType", 0, 0);
        }

        /// <summary>
        /// 放托盘
        /// {
        /// "cmd": "placeTray",
        /// "index": 0,
        /// "data": 0
        /// }
        /// </summary>
        public byte[] SmplPlaceTray()
        {
            // Like trayType, the reply to placeTray goes through the generic reply branch of
            // SmplResolveData.
            return DataTrim("placeTray", 0, 0);
        }

        /// <summary>
        /// 获取进样状态
        /// {
        /// "cmd": "allState",
        /// "index": 0,
        /// "data": 0
        /// }
        /// </summary>
        public byte[] SmplGetAllState()
        {
            // The allState reply returns btn plus a list of per-position step states, decoded into
            // AllStateListData.
            return DataTrim("allState", 0, 0);
        }

        /// <summary>
        /// 设置不接样盘
        /// {
        /// "cmd": "notFallOff",
        /// "index": 0,
        /// "data": 0
        /// }
        /// </summary>
        /// <param name="continu"></param>
        public byte[] SmplSetNotFallOff(bool continu)
        {
            // Same inverted mapping as SmplSetErrConfirm: true sends 0 and false sends 1.
            return DataTrim("notFallOff", 0, continu ? 0 : 1);
        }

        /// <summary>
        /// 下发移液混匀等待列表
        /// {
        /// "cmd": "pmList",
        /// "index": 0,
        /// "total": 1,
        /// "cur": 0,
        /// "data": [{
        ///     "type": 0,
        ///         "para": [5, 2, 5, 2, 10, true, 1, 2],
        ///         "cur": "0-0-1",
        ///         "tar": "0-0-5",
        ///         "id": 2
        ///     }]
        /// }
        /// </summary>
        public byte[] SmplSetPmList(List<PmListData> pmDatas,int total,int cur)
        {
            // Builds one object per accepted entry, with type, positional para, cur, tar and id.
            JArray jarr = new JArray();
            foreach(PmListData data in pmDatas)
            {
                // An entry is written only when its Type and its runtime class agree. A mismatched
                // entry, or a plain PmListData, is left out without error, so the data array can
                // be shorter than pmDatas.
                if (data.Type==0 && data is PmMoveListData)
                {
                    JObject jobj = new JObject();
                    jobj.Add("type", data.Type);
                    jobj.Add("para", (data as PmMoveListData).ConvertToPara());
                    jobj.Add("cur", data.Cur);
                    jobj.Add("tar", data.Tar);
                    jobj.Add("id", data.Id);
                    jarr.Add(jobj);
                }
                else if (data.Type==1 && data is PmMixListData)
                {
                    JObject jobj = new JObject();
                    jobj.Add("type", data.Type);
                    jobj.Add("para", (data as PmMixListData).ConvertToPara());
                    jobj.Add("cur", data.Cur);
                    jobj.Add("tar", data.Tar);
                    jobj.Add("id", data.Id);
                    jarr.Add(jobj);
                }
                else if (data.Type==2 && data is PmWaitListData)
                {
                    JObject jobj = new JObject();
                    jobj.Add("type", data.Type);
                    jobj.Add("para", (data as PmWaitListData).ConvertToPara());
                    jobj.Add("cur", data.Cur);
                    jobj.Add("tar", data.Tar);
                    jobj.Add("id", data.Id);
                    jarr.Add(jobj);
                }
            }
            // Unlike the other commands, cur is used both as index and as the cur key, and total
            // and cur come from the caller unchanged. For example, total 3 and cur 1 give index 1,
            // total 3 and cur 1.
            return DataTrim("pmList", cur, jarr, total, cur);
        }

        /// <summary>
        /// 获得移液状态
        /// {
        /// "cmd": "allPMState",
        /// "index": 0,
        /// "data": 0
        /// }
        /// </summary>
        public byte[] SmplGetAllPmState()
        {
            // The allPMState reply is decoded into a list of PmStateData; the reply's btn value is
            // only logged.
            return DataTrim("allPMState", 0, 0);
        }

        /// <summary>
        /// 设置机箱灯
        /// </summary>
        /// <param name="on"></param>
        public byte[] SmplSetLedCon(bool on)
        {
            // Direct mapping: true sends 1 and false sends 0, unlike the inverted ErrConfirm and
            // notFallOff commands.
            return DataTrim("ledCon", 0, on?1:0);
        }
        #endregion

        #region 解析数据方法
        /// <summary>
        /// Dispatches one complete JSON frame by its cmd value. An exception from parsing, a
        /// missing key, a failed cast, int.Parse or a subscribed handler lands in the catch below,
        /// which logs it and reports the failure text instead of the normal info. A bad frame
        /// therefore does not propagate out to Resolve.
        /// </summary>
        void SmplResolveData(string datastr)
        {
            // Gathers the readable description of the frame. It is sent to OnResolveDataStr on
            // success and included in the failure text when an exception occurs.
            string info = "";
            try
            {
                JObject jobj = ConvertStringToJson(datastr);
                // Concatenating with an empty string turns a missing cmd (null) into "", which
                // then falls through to the generic reply branch at the end.
                string cmd = jobj["cmd"] + "";

                object data = null;
                object code = null;
                object type = null;

                // The JObject indexer returns null for an absent key, so each of these is either
                // null or a JToken. Branches that call data.ToString() throw when data is missing,
                // and the frame ends in the catch.
                data = jobj["data"];
                code = jobj["code"];
                type = jobj["type"];

                if (cmd == "sysSet")
                {
                    info += "获得系统和高级设置请求";
                    LogInfo(datastr, info);

                    // The frame's data is not read; only the arrival of the request is reported.
                    if (this.OnASmplResolveSysSet != null) this.OnASmplResolveSysSet();
                }
                else if (cmd == "advSet")
                {
                    // When data is not an object, the frame is only logged and no delegate fires.
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data;
                        // An explicit JToken cast throws when its key is missing or not
                        // convertible. That aborts the whole frame into the catch before any
                        // delegate is raised.
                        int x = (int)jo["x"];
                        int y = (int)jo["y"];
                        int z = (int)jo["z"];
                        int delay = (int)jo["delay"];
                        int gap = (int)jo["airGap"];
                        int bc = (int)jo["bc"];
                        int bdis = (int)jo["bDis"];
                        int wash = (int)jo["wash"];
                        int inject = (int)jo["inject"];
                        int drain = (int)jo["drain"];

                        info += "获得高级设置：x=" + x + ",y=" + y + ",z=" + z + ",delay=" + delay + ",airGap=" + gap + ",bc=" + bc + ",bDis=" + bdis + ",wash=" + wash + ",inject=" + inject + ",drain=" + drain;
                        LogInfo(datastr, info);

                        if (this.OnASmplResolveAdvSet != null) this.OnASmplResolveAdvSet(new AdvSetData(x, y, z, delay, gap, bc, bdis, wash, inject,drain));
                    }
                    else
                    {
                        info += "获得高级设置：" + data;
                        LogInfo(datastr, info);
                    }
                }
                else if (cmd == "injectNext")
                {
                    // int.Parse works on the token's text: a JSON number 2 gives "2" and parses,
                    // while an object or a non-numeric string throws into the catch.
                    int next = int.Parse(data.ToString());
                    info += "进样数据包获取：data=" + next;
                    LogInfo(datastr, info);

                    if (this.OnASmplResolveInjectNext != null) this.OnASmplResolveInjectNext(next);
                }
                else if (cmd == "injection")
                {
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data; 
                        int id = (int)jo["id"];
                        string step=(string)jo["step"];
                        int stepState = (int)jo["stepState"];
                        string stepTime = (string)jo["stepTime"];

                        string stepStateStr = "";
                        // Codes outside 1–6 leave the text empty, but the delegate still fires
                        // with the raw stepState.
                        switch (stepState)
                        {
                            case 1: stepStateStr = Lang.PS("开始"); break;
                            case 2: stepStateStr = Lang.PS("结束"); break;
                            case 3: stepStateStr = Lang.PS("异常"); break;
                            case 4: stepStateStr = Lang.PS("中途停止"); break;
                            case 5: stepStateStr = Lang.PS("作废"); break;
                            case 6: stepStateStr = Lang.PS("未检测到小瓶"); break;
                        }

                        info += "获得进样状态反馈：step=" + step + ",stepState=" + stepState + ",stepState=" + stepStateStr + ",stepTime=" + stepTime;
                        LogInfo(datastr, info);

                        if (this.OnASmplResolveInjection != null) this.OnASmplResolveInjection(id, step, stepState, stepStateStr, stepTime);
                    }
                    else
                    {
                        info += "获得进样状态反馈：" + data;
                        LogInfo(datastr, info);
                    }
                }
                else if (cmd == "injectStopApp")
                {
                    // Only logged; no delegate is raised for this reply.
                    int stopAPP = int.Parse(data.ToString());
                    info += "获得停止进样命令返回：data=" + stopAPP;
                    LogInfo(datastr, info);
                    
                }
                else if (cmd == "injectStop")
                {
                    // Any integer data raises the stop delegate. The value itself is logged but
                    // not passed on.
                    int injectStop = int.Parse(data.ToString());
                    info += "获得进样停止返回：data=" + injectStop;
                    LogInfo(datastr, info);

                    if (this.OnASmplResolveInjectStop != null) this.OnASmplResolveInjectStop();
                }
                else if (cmd == "injectCurNum")
                {
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data;
                        int id = (int)jo["id"];
                        string step = (string)jo["step"];
                        int num = (int)jo["num"];

                        info += "更新当前进样次数：id=" + id + ",step = " + step + ",num = " + num;
                        LogInfo(datastr, info);

                        if (this.OnASmplResolveInjectCurNum != null) this.OnASmplResolveInjectCurNum(id, step, num);
                    }
                    else
                    {
                        info += "更新当前进样次数：data=" + data;
                        LogInfo(datastr, info);
                    }
                }
                else if (cmd == "clean")
                {
                    // Values 1, 2 and 4 have texts; 3 or any other value gives an empty msg. The
                    // delegate still receives the raw number in either case.
                    int hasClean = int.Parse(data.ToString());
                    string msg = "";
                    switch (hasClean)
                    {
                        case 1: msg = Lang.PS("清洗开始"); break;
                        case 2: msg = Lang.PS("清洗结束"); break;
                        case 4: msg = Lang.PS("手动结束"); break;
                    }
                    info += "获得清洗命令返回：data=" + hasClean + "(" + msg + ")";
                    LogInfo(datastr, info);

                    if (this.OnASmplResolveClean != null) this.OnASmplResolveClean(hasClean, msg);
                }
                else if (cmd == "stopClean")
                {
                    // As with injectStop, the integer is only logged, and the delegate is raised
                    // without arguments.
                    int stopClean = int.Parse(data.ToString());
                    info += "获得停止清洗返回：data=" + stopClean;
                    LogInfo(datastr, info);

                    if (this.OnASmplResolveStopClean != null) this.OnASmplResolveStopClean();
                }
                else if (cmd == "heartbeatR")
                {
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data;
                        // Every key read here must be present, including ledSta and ver, or the
                        // heartbeat reply is not delivered at all.
                        string dI = (string)jo["dI"];
                        int init = (int)jo["init"];
                        int lTrayType = (int)jo["lTrayType"];
                        int rTrayType = (int)jo["rTrayType"];
                        JArray jarr = (JArray)jo["actionState"];
                        int ledsta = (int)jo["ledSta"];
                        string ver = (string)jo["ver"];
                        info += "获得心跳包回复：dI=" + dI
                            + ",init = " + init + ",lTrayType = " + lTrayType + ",rTrayType = " + rTrayType
                            + ",actionState = " + jarr.ToString(Newtonsoft.Json.Formatting.None)
                            + ",ver = " + ver;                        

                        // The text array is sized from the converted list, so both arrays keep the
                        // same length. A code outside 0–6 leaves null in the matching text slot.
                        List<int> actionState = jarr.ToObject<List<int>>();
                        string[] actionStates = new string[actionState.Count];
                        for (int i = 0; i < actionState.Count; i++)
                        {
                            switch (actionState[i])
                            {
                                case 0: actionStates[i] = Lang.PS("就绪"); break;
                                case 1: actionStates[i] = Lang.PS("数据采集中"); break;
                                case 2: actionStates[i] = Lang.PS("进样中"); break;
                                case 3: actionStates[i] = Lang.PS("清洗中"); break;
                                case 4: actionStates[i] = Lang.PS("移液"); break;
                                case 5: actionStates[i] = Lang.PS("混匀"); break;
                                case 6: actionStates[i] = Lang.PS("等待"); break;
                            }
                        }

                        LogInfo(datastr, info);

                        // init becomes true only when it equals 1. ledSta, which the log text
                        // above leaves out, is passed in the delegate's lh position.
                        if (this.OnASmplResolveHeartbeatR != null) this.OnASmplResolveHeartbeatR(dI, init == 1, lTrayType, rTrayType, actionState.ToArray(), actionStates, ledsta, ver);
                    }
                    else
                    {
                        info += "获得心跳包回复：" + data;
                        LogInfo(datastr, info);
                    }
                }
                else if (cmd == "askCaliPos")
                {
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data;
                        float lx = (float)jo["lx"];
                        float ly = (float)jo["ly"];
                        float lz = (float)jo["lz"];
                        float rx = (float)jo["rx"];
                        float ry = (float)jo["ry"];
                        float rz = (float)jo["rz"];
                        float cx = (float)jo["cx"];
                        float cz = (float)jo["cz"];
                        // lc and rc are read as integers and converted to bool by comparing with
                        // 1, so any value other than 1, such as 2, becomes false.
                        int lc = (int)jo["lc"];
                        int lh = (int)jo["lh"];
                        int rc = (int)jo["rc"];
                        int rh = (int)jo["rh"];

                        CaliPosData cp = new CaliPosData(lx, ly, lz, rx, ry, rz, cx, cz, lc == 1, lh, rc == 1, rh);
                        info += "获得校准位置：" + cp;
                        LogInfo(datastr, info);

                        if (this.OnASmplResolveAskCaliPos != null) this.OnASmplResolveAskCaliPos(cp);
                    }
                    else
                    {
                        info += "获得校准位置：" + data;
                        LogInfo(datastr, info);
                    }
                }
                else if (cmd == "toCaliPos")
                {
                    // data selects the text: 1–3 for the three move targets and 4 for save; any
                    // other value gives an empty msg. Only the number goes into the log.
                    int type2 = int.Parse(data.ToString());
                    string msg = "";
                    switch (type2)
                    {
                        case 1: msg = Lang.PS("移动到左样品盘"); break;
                        case 2: msg = Lang.PS("移动到右样品盘"); break;
                        case 3: msg = Lang.PS("移动到清洗槽"); break;
                        case 4: msg = Lang.PS("保存"); break;
                    }
                    info += "获得校准位置指令应答：type=" + type2;
                    LogInfo(datastr, info);

                    if (this.OnASmplResolveToCaliPos != null) this.OnASmplResolveToCaliPos(type2, msg);
                }
                else if (cmd == "error")
                {
                    // The error number comes from the top-level code key, not from data. A frame
                    // without code throws here and ends in the catch.
                    int code2 = int.Parse(code.ToString());
                    string msg = "";
                    // Codes 1 and 2 share one text. Any unlisted code gives an empty msg but still
                    // raises OnASmplResolveError with the number.
                    switch (code2)
                    {
                        case 1: msg = Lang.PS("设备参数异常"); break;
                        case 2: msg = Lang.PS("设备参数异常"); break;
                        case 3: msg = Lang.PS("X轴运行超时"); break;
                        case 4: msg = Lang.PS("X轴参数错误"); break;
                        case 5: msg = Lang.PS("X轴未到达位置"); break;
                        case 6: msg = Lang.PS("Y轴运行超时"); break;
                        case 7: msg = Lang.PS("Y轴参数错误"); break;
                        case 8: msg = Lang.PS("Y轴未到达位置"); break;
                        case 9: msg = Lang.PS("Z轴运行超时"); break;
                        case 10: msg = Lang.PS("Z轴参数错误"); break;
                        case 11: msg = Lang.PS("Z轴未到达位置"); break;
                        case 12: msg = Lang.PS("未检测到小瓶"); break;

                        case 13: msg = Lang.PS("六通阀查询位置超时"); break;
                        case 14: msg = Lang.PS("六通阀运行超时"); break;
                        case 15: msg = Lang.PS("注射泵阀查询超时"); break;
                        case 16: msg = Lang.PS("注射泵阀运行超时"); break;
                        case 17: msg = Lang.PS("注射泵运行参数错误"); break;
                        case 18: msg = Lang.PS("注射泵运行超时"); break;
                        case 19: msg = Lang.PS("注射泵设置注射器或运行速度错误"); break;
                        case 20: msg = Lang.PS("漏液"); break;
                        case 21: msg = Lang.PS("门开了"); break;
                        case 22: msg = Lang.PS("蠕动泵错误"); break;
                        case 23: msg = Lang.PS("六通阀通信失败"); break;
                        case 24: msg = Lang.PS("注射泵通信失败"); break;
                        case 25: msg = Lang.PS("小瓶检测信号异常"); break;

                        case 26: msg = Lang.PS("托盘异常"); break;

                        case 27: msg = Lang.PS("进样位置越界"); break;
                        case 28: msg = Lang.PS("初始化未完成"); break;
                        case 29: msg = Lang.PS("移液混匀列表数量超限"); break;
                        case 30: msg = Lang.PS("进样列表数量超限"); break;

                        case 101: msg = Lang.PS("阀不匹配"); break;
                        case 102: msg = Lang.PS("泵不匹配"); break;
                    }
                    info += "获得异常反馈：code=" + code2 + " msg=" + msg;
                    LogInfo(datastr, info);

                    if (this.OnASmplResolveError != null) this.OnASmplResolveError(code2, msg);
                }
                else if (cmd == "allState")
                {
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data;
                        // btn is passed to the delegate unchanged. Each list element must carry
                        // all six keys, or the whole reply drops into the catch and no delegate
                        // fires.
                        int btn = (int)jo["btn"];
                        JArray jarr = (JArray)jo["list"];

                        info += "获得设备当前进样状态返回：btn=" + btn;

                        List<AllStateListData> allStates = new List<AllStateListData>();
                        for (int i = 0; i < jarr.Count; i++)
                        {
                            // Each list element must be a JSON object for the key lookups that
                            // follow.
                            JObject o = jarr[i].ToObject<JObject>();
                            int id = (int)o["id"];
                            string step = (string)o["step"];
                            int stepState = (int)o["stepState"];
                            string stTime = (string)o["stTime"];
                            string endTime = (string)o["endTime"];
                            int num = (int)o["num"];

                            string stepStateStr = "";
                            switch (stepState)
                            {
                                case 1: stepStateStr = Lang.PS("开始"); break;
                                case 2: stepStateStr = Lang.PS("结束"); break;
                                case 3: stepStateStr = Lang.PS("异常"); break;
                                case 4: stepStateStr = Lang.PS("中途停止"); break;
                                case 5: stepStateStr = Lang.PS("作废"); break;
                                case 6: stepStateStr = Lang.PS("未检测到小瓶"); break;
                            }
                            AllStateListData allstate = new AllStateListData(id, step, stepState, stepStateStr, stTime, endTime, num);
                            allStates.Add(allstate);

                            // The log text grows by one bracketed entry per element, built from
                            // AllStateListData.ToString.
                            info += "[" + allstate + "]";
                        }

                        LogInfo(datastr, info);

                        if (this.OnASmplResolveAllState != null) this.OnASmplResolveAllState(btn, allStates);
                    }
                    else
                    {
                        info += "获得设备当前进样状态返回：data=" + data;
                        LogInfo(datastr, info);
                    }
                }
                else if (cmd == "pmNext")
                {
                    int _data = int.Parse(data.ToString());
                    info += "移液混匀等待数据需分包：data=" + _data;
                    LogInfo(datastr, info);

                    if (this.OnASmplResolvePmNext != null) this.OnASmplResolvePmNext(_data);
                }
                else if (cmd == "pmSta")
                {
                    // The state object is created before the type check, but it is handed on only
                    // when data is an object.
                    PmStaData state = new PmStaData();
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data;
                        state.Id=(int)jo["id"];
                        state.Cur = (string)jo["cur"];
                        state.Tar = (string)jo["tar"];
                        state.Type = (int)jo["type"];
                        // State is stored as the raw number; PmStaData.StateStr derives its text
                        // when read.
                        state.State = (int)jo["state"];
                        state.Time = (string)jo["time"];

                        info += "移液混匀等待状态反馈：" + state;
                        LogInfo(datastr, info);

                        if (this.OnASmplResolvePmSta != null) this.OnASmplResolvePmSta(state);
                    }
                    else
                    {
                        info += "移液混匀等待状态反馈：data=" + data;
                        LogInfo(datastr, info);
                    }
                }
                else if (cmd == "allPMState")
                {
                    // Unlike allState, btn is logged here but not passed to the delegate.
                    List<PmStateData> states = new List<PmStateData>();
                    if (data is JObject)
                    {
                        JObject jo = (JObject)data;
                        int btn = (int)jo["btn"];
                        JArray jarr = (JArray)jo["list"];
                        string s = "";
                        for(int i=0;i<jarr.Count;i++)
                        {
                            JObject o = jarr[i].ToObject<JObject>();
                            PmStateData s2 = new PmStateData();
                            s2.Id = (int)o["id"];
                            s2.Cur = (string)o["cur"];
                            s2.Tar = (string)o["tar"];
                            s2.Type = (int)o["type"];
                            s2.State = (int)o["state"];
                            s2.StTime = (string)o["stTime"];
                            s2.EndTime = (string)o["endTime"];
                            states.Add(s2);
                            // The log shows only Cur, Tar and State for each entry, e.g.
                            // (Cur=0-0-1,Tar=0-0-5,State=2).
                            s += "(Cur=" + s2.Cur + ",Tar=" + s2.Tar + ",State=" + s2.State + ")";
                        }

                        info += "获取设备当前移液混匀等待状态反馈：btn=" + btn+",list="+s;
                        LogInfo(datastr, info);

                        if (this.OnASmplResolveAllPmState != null) this.OnASmplResolveAllPmState(states);
                    }
                    else
                    {
                        info += "获取设备当前移液混匀等待状态反馈：data=" + data;
                        LogInfo(datastr, info);
                    }
                }
                else
                {
                    // Any cmd not matched above, including an empty one, is treated as a generic
                    // reply. data and type are each parsed to an int when present and left null
                    // when absent; for example, {"cmd":"placeTray","data":1} gives (1, null).
                    int? _data = null;
                    int? _type = null;
                    if (data != null) _data = int.Parse(data.ToString());
                    if (type != null) _type = int.Parse(type.ToString());

                    LogInfo(datastr, "获得应答：data=" + _data + ",type=" + _type);

                    if (this.OnASmplResolveReply != null) this.OnASmplResolveReply(_data, _type);
                }

                // Reached only when the branch and any delegate it raised finished without
                // throwing. An exception from a subscribed handler also ends in the catch and is
                // reported as a parse failure.
                if (this.OnResolveDataStr != null) this.OnResolveDataStr(info);

            }
            catch (Exception ex)
            {
                // Combines the raw frame and whatever info was gathered before the exception,
                // through ResolveStr, then appends the exception message in brackets.
                string otherInfo = "解析失败：" + ResolveStr(datastr, info) + "[" + ex.Message + "]";
                log.Error(otherInfo);
                log.Error(ex.StackTrace);
                if (this.OnResolveDataStr != null) this.OnResolveDataStr(otherInfo);
            }
        }
        #endregion

        #region  发送封装
        void LogInfo(string datastr, string info)
        {
            // Written at debug level, so successful parses appear only when log4net enables debug
            // output for this logger.
            log.Debug("解析成功：" + ResolveStr(datastr, info));
        }

        byte[] DataTrim(string cmd, int index, object data)
        {
            // Overload for frames without total and cur; those keys are then omitted rather than
            // written as null.
            return DataTrim(cmd, index, data, null, null);
        }

        byte[] DataTrim(string cmd, int index, object data,int? total,int? cur)
        {
            // Keys are written in the order cmd, index, time, data, then total and cur when given.
            // The time comes from the local clock in yyyy-MM-dd,HH:mm:ss form, with a comma
            // between date and time.
            JObject jobj = new JObject();
            jobj.Add("cmd", cmd);
            jobj.Add("index", index);
            jobj.Add("time", DateTime.Now.ToString("yyyy-MM-dd,HH:mm:ss"));
            // JToken.FromObject accepts the int, bool, JObject and JArray values passed by the
            // builders, so scalar and structured data share one path.
            jobj.Add("data", JToken.FromObject(data));
            if (total != null) jobj.Add("total", total);
            if (cur != null) jobj.Add("cur", cur);

            string jstr = ConvertJsonToString(jobj);
            // ASCII encoding gives one byte per character, and non-ASCII characters in strings
            // such as Pos, Cur or Tar become '?'. The length prefix therefore equals the character
            // count of jstr.
            byte[] dbytes = Encoding.ASCII.GetBytes(jstr);
            // The four-byte length is reversed from BitConverter's order, giving a big-endian
            // prefix on little-endian hosts to match what Resolve reads. Util.Append receives that
            // prefix first and the body second; a 300-byte body gets 00 00 01 2C.
            return Util.Append(Enumerable.Reverse(BitConverter.GetBytes(dbytes.Length)).ToArray(), dbytes);
        }

        private string ConvertJsonToString(JObject dict)
        {
            // DataTrim always adds cmd, index, time and data, so this empty case does not arise
            // from it.
            if (dict.Count == 0) return "";
            // SerializeObject writes without indentation by default, so no line breaks enter the
            // frame body.
            string data = Newtonsoft.Json.JsonConvert.SerializeObject(dict);
            return data;
        }
        private JObject ConvertStringToJson(string datastr)
        {
            // Text that is not a JSON object either fails this cast or fails the cmd lookup that
            // follows, and the catch in SmplResolveData handles it.
            JObject jsonProduct = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(datastr);
            return jsonProduct;
        }
        #endregion
    }
}
