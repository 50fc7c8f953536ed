/*
 * Holds the records the protocol parser fills from comma-separated replies and the request
 * builders turn back into parameter text. Each class keeps fields either as typed values or as raw
 * strings. In most classes ToParams joins the fields with commas in the same order the matching
 * parser reads them, so a record read from the device can be edited and sent back. ToString gives
 * short summaries for the log, and ReturnConfig adds one-based lookups over its arrays.
 */
using System;
using System.Collections.Generic;

namespace TalmeTec
{
    #region 实时参数 5个
    //仪器控制返回 1
    //Auto=RUN,0,0,0,0,0
    #region 仪器控制 1个
    /// <summary>
    /// 仪器控制返回
    /// </summary>
    public class ReturnControl
    {
        public string Mode { get; set; } //分析任务

        public int Pre { get; set; }

        public int Pumps { get; set; }

        public int Post { get; set; }

        public int Sol { get; set; }

        public int Visc { get; set; }

        /// <summary>
        /// 正规化设置参数返回用
        /// </summary>
        /// <returns></returns>
        public string ToParams()
        {
            // Six fields in the order Resolve_Control reads them: mode text, then five integers.
            string ret = Mode + "," + Pre + "," + Pumps + "," + Post + "," + Sol + "," + Visc;
            return ret;
        }

        public override string ToString()
        {
            // Only Mode and Pumps appear; Pumps equal to 1 is shown as isInhibt=true, any other
            // value as false.
            return "mode=" + Mode + " isInhibt=" + (Pumps == 1 ? "true" : "false");
        }
    }
    #endregion

    //仪器参数-状态 GC=READY,28.68,22.57,23.75,29,29,29,29,29,30.14,21.63,17
    #region 仪器状态 1个
    /// <summary>
    /// 仪器状态
    /// </summary>
    public class ReturnStatus
    {
        public int GC { get; set; }

        public int Oven { get; set; }

        public int Ramp { get; set; }


        /// <summary>
        /// Five zone values, filled from fields 3 to 7 by Resolve_Status.
        /// </summary>
        public int[] Zones { get; set; }

        /// <summary>
        /// Two values from fields 8 and 9.
        /// </summary>
        public int[] Pressures { get; set; }

        public int Automation { get; set; }

        public override string ToString()
        {
            return "gc=" + GC +" Oven=" + Oven + " Ramp=" + Ramp;
        }
    }
    #endregion

    //模块实时参数 CURR=2.3,250.25,48.61,32.1,32.3,29.9,29.9,20.31,17.56
    #region 仪器状态 1个
    /// <summary>
    /// 模块实时参数
    /// </summary>
    public class ReturnCurr
    {
        /// <summary>
        /// Parsed from field 0 of a CURR reply.
        /// </summary>
        public float Time { get; set; }
        public float Oven { get; set; }

        public float[] Inj { get; set; }

        public float[] Det { get; set; }
       
        /// <summary>
        /// 1 only
        /// </summary>
        public float Aux { get; set; }

        /// <summary>
        /// Two pressures from fields 7 and 8.
        /// </summary>
        public float[] Pressure { get; set; }

        public override string ToString()
        {
            // Indexes Inj[0] and Inj[1], so Inj must hold at least two values before ToString is
            // called.
            return "Oven=" + Oven + " InjA=" + Inj[0] + " InjB=" + Inj[1];
        }
    }
    #endregion

    //自动进样 AutoSamp=4,1,1,1,1.00,0
    #region 自动进样 1个
    /// <summary>
    /// 自动进样
    /// </summary>
    public class ReturnAutoSamp
    {
        public int Meth { get; set; } //分析任务

        public int Start { get; set; }  //启动延时

        public int Stop{ get; set; } //停止延时

        public int Inj { get; set; } //进样时间

        public float Size { get; set; } //样品体积

        public int Num { get; set; } //样品数 当前基电的个数

