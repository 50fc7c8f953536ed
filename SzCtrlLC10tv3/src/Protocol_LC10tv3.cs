/*
 * Builds and parses the framed byte messages exchanged with the controller. Each request goes
 * through DataTrimWSite, which wraps a payload as 0x68, address, control code, 0x00, payload
 * length minus one, payload, a two-byte sum and 0x16. Incoming bytes are fed to WSiteResolve,
 * which may receive one frame split over several calls, finds whole frames and hands each to
 * WSiteResolveData. That method picks a branch from the caller's command flag and the reply
 * control code and reports through the OnWSiteResolve* delegates. The identify request and its
 * reply check share the four random bytes in identifyNums, so a reply is checked against the
 * latest request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using log4net;
using SzUtil;
using SelbeRo.Common;

namespace SzCtrlLC10tv3
{
    /// <summary>
    /// 协议转换。
    /// </summary>
    public class Protocol_LC10tv3 : Protocol
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // 控制码
        /// <summary>
        /// 身份识别码
        /// </summary>
        public static string Flag_Identify = "Identify";

        /// <summary>
        /// 读取设置频率
        /// </summary>
        public static string Flag_RFreq = "RFreq";

        /// <summary>
        /// 写入频率
        /// </summary>
        public static string Flag_WFreq = "WFreq";

        /// <summary>
        /// 切换为数据模式
        /// </summary>
        public static string Flag_SwitchToModeA = "SwitchToModeA";

        /// <summary>
        /// 接收到的正确报文
        /// </summary>
        private List<byte> validBytes = new List<byte>();

        /// <summary>
        /// 是否可以开始。
        /// </summary>
        private bool isStart = false;

        /// <summary>
        /// 身份识别码
        /// </summary>
        private byte[] identifyNums = new byte[4];

        /// <summary>
        /// 处理认证。
        /// </summary>
        public DelegateWSiteResolveEIdentify OnWSiteResolveEIdentify { get; set; }

        /// <summary>
        /// 处理数据采集。
        /// </summary>
        public DelegateWSiteResolveRSmplData OnWSiteResolveRSmplData { get; set; }

        /// <summary>
        /// 处理读取频率。
        /// </summary>
        public DelegateWSiteResolveRFreq OnWSiteResolveRFreq { get; set; }

        /// <summary>
        /// 处理切换为数据模式。
        /// </summary>
        public DelegateWSiteResolveESwitchToModeA OnWSiteResolveESwitchToModeA { get; set; }

        /// <summary>
        /// 处理设置频率。
        /// </summary>
        public DelegateWSiteResolveWFreq OnWSiteResolveWFreq { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public Protocol_LC10tv3()
        {

        }

        /// <summary>
        /// 读取地址
        /// </summary>
        /// <returns></returns>
        public byte[] WSiteReadAddr()
        {
            // Sent to address 0xff with control code 0x01; with two payload bytes the length field
            // becomes 0x01.
            byte[] datas = new byte[] { 0xc0, 0x04 };
            return this.DataTrimWSite(0xff, 0x01, datas);
        }

        /// <summary>
        /// 读取频率
        /// </summary>
        /// <returns></returns>
        public byte[] WSiteReadFreq(byte addr)
        {
            byte[] datas = new byte[] { 0x01 };
            // Control code 0x02; WSiteResolveData accepts the answer only as control code 0x82
            // while the command flag is Flag_RFreq.
            return this.DataTrimWSite(addr, 0x02, datas);
        }

        /// <summary>
        /// 设置频率
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public byte[] WSiteWriteFreq(byte addr, byte freq)
        {
            // The frequency travels as one byte, so only values 0 to 255 can be sent; a success
            // reply carries control code 0x81, an error reply 0x8f.
            byte[] datas = new byte[] { freq };
            return this.DataTrimWSite(addr, 0x01, datas);
        }

        /// <summary>
        /// 获取权限。
        /// </summary>
        /// <returns></returns>
        public byte[] WSiteExecIdentify(byte addr)
        {
            Random rd = new Random();
            // The random bytes are kept in identifyNums because WSiteResolveIdentify needs them to
            // check the reply; a later call overwrites them.
            rd.NextBytes(this.identifyNums);
            byte[] a = this.identifyNums;
            byte key = 0x53;
            // Check byte is 0x53 XOR the four random bytes, e.g. 01 02 03 04 XOR to 0x04, giving
            // 0x57; payload is the four bytes plus this byte, so the length field is 0x04.
            byte b = (byte)(key ^ a[0] ^ a[1] ^ a[2] ^ a[3]);
            byte[] datas = a;
            datas = Util.Append(datas, new byte[] { b });
            return this.DataTrimWSite(addr, 0x04, datas);
        }

        /// <summary>
        /// 切换为数据模式。
        /// </summary>
        /// <returns></returns>
        public byte[] WSiteExecSwitchMode(byte addr)
        {
            byte[] datas = new byte[] { 0x00 };
            // Control code 0x03; success comes back as 0x83, the same code that sample data frames
            // use.
            return this.DataTrimWSite(addr, 0x03, datas);
        }

        /// <summary>
        /// 解析数据。
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="datas"></param>
        public void WSiteResolve(string flag, byte[] datas)
        {
            // validBytes and isStart persist between calls, so a frame split across several reads
            // is joined here.
            foreach (byte b in datas)
            {
                this.validBytes.Add(b);
                // The sequence 0x68 0x11 restarts collection, throwing away anything gathered
                // before it; only frames whose second byte is 0x11 are picked up.
                if (this.validBytes.Count > 1 && this.validBytes[this.validBytes.Count - 2] == 0x68 && b == 0x11)
                {
                    this.isStart = true;
                    this.validBytes.Clear();
                    this.validBytes.Add(0x68);
                    this.validBytes.Add(0x11);
                }
                if (this.isStart)
                {
                    // A frame is complete at 8 + (validBytes[4] + 1) bytes ending in 0x16: 5
                    // header bytes, the payload, 2 sum bytes and the end byte; e.g. length field
                    // 0x06 gives 15 bytes. Count >= 5 guards the index read; a 0x16 that arrives
                    // too early is kept as payload.
                    if (this.validBytes.Count >= 5 && this.validBytes.Count >= 8 + this.validBytes[4] + 1 && b == 0x16)
                    {
                        byte[] arr = this.validBytes.ToArray();
                        // Clearing isStart stops further bytes from being treated as part of this
                        // frame until the next 0x68 0x11.
                        this.isStart = false;

                        // The sum bytes are not checked before the frame is dispatched.
                        this.WSiteResolveData(flag, arr);
                    }
                }
            }
        }

        /// <summary>
        /// 解析报文
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="datas"></param>
        private void WSiteResolveData(string flag, byte[] datas)
        {
            // str gathers the text returned by the callbacks so it can be logged on both success
            // and failure.
            string str = "";
            try
            {
                bool print = true;
                // 控制域
                byte Cc = datas[2];
                // 数据长度
                byte n = (byte)(datas[4] + 1);
                // The payload starts at index 5 and is validBytes[4] + 1 bytes long.
                byte[] arrP = Util.Sub(datas, 5, n);

                // 识别指令
                if (flag == Flag_Identify && Cc == 0x84)
                {
                    // Passes true only when the reply byte matches the value WSiteResolveIdentify
                    // computes from the stored random bytes.
                    if (this.OnWSiteResolveEIdentify != null) str += this.OnWSiteResolveEIdentify(this.WSiteResolveIdentify(arrP[0]));
                }
                // 读取频率
                else if (flag == Flag_RFreq && Cc == 0x82)
                {
                    if (this.OnWSiteResolveRFreq != null) str += this.OnWSiteResolveRFreq(arrP[0]);
                }
                // 写入频率
                else if (flag == Flag_WFreq)
                {
                    // For Flag_WFreq, res stays null only on 0x81; 0x8f yields the device error
                    // text and any other code yields a generic message.
                    string res = null;
                    switch (Cc)
                    {
                        case 0x81: res = null; break;
                        case 0x8f: res = this.ResolveError(arrP[0]); break;
                        default: res = Lang.PS("应答错误:{0}", Cc.ToString()); break;
                    }
                    if (this.OnWSiteResolveWFreq != null) str += this.OnWSiteResolveWFreq(res);
                }
                // 切换为数据模式
                else if (flag == Flag_SwitchToModeA)
                {
                    // Checked before the sample-data branch, so while this flag is pending a 0x83
                    // reply counts as mode-switch success, not as samples.
                    string res = null;
                    switch (Cc)
                    {
                        case 0x83: res = null; break;
                        case 0x8f: res = this.ResolveError(arrP[0]); break;
                        default: res = Lang.PS("应答错误:{0}", Cc.ToString()); break;
                    }
                    if (this.OnWSiteResolveESwitchToModeA != null) str += this.OnWSiteResolveESwitchToModeA(res);
                }
                // 读取数据
                else if (Cc == 0x83)
                {
                    // Any 0x83 frame that no earlier branch claimed is read as two channel
                    // samples, whatever the flag.
                    SmplData[] bs = this.WSiteResolveSmplDatas(arrP);
                    if (bs[0].Trigger || bs[1].Trigger) print = true;
                    str += this.OnWSiteResolveRSmplData(bs);
                }
                // 不明指令
                else
                {
                    // The exception is caught below, so an unknown frame is only logged.
                    throw new Exception(Lang.PS("无法解析"));
                }

                if (print) log.Debug("解析成功：" + this.ResolveStr(datas, str));
            }
            catch (Exception e)
            {
                // Logs the raw frame with any partial callback text, then the stack trace; nothing
                // is rethrown to the caller.
                log.Error("解析失败：" + this.ResolveStr(datas, str) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// 解析认证
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool WSiteResolveIdentify(byte data)
        {
            //对成功或错误应答进行匹配
            byte[] a = this.identifyNums;
            // The expected reply is 0x5a XOR the four random bytes; for 01 02 03 04 that is 0x5a ^
            // 0x04 = 0x5e.
            byte key = 0x5a;
            byte c = (byte)(key ^ a[0] ^ a[1] ^ a[2] ^ a[3]);
            return c == data;
        }

        /// <summary>
        /// 解析采集数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public SmplData[] WSiteResolveSmplDatas(byte[] data)
        {
            // Byte 0 carries both trigger flags: 0x05 sets channel 1, 0x50 sets channel 2, 0x55
            // sets both.
            bool trigger1 = data[0] == 0x05 || data[0] == 0x55;
            bool trigger2 = data[0] == 0x50 || data[0] == 0x55;

            // Bytes 1 to 3 and 4 to 6 are the two channels as 24-bit big-endian signed values; the
            // payload needs at least 7 bytes.
            byte[] a = new byte[] { data[1], data[2], data[3] };
            byte[] b = new byte[] { data[4], data[5], data[6] };
            // 符号扩展。
            int ia1 = (a[0] << 24) >> 8;
            ia1 += (a[1] << 8);
            ia1 += (a[2] << 0);

            // Shifting the top byte to bit 24 and arithmetically back by 8 copies its sign bit
            // upward: FF FF 38 becomes 0xFFFF0000 + 0xFF00 + 0x38 = -200.
            int ia2 = (b[0] << 24) >> 8;
            ia2 += (b[1] << 8);
            ia2 += (b[2] << 0);

            // Raw counts are divided by 1000, so -200 becomes -0.2 and 00 03 E8 (1000) becomes
            // 1.0.
            SmplData sd1 = new SmplData(trigger1, ia1 / 1000f);
            SmplData sd2 = new SmplData(trigger2, ia2 / 1000f);
            return new SmplData[] { sd1, sd2 };
        }

        /// <summary>
        /// 获得校验码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public byte[] GetCheckCode(byte[] data)
        {
            // 计算校验
            UInt16 ui16 = 0;
            // Plain byte sum held in 16 bits, wrapping past 65535.
            for (int i = 0; i < data.Length; i++) ui16 += data[i];
            // High byte first; e.g. a sum of 0x01A2 yields 01 A2.
            return new byte[] { (byte)(ui16 >> 8), (byte)(ui16) };
        }

        /// <summary>
        /// 解析错误码
        /// </summary>
        /// <param name="err"></param>
        private string ResolveError(byte err)
        {
            string str = "";
            switch (err)
            {
                //数据校验错误
                case 0x01: str = Lang.PS("数据校验错误"); break;
                //数据标识不支持
                case 0x02: str = Lang.PS("数据标识不支持"); break;
                //未定义的控制码
                case 0x03: str = Lang.PS("未定义的控制码"); break;
                //认证失败
                case 0x04: str = Lang.PS("认证失败"); break;
                //权限不够
                case 0x05: str = Lang.PS("权限不够"); break;
                // Unknown codes return an empty string, which is not null, so callers still take
                // their error path.
                default: break;
            }
            return str;
        }

        /// <summary>
        /// 组帧。
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="ctrl"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] DataTrimWSite(byte addr, byte ctrl, byte[] data)
        {
            // 报文
            byte[] datas = Util.Append(new byte[] { 0x68, addr, ctrl, 0x00, (byte)(data.Length - 1) }, data);

            // 校验码计算
            datas = Util.Append(datas, this.GetCheckCode(datas));

            // 结束字符
            datas = Util.Append(datas, new byte[] { 0x16 });

            // Callers pass one or more data bytes since the length field stores Length - 1; e.g.
            // write frequency 40 to 0x11 gives 68 11 01 00 00 28, sum 0x00A2, so 68 11 01 00 00 28
            // 00 A2 16.
            return datas;
        }
    }
}
