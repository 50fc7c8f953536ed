/*
 * Frames commands for a serial gas chromatograph link and parses its replies. ReqestDataTrim
 * builds each request as 0x1B, 0x43, the two-letter request name, an optional two-letter stage
 * name, optional ASCII data and a closing 0x0A. Resolve collects incoming bytes into a frame that
 * starts at the two-letter marker taken from the caller's Cmd flag and ends at 0x0A. It then hands
 * the frame to ResolveData, which splits it into request, stage and data text and dispatches to
 * one Resolve_XX method per request name. Those methods parse fields by position, raise the
 * matching OnResolve callback and return text for the log, while the Validate methods check
 * entered setpoints against fixed ranges.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using SelbeRo.Communicate;
using System.Reflection;
using log4net;
using SelbeRo.Common;
using SzUtil;
namespace SzCtrlGC9890
{
    /// <summary>
    /// Frame parsing state lives in instance fields and carries over from one Resolve call to the
    /// next, so one instance tracks one incoming byte stream.
    /// </summary>
    public class Protocol_GC9890:Protocol  
    {
        /// <summary>
        /// The Debug level gets the text of each parsed frame; the Error level gets each failed
        /// frame with its exception message and stack trace.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Holds the bytes of the frame being collected; it is cleared when a new marker is seen
        /// and again after each frame is resolved.
        /// </summary>
        private List<byte> validBytes = new List<byte>();
        /// <summary>
        /// Two-byte sliding window: index 0 holds the previous byte and index 1 the current one, so
        /// a marker split across two Resolve calls still matches.
        /// </summary>
        byte[] reqBytes = new byte[2];
        /// <summary>
        /// True from a marker up to the next 0x0A; bytes are kept only while it is set.
        /// </summary>
        bool isStart = false;
        /// <summary>
        /// Starts true and changes only when part 0 of an LA reply is parsed. It then becomes true
        /// only if the model field is exactly "9890B".
        /// </summary>
        public bool IsGC9890B = true;

        /// <summary>
        /// 请求命令
        /// </summary>
        public enum RequestCmd
        {
            /// <summary>
            /// 发送模块摘要
            /// </summary>
            OT,
            /// <summary>
            /// 发送模块配置
            /// </summary>
            LA,
            /// <summary>
            /// 发送准备就绪
            /// </summary>
            RK,
            /// <summary>
            /// 发送信号
            /// </summary>
            SD,
            /// <summary>
            /// 发送状态说明
            /// </summary>
            ST,
            /// <summary>
            /// 发送操作完成
            /// </summary>
            CP,
            /// <summary>
            /// 发送方法处于连接状态
            /// </summary>
            HR,
            /// <summary>
            /// 发送方法应始终运行
            /// </summary>
            AR,
            /// <summary>
            /// 发送错误信息
            /// </summary>
            IF,
            /// <summary>
            /// 发送最后接收的数据包
            /// </summary>
            RT,
            /// <summary>
            /// 设置数字端口
            /// </summary>
            DF,
            /// <summary>
            /// 获取HCD检测器信息
            /// </summary>
            IC,
            /// <summary>
            /// 获取进样因素2
            /// </summary>
            AT,
            /// <summary>
            /// 请求设备状态
            /// </summary>
            RI,
            /// <summary>
            /// 发送取消请求
            /// </summary>
            CD,
            /// <summary>
            /// 获取进样因素2
            /// </summary>
            IK,
            /// <summary>
            /// 设置参数
            /// </summary>
            TS,
            /// <summary>
            /// 设置系统控制
            /// </summary>
            RS,
        }
        /// <summary>
        /// 响应命令
        /// </summary>
        public enum StageCmd
        {
            /// <summary>
            /// 获取请求参数
            /// </summary>
            PR,
            /// <summary>
            /// 消息解析失败
            /// </summary>
            AB,
            /// <summary>
            /// 提供请求的亮点
            /// </summary>
            RQ,
            /// <summary>
            /// 允许与继续，重试控制器操作
            /// </summary>
            CO,
            /// <summary>
            /// 会话结束结束通讯
            /// </summary>
            EN,
            /// <summary>
            /// 结果校验码
            /// </summary>
            CK,
        }

        public delegate void DelegateAR(bool isContinue);
        /// <summary>
        /// Raised with true when an AR reply has stage CO; with no subscriber the reply is only
        /// logged.
        /// </summary>
        public DelegateAR OnResolveAR;

        /// <summary>
        /// Resolve_IC picks these values by comparing reply characters, not by numeric order, so
        /// reordering the members does not change parsing.
        /// </summary>
        public enum DtcrType{FID,TCD,NPD,NotInstalled,ECD,FPD,AIB};
        public delegate void DelegateIC(DtcrType detAType, DtcrType detBType);
        public DelegateIC OnResolveIC;
        /// <summary>
        /// Every value except ovenTemp is null when its field in the AT reply is blank.
        /// </summary>
        public delegate void DelegateAT(float ovenTemp, float? injATemp, float? injBTemp, float? detATemp, float? detBTemp, float? flowA, float? flowB);
        public DelegateAT OnResolveAT;

        public delegate void DelegateCD(bool isContinue);
        /// <summary>
        /// Raised only with true, on a CD reply with stage CO.
        /// </summary>
        public DelegateCD OnResolveCD;
        public delegate void DelegateIK(string data);
        /// <summary>
        /// Receives the unparsed data text of an IK reply with stage EN.
        /// </summary>
        public DelegateIK OnResolveIK;
        //摘要
        public delegate void DelegateLA(string GCmodel, string INETaddress);
        /// <summary>
        /// OnResolveLA to OnResolveLA5 are raised for successive parts of an LA reply, chosen by
        /// the repeat count: LA for part 0, LA1 for 1, LA2 for 2, LA3 for 3, LA4 for 4 and LA5 for
        /// 6; part 5 raises none.
        /// </summary>
        public DelegateLA OnResolveLA;
        public delegate void DelegateLA1(string FWVersion, float initTemp, bool ovenOn, bool cryoOn, float ovenMax, float equilTime, float initTime);
        public DelegateLA1 OnResolveLA1;
        public delegate void DelegateLA2(float rate, float finalTemp, float finalTime, float rateA, float finalTempA, float finalTimeA, float rateB, float finalTempB, float finalTimeB);
        public DelegateLA2 OnResolveLA2;
        public delegate void DelegateLA3(float injASetTemp, bool injAOn, float injBSetTemp, bool injBOn, float detASetTemp, bool detAOn, float detBSetTemp, bool detBOn);
        public DelegateLA3 OnResolveLA3;
        public delegate void DelegateLA4(float sig1Range, float sig1Zero, float sig1Attn, float sig2Range, float sig2Zero, float sig2Attn);
        public DelegateLA4 OnResolveLA4;
        public delegate void DelegateLA5(bool purgeAOn, float purgeAOnTime, float purgeAOffTime, bool purgeBOn, float purgeBOnTime, float purgeBOffTime);
        public DelegateLA5 OnResolveLA5;

        public delegate void DelegateOT(bool isContinue);
        /// <summary>
        /// Raised with true on stage CO and with false on stage EN.
        /// </summary>
        public DelegateOT OnResolveOT;
        //设备状态
        public delegate void DelegateRI(bool hasFaultFlag, bool isHostBusy, bool isDetBReady, bool isRemoteControlReady, bool isOvenReady, bool isDetAReady, bool isInjAReady, bool isInjBReady, bool isSignal1UseDetA, bool isSignal1UseDetB, bool isSignal2UseDetA, bool isSignal2UseDetB, bool isOvenDoorOpen);
        /// <summary>
        /// Each flag is read from one character at a fixed position of the RI reply data.
        /// </summary>
        public DelegateRI OnResolveRI;
    //准备就绪
        public delegate void DelegateRK(bool isContinue);
        /// <summary>
        /// Only ever raised with true, on stage CO.
        /// </summary>
        public DelegateRK OnResolveRK;
        public delegate void DelegateSD(int chnlNo,float[] signals);
        /// <summary>
        /// Receives the channel number and five scaled sample values.
        /// </summary>
        public DelegateSD OnResolveSD;
        public delegate void DelegateCP(bool isContinue);
        /// <summary>
        /// Raised with true on a CP reply with stage CO.
        /// </summary>
        public DelegateCP OnResolveCP;
      
        #region 饭植郸薯

        /// <summary>
        /// 返回数据
        /// </summary>
        /// <param name="requestCmds"></param>
        /// <param name="stageCmds"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte[] ReqestDataTrim(RequestCmd requestCmds, StageCmd? stageCmds, string data = null)
        {
            // Every request is opened by 0x1B and closed by 0x0A, and Resolve treats the same 0x0A
            // as the end of a reply.
            byte STX = 0x1b;
            byte requestCmd = 0x43;
            byte enddata=0x0a;
            byte[] datas = { STX, requestCmd };
            // Enum member names are sent as text, so the names are the wire codes and renaming a
            // member changes the bytes sent. Example: RequestCmd.RI with no stage and no data
            // gives 1B 43 'R' 'I' 0A.
            datas = Util.Append(datas, Encoding.ASCII.GetBytes(requestCmds.ToString()));
            // A null stage adds nothing; a set stage adds its two-letter member name, such as CO.
            if (stageCmds != null)
                datas = Util.Append(datas, Encoding.ASCII.GetBytes(stageCmds.ToString()));
            if (data != null)
                datas = Util.Append(datas, Encoding.ASCII.GetBytes(data));
            datas = Util.Append(datas, new byte[] { enddata });
            return datas;
        }
        /// <summary>
        /// Builds the same frame, then appends enddata after the 0x0A terminator when enddata is
        /// not null.
        /// </summary>
        public byte[] ReqestDataTrim(RequestCmd requestCmds, StageCmd? stageCmds,string data,string enddata)
        {
            byte[] datas = ReqestDataTrim(requestCmds,stageCmds,data);
            if (enddata != null)
                datas = Util.Append(datas, Encoding.ASCII.GetBytes(enddata));
            return datas;
        }
        #endregion
        #region 推城噬扒
        /// <summary>
        /// Looks in cmd.Data for a frame whose first two bytes spell the first comma-separated item
        /// of cmd.Flag. It returns true after the first complete frame in this call, and bytes
        /// after that frame's 0x0A are not examined. A frame still open at the end of the buffer
        /// stays in validBytes for the next call, and the method returns false.
        /// </summary>
        public bool Resolve(Cmd cmd)
        {
            byte[] datas = cmd.Data;
            string flag = cmd.Flag;
            string[] flags = flag?.Split(new char[] {','});
            for (int i = 0; i < datas.Length; i++)
            {
                reqBytes[1] = datas[i];
                // The previous byte plus the current one spell the marker, so the frame restarts
                // with both bytes and anything collected before is dropped.
                if (Encoding.ASCII.GetString(reqBytes) == flags[0])
                {
                    validBytes.Clear();
                    validBytes.Add(reqBytes[0]);
                    isStart = true;
                }
                if (isStart)
                {
                    validBytes.Add(datas[i]);
                    if (datas[i] == 0x0A)
                    {
                        // Repeat count for multi-part replies: it grows by one when this flag has
                        // the same first item as the flag of the last resolved frame and its
                        // second item is "CO"; otherwise it resets to 0. Example: flags "LA,PR",
                        // then "LA,CO", then "LA,CO" give counts 0, 1 and 2.
                        if (preFlag != null && flags != null  && flags[0] == preFlag.Split(new char[] { ',' })[0] && flags[1] == StageCmd.CO.ToString())
                        {
                            count++;
                        }
                        else count = 0;
                        // ResolveData catches all of its own exceptions, including those thrown by
                        // callbacks, so the state reset below always runs.
                        this.ResolveData(validBytes.ToArray(), count);
                        isStart = false;
                        validBytes.Clear();
                        // Keeps this flag so that the next frame can tell whether it continues the
                        // same exchange.
                        preFlag = flag;
                        return true;
                    }
                }
                reqBytes[0] = datas[i];
            }
            return false;
        }
        /// <summary>
        /// Flag of the last resolved frame and the repeat count derived from it; both persist
        /// across Resolve calls.
        /// </summary>
        string preFlag = null;
        int count = 0;
        /// <summary>
        /// Turns the frame bytes into ASCII text, splits it and dispatches on the request name. Any
        /// exception from parsing or from a callback is caught here and logged together with the
        /// frame, so Resolve never sees it.
        /// </summary>
        private void ResolveData(byte[] datas,int count)
        {
            bool isLog = true;
            string cmdRequest = "";
            // Line breaks first become the two characters \n and the next step removes those, so
            // the net effect strips every line break, including the closing 0x0A.
            string cmd = Encoding.ASCII.GetString(datas).Replace("\n", "\\n");
            try
            {
                #region 写焊考
                cmd=cmd.Replace("\\n", "");
                string requestCmd = null;
                string stageCmd = null;
                string data = null;
                // After stripping, characters 0–1 are the request name, 2–3 the stage and the rest
                // the data. Example: "SDPR1384,96" gives SD, PR and "1384,96", while a shorter
                // frame leaves the missing parts null.
                if (cmd.Length >= 2) requestCmd = cmd.Substring(0, 2);
                if (cmd.Length >= 4) stageCmd = cmd.Substring(2, 2);
                if (cmd.Length > 4) data = cmd.Substring(4, cmd.Length - 4);
                // Request names with no branch here, such as DF, TS and RS, are logged with empty
                // result text.
                if (requestCmd == RequestCmd.OT.ToString())
                    cmdRequest += Resolve_OT(stageCmd, data, count);
                else if (requestCmd == RequestCmd.LA.ToString())
                    cmdRequest += Resolve_LA(stageCmd, data,count);
                else if (requestCmd == RequestCmd.RK.ToString())
                    cmdRequest += Resolve_RK(stageCmd, cmd, count);
                else if (requestCmd == RequestCmd.SD.ToString())
                    cmdRequest += Resolve_SD(stageCmd, data, count);
                else if (requestCmd == RequestCmd.ST.ToString())
                    cmdRequest += Resolve_ST(stageCmd, data, count);
                else if (requestCmd == RequestCmd.CP.ToString())
                    cmdRequest += Resolve_CP(stageCmd, data, count);
                else if (requestCmd == RequestCmd.HR.ToString())
                    cmdRequest += Resolve_HR(stageCmd, data, count);
                else if (requestCmd == RequestCmd.AR.ToString())
                    cmdRequest += Resolve_AR(stageCmd, data, count);
                else if (requestCmd == RequestCmd.IF.ToString())
                    cmdRequest += Resolve_IF(stageCmd, data, count);
                else if (requestCmd == RequestCmd.RT.ToString())
                    cmdRequest += Resolve_RT(stageCmd, data, count);
                else if (requestCmd == RequestCmd.IC.ToString())
                    cmdRequest += Resolve_IC(stageCmd, data, count);
                else if (requestCmd == RequestCmd.AT.ToString())
                    cmdRequest += Resolve_AT(stageCmd, data, count);
                else if (requestCmd == RequestCmd.RI.ToString())
                    cmdRequest += Resolve_RI(stageCmd, data, count);
                else if (requestCmd == RequestCmd.CD.ToString())
                    cmdRequest += Resolve_CD(stageCmd, data, count);
                else if (requestCmd == RequestCmd.IK.ToString())
                    cmdRequest += Resolve_IK(stageCmd, data,count);
                if (isLog) log.Debug("解析成功：" + ResolveStr(cmd, cmdRequest));
                #endregion
            }
            catch (Exception e)
            {
                log.Error("解析失败：" + ResolveStr(cmd, cmdRequest) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Stage CO raises OnResolveOT(true) and stage EN raises OnResolveOT(false); stage AB only
        /// puts the error code into the log text.
        /// </summary>
        private string Resolve_OT(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.CO.ToString())
            {
                if (OnResolveOT != null) OnResolveOT(true);
                return "继续";
            }
            else if (sCmd == StageCmd.EN.ToString())
            {
                if (OnResolveOT != null) OnResolveOT(false);
                return "结束";
            }
            else if (sCmd == StageCmd.AB.ToString())
            {
                return "错误：错误码为" + data;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// Only PR frames carry data: their comma-separated fields are read by position, and count
        /// says which part of the multi-part reply this frame is. Non-numeric fields or too few
        /// fields throw, and ResolveData logs the failure.
        /// </summary>
        private string Resolve_LA(string sCmd, string data,int count)
        {
            if (sCmd == StageCmd.PR.ToString())
            {
                string[] par = data.Split(',');
                string ct = "count=" + count;
                if (count == 0)
                {
                    // Case-sensitive exact match: "9890b", or "9890B" with a trailing space, reads
                    // as false.
                    IsGC9890B = par[0].Equals("9890B");
                    if(OnResolveLA!=null)OnResolveLA(par[0],par[1]);
                    return ct+" GCmodel=" + par[0] + " INETaddress=" + par[1];
                }
                else if(count==1)
                {
                    // Field 0 is not read in this part. The firmware text gets a V prefix, so
                    // "1.2" becomes "V1.2".
                    string FWVersion = "V" + par[1];
                    float initTemp = float.Parse(par[2]);
                    // Only the exact text "1" counts as on; "0", a blank or any other value reads
                    // as off.
                    bool ovenOn = par[3] == "1";
                    bool cryoOn = par[4] == "1";
                    float ovenMax = float.Parse(par[5]);
                    float equilTime = float.Parse(par[6]);
                    float initTime = float.Parse(par[7]);
                    if (OnResolveLA1 != null) OnResolveLA1(FWVersion, initTemp, ovenOn, cryoOn, ovenMax, equilTime, initTime);
                    return ct+" FWVersion=" + FWVersion + " initTemp=" + initTemp + " ovenOn=" + ovenOn + " cryoOn=" + cryoOn +
                        " ovenMax=" + ovenMax + " equilTime=" + equilTime + " initTime=" + initTime;
                }
                else if(count==2)
                {
                    // Fields 1 to 9 are three groups of rate, final temperature and final time, so
                    // this part needs at least ten fields.
                    float rate = float.Parse(par[1]);
                    float finalTemp = float.Parse(par[2]);
                    float finalTime = float.Parse(par[3]);
                    float rateA = float.Parse(par[4]);
                    float finalTempA = float.Parse(par[5]);
                    float finalTimeA = float.Parse(par[6]);
                    float rateB = float.Parse(par[7]);
                    float finalTempB = float.Parse(par[8]);
                    float finalTimeB = float.Parse(par[9]);
          if (this.OnResolveLA2 != null) this.OnResolveLA2(rate, finalTemp, finalTime, rateA, finalTempA, finalTimeA, rateB, finalTempB, finalTimeB);
                    return ct+" rate=" + rate + " finalTemp=" + finalTemp + " finalTime=" + finalTime
                                                   + " rateA=" + rateA + " finalTempA=" + finalTempA + " finalTimeA=" + finalTimeA
                                                   + " rateB=" + rateB + " finalTempB=" + finalTempB + " finalTimeB=" + finalTimeB;
                }
                else if(count==3)
                {
                    float injASetTemp = float.Parse(par[1]);
                    bool injAOn = par[2] == "1";
                    float injBSetTemp = float.Parse(par[3]);
                    bool injBOn = par[4] == "1";
                    float detASetTemp = float.Parse(par[5]);
                    bool detAOn = par[6] == "1";
                    float detBSetTemp = float.Parse(par[7]);
                    bool detBOn = par[8] == "1";
                    if (this.OnResolveLA3 != null) this.OnResolveLA3.Invoke(injASetTemp, injAOn, injBSetTemp, injBOn, detASetTemp, detAOn, detBSetTemp, detBOn);
                    return ct+" injASetTemp=" + injASetTemp + " injAOn=" + injAOn + " injBSetTemp=" + injBSetTemp + " injBOn=" + injBOn
                                                   + " detASetTemp=" + detASetTemp + " detAOn=" + detAOn + " detBSetTemp=" + detBSetTemp + " detBOn=" + detBOn;
                }
                else if(count==4)
                {
                    // Only fields 2, 3, 5, 8, 9 and 11 are read, so this part needs at least
                    // twelve fields; the others are skipped.
                    float sig1Range = float.Parse(par[2]);
                    float sig1Zero = float.Parse(par[3]);
                    float sig1Attn = float.Parse(par[5]);
                    float sig2Range = float.Parse(par[8]);
                    float sig2Zero = float.Parse(par[9]);
                    float sig2Attn = float.Parse(par[11]);
                    if (this.OnResolveLA4 != null) this.OnResolveLA4.Invoke(sig1Range, sig1Zero, sig1Attn, sig2Range, sig2Zero, sig2Attn);
                    return ct+" sig1Range=" + sig1Range + " sig1Zero=" + sig1Zero + " sig1Attn=" + sig1Attn
                                                    + " sig2Range=" + sig2Range + " sig2Zero=" + sig2Zero + " sig2Attn=" + sig2Attn;
                }
                else if (count == 5)
                {
                    // Part 5 is logged with its count but raises no callback and reads no fields.
                    return ct;
                }
                else if (count == 6)
                {
                    bool purgeAOn = par[1] == "1";
                    float purgeAOnTime = float.Parse(par[2]);
                    float purgeAOffTime = float.Parse(par[3]);
                    bool purgeBOn = par[4] == "1";
                    float purgeBOnTime = float.Parse(par[5]);
                    float purgeBOffTime = float.Parse(par[6]);
                    if (this.OnResolveLA5 != null) this.OnResolveLA5(purgeAOn, purgeAOnTime, purgeAOffTime, purgeBOn, purgeBOnTime, purgeBOffTime);
                    return ct+" purgeAOn=" + purgeAOn + " purgeAOnTime=" + purgeAOnTime + " purgeAOffTime=" + purgeAOffTime
                                                    + " purgeBOn=" + purgeBOn + " purgeBOnTime=" + purgeBOnTime + " purgeBOffTime=" + purgeBOffTime;
                }
                else return ct;
            }
            else if (sCmd == StageCmd.EN.ToString())
            {
                return "结束";
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// The third argument is the whole frame text, so the EN log text repeats the full frame.
        /// Stage CO raises OnResolveRK(true).
        /// </summary>
        private string Resolve_RK(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.CO.ToString())
            {
                if (OnResolveRK != null) OnResolveRK(true);
                return "继续";
            }
            else if (sCmd == StageCmd.EN.ToString())
            {
                return "结束 "+data;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// PR and CO frames both carry samples. The first character is the channel number and the
        /// rest is a comma-separated list, with each value divided by 192 and rounded to three
        /// decimals.
        /// </summary>
        private string Resolve_SD(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.PR.ToString()||sCmd==StageCmd.CO.ToString())
            {
                int chnlNo = int.Parse(data.Substring(0, 1));
                // The array is fixed at five slots: fewer values leave the rest 0, and more than
                // five throw, so the frame is logged as failed. Example: data "1384,96" gives
                // channel 1 with signals 2, 0.5, 0, 0, 0.
                float[] signals = new float[5];
                string[] sig = data.Substring(1).Split(',');
                string signal="";
                for (int i = 0; i < sig.Length; i++)
                {
                    signals[i] = (float)Math.Round(float.Parse(sig[i])/192f, 3);
                    signal += signals[i] + ",";

                }
                if (OnResolveSD != null) OnResolveSD(chnlNo, signals);
                return "采集信号：通道"+chnlNo+"="+signal;
            }
            else if (sCmd == StageCmd.AB.ToString())
            {
                // AB data must be an integer error code; non-numeric text throws and ResolveData
                // logs it.
                int no = int.Parse(data);
                return "错误：错误码=" + no;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// Only stage EN is recognised; any other stage returns the unparsed text.
        /// </summary>
        private string Resolve_ST(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                return "结束";
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// Stage CO raises OnResolveCP(true); stage EN only ends the exchange in the log.
        /// </summary>
        private string Resolve_CP(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.CO.ToString())
            {
                if (OnResolveCP != null) OnResolveCP(true);
                return "继续";
            }
            else if (sCmd == StageCmd.EN.ToString())
            {
                return "结束";
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// Only stage EN is recognised, and no callback is raised.
        /// </summary>
        private string Resolve_HR(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                return "结束";
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// Only stage CO is recognised; this request has no EN branch.
        /// </summary>
        private string Resolve_AR(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.CO.ToString())
            {
                if (OnResolveAR != null) OnResolveAR(true);
                return "继续";
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// The EN data is reported in the log as the error code and is not parsed further.
        /// </summary>
        private string Resolve_IF(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                return "结束 错误信息编码=" + data;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// The EN data is logged as the last message sent and is not parsed.
        /// </summary>
        private string Resolve_RT(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                return "结束 最后发送消息=" + data;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// The EN data holds one code character per detector, A first and then B, so it needs at
        /// least two characters.
        /// </summary>
        private string Resolve_IC(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                string datA = data.Substring(0, 1);
                string datB = data.Substring(1, 1);
                // Codes 0 to 5 map to FID, TCD, NPD, NotInstalled, ECD and FPD; any other
                // character falls through to AIB. Example: "31" gives NotInstalled for A and TCD
                // for B.
                DtcrType detAType = datA == "0" ? DtcrType.FID : datA == "1" ? DtcrType.TCD :
                    datA == "2" ? DtcrType.NPD : datA == "3" ? DtcrType.NotInstalled : datA == "4" ? DtcrType.ECD :
                    datA == "5" ? DtcrType.FPD : DtcrType.AIB;
                DtcrType detBType = datB == "0" ? DtcrType.FID : datB == "1" ? DtcrType.TCD :
                    datB == "2" ? DtcrType.NPD : datB == "3" ? DtcrType.NotInstalled : datB == "4" ? DtcrType.ECD :
                    datB == "5" ? DtcrType.FPD : DtcrType.AIB;
                if (OnResolveIC != null) OnResolveIC(detAType, detBType);
                return "结束" + ",检测器A类型=" + detAType + " 检测器B类型=" + detBType;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// The EN data must have at least seven comma-separated fields; fewer throw, and
        /// ResolveData logs the failure.
        /// </summary>
        private string Resolve_AT(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                string[] par = data.Split(',');
                float ovenTemp = float.Parse(par[0]);
                // Blank or whitespace-only fields become null instead of throwing. Example: fields
                // "120" and " " give ovenTemp 120 and injATemp null. ovenTemp has no such check,
                // so a blank value there throws.
                float? injATemp = par[1].Trim() == string.Empty ? null : (float?)float.Parse(par[1]);
                float? injBTemp = par[2].Trim() == string.Empty ? null : (float?)float.Parse(par[2]);
                float? detATemp = par[3].Trim() == string.Empty ? null : (float?)float.Parse(par[3]);
                float? detBTemp = par[4].Trim() == string.Empty ? null : (float?)float.Parse(par[4]);
                float? flowA = par[5].Trim() == string.Empty ? null : (float?)float.Parse(par[5]);
                float? flowB = par[6].Trim() == string.Empty ? null : (float?)float.Parse(par[6]);
                if (OnResolveAT != null) OnResolveAT(ovenTemp, injATemp, injBTemp, detATemp, detBTemp, flowA, flowB);
                return "结束"+",ovenTemp="+ovenTemp+ " injATemp=" + injATemp + " injBTemp=" + injBTemp + " detATemp=" + detATemp + " detBTemp=" + detBTemp
                    + " flowA=" + flowA + " flowB=" + flowB;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// Status flags come from single characters at fixed positions of the EN data, from
        /// position 16 for the fault flag down to 4 for the oven door. Characters 0 to 3 are not
        /// read, so the data needs at least 17 characters, and each flag is true only for the
        /// character "1".
        /// </summary>
        private string Resolve_RI(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                string[] datas=data.Split(',');
                bool hasFaultFlag = data.Substring(16, 1) == "1";
                bool isHostBusy = data.Substring(15, 1) == "1";
                bool isDetBReady = data.Substring(14,1)=="1";
                bool isRemoteControlReady = data.Substring(13,1)=="1";
                bool isOvenReady = data.Substring(12,1)=="1";
                bool isDetAReady = data.Substring(11,1)=="1";
                bool isInjAReady  = data.Substring(10,1)=="1";
                bool isInjBReady = data.Substring(9,1)=="1";
                bool isSignal1UseDetA  = data.Substring(8,1)=="1";
                bool isSignal1UseDetB = data.Substring(7,1)=="1";
                bool isSignal2UseDetA  = data.Substring(6,1)=="1";
                bool isSignal2UseDetB  = data.Substring(5,1)=="1";
                bool isOvenDoorOpen = data.Substring(4,1)=="1";
                if (OnResolveRI != null) OnResolveRI(hasFaultFlag, isHostBusy, isDetBReady, isRemoteControlReady, isOvenReady, isDetAReady, isInjAReady, isInjBReady, isSignal1UseDetA, isSignal1UseDetB, isSignal2UseDetA, isSignal2UseDetB, isOvenDoorOpen);
                return "结束"+",hasFaultFlag="+hasFaultFlag+" isHostBusy="+isHostBusy+" isDetBReady="+isDetBReady+" isRemoteControlReady="+isRemoteControlReady
                    +" isOvenReady="+isOvenReady+" isDetAReady="+isDetAReady+" isInjBReady="+isInjBReady+" isSignal1UseDetA="+isSignal1UseDetA
                    +" isSignal1UseDetB="+isSignal1UseDetB+" isSignal2UseDetA="+isSignal2UseDetA+" isSignal2UseDetB="+isSignal2UseDetB
                    +" isOvenDoorOpen="+isOvenDoorOpen;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// Stage CO raises OnResolveCD(true); stage EN only logs its data.
        /// </summary>
        private string Resolve_CD(string sCmd, string data, int count)
        {
            if (sCmd == StageCmd.CO.ToString())
            {
                if (OnResolveCD != null) OnResolveCD(true);
                return "继续";
            }
            else if (sCmd == StageCmd.EN.ToString())
            {
                return "结束," + data;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        /// <summary>
        /// The whole EN data is passed unparsed to OnResolveIK.
        /// </summary>
        private string Resolve_IK(string sCmd, string data,int count)
        {
            if (sCmd == StageCmd.EN.ToString())
            {
                if (OnResolveIK != null) OnResolveIK(data);
                return "结束,"+data;
            }
            else
                return "无法解析,sCmd=" + sCmd;
        }
        #endregion
        #region 斗乓柳
        /// <summary>
        /// Each Validate method throws an Exception with a message built by Lang.PS when the value
        /// is outside its closed range, and returns normally otherwise. Here the range is −80 to
        /// maxTemp: with maxTemp 400, both −80 and 400 pass and 401 throws.
        /// </summary>
        public void ValidateColumnTemp(float temp, float maxTemp)
        {
            if (temp < -80 || temp > maxTemp) throw new Exception(Lang.PS("柱温必须{0},{1}", ">=-80", "<=" + maxTemp));
        }
        /// <summary>
        /// The allowed range is 70 to 450, both ends included.
        /// </summary>
        public void ValidateColumnMaxTemp(float temp)
        {
            if (temp < 70 || temp > 450) throw new Exception(Lang.PS("最高温度必须{0},{1}", ">=70", "<=450"));
        }
        #region 柱温
        /// <summary>
        /// The allowed range is 0 to 200, both ends included.
        /// </summary>
        public void ValidateColumnBalanceTime(float time)
        {
            if (time < 0 || time > 200) throw new Exception(Lang.PS("平衡时间必须{0},{1}", ">=0 min", "<=200 min"));
        }
        /// <summary>
        /// The allowed range is 0 to 650, both ends included.
        /// </summary>
        public void ValidateColumnProgInitTime(float time)
        {
            if (time < 0 || time > 650) throw new Exception(Lang.PS("初始时间必须{0},{1}", ">=0 min", "<=650 min"));
        }
        /// <summary>
        /// The value is checked against 0 to maxTemp, both ends included.
        /// </summary>
        public void ValidateColumnProgInitTemp(float temp, float maxTemp)
        {
            if (temp < 0 || temp > maxTemp) throw new Exception(Lang.PS("初始温度必须{0},且小于最高柱温{1}", ">=-80", maxTemp));
        }
        /// <summary>
        /// The allowed range is 0 to 650, both ends included.
        /// </summary>
        public void ValidateColumnProgFinalTime(float time)
        {
            if (time < 0 || time > 650) throw new Exception(Lang.PS("终止时间必须{0},{1}", ">=0 min", "<=650 min"));
        }
        /// <summary>
        /// The value is checked against 0 to maxTemp, both ends included.
        /// </summary>
        public void ValidateColumnProgFinalTemp(float temp, float maxTemp)
        {
            if (temp < 0 || temp > maxTemp) throw new Exception(Lang.PS("终止数据必须{0},且小于最高柱温{1}", ">=-80", maxTemp));
        }
        /// <summary>
        /// The allowed range is 0 to 70, both ends included.
        /// </summary>
        public void ValidateColumnProgRate(float rate)
        {
            if (rate < 0 || rate > 70) throw new Exception(Lang.PS("升温速率必须{0},{1}", ">=0", "<=70"));
        }
        #endregion
        /// <summary>
        /// The allowed range is 0 to 450, both ends included.
        /// </summary>
        public void ValidateInjTemp(float temp)
        {
            if (temp < 0 || temp > 450) throw new Exception(Lang.PS("进样器温度必须{0},{1}", ">=0", "<=450"));
        }
        /// <summary>
        /// The allowed range is 0 to 450, both ends included.
        /// </summary>
        public void ValidateDtcrTemp(float temp)
        {
            if (temp < 0 || temp > 450) throw new Exception(Lang.PS("检测器温度必须{0},{1}", ">=0", "<=450"));
        }
        /// <summary>
        /// The allowed range is 0 to 650, both ends included.
        /// </summary>
        public void ValidateInjWashTime(float time)
        {
            if (time < 0 || time > 650) throw new Exception(Lang.PS("进样清洗时间必须{0},{1}", ">=0", "<=650"));
        }
        #endregion
    }
}