        public ReturnAutoSamp()
        { 
        }

        /// <summary>
        /// 安装配置文件参数组建
        /// </summary>
        /// <returns></returns>
        public string ToParams()
        {
            // For Meth 4, Start 1, Stop 1, Inj 1, Size 1.00 and Num 0 this gives 4,1,1,1,1,0,
            // since a float of 1 prints without decimals.
            string ret = Meth + "," + Start + "," + Stop + "," + Inj +
                "," + Size +"," + Num;
            return ret;
        }

        public override string ToString()
        {
            return "meth=" + Meth + " stop=" + Stop;
        }
    }
    #endregion

    #endregion

    #region 设置参数 6个
    //物理参数设置
    #region 仪器配置 1个
    /// <summary>
    /// 仪器配置
    /// </summary>
    public class ReturnConfig
    {
        //Config=4.1,0.2,off,D,off,S,off,off,off,split,off,off,npFID,npFID,-0.03,0.01,OFF,0.10,OFF,8,ANY,off,off,OFF,2,on,off
        public float OvenEquil { get; set; } //平衡时间

        /// <summary>
        /// Parsed as a float from field 1 of a CONFIG reply.
        /// </summary>
        public float OvenMax { get; set; } //最大运行温度

        public string OvenCry { get; set; }  //制冷设置

        /// <summary>
        /// Two entries from fields 3 and 4; IsCryo and S read them.
        /// </summary>
        public string[] Injectors { get; set; } //分流

        public string[] Valve { set; get; }  //阀门

        public string[] Detector { set; get; }  //检测器

        public string[] NpMode { get; set; }  //氮磷模式

        /// <summary>
        /// Two floats from fields 13 and 14.
        /// </summary>
        public float[] TimeC { get; set; }

        public string AuxType { get; set; } //扩展

        public string[] Output { get; set; }  //输出

        /// <summary>
        /// A B
        /// </summary>
        public string[] AZOff { get; set; }  //暗电流

        public string[] Pressure { get; set;  }  //压力

        public string[] Gas { get; set; }  //气体

        public string Automation { get; set; }  //自动化开关
 
        /// <summary>
        /// TRCAP
        /// </summary>
        public float Cap { get; set; }

        /// <summary>
        /// 读取制冷设置
        /// </summary>
        public bool IsCryo { get { return Injectors[0] == "ANY" || Injectors[1] == "ANY"; }}

        /// <summary>
        /// V finds the last configured valve in this list and steps forward by the extra index; for
        /// a name listed twice, such as VAV, the first position, 5, is used.
        /// </summary>
        public string[] AnyValves = new string[11] { "V1", "V3", "V4", "V5", "VA", "VAV", "VAV", "VD", "VS", "VZ", "VZO" };
        /// <summary>
        /// 返回各个阀
        /// </summary>
        /// <param name="idx">1,2,3,4</param>
        /// <returns></returns>
        public string V(int idx)
        {
            // idx is one-based: V(1) returns Valve[0]. Indexes past the array continue through
            // AnyValves from the last valve's entry: with four valves ending in VA, V(5) returns
            // VAV and V(6) the entry after it, VAV again. If the last valve is not in AnyValves or
            // the step runs past its end, the result is empty; idx 0 or below also gives empty.
            if (idx > 0 && idx <= Valve.Length)
                return Valve[idx - 1];
            else if (idx > Valve.Length)
            {
                for (int j = 0; j < AnyValves.Length; j++)
                {
                    if (AnyValves[j] == Valve[Valve.Length-1])
                    {
                        int a = idx - Valve.Length;
                        if (j + a < AnyValves.Length)
                            return AnyValves[j + a];
                        break;
                    } 
                }
                return "";
            }
            else
                return "";

        }
        /// <summary>
        /// 返回辅助类型  FID FPD MS
        /// </summary>
        /// <param name="idx">1,2</param>
        /// <returns></returns>
        public string A(int idx)
        {
            // One-based lookup into Output; out-of-range indexes return an empty string rather
            // than throwing.
            if (idx > 0 && idx <= Output.Length)
                return Output[idx - 1];
            else
                return "";
        }
        /// <summary>
        /// 返回各个检测器
        /// </summary>
        /// <param name="idx">1,2</param>
        /// <returns></returns>
        public string D(int idx)
        {
            // Same one-based rule: index 1 is Detector[0], and index 3 with two detectors gives an
            // empty string.
            if (idx > 0 && idx <= Detector.Length)
                return Detector[idx - 1];
            else
                return "";
        }
        /// <summary>
        /// 返回各个分流类型
        /// </summary>
        /// <param name="idx">1,2</param>
        /// <returns></returns>
        public string S(int idx)
        {
            // Index 2 returns Injectors[1], the value read from field 4 of a CONFIG reply.
            if (idx > 0 && idx <= Injectors.Length)
                return Injectors[idx - 1];
            else
                return "";
        }
        /// <summary>
        /// 返回分流NP模式
        /// </summary>
        /// <param name="idx">1,2</param>
        /// <returns></returns>
        public string Np(int idx)
        {
            // One-based like the other lookups.
            if (idx > 0 && idx <= NpMode.Length)
                return NpMode[idx - 1];
            else
                return "";
        }

