using log4net;
using log4net.Config;
using SzCtrlLC10tv2_10;
using CyroDor;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Common;
using SzUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SzCtrlLC10tv5
{
    public delegate string DelegatePumpResolvePressKpa(int Kpa);

    /// <summary>
    /// 泵控制
    /// </summary>
    public class Pump_LC10tv5 : Pump_LC10tv2_10
    {
        /// <summary>
        /// Logger is per declaring type, so entries from this pump are kept apart from the base
        /// pump class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private Protocol_LC10tv5 proto;
        //------------------------------------------------------------------
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">名称</param>
        /// <param name="product">产品名称</param>
        /// <param name="hwc">泵寄存器地址</param>
        /// <param name="com">串口</param>
        /// <param name="protocol">传输协议对象</param>
        /// <param name="ctrlUcId">控制控件</param>
        public Pump_LC10tv5(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            // The protocol object comes through the base signature, so it is cast here; the calls
            // below assume it is a Protocol_LC10tv5.
            this.proto = protocol as Protocol_LC10tv5;
            // Every reply from the port goes to Resolve, which feeds the protocol's frame parser.
            com.AddDataReceivedAndSend(this.Resolve, null);
            // Pressure replies decoded by the protocol call back into this pump so that press is
            // updated.
            this.proto.OnPumpResolvePressKpa = new DelegatePumpResolvePressKpa(this.PumpResolvePressKpa);
        }

        /// <summary>
        /// 初始化通讯连接
        /// </summary>
        /// <param name="connect">true 初始化， false取消初始化</param>
        public override void InitComConn(bool connect)
        {
            try
            {
                // Base connection setup runs first; the pressure read is queued only after it
                // returns without throwing.
                base.InitComConn(connect);

                //读取压力
                if (connect)
                {
                    // On connect, one pressure query for this pump's address is queued so press
                    // gets a value.
                    com.AddCmd(new Cmd(proto.PumpGetPress(hwc), "读取压力"));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in the message log before being rethrown to the
                // caller.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                this.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, this.Name, ex.Message));
                throw ex;
            }
        }

        /// <summary>
        /// 产品信息。列表形式：Key：名称，Value：值
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                var info = base.Info;
                // The check stops a second pressure row being added when the base list already has
                // one.
                if (!info.Exists(u => (string)u.Key == Lang.PS("压力")))
                    info.Insert(2, new DictionaryEntry(Lang.PS("压力"), press.ToString() + " " + unit.ToString()));
                return info;
            }
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="cmd">命令</param>
        protected void Resolve(Cmd cmd)
        {
            try
            {
                var datas = cmd.Data;
                // Parser errors are caught below and logged with the raw bytes in hex; they are
                // not rethrown.
                proto.PumpResolve(datas);
            }
            catch (Exception e)
            {
                log.Error(e.Message + " " + Util.GetBytesToX2Str(cmd.Data,true));
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// 泵解析方法pump压力
        /// </summary>
        /// <param name="value">int 压力</param>
        /// <returns>remark</returns>
        protected string PumpResolvePressKpa(int value)
        {
            string remark = "";
            // The reading is divided by 1000 and then treated as kPa. For example, 1500 becomes
            // 1.5 kPa before conversion to the chosen unit.
            this.press = Util.ConvertPressUnit(value / 1000f, PressUnit.Kpa, this.unit);
            remark += "获得压力:" + value + " kpa(" + this.press + " " + this.unit + ")";
            return remark;
        }
    }

    /// <summary>
    /// 传输协议
    /// 无包头
    /// 数据从0x28开始，到0x29结束。
    /// 28 LEN CMD TYPE DATA CRC 29
    /// LEN:整包字节数
    /// CRC为0x28到DATA结束的异或校验
    /// </summary>
    public class Protocol_LC10tv5 : Protocol_LC10tv2_10
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 泵解析方法pump压力
        /// </summary>
        public DelegatePumpResolvePressKpa OnPumpResolvePressKpa { get; set; }
        public Protocol_LC10tv5()
        {
        }
        /// <summary>
        /// Parser state lives on the instance, so a frame split across several reads is still put
        /// back together.
        /// </summary>
        bool start = false;
        List<byte> validBytes = new List<byte>();
        int len;
        /// <summary>
        /// 泵获得压力 
        /// </summary>
        /// <param name="hwc">泵号</param>
        /// <returns>data</returns>
        public byte[] PumpGetPress(byte hwc)
        {
            // A read query with a 4-byte value sends only the length byte 4. The frame is 28 07 28
            // 81 04 82 29, where 82 is the XOR of the first five bytes.
            return DataTrimPump(hwc, 0x28, true, new byte[4]);
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="datas">byte数组</param>
        public void PumpResolve(byte[] datas)
        {
            for (int i = 0; i < datas.Length; i++)
            {
                byte b = datas[i];
                // 40 is 0x28, the start flag. Bytes before it are dropped, and a 0x28 inside a
                // frame that has started does not restart it before LEN bytes are in.
                if (b == 40 && !start)
                {
                    //起始字节
                    start = true;
                    validBytes.Clear();
                }
                if (start == true)
                {
                    //起始字节后是数据
                    validBytes.Add(b);
                    // The second byte is LEN, the total frame length, flags included.
                    if (validBytes.Count >= 2)
                    {
                        this.len = validBytes[1];
                    }
                    // A 0x29 ends the frame only when the byte count equals LEN, so a 0x29 inside
                    // the data does not cut the frame short.
                    if (b == 41 && this.len == validBytes.Count)
                    {
                        //结束字节
                        start = false;
                        PumpResolveData(validBytes.ToArray());
                    }  
                    // LEN bytes came without the end flag: the frame is dropped and this byte read
                    // again, so a 0x28 here starts the next frame.
                    else if (validBytes.Count >= 2 && validBytes.Count >= this.len)
                    {
                        start = false;
                        if (b == 40) i--;
                    }
                }
            }

        }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="datas">完整数据包，从0x28开始到0x29结束</param>
        protected virtual void PumpResolveData(byte[] datas)
        {
            bool isDataStrShowResult = true;//数据字符串是否调用基类的结果显示
            string resolveStr = "";
            try
            {
                // The checksum covers every byte except the last two, the checksum byte and the
                // end flag.
                byte crc = GetCRC(datas, 0, datas.Length - 2);
                if (crc != datas[datas.Length - 2])
                    throw new Exception("crc is error");
                byte cmd = datas[2];
                // LEN minus six header and trailer bytes gives the data length. For example, LEN
                // 10 leaves 4 data bytes starting at offset 4.
                int dataLen = datas[1] - 6;//数据内容的长度
                byte[] data = Util.Sub(datas, 4, dataLen);
                if (cmd == 0x28)
                {
                    // BitConverter reads the four data bytes in the machine's byte order, which is
                    // little-endian on Windows.
                    int value = BitConverter.ToInt32(data, 0);
                    resolveStr += "获得压力：" + value + " kpa";
                    if (this.OnPumpResolvePressKpa != null)
                        this.OnPumpResolvePressKpa(value);
                }
                if (isDataStrShowResult)
                    log.Debug("解析成功：" + ResolveStr(datas, resolveStr));
                if (base.OnResolveDataStr != null)
                    base.OnResolveDataStr(resolveStr);
            }
            catch (Exception e)
            {
                // A bad checksum or a short frame ends up here; it is logged and parsing goes on.
                log.Error("解析失败：" + ResolveStr(datas, resolveStr) + "[" + e.Message + "]");
                log.Error(e.StackTrace);
            }
        }

        #region 数据拼装与解析

        /// <summary>
        /// 拼装数据
        /// 串口通讯协议
        /// 起始标志 1byte 0x28
        /// 数据长度 1byte
        /// 命令码 1byte
        /// 读写标志 1byte 0x81读 0x80写
        /// 数据 Nbyte
        /// crc 1byte
        /// 结束标志 1byte 0x29
        /// </summary>
        /// <param name="hwc">泵号</param>
        /// <param name="cmd">命令号</param>
        /// <param name="read">读写标志位,True为查询命令，此时Value为数据长度，False为写命令，此时Value为数据内容</param>
        /// <param name="value">数据内容数</param>
        /// <returns>data</returns>
        protected byte[] DataTrimPump(byte hwc, byte cmd, bool read, byte[] value)
        {
            // A read sends only the expected data length as one byte; a write sends the value
            // bytes themselves.
            byte[] tValue = read ? new byte[] { (byte)value.Length } : value;//数据
            // 6 counts the start flag, LEN, command, type, checksum and end flag.
            int dataLen = 6 + tValue.Length;
            byte type = read ? (byte)0x81 : (byte)0x80;
            byte[] data = new byte[] { 0x28, (byte)dataLen, cmd, type};
            data = Util.Append(data,tValue);
            // The checksum is taken before the checksum byte and the end flag are added, so it
            // covers the start flag through the data.
            byte tcrc= GetCRC(data, 0, data.Length);
            data = Util.Append(data, new byte[] { tcrc,0x29});
            return data;
        }
        /// <summary>
        /// 获得数据异或校验值
        /// </summary>
        /// <param name="buffer">源数据</param>
        /// <param name="begin">开始位置</param>
        /// <param name="length">长度</param>
        /// <returns>校验值</returns>
        protected byte GetCRC(byte[] buffer,int begin,int length)
        {
            byte sum = 0;
            // Bytes are XORed from begin for length bytes, so length 0 gives 0.
            for (int i = begin; i < length + begin; i++)
            {
                sum ^= buffer[i];
            }
            return (byte)(sum & 0xFF);
        }
        #endregion

    }
}
