/*
 * Builds request frames for a second serial device and parses its replies. Each request is 0x1B,
 * "CGS", a two-digit command number, the fixed text "0000", optional ASCII content and a closing
 * 0x0F, and the Request methods supply the number and content. Resolve cuts incoming bytes into
 * frames that run from 0x1B to 0x0F and passes each frame to ResolveData. ResolveData reads the
 * command number and data by position and dispatches to a per-command method, which may raise
 * OnResolveGetData or OnResolveGetDeviceInformation and returns text for the log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using SelbeRo.Communicate;
using SzUtil;
using log4net;
using System.Reflection;
using SelbeRo.Common;

namespace SzCtrlGC9890
{
    //红外气体检测器
    public class Protocol_GS24:Protocol
    {
        /// <summary>
        /// The frame bytes collected so far and the started flag both persist across Resolve calls,
        /// so a frame split over two reads is joined.
        /// </summary>
        private List<byte> validBytes = new List<byte>();
        bool isStart = false;

        #region 请求
        /// <summary>
        /// 返回数据
        /// </summary>
        /// <param name="num"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public byte[] ReqestDataTrim(string num, string content)
        {
            byte STX = 0x1b;
            byte[] cgs = Encoding.ASCII.GetBytes("CGS");
            byte[] request = Encoding.ASCII.GetBytes(num);
            // Null content adds nothing, so the shortest request is 11 bytes: 1B, C G S, the two
            // command digits, 0 0 0 0 and 0F. Any content follows the "0000" field.
            byte[] progDate = content == null ? new byte[0] : Encoding.ASCII.GetBytes(content);
            byte[] check = Encoding.ASCII.GetBytes("0000");
            byte end = 0x0f;
            byte[] datas = { STX };
            datas = Util.Append(datas,cgs );
            datas = Util.Append(datas,request );
            datas = Util.Append(datas,check );
            datas = Util.Append(datas,progDate );
            datas = Util.Append(datas, new byte[] { end });
            return datas;
        }
        /// <summary>
        /// 请求枚举,返回字节长度为8
        /// </summary>
        /// <returns></returns>
        public byte[] RequestEnumeration()
        {
            return ReqestDataTrim("00", null);
        }
        /// <summary>
        /// 请求设备信息,返回字节长度为28
        /// </summary>
        /// <returns></returns>
        public byte[] RequestGetDeviceInformation()
        {
            return ReqestDataTrim("01", null);
        }
        /// <summary>
        /// 发送数据,返回字节长度为11
        /// </summary>
        /// <param name="valve">"A","B"</param>
        /// <param name="chnlNo">通道编号</param>
        /// <returns></returns>
        public byte[] RequestSendData(string valve, int chnlNo)
        {
            // Example: valve "A" and channel 3 give the content "A03"; channel numbers above 99
            // give more than two digits.
            string first = valve + chnlNo.ToString("00");
            return ReqestDataTrim("02", first);
        }

        /// <summary>
        /// 获取数据,返回字节长度为24
        /// Signal01-05:最大200000，最小0，单位100nv
        /// </summary>
        /// <returns></returns>
        public byte[] RequestGetData()
        {
            return ReqestDataTrim("03", null);
        }
        /// <summary>
        /// 发送启动信息,返回字节长度为7
        /// bool1,2由0/1构成的对应数字,同圈时0,异圈时1
        /// </summary>
        /// <param name="start1"></param>
        /// <param name="start2"></param>
        /// <returns></returns>
        public byte[] RequestSendStartSignal(bool start1, bool start2)
        {
            // Example: start1 true and start2 false give the content "10".
            string first = (start1?"1":"0") + (start2?"1":"0");
            return ReqestDataTrim("04", first);
        }
        #endregion


        public Protocol_GS24()
            : base()
        {
        }
        #region 响应
        //获取数据
        public delegate void DelegateGetData(bool action, int chnlNo);
        public DelegateGetData OnResolveGetData;
        //获取设备信息
        public delegate void DelegateGetDeviceInformation(string modelName, string FWver, string CPUtype);
        public DelegateGetDeviceInformation OnResolveGetDeviceInformation;

        /// <summary>
        /// Every 0x1B restarts collection, even in the middle of a frame. Every frame ending in
        /// 0x0F in the buffer is resolved. Returns true if at least one frame was resolved.
        /// </summary>
        public bool Resolve(byte[] datas)
        {
            bool resolved = false;
            for (int i = 0; i < datas.Length; i++)
            {
                if (datas[i] == 0x1B)
                {
                    validBytes.Clear();
                    isStart = true;
                }
                if (isStart)
                {
                    validBytes.Add(datas[i]);
                    if (datas[i] == 0x0F)//结束字符
                    {
                        this.ResolveData(validBytes.ToArray());
                        isStart = false;
                        validBytes.Clear();
                        resolved = true;
                    }
                }
            }
            return resolved;
        }
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This method has no exception handling, so a parse error in a per-command method leaves
        /// Resolve and reaches its caller.
        /// </summary>
        private void ResolveData(byte[] datas)
        {
            bool isLog = true;
            string cmdRequest = "";
            string cmd = Encoding.ASCII.GetString(datas).Replace("\n", "\\n");
            cmd = cmd.Replace("\\n", "");
            string requestCmd = null;
            string errCheck = null;
            string data = null;
            // Characters 0–3 are not read, 4–5 are the command number and 6–9 the check field.
            // Data runs from character 10 up to, but not including, the final 0x0F. Example: a
            // 14-character frame gives data made of characters 10 to 12, and a frame of exactly 11
            // characters leaves data null.
            if (cmd.Length >= 11) requestCmd = cmd.Substring(4, 2);
            if (cmd.Length >= 11) errCheck = cmd.Substring(6, 4);
            if (cmd.Length > 11) data = cmd.Substring(10, cmd.Length - 11);
            // Command numbers without a branch here leave the log text empty.
            if (requestCmd == "00")
                cmdRequest += ResolveEnumeration(data);
            else if (requestCmd == "01")
                cmdRequest += ResolveGetDeviceInformation(data);
            else if (requestCmd == "02")
                cmdRequest += ResolveSendData(data);
            else if (requestCmd == "03")
                cmdRequest += ResolveGetData(data);
            else if (requestCmd == "04")
                cmdRequest += ResolveSendStartSignal(data);
            if (isLog) log.Debug("解析成功：<" + cmd + "> " + cmdRequest);
        }

        private string ResolveEnumeration(string data)
        {
            // data must be exactly "0" or "1"; null or any other text gives the unparsed message.
            return data == "0" ? "is Single CPU" : data == "1" ? "is Multiple CPU":
                "无法解析,data=" + data;
        }
        private string ResolveGetDeviceInformation(string data)
        {
            // data must hold at least 16 characters. The model name is trimmed of padding; the
            // firmware version and CPU type follow it when the reply carries them.
            string modelName = data.Substring(0, 16).Trim();
            string FWver = data.Length >= 20 ? data.Substring(16, 4) : "";
            string CPUtype = data.Length >= 21 ? data.Substring(20,1) : "";
            // CPU code 0, 1 or 2 picks a chip name; any other code, or a missing one, gives an
            // empty string.
            string cpu = CPUtype == "0" ? "78E516/65" : CPUtype == "1" ? "78E58" : CPUtype == "2" ? "89C4051" : "";
            if(OnResolveGetDeviceInformation!=null)OnResolveGetDeviceInformation(modelName, FWver, cpu);
            return "modelName=" + modelName + " Firmware Version=" + FWver + " CPUtype=" + cpu;
        }
        /// <summary>
        /// Replies to command 02 are logged with no parsed content and raise no callback.
        /// </summary>
        private string ResolveSendData(string data)
        {
            return "";
        }
        private string ResolveGetData(string data)
        {
            // The action flag is the first character of data, the channel number the next two
            // digits, as in the request.
            bool action=data.Substring(0, 1) == "1";
            int chnlNo = int.Parse(data.Substring(1, 2));
            if (OnResolveGetData != null) OnResolveGetData(action, chnlNo);
            return "action=" + action + " chnlNo=" + chnlNo;
        }
        private string ResolveSendStartSignal(string data)
        {
            // Replies to command 04 are logged with no parsed content and raise no callback.
            return "";
        }

        #endregion

    }
}