        /// <summary>
        /// 正规化设置参数返回用
        /// </summary>
        /// <returns></returns>
        public string ToParams()
        {
            // Writes OvenEquil, OvenMax, OvenCry, the injectors, the valve entries, detectors, NP
            // modes, AuxType, outputs, AZOff, pressures, gases and Automation in that order; TimeC
            // and Cap are not written.
            string ret = OvenEquil + "," + OvenMax + "," + OvenCry + "," +
                Injectors[0] + "," + Injectors[1] + "," +
                Valve[0] + "," + Valve[1] + "," + Valve[2] + "," + Valve[3] + "," + Valve[4] +"," +
                Detector[0] +"," + Detector[1] + "," +
                NpMode[0] + "," + NpMode[1] + "," +
                AuxType + "," + 
                Output[0] +"," + Output[1] + "," +
                AZOff[0] + "," + AZOff[1] + "," +
                Pressure[0] + "," + Pressure[1] + "," +
                Gas[0] + "," + Gas[1] + "," +
                Automation;
            return ret;
        }

        public override string ToString()
        {
            // Reads Detector[0] and Detector[1], so Detector needs two entries.
            string str = "ovenEquil=" + OvenEquil +  " ovenMax=" + OvenMax + " ovenCry=" + OvenCry + " D=[" + Detector[0] + " | " + Detector[1] + ']';
            return str;
        }
    }

    /// <summary>
    /// 制冷配置
    /// </summary>
    public class ReturnConfigCryo
    {

        public float CryoTemp { get; set; }  //介入温度

        public string CryoTime { get; set; }  //延时

        /// <summary>
        /// 正规化设置参数返回用
        /// </summary>
        /// <returns></returns>
        public string ToParams()
        {
            // Two fields in the order Resolve_ConfigCryo reads them.
            string ret = CryoTemp + "," + CryoTime;
            return ret;
        }

        public override string ToString()
        {
            string str = "CryoTemp=" + CryoTemp + " CryoTime=" + CryoTime;
            return str;
        }
    }

    /// <summary>
    /// 方法参数
    /// </summary>
    public class ReturnMethExt
    {
        public string[] Valve { set; get; }  //阀门

        public float[] InjTemp1 { get; set; } //目标温度

        /// <summary>
        /// 低于 900 则加热
        /// </summary>
        public float[] InjTime1 { get; set; } //时间

        /// <summary>
        /// 温度可选0.5-125 ℃/分钟
        /// 显示SUB时0.1 - 99.99℃/s
        /// </summary>
        public float[] InjRate1 { get; set; } //速率

