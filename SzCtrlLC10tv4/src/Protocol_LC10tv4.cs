/*
 * Builds and parses the byte frames exchanged with the sampler. Single-register writes are 8
 * bytes: address 0x01, function code, 16-bit register, 16-bit value, with both 16-bit fields high
 * byte first, then two 0xFF bytes. Vial settings go out in a 36-byte multi-write frame. Incoming
 * bytes pass through SmplResolve, which cuts 8-byte frames starting 01 06 and hands them to
 * Resolvedatas. Resolvedatas then calls the trigger, status or vial-number delegate set by the
 * owning sampler. The parser fields persist between calls, so a frame split across received chunks
 * is still assembled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;
using System.Reflection;
using SelbeRo.Common;
using SzUtil;
using System.Timers;

namespace SzCtrlLC10tv4
{
    /// <summary>
    /// 进样器的协议
    /// </summary>
    public class Protocol_LC10tv4 : Protocol
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int SYNC_LOW = 0;
        private const int SYNC_HIGH = 1;

        #region 构造函数、变量
        #region 常量定义
        #region 通信格式
        /// <summary>
        /// REG_ADD_H (0xFF) is what every outgoing frame ends with, twice. REG_ADD_L (0x00) is the
        /// register high byte in vial-info frames, and Resolvedatas requires it as the register
        /// high byte of a reply.
        /// </summary>
        private const byte REG_ADD_H = 0xFF;
        private const byte REG_ADD_L = 0x00;
        private const byte ADD = 0x01;				//	设备地址

        /// <summary>
        /// Incoming frames are recognized only by FUNC_WRITE following ADD, so SmplResolve ignores
        /// replies with other function codes.
        /// </summary>
        private const byte FUNC_READ = (0x03); // 读取寄存器内容
        private const byte FUNC_WRITE = (0x06); // 写入寄存器
        private const byte FUNC_MULTI_WRITE = (0x16);//进样信息
        private const byte FUNC_ERROR = (0x80);//有错误
        #endregion
        #region 寄存器地址
        /// <summary>
        /// Several of these values (0x11 to 0x16, 25, 33, 34) are also used as byte indexes in
        /// SmplSendCmdVialInfo. Changing one moves a byte in that frame as well.
        /// </summary>
        private const int REG_ADD_ADD = (1);               // 仪器地址
        private const int REG_ADD_WASH_COUNT = (2);		// 清洗总次数		(写寄存器)
        private const int REG_ADD_VIAL_NUM_SAMPLING = (3);	// 正在进样的瓶号	(读寄存器)
        private const int REG_ADD_VIAL_SELECT = (4);		// 进样瓶号选择		(写寄存器)
        private const int REG_ADD_START = (5);	// 启动 清洗或进样或注射
        private const int REG_ADD_SYNC_EFF = (0x10);              // 同步信号有效性选择
        private const int REG_ADD_SYNC = (0x11);		// 手动下发的同步信号
        private const int REG_ADD_AIR_SEPA = (0x12);	// 空气段长度（uL）
        private const int REG_ADD_NEEDLE_DOWN = (0x13);	// 针下降深度
        private const int REG_ADD_RING_MAX = (0x14);		// 最大定量环注射的体积
        private const int REG_ADD_INJECTION_MAX = (0x15);	// 最大注射器的体积
        private const int REG_ADD_CHANGE_GLASS_NEEDLE_PIPE = (0x16);              // 更换玻璃针管
        private const int REG_ADD_TAKE_MODE = (25);
        private const int REG_ADD_GIVE_UP = (33);
        private const int REG_ADD_STATE = (34);
        private const int REG_ADD_VIAL_INFO = (100);
        #endregion
        #region 写寄存器的数据
        /// <summary>
        /// 16-bit values that go out as FF FF and 00 00 in the value field.
        /// </summary>
        private const int DATA_TRUE = 0xFFFF;
        private const int DATA_FALSE = 0x0000;
        #endregion
        #region 运行状态
        /// <summary>
        /// These are the codes ResolveSmplStatus receives and StatusStr names; 0x0010 is 16.
        /// </summary>
        private const int DATA_STATE_INITING = (0x0001);//仪器初始化中（仪器自带的）
        private const int DATA_STATE_WASHING = (0x0002);	//清洗中
        private const int DATA_STATE_BEFORE_WASHING = (0x0003);	//注射前清洗中
        private const int DATA_STATE_SAMPLING = (0x0004);	//进样中
        private const int DATA_STATE_ANALYSIS = (0x0005);	//分析中
        private const int DATA_STATE_AFTER_WASHING = (0x0006);	//分析后清洗中
        private const int DATA_STATE_ONE_END = (0x0007);	//一针的终状态
        private const int DATA_STATE_ALL_END = (0x0008);	//序列的最终状态
        private const int DATA_STATE_END_INITING = (0x0010);//仪器初始化结束，等待进样状态
        #endregion

        #endregion
        #endregion

        #region 回调、委托

        #region 委托
        /// <summary>
        /// 进样完成
        /// </summary>
        public DelegateResolveSmplTrigger OnResolveSmplTrigger { get; set; }

        /// <summary>
        /// 运行状态
        /// </summary>
        public DelegateResolveSmplStatus OnResolveSmplStatus { get; set; }

        /// <summary>
        /// 瓶号改
        /// </summary>
        public DelegateResolveSmplVialNo OnResolveSmplVialNo { get; set; }
        #endregion

        #endregion

        #region 协议格式解析变量
        /// <summary>
        /// start is true while a frame is being collected, and validBytes holds that frame.
        /// startdatas is a two-byte window of the last bytes seen, kept across calls.
        /// </summary>
        private bool start = false;
        private List<byte> validBytes = new List<byte>();
        byte[] startdatas = new byte[2];
        #endregion

        #region 报文格式解析
        public Protocol_LC10tv4()
        {
        }
        #endregion
        #region 进样器状态管理类

        #region 发送数据
        /// <summary>
        /// 发送进样瓶信息
        /// </summary>
        public byte[] SmplSendCmdVialInfo(T_VIAL ptVial)
        {
            // Layout: bytes 0 to 7 are the header, and 8 to 15 hold vial number, enable, injection
            // position and remaining count as 16-bit values, high byte first. Bytes 16 to 27 hold
            // three floats, and 28 to 33 hold after-wash count, mode and before-wash count. Bytes
            // 34 and 35 are set to 0xFF.
            byte[] bytes = new byte[36];
            bytes[0] = ADD; //--1 
            bytes[1] = FUNC_MULTI_WRITE;   //--2 多数据写
            bytes[2] = REG_ADD_L;   //--3
            bytes[3] = REG_ADD_VIAL_INFO; //--4
            bytes[4] = REG_ADD_L;   //--5不用
            bytes[5] = 0x09;   // 写0x09数据   //--6
            bytes[6] = 0;   // 起始寄存器   //--7
            bytes[7] = 0x18;   // 数据长度   //--8

            // 数据区
            bytes[8] = (byte)(ptVial.nVialNum >> 8); // 几号瓶”-”表示无效,高位加”0”           9
            bytes[9] = (byte)(ptVial.nVialNum);                      //10
            bytes[10] = (byte)(ptVial.bEnable >> 8); // 是否使能: 0为否，1为是,高位加”0”     11
            bytes[11] = (byte)(ptVial.bEnable);                      //12
            bytes[12] = (byte)(ptVial.nNum >> 8); //第几针，高位加”0”          13
            bytes[13] = (byte)(ptVial.nNum);                         //14
            bytes[14] = (byte)(ptVial.nInjectionCount >> 8);//进样次数         15
            bytes[15] = (byte)(ptVial.nInjectionCount);                         //16
            // The index constants 0x13, 0x12 and 0x11 are 19, 18 and 17, so the injection volume's
            // bytes land at 19, 18, 17 and 16. That reverses BitConverter's order, which is low
            // byte first on a little-endian host.
            byte[] fData = BitConverter.GetBytes(ptVial.fInjectionV);
            bytes[REG_ADD_NEEDLE_DOWN] = fData[0];
            bytes[REG_ADD_AIR_SEPA] = fData[1];
            bytes[REG_ADD_SYNC] = fData[2];
            bytes[16] = fData[3];
            // The same reversal puts the flush volume at 20 to 23, because 0x16, 0x15 and 0x14 are
            // 22, 21 and 20.
            fData = BitConverter.GetBytes(ptVial.fFlushV);
            bytes[23] = fData[0];
            bytes[REG_ADD_CHANGE_GLASS_NEEDLE_PIPE] = fData[1];
            bytes[REG_ADD_INJECTION_MAX] = fData[2];
            bytes[REG_ADD_RING_MAX] = fData[3];
            // The analysis time goes to 24 to 27 the same way, since REG_ADD_TAKE_MODE is 25.
            fData = BitConverter.GetBytes(ptVial.fAnalysisTime);
            bytes[27] = fData[0];
            bytes[26] = fData[1];
            bytes[REG_ADD_TAKE_MODE] = fData[2];
            bytes[24] = fData[3];
            // Each count is masked to its low 16 bits and written high byte first; for example,
            // 300 becomes 01 2C.
            bytes[28] = (byte)((ptVial.nAfterWashCount >> 8) & 0x00FF);
            bytes[29] = (byte)((ptVial.nAfterWashCount >> 0) & 0x00FF);
            bytes[30] = (byte)((ptVial.nMode >> 8) & 0x00FF);
            bytes[31] = (byte)((ptVial.nMode >> 0) & 0x00FF);
            bytes[32] = (byte)((ptVial.nBeforeWashCount >> 8) & 0x00FF);
            bytes[REG_ADD_GIVE_UP] = (byte)((ptVial.nBeforeWashCount >> 0) & 0x00FF);

            // CRC校验码
            bytes[REG_ADD_STATE] = REG_ADD_H;
            // The index on the previous line, REG_ADD_STATE, is 34, so bytes 34 and 35 both hold
            // 0xFF, the same trailer SendDataInt writes.
            bytes[35] = REG_ADD_H;
            return bytes;
        }
        /// <summary>
        /// Start builds 01 06 00 05 FF FF FF FF; Stop writes 0 to the same register.
        /// </summary>
        public byte[] SmplSendCmdStart() => SendDataInt(ADD, FUNC_WRITE, REG_ADD_START, DATA_TRUE);
        public byte[] SmplSendCmdStop() => SendDataInt(ADD, FUNC_WRITE, REG_ADD_START, DATA_FALSE);
        /// <summary>
        /// 设置REG_ADD_WASH_COUNT数值为nCount
        /// </summary>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdWashCount(int nCount)
        {
            // For example, nCount 3 builds 01 06 00 02 00 03 FF FF.
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_WASH_COUNT, nCount);

        }
        /// <summary>
        ///设置瓶号
        /// </summary>
        /// <param name="nVialNum"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdSelectVial(int nVialNum)
        {
            // The value is sent exactly as passed; the sampler's Switch passes a 0-based,
            // half-swapped index.
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_VIAL_SELECT, nVialNum);
        }
        /// <summary>
        /// 吸样方式 0x0000 快 0xFFFF 慢
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdTakeMode(int mode)
        {
            // Any nonzero mode is sent as 0xFFFF.
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_TAKE_MODE, mode == 0 ? 0x0000 : 0xFFFF);
        }
        /// <summary>
        /// 同步信号有效性选择
        /// </summary>
        /// <param name="nEffective"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdSyncEffective(int nEffective)
        {
            // The raw value is written; for example, 1 gives 00 01.
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_SYNC_EFF, nEffective);
        }
        /// <summary>
        /// 手动下发进样开始信号
        /// </summary>
        /// <returns></returns>
        public byte[] SmplSendCmdTriggerSync()
        {
            // Writes 0xFFFF to register 0x11, the same register Resolvedatas treats as the
            // device's trigger report.
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_SYNC, DATA_TRUE);
        }
        /// <summary>
        /// 空气段
        /// </summary>
        /// <param name="nVolume"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdAirSeparationUL(int nVolume)
        {
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_AIR_SEPA, nVolume);
        }
        /// <summary>
        /// 针下插入深度
        /// </summary>
        /// <param name="nMM"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdNeedleDownMM(int nMM)
        {
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_NEEDLE_DOWN, nMM);
        }
        /// <summary>
        /// 最大进样环体积
        /// </summary>
        /// <param name="nRingUL"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdQuantitativeRingMaxUL(int nRingUL)
        {
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_RING_MAX, nRingUL);
        }
        /// <summary>
        /// 注射器体积
        /// </summary>
        /// <param name="nInjectionUL"></param>
        /// <returns></returns>
        public byte[] SmplSendCmdInjectionPumpMaxUl(int nInjectionUL)
        {
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_INJECTION_MAX, nInjectionUL);
        }
        /// <summary>
        /// 更换玻璃针管 (根据 (bool)true/false)
        /// </summary>
        /// <param name="b"></param>
        public byte[] SmplSendCmdChangeGlassNeedlePipe(bool b)
        {
            if (b)
            {
                return SendDataInt(ADD, FUNC_WRITE, REG_ADD_CHANGE_GLASS_NEEDLE_PIPE, DATA_TRUE);
            }
            else
            {
                return SendDataInt(ADD, FUNC_WRITE, REG_ADD_CHANGE_GLASS_NEEDLE_PIPE, DATA_FALSE);
            }
        }
        /// <summary>
        /// 结束针或放弃针
        /// </summary>
        /// <returns></returns>
        public byte[] SmplSendCmdGiveup()
        {
            // Register 33 is 0x21, giving 01 06 00 21 FF FF FF FF.
            return SendDataInt(ADD, FUNC_WRITE, REG_ADD_GIVE_UP, DATA_TRUE);
        }

        #region private
        /// <summary>
        /// The byte casts keep only the low 16 bits of register and value, high byte first. A value
        /// of 0x12345 is sent as 23 45, and -1 as FF FF.
        /// </summary>
        private byte[] SendDataInt(byte nAddr, byte nFunction, int nDataAddr, int data)
        {
            byte[] bytes = new byte[8];
            bytes[0] = nAddr;   //--1
            bytes[1] = nFunction;  //--2
            bytes[2] = (byte)(nDataAddr >> 8); //--3
            bytes[3] = (byte)nDataAddr;     //--4
            bytes[4] = (byte)(data >> 8);   //--5
            bytes[5] = (byte)(data);     //--6
            bytes[6] = REG_ADD_H; //--7
            bytes[7] = REG_ADD_H; //--8
            return bytes;
        }

        /// <summary>
        /// The float's bytes are written in reverse of BitConverter's order. On a little-endian
        /// host, 1.0f (00 00 80 3F) lands in bytes 4 to 7 as 3F 80 00 00, and the frame ends with
        /// two 0xFF bytes in 8 and 9.
        /// </summary>
        private byte[] SendDataFloat(byte nAddr, byte nFunction, int nDataAddr, float fData)
        {
            byte[] bytes = new byte[10];
            bytes[0] = nAddr;   //--1
            bytes[1] = nFunction;  //--2
            bytes[2] = (byte)(nDataAddr >> 8); //--3
            bytes[3] = (byte)nDataAddr;     //--4
            byte[] vData = BitConverter.GetBytes(fData);
            bytes[7] = vData[0];     //--3
            bytes[6] = vData[1];     //--4
            bytes[5] = vData[2];   //--5
            bytes[4] = vData[3];     //--6
            bytes[8] = REG_ADD_H; //--7
            bytes[9] = REG_ADD_H; //--8
            return bytes;
        }
        #endregion

        #endregion

        #region 解析数据
       

        /// <summary>
        /// 解析报文
        /// </summary>
        /// <param name="datas"></param>
        public void SmplResolve(byte[] datas)
        {
            // Trace of 01 06 00 22 00 08 FF FF: when 06 arrives the window is 01 06, so validBytes
            // becomes [01] and then [01, 06] in the same step. The next six bytes fill it to 8,
            // and Resolvedatas runs. Bytes outside a frame are skipped.
            foreach (var v in datas)
            {
                startdatas[0] = startdatas[1];
                startdatas[1] = v;

                // Seeing 01 06 again inside a frame discards the partial frame and starts over
                // from this pair.
                if (startdatas[0] == ADD && startdatas[1] == FUNC_WRITE)
                {
                    start = true;
                    validBytes = new List<byte>() { startdatas[0] };
                }

                if (start)
                {
                    validBytes.Add(v);
                    // One byte is added per step, so the frame is cut at exactly 8 bytes.
                    if (validBytes.Count >= 8)
                    {
                        start = false;
                        Resolvedatas(validBytes.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// 解析 报文
        /// 解析进样器的报文
        /// </summary>
        /// <param name="datas"></param>
        private void Resolvedatas(byte[] datas)
        {
            // addb and datab are byte-reversed so that, on a little-endian host,
            // BitConverter.ToInt16 reads the big-endian wire value. Registers are matched by their
            // low byte with a high byte of 0. For example, 01 06 00 22 00 08 hits register 34 and
            // reports status 8. Bytes 6 and 7 are not examined, and values above 0x7FFF come out
            // negative.
            string res = "";
            try
            {
                byte[] addb = new byte[] { datas[3], datas[2] };
                byte[] datab = new byte[] { datas[5], datas[4] };

                if (addb[1] == REG_ADD_L && addb[0] == REG_ADD_SYNC)
                {//》》》》》############进样完成 : 同步信号
                    if (OnResolveSmplTrigger != null) res += OnResolveSmplTrigger.Invoke();
                }
                else if (addb[1] == REG_ADD_L && addb[0] == REG_ADD_STATE)
                {//》》》》》############状态变化
                    if (OnResolveSmplStatus !=null) //如果有注册则执行
                        res += OnResolveSmplStatus.Invoke(BitConverter.ToInt16(datab, 0));
                }
                else if (addb[1] == REG_ADD_L && addb[0] == REG_ADD_VIAL_NUM_SAMPLING)
                {//》》》》》############瓶号修改
                    if (OnResolveSmplVialNo != null) //如果有注册则执行
                        OnResolveSmplVialNo.Invoke(BitConverter.ToInt16(datab, 0));
                    res += "Sampling Vial No=" + BitConverter.ToInt16(datab, 0);
                }
                else
                {
                    // Frames for other registers only appear in the log as hex.
                    res += SzUtil.Util.GetBytesToX2Str(datas, true);
                }

                // res carries the tags returned by the callbacks into this log line.
                log.Debug("解析成功：" + ResolveStr(datas, res));
            }
            catch (Exception exc)
            {
                // Any exception, including one from a callback, is logged here and not rethrown,
                // so later frames keep being parsed.
                log.Error("解析失败：<" + SzUtil.Util.GetBytesToX2Str(datas, true) + "> " + res + "[" + exc.Message + "]");
                log.Error(exc.StackTrace);
            }
        }
        #endregion

        #endregion

    }
}