        /// <summary>
        /// 温度可选0.5-125 ℃/分钟
        /// 显示SUB时0.1 - 99.99℃/s
        /// </summary>
        public float[] InjTemp2 { get; set; } //目标温度


        public float[] InjTime2 { get; set; } //时间

        /// <summary>
        /// -999 关闭
        /// </summary>
        public float[] InjRate2 { get; set; } //速率


        public string ToParams()
        {
            // 18 fields in the order Resolve_MethExt reads them: two valves, then for each of two
            // groups three targets, three times and two rates.
            string ret =Valve[0] + "," + Valve[1] + "," + 
                InjTemp1[0] + "," + InjTemp1[1] + "," + InjTemp1[2] + "," +
                InjTime1[0] + "," + InjTime1[1] + "," + InjTime1[2] + "," +
                InjRate1[0] + "," + InjRate1[1] + "," +
                InjTemp2[0] + "," + InjTemp2[1] + "," + InjTemp2[2] + "," +
                InjTime2[0] + "," + InjTime2[1] + "," + InjTime2[2] + "," +
                InjRate2[0] + "," + InjRate2[1];

            return ret;
        }

        public override string ToString()
        {
            //10,30,60,20,0.00,44,20,5.00,20,0.00,48,20,2.00,20,0.00,-20.00,20,0.00,-20.00,20,0.00,-200.00,20,0.00,-20.00,20,0.00,-20.00,20,20.00,-20.00,20
            string str = " Inj1 tmp1=" + InjTemp1[0] + " time1=" + InjTime1[0] + " rate1=" + InjRate1[0]+
                          " tmp2=" + InjTemp1[1] + " time2=" + InjTime1[1] + " rate2=" + InjRate1[1] +
                          " tmp3=" + InjTemp1[2] + " time3=" + InjTime1[2];
            return str;
        }
    }
    #endregion

    #region 方法参数 1个
    /// <summary>
    /// 方法参数
    /// </summary>
    public class ReturnMethod
    {
        /// <summary>
        /// Four entries, fields 0 to 3 of a METHOD reply.
        /// </summary>
        public float[] OvenTemp { get; set; } //目标温度

        /// <summary>
        /// 低于 900 则加热
        /// </summary>
        public float[] OvenTime { get; set; } //时间

        /// <summary>
        /// 温度可选0.5-125 ℃/分钟
        /// 显示SUB时0.1 - 99.99℃/s
        /// </summary>
        public float[] OvenRate { get; set; } //速率

        /// <summary>
        /// 温度可选0.5-125 ℃/分钟
        /// 显示SUB时0.1 - 99.99℃/s
        /// </summary>
        public string[] InjTemp { get; set; } //进样器温度

        /// <summary>
        /// 分A,B  （FID,TCD,NPD,ECD,MCD,RGD,PID) 100 -350
        /// </summary>
        public string[] DetTemp { get; set; } //检测器温度

        /// <summary>
        /// FPD 扩展150-450  其他设备50-450
        /// </summary>
        public string AuxTemp { get; set; } //辅助温度

        /// <summary>
        /// 与检测器相关 用于扩大电流可测定范围如10-15
        /// </summary>
        public int[] Range { set; get; } //量程

        /// <summary>
        /// 与检测器相关 1-64 用于减少电流 配合量程 
        /// </summary>
        public int[] Atten { set; get; } //衰减

        /// <summary>
        /// Two entries, fields 20 and 21.
        /// </summary>
        public string[] AutoZero { get; set; } //暗电流

        /// <summary>
        /// /0-99.9
        /// </summary>
        public float[] Pressure { get; set; } //气源

        /// <summary>
        /// Four valve entries, fields 24 to 27.
        /// </summary>
        public string[] Valve { get; set; } //阀门

        public string[] Output { set; get; } //辅助输出

        /// <summary>
        /// Each entry holds three strings written back in order; Resolve_Method fills 32 entries.
        /// </summary>
        public List<string[]> TimeEvs { set; get; } //时间时间

        public string ToParams()
        {
            // Same field order as Resolve_Method: 30 fixed fields, then three fields per TimeEvs
            // entry, so with 32 events the text has 126 fields.
            string ret = OvenTemp[0] + "," + OvenTemp[1] + "," + OvenTemp[2] + "," + OvenTemp[3] + "," +
                OvenTime[0] + "," + OvenTime[1] + "," + OvenTime[2] + "," + OvenTime[3] + "," +
                OvenRate[0] + "," + OvenRate[1] + "," + OvenRate[2] + "," +
                InjTemp[0] + "," + InjTemp[1] + "," + DetTemp[0] + "," + DetTemp[1] + "," + AuxTemp + "," +
                Range[0] + "," + Range[1] + "," + Atten[0] + "," + Atten[1] + "," +
                AutoZero[0] + "," + AutoZero[1] + "," + Pressure[0] + "," + Pressure[1] + "," +
                Valve[0] + "," + Valve[1] + "," + Valve[2] + "," + Valve[3] + "," + Output[0] + "," + Output[1];
            foreach (string[] tt in TimeEvs)
            {
                ret = ret + "," + tt[0] + "," + tt[1] + "," + tt[2];
            }
            return ret;
        }

        public override string ToString()
        {
            string str = "";
            // The summary lists only the time events; an empty TimeEvs gives an empty string.
            for (int i = 0; i < TimeEvs.Count; i++)
            {
                str = str + " TimeEvs[" + i + "]= time=" + TimeEvs[i][0] + " ev=" + TimeEvs[i][1] + " value=" + TimeEvs[i][2];
            }
            return str;
        }
    }
    #endregion

    #region PPC配件
    public class ReturnConfigExt
    {
        public string[] Valve { set; get; }  //阀门

        public string[] Pmt { set; get; } //pmt电压

        public string ToParams()
        {
            // Four fields in Resolve_ConfigExt's order.
            string ret = Valve[0] + "," + Valve[1] + "," + Pmt[0] + "," + Pmt[1];
            return ret;
        }

        public override string ToString()
        {
            string str = "";
            // Pairs Valve[i] with Pmt[i] for every valve index, so Pmt must be at least as long as
            // Valve.
            for (int i = 0; i < Valve.Length; i++)
            {
                str = str + " Vpmt[" + i + "]= vlaue=" + Valve[i] + " pmt=" + Pmt[i];
            }
            return str;
        }
    }

    /// <summary>
    /// PPC方法
    /// </summary>
    public class ReturnMethPpc
    {
        /// <summary>
        /// Four initial pressures from fields 0 to 3.
        /// </summary>
        public float[] InjPress1 { get; set; } //初始目标
        public float[] InjPTime1 { get; set; } //时间
        public float[] InjPRate1 { get; set; } //速率

        public float[] InjPress2 { get; set; } //目标
        public float[] InjPTime2 { get; set; } //时间
        public float[] InjPRate2 { get; set; } //速率

        /// <summary>
        /// Two entries from fields 22 and 23.
        /// </summary>
        public string[] Split { get; set; } //分流
        public string[] AuxGas { get; set; } //辅助气体

        /// <summary>
        /// 安装配置文件参数组建
        /// </summary>
        /// <returns></returns>
        public string ToParams()
        {
            // 28 fields in Resolve_MethPpc's order: pressures, times and rates for two groups,
            // then two split entries and four aux gases.
            string ret = InjPress1[0] + "," + InjPress1[1] + "," + InjPress1[2] + "," + InjPress1[3] + "," +
                InjPTime1[0] + "," + InjPTime1[1] + "," + InjPTime1[2] + "," + InjPTime1[3] + "," +
                InjPRate1[0] + "," + InjPRate1[1] + "," + InjPRate1[2] + "," +
                InjPress2[0] + "," + InjPress2[1] + "," + InjPress2[2] + "," + InjPress2[3] + "," +
                InjPTime2[0] + "," + InjPTime2[1] + "," + InjPTime2[2] + "," + InjPTime2[3] + "," +
                InjPRate2[0] + "," + InjPRate2[1] + "," + InjPRate2[2] + "," +
                Split[0] + "," + Split[1] + "," + AuxGas[0] + "," + AuxGas[1] + "," + AuxGas[2] + "," + AuxGas[3];
            return ret;
        }

        public override string ToString()
        {
            string str = AuxGas[0] + "," + AuxGas[1] + "," + AuxGas[2] + "," + AuxGas[3] + " split=" + Split[0];
            return str;
        }
    }

    /// <summary>
    /// ppc配置参数处理
    /// </summary>
    public class ReturnConfigPpc
    {
        public string[] CapCtrl { get; set; }  //毛细柱控制

        public string[] Carrier { get; set; }  //运载气

        public string Punits { get; set; } //模式

        /// <summary>
        /// Two floats from fields 5 and 6.
        /// </summary>
        public float[] ColDia { get; set; } //柱径

        /// <summary>
        /// A B
        /// </summary>
        public float[] Collen { get; set; }  //柱长

        public string[] Split { get; set; }  //分流模式

        public string[] Vaccomp { get; set; }

        /// <summary>
        /// Four floats from fields 13 to 16.
        /// </summary>
        public float[] DetFlow { get; set; }  //检测器流速

        public string[] DetGas { get; set; }
        public string[] AuxType { get; set; }  //扩展模式

        /// <summary>
        /// Written by ToParams as four entries.
        /// </summary>
        public string[] AuxFlow { get; set; }


        public string[] AuxGas { get; set; }

        public string Alarm { get; set; } //报警

        public string[] PurMode { get; set; } //吹扫模式

        public float[] PurFlow { get; set; }  //吹扫流速

        /// <summary>
        /// Writes CapCtrl, Carrier, ColDia, Collen, Split, DetFlow, DetGas, AuxType, AuxFlow,
        /// AuxGas, Alarm and PurMode, 33 fields in all; Punits, Vaccomp and PurFlow are not
        /// written, and AuxFlow needs four entries like the other four-element arrays.
        /// </summary>
        public string ToParams()
        {
            //enOrNo,enOrNo,Helium,Helium,10.22,10.22,30,30,5.00,5.00,0.00,0.00,50.00,50.00,off,off,1.00,1.00,off,off,off,off,off,off,1.00,1.00,1.00,1.00,off,off,off,off,No,Off,Unconstrained,Unconstrained
            string ret =   CapCtrl[0] + "," + CapCtrl[1] + "," + Carrier[0] + "," + Carrier[1] + "," +
                ColDia[0] + "," + ColDia[1] + "," + Collen[0] + "," + Collen[1] + "," +
                Split[0] + "," + Split[1] + "," + DetFlow[0] + "," + DetFlow[1] + "," + DetFlow[2] + "," + DetFlow[3] + "," +
                DetGas[0] + "," + DetGas[1] + "," + DetGas[2] + "," + DetGas[3] + "," +
                AuxType[0] + "," + AuxType[1] + "," + AuxType[2] + "," + AuxType[3] + "," +
                AuxFlow[0] + "," + AuxFlow[1] + "," + AuxFlow[2] + "," + AuxFlow[3] + "," +
                AuxGas[0] + "," + AuxGas[1] + "," + AuxGas[2] + "," + AuxGas[3] + "," +
                Alarm + "," + PurMode[0] + "," + PurMode[1];
            return ret;
        }

        public override string ToString()
        {
            string str = " CapCtrl=[" + this.CapCtrl[0] + "|" + this.CapCtrl[1] + "]";
            return str;
        }
    }
    #endregion
    #endregion
}
