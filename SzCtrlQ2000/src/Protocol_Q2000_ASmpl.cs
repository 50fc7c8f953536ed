/*
 * Builds and parses the binary frames exchanged with a multi-module controller whose modules are
 * identified by the module-ID constants below. Each public builder packs its arguments into a
 * payload, with 16-bit values sent high byte first, and passes it to DataTrim, DataTrimModule or
 * DataTrimComb. These wrap the payload in a head byte, a length, a frame number, command bytes, a
 * 16-bit byte sum and a tail byte. Resolve accepts raw bytes in any chunking and reassembles
 * frames across calls using the isStart, cmdLen and validBytes fields, then hands each complete
 * frame to ResolveData. ResolveData dispatches on command, module and order, turns non-zero result
 * codes into text with GetErrorByCode, and reports through the optional delegate properties. A
 * single static frame counter is shared by all three framers and every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;
using SelbeRo.Common;
using SzUtil;

namespace SzCtrlQ2000
{
    /// <summary>
    /// 提针集成模组
    /// </summary>
    public class Protocol_Q2000_ASmpl:Protocol
    {
        /// <summary>
        /// Logger named after this class; ResolveData writes successful decodes at Debug level and
        /// failures at Error level through it.
        /// </summary>
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Frame-number counter, static so every instance and all three framers draw from one
        /// sequence starting at 1; each framer post-increments it, and the (UInt16) cast keeps only
        /// the low 16 bits, so a count of 65536 is sent as 0 and 65537 as 1.
        /// </summary>
        private static int frameNo = 1;

        /// <summary>
        /// Start-of-frame byte (0x7E); Resolve tests for it with the literal 0x7e, so the two must
        /// change together.
        /// </summary>
        private const byte FRAME_HEAD = 126;
        /// <summary>
        /// End-of-frame byte (0x7F), matched in Resolve by the literal 0x7f; a tail byte only ends
        /// a frame there when the byte count also equals the length field.
        /// </summary>
        private const byte FRAME_TAIL = 127;

        /// <summary>
        /// Module IDs written into the module byte of DataTrim and DataTrimModule frames and
        /// compared with the module byte of responses in ResolveData.
        /// </summary>
        public const byte TMEP_MODULE_ID = 0;
        public const byte TP_MODULE_ID = 1;
        public const byte MID_MODULE_ID = 2;
        public const byte PU_MODULE_ID = 3;
        public const byte CB_MODULE_ID = 4;
        public const byte CP_MODULE_ID = 5;

        private const byte MT_NUMS = 11;//总执行电机数
        /// <summary>
        /// 针电机
        /// </summary>
        public enum MT_PROBE
        {
            /// <summary>
            /// Motor index sent as the first data byte of TipProbeModuleIdMove; the enum value is
            /// cast straight to a byte.
            /// </summary>
            MT_PROBE_X = 0,
            MT_PROBE_Y = 1,
            MT_PROBE_Z = 2,
            MT_PROBE_PUMP = 3,
        }
        /// <summary>
        /// 收集瓶针电机
        /// </summary>
        public enum MT_COLLECT_BOTTLE
        {
            /// <summary>
            /// Motor index sent as the first data byte of CbModuleIdMove.
            /// </summary>
            MT_COLLECT_BOTTLE_X = 0,
            MT_COLLECT_BOTTLE_Y = 1,
        }
        /// <summary>
        /// 打气模组电机
        /// </summary>
        public enum MT_ADD_AIR
        {
            /// <summary>
            /// Motor index sent as the first data byte of PuModuleIdMove.
            /// </summary>
            MT_ADD_AIR_X = 0,
            MT_ADD_AIR_Y = 1,
            MT_ADD_AIR_Z = 2,
        }
        /// <summary>
        /// 收集针电机
        /// </summary>
        public enum MT_COLLECT_PROBE
        {
            /// <summary>
            /// Motor index sent as the first data byte of CpModuleIdMove.
            /// </summary>
            MT_COLLECT_PROBE_X = 0,
            MT_COLLECT_PROBE_Y = 1,
            MT_COLLECT_PROBE_PUMP = 2,
        }

        /// <summary>
        /// Byte constants carrying the same numeric values as the motor enums above; the Move
        /// builders in this class take the enum types.
        /// </summary>
        private const byte MT_PROBE_X = 0;

        private const byte MT_PROBE_Y = 1;

        private const byte MT_PROBE_Z = 2;

        private const byte MT_PROBE_PUMP = 3;

        private const byte MT_COLLECT_BOTTLE_X = 0;

        private const byte MT_COLLECT_BOTTLE_Y = 1;

        private const byte MT_ADD_AIR_X = 0;

        private const byte MT_ADD_AIR_Y = 1;

        private const byte MT_ADD_AIR_Z = 2;

        private const byte MT_COLLECT_PROBE_X = 0;

        private const byte MT_COLLECT_PROBE_Z = 1;

        private const byte MT_COLLECT_PROBE_PUMP = 2;

        private const byte MT_IDX_ALL = 0xff;  //全部初始化
        /// <summary>
        /// Command byte, the first byte after the frame number. Requests use even values and their
        /// responses the next odd value; ResolveData handles only CMD_ACK, CMD_OP_RSP,
        /// CMD_QUERY_RSP and CMD_COMB_RSP and throws on any other command.
        /// </summary>
        private const byte CMD_OP = 0;
        private const byte CMD_OP_RSP = 1;
        private const byte CMD_SET = 2;
        private const byte CMD_SET_RSP = 3;
        private const byte CMD_QUERY = 4;
        private const byte CMD_QUERY_RSP = 5;
        private const byte CMD_TEST = 6;
        private const byte CMD_TEST_RSP = 7;
        private const byte CMD_COMB = 8;//组合指令
        private const byte CMD_COMB_RSP = 9;//组合指令应答
        private const byte CMD_RESEND = 10;
        private const byte CMD_FRAME_NO_ERR = 11;
        private const byte CMD_ACK = 12;
        private const byte CMD_IS_DOING = 13;
        private const byte CMD_FRAME_ERR = 14;

        /// <summary>
        /// Orders 0 (reset) and 1 (single-motor move) mean the same for every module. Codes from 2
        /// upward are defined per module, so one number names different operations depending on the
        /// module byte: ORDER_PROBE_TO, ORDER_COLLECT_BOTTLE_TO, ORDER_PU_TO and
        /// ORDER_COLLECT_PROBE_TO are all 2.
        /// </summary>
        private const byte ORDER_RST = 0;

        /// <summary>
        /// An ORDER_MOVE response from TP, CP or CB carries only a result code, while one from PU
        /// also returns a motor type and a step count (see ResolveData).
        /// </summary>
        private const byte ORDER_MOVE = 1;

        /// <summary>
        /// 移动TIP到孔位
        /// </summary>
        public const byte ORDER_PROBE_TO = 2;

        //安装TIP
        public const byte ORDER_PROBE_ADD_TIP = 3;

        /// <summary>
        /// 针插入到试管
        /// </summary>
        public const byte ORDER_PROBE_IN = 4;
        //抽离反应杯
        public const byte ORDER_PROBE_OUT = 5;

        /// <summary>
        /// 丢弃TIP
        /// </summary>
        public const byte ORDER_PROBE_THROW = 6;
        //增到杯里革血
        public const byte ORDER_PROBE_MIX = 7;

        /// <summary>
        /// 收集瓶移动到针下方
        /// </summary>
        public const byte ORDER_COLLECT_BOTTLE_TO = 2;

        /// <summary>
        /// 打气移动到反应杯
        /// </summary>
        public const byte ORDER_PU_TO = 2;
        //放针下去
        public const byte ORDER_PU_IN = 3;
        //释放空气
        public const byte ORDER_PU_OUT = 4;
        //停止当前动作
        public const byte ORDER_PU_STOP = 5;

        /// <summary>
        /// 收集针移动到反应杯
        /// </summary>
        public const byte ORDER_COLLECT_PROBE_TO = 2;
        //放针
        public const byte ORDER_COLLECT_PROBE_OUT = 3;
        //收针
        public const byte ORDER_COLLECT_PROBE_IN = 4;
        //清洗针
        public const byte ORDER_COLLECT_PROBE_WASH = 5;
        //针旋转阀
        public const byte ORDER_COLLECT_PROBE_ROTARYVALVE = 6;
        //针返回孵育室
        public const byte ORDER_COLLECT_PROBE_BACK_IM = 7;

        /// <summary>
        /// Order codes for MID_MODULE_ID, sent through DataTrim by the ModMid builders.
        /// </summary>
        public const byte ORDER_MID_HK = 0;						//查版本（心跳）

        /// <summary>
        /// A CMD_OP_RSP with this order from the MID module is reported through OnPTreatResolveRsp.
        /// </summary>
        public const byte ORDER_MID_VALVE = 1;					//控制排气口

        public const byte ORDER_MID_SET_IP = 2;					//设置IP

        public const byte ORDER_MID_SET_MAC = 3;				//设置MAC地址

        public const byte ORDER_MID_SENSOR = 4;                 //查询传感器

        public const byte ORDER_MID_CLOSE_CONNECT = 5;          //关闭气泵，旋转阀电机

        /// <summary>
        /// Positions for CbModuleIdCollectBottleTo, cast to its first data byte; the values match
        /// the COLLECT_BOTTLE_POS_ byte constants below.
        /// </summary>
        public enum COLLECT_BOTTLE_POS
        {
            COLLECT_BOTTLE_POS_ADD = 0,
            COLLECT_BOTTLE_POS_WASH = 1,
            COLLECT_BOTTLE_POS_OUT = 2,
            COLLECT_BOTTLE_POS_R_S = 3,
            COLLECT_BOTTLE_POS_IM = 4,
            COLLECT_BOTTLE_POS_OUT_WASTE = 5,
        }

        /// <summary>
        /// Orders for combined commands, framed by DataTrimComb, which has no module byte, so these
        /// codes follow CMD_COMB directly.
        /// </summary>
        public const byte ORDER_COMB_RST = 0;
        //预融合位移动
        public const byte ORDER_COMB_PREFUSION = 1;
        //清洗
        public const byte ORDER_COMB_CLEAN_GROOVE = 2;
        //槽位返回孵育室
        public const byte ORDER_COMB_IM_REC = 3;

        /// <summary>
        /// Probe position codes; the PROBE_POS enum below gets the same values 0 to 7 implicitly
        /// and in the same order, and the builders send the enum cast to a byte.
        /// </summary>
        public const byte PROBE_POS_TIP = 0;
        public const byte PROBE_POS_ADD = 1;
        public const byte PROBE_POS_RD1 = 2;
        public const byte PROBE_POS_RD2 = 3;
        public const byte PROBE_POS_SD0 = 4;
        public const byte PROBE_POS_SD1 = 5;
        public const byte PROBE_POS_THROW = 6;
        public const byte PROBE_POS_DI_ADD = 7;

        /// <summary>
        /// Byte forms of the COLLECT_BOTTLE_POS enum values, number for number.
        /// </summary>
        public const byte COLLECT_BOTTLE_POS_ADD = 0;
        public const byte COLLECT_BOTTLE_POS_WASH = 1;
        public const byte COLLECT_BOTTLE_POS_OUT = 2;
        public const byte COLLECT_BOTTLE_POS_R_S = 3;
        public const byte COLLECT_BOTTLE_POS_IM = 4;
        public const byte COLLECT_BOTTLE_POS_OUT_WASTE = 5;

        /// <summary>
        /// 针所处的位置
        /// </summary>
        public enum PROBE_POS
        {
            /// <summary>
            /// Members have no explicit values, so they count up from 0; reordering or inserting a
            /// member changes the codes sent to the device.
            /// </summary>
            PROBE_POS_TIP,          //TIP
            PROBE_POS_ADD,          //打气
            PROBE_POS_RD1,          //R1试剂盘
            PROBE_POS_RD2,          //R2试剂盘
            PROBE_POS_SD0,          //编码器针盘
            PROBE_POS_SD1,          //样本1针盘
            PROBE_POS_THROW,        //抛弃
            PROBE_POS_DI_ADD,       //DI打气
        }

        /// <summary>
        /// Orders whose CMD_OP_RSP from the TP module carries only a result code; filled in the
        /// constructor and checked with Contains in ResolveData's first branch.
        /// </summary>
        private byte[] resolveOrderRspTp;
        /// <summary>
        /// Result-only orders for the PU module, used the same way.
        /// </summary>
        private byte[] resolveOrderRspPu;
        /// <summary>
        /// Result-only orders for the CP module, used the same way.
        /// </summary>
        private byte[] resolveOrderRspCp;
        
        //解析应答
        public DelegatePTreatResolveAck OnPTreatResolveAck{get;set;}
        /// <summary>
        /// Every callback is optional, and ResolveData null-checks each one before invoking it.
        /// This one receives module, order and an error string that is null when the result code is
        /// 0; it fires for resets and for the result-only orders.
        /// </summary>
        public DelegatePTreatResolveRsp OnPTreatResolveRsp { get; set; }
        /// <summary>
        /// Receives the combined-command order and its error string from a CMD_COMB_RSP frame.
        /// </summary>
        public DelegatePTreatResolveCombRsp OnPTreatResolveCombRsp { get; set; }
        /// <summary>
        /// Receives order and error string for ORDER_MOVE responses from TP, CP and CB.
        /// </summary>
        public DelegatePTreatResolveMove OnPTreatResolveMove { get; set; }
        /// <summary>
        /// Receives the PU ORDER_MOVE result plus motor type and step count; on failure both are 0.
        /// </summary>
        public DelegatePTreatResolvePuMove OnPTreatResolvePuMove { get; set; }
        /// <summary>
        /// Receives the height read from a successful ORDER_PROBE_IN response, or 0 with an error
        /// string.
        /// </summary>
        public DelegatePTreatResolveProbeIn OnPTreatResolveProbeIn { get; set; }
        public DelegatePTreatResolveProbeOut OnPTreatResolveProbeOut { get; set; }
        /// <summary>
        /// Receives five 16-bit version numbers, all 0 when the result code is non-zero.
        /// </summary>
        public DelegatePTreatResolveMidHK OnPTreatResolveMidHK { get; set; }
        /// <summary>
        /// Receives the error string and an array of ten sensor bits, all 0 on failure.
        /// </summary>
        public DelegatePTreatResolveMidSensor OnPTreatResolveMidSensor { get; set; }
        //解析查询
        public DelegatePTreatResolveProbeModuleId OnPTreatResolveProbeModuleId { get; set; }
        /// <summary>
        /// Query callbacks receive a parameter object filled from a CMD_QUERY_RSP; the sub-module
        /// byte selects which of the four is used.
        /// </summary>
        public DelegatePTreatResolvePuModuleId OnPTreatResolvePuModuleId { get; set; }
        public DelegatePTreatResolveCbModuleId OnPTreatResolveCbModuleId { get; set; }
        public DelegatePTreatResolveCpModuleId OnPTreatResolveCpModuleId { get; set; }

        /// <summary>
        /// Fills the three order lists that ResolveData uses to route result-only operation
        /// responses.
        /// </summary>
        public Protocol_Q2000_ASmpl()
        {
            resolveOrderRspTp = new byte[] { ORDER_PROBE_TO, ORDER_PROBE_ADD_TIP, ORDER_PROBE_MIX, ORDER_PROBE_THROW };
            resolveOrderRspPu = new byte[] { ORDER_PU_TO, ORDER_PU_IN, ORDER_PU_OUT, ORDER_PU_STOP };
            resolveOrderRspCp = new byte[] { ORDER_COLLECT_PROBE_TO, ORDER_COLLECT_PROBE_ROTARYVALVE, ORDER_COLLECT_PROBE_BACK_IM, ORDER_COLLECT_PROBE_WASH };
        }
        
        #region TIP组件
        //TIP组件  复位 (0：agent； 1：样本杯)
        public Byte[] TipProbeModuleIdRst(int type)
        {
            // Reset payload is the single type byte; the (byte) cast keeps only the low 8 bits of
            // the int.
            byte[] cmdData = new byte[] { ((byte)type) };
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_RST, cmdData);
        }
        //TIP组件  移动  (toward  0：方向+,  1：方向-； box），
        public Byte[] TipProbeModuleIdMove(Protocol_Q2000_ASmpl.MT_PROBE type, int direct, int step)
        {
            // On a little-endian host GetBytes puts the low byte at [0]; sending [1] before [0]
            // puts the step high byte first.
            byte[] btsmp = System.BitConverter.GetBytes((ushort)step);//模式方向，先收到步数低八位
            // Direction travels in the top bit of the high step byte: direct 0 leaves it clear and
            // any other value adds 128. For step 300 (0x012C) with direct 1 the payload is type,
            // 0x81, 0x2C. The step and the direction bit stay apart only while step is at most
            // 32767.
            byte temp = direct == 0 ? btsmp[1] : (byte)(btsmp[1] + 128);//最后八位中后默认0，收到负方向则二进制中头八位最高位赋1
            byte[] cmdData = new byte[] { ((byte)type), temp, btsmp[0]};
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_MOVE, cmdData);
        }
        //TIP组件  移动TIP到孔位
        public Byte[] TipProbeModuleIdProbeTo(int posiId,int cupNo,int toPosi)
        {
            // Three one-byte fields; each int is cut to its low 8 bits by the cast.
            byte[] cmdData = new byte[] {(byte) posiId,(byte) cupNo,(byte) toPosi};
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_PROBE_TO, cmdData);
        }
        //TIP组件  安装TIP
        public Byte[] TipProbeModuleIdProbeAddTip(int holeNo)
        {
            // One-byte payload holding the hole number.
            byte[] cmdData = new byte[] { (byte)holeNo};
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_PROBE_ADD_TIP, cmdData);
        }
        //TIP组件  针插入到试管
        public Byte[] TipProbeModuleIdProbeIn(PROBE_POS posi, byte cupNo, ushort margin, ushort volumeUL)
        {
            // Margin and volume follow position and cup as two big-endian 16-bit fields, making a
            // 6-byte payload; volumeUL 200 (0x00C8) is sent as 0x00, 0xC8.
            byte[] btsmp = System.BitConverter.GetBytes((ushort)margin);//余量
            byte[] btsmpVol = System.BitConverter.GetBytes(volumeUL);//吸液量
            byte[] cmdData = new byte[] { (byte)posi, cupNo, btsmp[1], btsmp[0],btsmpVol[1],btsmpVol[0] };
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_PROBE_IN, cmdData);
        }
        //TIP组件  针抽离反应杯
        public Byte[] TipProbeModuleIdProbeOut(int posiType, byte cupNo, ushort margin, ushort volumeUL)
        {
            // Same 6-byte layout as TipProbeModuleIdProbeIn, with the position taken as an int;
            // ResolveData reads a height from the matching response.
            byte[] btsmp = System.BitConverter.GetBytes((ushort)margin);//余量
            byte[] btsmpVol = System.BitConverter.GetBytes(volumeUL);//吸液量
            byte[] cmdData = new byte[] { (byte)posiType, cupNo, btsmp[1], btsmp[0],btsmpVol[1],btsmpVol[0] };
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_PROBE_OUT, cmdData);
        }
        //TIP组件  丢弃TIP
        public Byte[] TipProbeModuleIdProbeThrow()
        {
            // Empty payload: DataTrim appends no data, so the frame is 11 bytes and its checksum
            // covers only cmd, module and order.
            byte[] cmdData = new byte[] { };
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_PROBE_THROW, cmdData);
        }
        //TIP组件  增到杯里革血
        public Byte[] TipProbeModuleIdProbeMix(PROBE_POS posi, int cupNo, int times,ushort volumeUL)
        {
            // 5-byte payload: position, cup and repeat count as single bytes, then the volume high
            // byte first.
            byte[] btvolumeUL = System.BitConverter.GetBytes(volumeUL);//吸液量
            byte[] cmdData = new byte[] { (byte)posi, (byte)cupNo, (byte)times,btvolumeUL[1],btvolumeUL[0]};
            return DataTrim(CMD_OP, TP_MODULE_ID, ORDER_PROBE_MIX, cmdData);
        }
        #endregion

        #region 收集瓶针电机
        //收集瓶针电机 复位
        public Byte[] CbModuleIdRst(int type)
        {
            // Reset payload is the single type byte, cut to 8 bits.
            byte[] cmdData = new byte[] { (byte)type };
            return DataTrim(CMD_OP, CB_MODULE_ID, ORDER_RST, cmdData);
        }
        //收集瓶针电机  移动
        public Byte[] CbModuleIdMove(MT_COLLECT_BOTTLE type,int direct,int step)
        {
            // Same step and direction encoding as TipProbeModuleIdMove.
            byte[] btsmp = System.BitConverter.GetBytes((ushort)step);//模式方向，先收到步数低八位
            byte temp = direct == 0 ? btsmp[1] : (byte)(btsmp[1] + 128);//最后八位中后默认0，收到负方向则二进制中头八位最高位赋1
            byte[] cmdData = new byte[] { ((byte)type), temp, btsmp[0] };
            return DataTrim(CMD_OP, CB_MODULE_ID, ORDER_MOVE, cmdData);
        }
        //收集瓶针电机 收集瓶移动到针下方
        public Byte[] CbModuleIdCollectBottleTo(COLLECT_BOTTLE_POS posi,int holeNo)
        {
            // Position enum and hole number, one byte each.
            byte[] cmdData = new byte[] { (byte)posi, (byte)holeNo};
            return DataTrim(CMD_OP, CB_MODULE_ID, ORDER_COLLECT_BOTTLE_TO, cmdData);
        }
        #endregion

        #region 打气模组 
        //打气模组 复位
        public Byte[] PuModuleIdRst(int type)
        {
            // Reset payload is the single type byte, cut to 8 bits.
            byte[] cmdData = new byte[] { (byte)type };
            return DataTrim(CMD_OP, PU_MODULE_ID, ORDER_RST, cmdData);
        }
        //打气模组 移动
        public Byte[] PuModuleIdMove(MT_ADD_AIR type, int direct, int step)
        {
            // Same step and direction encoding as TipProbeModuleIdMove.
            byte[] btsmp = System.BitConverter.GetBytes((ushort)step);//模式方向，先收到步数低八位
            byte temp = direct == 0 ? btsmp[1] : (byte)(btsmp[1] + 128);//最后八位中后默认0，收到负方向则二进制中头八位最高位赋1
            byte[] cmdData = new byte[] { ((byte)type), temp, btsmp[0] };
            return DataTrim(CMD_OP, PU_MODULE_ID, ORDER_MOVE, cmdData);
        }
        //打气模组 移动到反应杯
        public Byte[] PuModuleIdTo(int pos, int cupNo)
        {
            // Position and cup number, one byte each.
            byte[] cmdData = new byte[] { (byte)pos, (byte)cupNo};
            return DataTrim(CMD_OP, PU_MODULE_ID, ORDER_PU_TO, cmdData);
        }
        //打气模组 放入打气针
        public Byte[] PuModuleIdIn(float airPressM)
        {
            // Pressure is sent in tenths and truncated by the ushort cast: 12.34 becomes 123.4,
            // then 123 (0x007B), sent as 0x00, 0x7B.
            byte[] btPres = System.BitConverter.GetBytes((ushort)(airPressM*10));             //液面的气压
            //取地八位
            byte[] cmdData = new byte[] { btPres[1], btPres[0] };
            //放回命令包
            return DataTrim(CMD_OP, PU_MODULE_ID, ORDER_PU_IN, cmdData);
        }
        //打气模组 释放空气和“变液面”
        public Byte[] PuModuleIdOut(int cupNo, float time, float airPressM, float offSetM)
        {
            // Time, pressure and offset are each scaled by 10 and truncated, so time 2.5 becomes
            // 25. The payload is the cup number followed by three big-endian 16-bit values, 7
            // bytes in all.
            byte[] btTime = System.BitConverter.GetBytes((ushort)(time * 10));          //时间
            byte[] btPres = System.BitConverter.GetBytes((ushort)(airPressM * 10));       //气压
            byte[] btOffSet = System.BitConverter.GetBytes((ushort)(offSetM * 10));       //变化量

            byte[] cmdData = new byte[] { (byte)cupNo, btTime[1], btTime[0], btPres[1], btPres[0], btOffSet[1], btOffSet[0] };
            return DataTrim(CMD_OP, PU_MODULE_ID, ORDER_PU_OUT, cmdData);
        }
        //打气模组 停止当前动作
        public Byte[] PuModuleIdStop()
        {
            // Empty payload, giving an 11-byte frame.
            byte[] cmdData = new byte[] { };
            return DataTrim(CMD_OP, PU_MODULE_ID, ORDER_PU_STOP, cmdData);
        }
        #endregion

        #region 收集针 
        //收集针电机  复位
        public Byte[] CpModuleIdRst(int type)
        {
            // Reset payload is the single type byte, cut to 8 bits.
            byte[] cmdData = new byte[] { (byte)type };
            return DataTrim(CMD_OP, CP_MODULE_ID, ORDER_RST, cmdData);
        }
        //收集针电机  移动
        public Byte[] CpModuleIdMove(MT_COLLECT_PROBE type,int direct,int step)
        {
            // Same step and direction encoding as TipProbeModuleIdMove.
            byte[] btsmp = System.BitConverter.GetBytes((ushort)step);//模式方向，先收到步数低八位
            byte temp = direct == 0 ? btsmp[1] : (byte)(btsmp[1] + 128);//最后八位中后默认0，收到负方向则二进制中头八位最高位赋1
            byte[] cmdData = new byte[] { ((byte)type), temp, btsmp[0] };
            return DataTrim(CMD_OP, CP_MODULE_ID, ORDER_MOVE, cmdData);
        }
        //收集针电机 移动到 反应杯 废液位 收集针固定位置
        public Byte[] CpModuleIdCollectProbeTo(int posiId, int cupNo, int posi)
        {
            // Three one-byte fields, each int cut to its low 8 bits.
            byte[] cmdData = new byte[] { (byte)posiId, (byte)cupNo, (byte)posi};
            return DataTrim(CMD_OP, CP_MODULE_ID, ORDER_COLLECT_PROBE_TO, cmdData);
        }
        //收集针电机  清洗针
        public Byte[] CpModuleIdCollectProbeWash(float timeSec, int washType)
        {
            // Time is sent in tenths, so 3 s gives 30 (0x00, 0x1E), followed by the wash type
            // byte.
            byte[] btTime = System.BitConverter.GetBytes((ushort)(timeSec * 10));          //时间
            byte[] cmdData = new byte[] { btTime[1], btTime[0], (byte)washType };
            return DataTrim(CMD_OP, CP_MODULE_ID, ORDER_COLLECT_PROBE_WASH, cmdData);
        }
        //收集针电机 旋转阀
        public Byte[] CpModuleIdCollectProbeRotaryValve(int valveNo)
        {
            // One-byte payload holding the valve number.
            byte[] cmdData = new byte[] { (byte)valveNo };
            return DataTrim(CMD_OP, CP_MODULE_ID, ORDER_COLLECT_PROBE_ROTARYVALVE, cmdData);
        }
        //收集针电机 返回留育室出口检测处参数
        public Byte[] CpModuleIdCollectProbeBackIm(int value)
        {
            // Value is truncated to 16 bits and sent high byte first.
            byte[] btsmp= System.BitConverter.GetBytes((ushort)value);
            byte[] cmdData = new byte[] { btsmp[1], btsmp[0] };
            return DataTrim(CMD_OP, CP_MODULE_ID, ORDER_COLLECT_PROBE_BACK_IM, cmdData);
        }
        #endregion

        #region 中间组件
        /// <summary>
        /// 中间模块 心跳包
        /// </summary>
        /// <returns></returns>
        public Byte[] ModMidHk()
        {
            // Empty payload; ResolveData has a branch that decodes five 16-bit version numbers for
            // this order.
            byte[] cmdData = new byte[] {};
            return DataTrim(CMD_OP, MID_MODULE_ID, ORDER_MID_HK, cmdData);
        }

        /// <summary>
        /// 控制排气口以及进气口开关
        /// </summary>
        /// <param name="pout">废液排气口</param>
        /// <param name="pin">进气口开关</param>
        /// <param name="pwast">稀释液排气口</param>
        /// <param name="vin">瓶1out阀</param>
        /// <param name="vgas">气体阀</param>
        /// <param name="ppress">瓶2in/气体阀</param>
        /// <param name="vwash">清洗液排气口</param>
        /// <returns></returns>
        public Byte[] ModMidValve(bool pout, bool pin, bool pwast, bool vin, bool vgas, bool ppress, bool vwash)
        {
            // Each flag becomes one bit, from pout at bit 0 to vwash at bit 6, and bit 7 is always
            // 0. With only pin and vgas true, temp is 2 + 16 = 18 (0x12).
            int temp;     
            int poutPos = pout ? 1 : 0;
            int pinPos = pin ? 1 : 0;
            int pwastPos = pwast ? 1 : 0;
            int vinPos = vin ? 1 : 0;
            int vgasPos = vgas ? 1 : 0;
            int ppressPos = ppress ? 1 : 0;
            int vwashPos = vwash ? 1 : 0;
            temp = poutPos + pinPos * 2 + pwastPos * 4 + vinPos * 8 + vgasPos * 16 + ppressPos * 32 + vwashPos * 64;
            byte[] cmdData = new byte[] { (byte)temp };
            return DataTrim(CMD_OP, MID_MODULE_ID, ORDER_MID_VALVE, cmdData);
        }

        /// <summary>
        /// 设置IP
        /// </summary>
        /// <param name="ip">ip地址，十进制字符串</param>
        /// <returns></returns>
        public Byte[] ModMidSetIp(String ip)
        {
            // Expects four dot-separated decimal parts. Fewer parts throw
            // IndexOutOfRangeException, a non-numeric part throws FormatException, and parts after
            // the fourth are ignored. int.Parse followed by a (byte) cast keeps only the low 8
            // bits, so 300 is sent as 44.
            String[] strArray = ip.Split('.');
            byte first = (byte)int.Parse(strArray[0]);
            byte second = (byte)int.Parse(strArray[1]);
            byte third = (byte)int.Parse(strArray[2]);
            byte fourth = (byte)int.Parse(strArray[3]);
            byte[] cmdData = new byte[] { first, second, third, fourth };
            return DataTrim(CMD_OP, MID_MODULE_ID, ORDER_MID_SET_IP, cmdData);
        }

        /// <summary>
        /// 设置MAC地址
        /// </summary>
        /// <param name="mac">mac地址，以点分隔的字符串</param>
        /// <returns></returns>
        public Byte[] ModMidSetMac(String mac)
        {
            // Needs six dot-separated parts, each parsed with byte.Parse, which reads decimal
            // digits only. Each part must therefore be 0 to 255 in decimal: hex such as "1A"
            // throws FormatException and a value above 255 throws OverflowException.
            String[] strArray = mac.Split('.');
            byte first = byte.Parse(strArray[0]);
            byte second = byte.Parse(strArray[1]);
            byte third = byte.Parse(strArray[2]);
            byte fourth = byte.Parse(strArray[3]);
            byte fifth = byte.Parse(strArray[4]);
            byte sixth = byte.Parse(strArray[5]);
            byte[] cmdData = new byte[] { first, second, third, fourth, fifth, sixth };
            return DataTrim(CMD_OP, MID_MODULE_ID, ORDER_MID_SET_MAC, cmdData);
        }

        /// <summary>
        /// Empty payload; ResolveData turns the response into ten sensor bits.
        /// </summary>
        public Byte[] ModMidSensor()
        {
            byte[] cmdData = new byte[] {  };
            return DataTrim(CMD_OP, MID_MODULE_ID, ORDER_MID_SENSOR, cmdData);
        }

        public Byte[] ModMidCloseConnect()
        {
            // Empty payload, giving an 11-byte frame.
            byte[] cmdData = new byte[] {};
            return DataTrim(CMD_OP, MID_MODULE_ID, ORDER_MID_CLOSE_CONNECT, cmdData);
        }
        #endregion

        #region 参数设置与查询
        //查询TIP
        public Byte[] GetModuleTpParams()
        {
            // Queries are framed by DataTrimModule, with cmd and module but no order byte, so an
            // empty query frame is 10 bytes; ResolveData decodes the CMD_QUERY_RSP by its
            // sub-module byte.
            byte[] cmdData = new byte[] {  };
            return DataTrimModule(CMD_QUERY, TP_MODULE_ID, cmdData);
        }
        //查询CP
        public Byte[] GetModuleCpParams()
        {
            // Query for the CP module; the reply fills a PTreatParamCp.
            byte[] cmdData = new byte[] { };
            return DataTrimModule(CMD_QUERY, CP_MODULE_ID, cmdData);
        }
        //查询PU
        public Byte[] GetModulePuParams()
        {
            // Query for the PU module; the reply fills a PTreatParamPu.
            byte[] cmdData = new byte[] { };
            return DataTrimModule(CMD_QUERY, PU_MODULE_ID, cmdData);
        }
        //查询CB
        public Byte[] GetModuleCbParams()
        {
            // Query for the CB module; the reply fills a PTreatParamCb.
            byte[] cmdData = new byte[] { };
            return DataTrimModule(CMD_QUERY, CB_MODULE_ID, cmdData);
        }

        /// <summary>
        /// 设置TIP组件参数
        /// </summary>
        public Byte[] SetModuleProbeParams(PTreatParamProbe param)
        {
            // Each parameter is truncated to 16 bits and sent high byte first by the packing
            // below; the order here must match the read order in ResolveData's TP query branch.
            byte[] btAirSuckSamp = System.BitConverter.GetBytes((ushort)param.AirSuckSamp);//吸样本室气压
            byte[] btAirDrain = System.BitConverter.GetBytes((ushort)param.AirDrain);//排废液室气压
            byte[] btAirWash = System.BitConverter.GetBytes((ushort)param.AirWash);//清洗液气压
            byte[] btAirSuckRea = System.BitConverter.GetBytes((ushort)param.AirSuckRea);//吸反应液气压
            byte[] btIn = System.BitConverter.GetBytes((ushort)param.In);//吸样本室压力
            byte[] btOut = System.BitConverter.GetBytes((ushort)param.Out);//排废液室压力
            byte[] btXPosTip = System.BitConverter.GetBytes((ushort)param.XPosTip);//TIP位X
            byte[] btXPosAdd = System.BitConverter.GetBytes((ushort)param.XPosAdd);//加TIP位X
            byte[] btXPosRD1 = System.BitConverter.GetBytes((ushort)param.XPosRD1);//反应盘孔位X
            byte[] btXPosRD2 = System.BitConverter.GetBytes((ushort)param.XPosRD2);//反应盘孔位X
            byte[] btXPosSD0 = System.BitConverter.GetBytes((ushort)param.XPosSD0);//外盘孔位X
            byte[] btXPosSD1 = System.BitConverter.GetBytes((ushort)param.XPosSD1);//样本盘孔位X
            byte[] btXPosThrow = System.BitConverter.GetBytes((ushort)param.XPosThrow);//抛掉TIP位X
            byte[] btXPosDiAdd = System.BitConverter.GetBytes((ushort)param.XPosDiAdd);//加DITIP位X
            byte[] btYPosTip = System.BitConverter.GetBytes((ushort)param.YPosTip);//TIP位Y
            byte[] btYPosAdd = System.BitConverter.GetBytes((ushort)param.YPosAdd);//加TIP位Y
            byte[] btYPosRD1 = System.BitConverter.GetBytes((ushort)param.YPosRD1);//反应盘孔位Y
            byte[] btYPosRD2 = System.BitConverter.GetBytes((ushort)param.YPosRD2);//反应盘孔位Y
            byte[] btYPosSD0 = System.BitConverter.GetBytes((ushort)param.YPosSD0);//外盘孔位Y
            byte[] btYPosSD1 = System.BitConverter.GetBytes((ushort)param.YPosSD1);//样本盘孔位Y
            byte[] btYPosThrow = System.BitConverter.GetBytes((ushort)param.YPosThrow);//抛掉TIP位Y
            byte[] btYPosDiAdd = System.BitConverter.GetBytes((ushort)param.YPosDiAdd);//加DITIP位Y
            byte[] btTopPosTip = System.BitConverter.GetBytes((ushort)param.TopPosTip);//TIP位TOP
            byte[] btTopPosAdd = System.BitConverter.GetBytes((ushort)param.TopPosAdd);//加TIP位TOP
            byte[] btTopPosRD1 = System.BitConverter.GetBytes((ushort)param.TopPosRD1);//反应盘孔位TOP
            byte[] btTopPosRD2 = System.BitConverter.GetBytes((ushort)param.TopPosRD2);//反应盘孔位TOP
            byte[] btTopPosSD0 = System.BitConverter.GetBytes((ushort)param.TopPosSD0);//外盘孔位TOP
            byte[] btTopPosSD1 = System.BitConverter.GetBytes((ushort)param.TopPosSD1);//样本盘孔位TOP
            byte[] btTopPosThrow = System.BitConverter.GetBytes((ushort)param.TopPosThrow);//抛掉TIP位TOP
            byte[] btTopPosDiAdd = System.BitConverter.GetBytes((ushort)param.TopPosDiAdd);//加DITIP位TOP
            byte[] btBottompPosTip = System.BitConverter.GetBytes((ushort)param.BottomodPosTip);//TIP位BOTTOM
            byte[] btBottompPosAdd = System.BitConverter.GetBytes((ushort)param.BottomodPosAdd);//加TIP位BOTTOM
            byte[] btBottompPosRD1 = System.BitConverter.GetBytes((ushort)param.BottomodPosRD1);//反应盘孔位BOTTOM
            byte[] btBottompPosRD2 = System.BitConverter.GetBytes((ushort)param.BottomodPosRD2);//反应盘孔位BOTTOM
            byte[] btBottomPosSD0 = System.BitConverter.GetBytes((ushort)param.BottomodPosSD0);//外盘孔位BOTTOM
            byte[] btBottomphoPosSD1 = System.BitConverter.GetBytes((ushort)param.BottomodPosSD1);//样本盘孔位BOTTOM
            byte[] btBottomPosThrow = System.BitConverter.GetBytes((ushort)param.BottomodPosThrow);//抛掉TIP位BOTTOM
            byte[] btBottomPosDiAdd = System.BitConverter.GetBytes((ushort)param.BottomodPosDiAdd);//加DITIP位BOTTOM
            byte[] btThrowPos = System.BitConverter.GetBytes((ushort)param.ThrowPos);//抛针高度位
            #region //封包
            // Packs 39 values: the four air values, then In and Out, then eight X, eight Y, eight
            // Top and eight Bottom values, each set in the position order tip, add, RD1, RD2, SD0,
            // SD1, throw, DI add, and finally ThrowPos. That gives 78 bytes and a frame length of
            // 88.
            byte[] cmdData = new byte[] { btAirSuckSamp[1], btAirSuckSamp[0], btAirDrain[1], btAirDrain[0], btAirWash[1], btAirWash[0],btAirSuckRea[1],btAirSuckRea[0] };
            cmdData = Util.Append(cmdData, new byte[] { btIn[1], btIn[0] });
            cmdData = Util.Append(cmdData, new byte[] { btOut[1], btOut[0] });
            cmdData = Util.Append(cmdData, new byte[] { btXPosTip[1],btXPosTip[0],btXPosAdd[1],btXPosAdd[0],btXPosRD1[1],btXPosRD1[0],btXPosRD2[1],btXPosRD2[0],btXPosSD0[1],btXPosSD0[0],btXPosSD1[1],btXPosSD1[0],btXPosThrow[1],btXPosThrow[0],btXPosDiAdd[1],btXPosDiAdd[0] });
            cmdData = Util.Append(cmdData, new byte[] { btYPosTip[1],btYPosTip[0],btYPosAdd[1],btYPosAdd[0],btYPosRD1[1],btYPosRD1[0],btYPosRD2[1],btYPosRD2[0],btYPosSD0[1],btYPosSD0[0],btYPosSD1[1],btYPosSD1[0],btYPosThrow[1],btYPosThrow[0],btYPosDiAdd[1],btYPosDiAdd[0] });
            cmdData = Util.Append(cmdData, new byte[] { btTopPosTip[1], btTopPosTip[0], btTopPosAdd[1], btTopPosAdd[0], btTopPosRD1[1], btTopPosRD1[0], btTopPosRD2[1], btTopPosRD2[0], btTopPosSD0[1], btTopPosSD0[0], btTopPosSD1[1], btTopPosSD1[0], btTopPosThrow[1], btTopPosThrow[0], btTopPosDiAdd[1], btTopPosDiAdd[0] });
            cmdData = Util.Append(cmdData, new byte[] { btBottompPosTip[1], btBottompPosTip[0], btBottompPosAdd[1], btBottompPosAdd[0], btBottompPosRD1[1], btBottompPosRD1[0], btBottompPosRD2[1], btBottompPosRD2[0], btBottomPosSD0[1], btBottomPosSD0[0], btBottomphoPosSD1[1], btBottomphoPosSD1[0],btBottomPosThrow[1],btBottomPosThrow[0],btBottomPosDiAdd[1],btBottomPosDiAdd[0]});
            cmdData = Util.Append(cmdData, new byte[] { btThrowPos[1],btThrowPos[0]});
            #endregion
            // Set frames carry no order byte; the payload follows the module byte directly.
            return DataTrimModule(CMD_SET, TP_MODULE_ID, cmdData);
        }
        /// <summary>
        /// 设置PU组件参数
        /// </summary>
        public Byte[] SetModulePuParams(PTreatParamPu param)
        {
            // Eight values, 16 bytes, high byte first; ResolveData's PU query branch reads back
            // only the first four of them.
            byte[] btXPos = System.BitConverter.GetBytes((ushort)param.XPos);//打气针
            byte[] btYPos = System.BitConverter.GetBytes((ushort)param.YPos);//打气针
            byte[] btBeginPressPos = System.BitConverter.GetBytes((ushort)param.BeginPressPos);//初始位置的气压值
            byte[] btEndPressPos = System.BitConverter.GetBytes((ushort)param.EndPressPos);//结束位置的气压值
            byte[] btX2Pos= System.BitConverter.GetBytes((ushort)param.X2Pos);//反应杯气压
            byte[] btY2Pos = System.BitConverter.GetBytes((ushort)param.Y2Pos);//反应杯气压
            byte[] btX3Pos = System.BitConverter.GetBytes((ushort)param.X3Pos);//清洗杯气压
            byte[] btY3Pos = System.BitConverter.GetBytes((ushort)param.Y3Pos);//清洗杯气压
            byte[] cmdData = new byte[] { btXPos[1], btXPos[0],btYPos[1],btYPos[0], btBeginPressPos[1], btBeginPressPos[0], btEndPressPos[1], btEndPressPos[0] };
            cmdData = Util.Append(cmdData, new byte[] { btX2Pos[1], btX2Pos[0],btY2Pos[1],btY2Pos[0], btX3Pos[1], btX3Pos[0],btY3Pos[1],btY3Pos[0] });
            return DataTrimModule(CMD_SET, PU_MODULE_ID, cmdData);
        }
        /// <summary>
        /// 设置CB组件参数
        /// </summary>
        /// <returns></returns>
        public Byte[] SetModuleCbParams(PTreatParamCb param)
        {
            // Six X values and then six Y values, 24 bytes, in the same order that ResolveData's
            // CB query branch reads them.
            byte[] btCollectPosX = System.BitConverter.GetBytes((ushort)param.CollectPosX);//X电机  收集位
            byte[] btWashPosX = System.BitConverter.GetBytes((ushort)param.WashPosX);//X电机  清洗位
            byte[] btOutPosX = System.BitConverter.GetBytes((ushort)param.OutPosX);//X电机  废液位
            byte[] btDiOutPosX = System.BitConverter.GetBytes((ushort)param.DiOutPosX);//X电机  DI废液位
            byte[] btRecImPosX = System.BitConverter.GetBytes((ushort)param.RecImPosX);//X电机  孵育室出口回收位
            byte[] btWasteToWashPosX = System.BitConverter.GetBytes((ushort)param.WasteToWashPosX);//X电机  收集瓶清洗位

            byte[] btCollectPosY = System.BitConverter.GetBytes((ushort)param.CollectPosY);//Y电机  收集位
            byte[] btWashPosY = System.BitConverter.GetBytes((ushort)param.WashPosY);//Y电机  清洗位
            byte[] btOutPosY = System.BitConverter.GetBytes((ushort)param.OutPosY);//Y电机  废液位
            byte[] btDiOutPosY = System.BitConverter.GetBytes((ushort)param.DiOutPosY);//Y电机  DI废液位
            byte[] btRecImPosY = System.BitConverter.GetBytes((ushort)param.RecImPosY);//Y电机  孵育室出口回收位
            byte[] btWasteToWashPosY = System.BitConverter.GetBytes((ushort)param.WasteToWashPosY);//Y电机  收集瓶清洗位
            byte[] cmdData = new byte[] { btCollectPosX[1], btCollectPosX[0], btWashPosX[1], btWashPosX[0], btOutPosX[1], btOutPosX[0], btDiOutPosX[1], btDiOutPosX[0] };
            cmdData = Util.Append(cmdData, new byte[] { btRecImPosX[1], btRecImPosX[0],btWasteToWashPosX[1], btWasteToWashPosX[0] });
            cmdData = Util.Append(cmdData, new byte[] { btCollectPosY[1], btCollectPosY[0], btWashPosY[1], btWashPosY[0], btOutPosY[1], btOutPosY[0], btDiOutPosY[1], btDiOutPosY[0] });
            cmdData = Util.Append(cmdData, new byte[] { btRecImPosY[1], btRecImPosY[0], btWasteToWashPosY[1], btWasteToWashPosY[0] });
            return DataTrimModule(CMD_SET, CB_MODULE_ID, cmdData);
        }
        /// <summary>
        /// 设置CP组件参数
        /// </summary>
        /// <returns></returns>
        public Byte[] SetModuleCpParams(PTreatParamCp param)
        {
            // Six values, 12 bytes, in the same order that ResolveData's CP query branch reads
            // them.
            byte[] btInPos = System.BitConverter.GetBytes((ushort)param.InPos);//平面位置移动到样本室的参数
            byte[] btOutPos = System.BitConverter.GetBytes((ushort)param.OutPos);//平面位置移动到废液室的参数
            byte[] btWashPos = System.BitConverter.GetBytes((ushort)param.WashPos);//平面位置移动到清洗室的参数
            byte[] btInCupdownPos = System.BitConverter.GetBytes((ushort)param.InCupdownPos);//上下移动模块移动下去的圈数
            byte[] btOutHighPos = System.BitConverter.GetBytes((ushort)param.OutHighPos);//平面位置移动到废液室,上下移动模块要移动的圈数
            byte[] btWashHighPos= System.BitConverter.GetBytes((ushort)param.WashHighPos);//平面位置移动到清洗,上下移动模块要移动的圈数
            byte[] cmdData = new byte[] { btInPos[1], btInPos[0], btOutPos[1], btOutPos[0], btWashPos[1], btWashPos[0],btInCupdownPos[1], btInCupdownPos[0] };
            cmdData = Util.Append(cmdData, new byte[] { btOutHighPos[1], btOutHighPos[0],btWashHighPos[1], btWashHighPos[0]});
            return DataTrimModule(CMD_SET, CP_MODULE_ID, cmdData);
        }

        #endregion

        #region 组合指令
        /// <summary>
        /// 复位
        /// </summary>
        /// <returns></returns>
        public Byte[] CombRst()
        {
            // Combined commands have no module byte, so DataTrimComb frames are 10 bytes plus
            // data; the reply comes back as CMD_COMB_RSP with the order and a result code.
            byte[] cmdData = new byte[] {  };
            return DataTrimComb(CMD_COMB, ORDER_COMB_RST, cmdData);
        }

        /// <summary>
        /// 预融合位移动
        /// </summary>
        /// <returns></returns>
        public Byte[] CombPrefusion()
        {
            // Empty payload, giving a 10-byte frame.
            byte[] cmdData = new byte[] { };
            return DataTrimComb(CMD_COMB, ORDER_COMB_PREFUSION, cmdData);
        }

        /// <summary>
        /// 清洗
        /// </summary>
        /// <returns></returns>
        public Byte[] CombCleanGroove(float timeSec, int liquidType)
        {
            // Time is sent in tenths as a big-endian 16-bit value, followed by the liquid type as
            // one byte.
            byte[] btTime = System.BitConverter.GetBytes((ushort)(timeSec * 10));          //时间
            byte[] cmdData = new byte[] { btTime[1], btTime[0],(byte)liquidType };
            return DataTrimComb(CMD_COMB, ORDER_COMB_CLEAN_GROOVE, cmdData);
        }

        public Byte[] CombImRec(int cupNo,int value)
        {
            // Cup number as one byte, then value truncated to 16 bits and sent high byte first.
            byte[] btsmp = System.BitConverter.GetBytes((ushort)value);
            byte[] cmdData = new byte[] {(byte)cupNo, btsmp[1], btsmp[0] };
            return DataTrimComb(CMD_COMB, ORDER_COMB_IM_REC, cmdData);
        }
        #endregion

        //封包
        private byte[] DataTrim(byte cmd, byte moduleId, byte order, byte[] data)
        {
             //定义整个命令的长度：头(1字节)长度(2字节)编号(2字节)命令(1字节)模块(1字节)指令(1字节)数据(N字节)crc(2字节)尾(1字节)
             byte[] command = { FRAME_HEAD };

             // Length counts the whole frame: 1 head + 2 length + 2 number + cmd, module, order +
             // N data + 2 checksum + 1 tail = N + 11. Resolve compares this against its byte count
             // to find where a frame ends.
             byte[] len = BitConverter.GetBytes((UInt16)(data.Length+11));

             // Takes the current shared counter and advances it, so consecutive frames from any
             // builder get consecutive numbers.
             byte[] no = BitConverter.GetBytes((UInt16)frameNo++);
             // Length and frame number are written high byte first.
             command = Util.Append(command, new byte[]{ len[1],len[0],no[1],no[0], cmd,moduleId, order });
             if (data.Length != 0)
                 command = Util.Append(command, data);

             // The sum starts at index 5 (the cmd byte), skipping head, length and frame number,
             // and covers cmd, module, order and data, hence data.Length + 3. For example,
             // TipProbeModuleIdProbeAddTip(5) as frame 1 gives 7E 00 0C 00 01 00 01 03 05 00 09
             // 7F, where 0x09 = 0 + 1 + 3 + 5.
             byte[] crc = GetCRC(command, 5, data.Length + 3);
             // Checksum is written high byte first, like every other 16-bit field.
             command = Util.Append(command, new byte[]{crc[1],crc[0]});
             command = Util.Append(command, new byte[]{FRAME_TAIL});
             return command;
        }

        //封包
        private byte[] DataTrimModule(byte cmd, byte subModule, byte[] data)
        {
            //定义整个命令的长度：头(1字节)长度(2字节)编号(2字节)命令(1字节)模块(1字节)数据(N字节)crc(2字节)尾(1字节)
            byte[] command = { FRAME_HEAD };
            // There is no order byte, so the total is N + 10.
            byte[] len = BitConverter.GetBytes((UInt16)(data.Length + 10));
            byte[] no = BitConverter.GetBytes((UInt16)frameNo++);
            command = Util.Append(command, new byte[] { len[1], len[0], no[1], no[0], cmd, subModule });
            if (data.Length != 0)
                command = Util.Append(command, data);

            // Sums cmd, module and data from index 5, hence data.Length + 2; GetModuleTpParams
            // yields 7E 00 0A nn nn 04 01 00 05 7F.
            byte[] crc = GetCRC(command, 5, data.Length + 2);
            command = Util.Append(command, new byte[] { crc[1], crc[0] });
            command = Util.Append(command, new byte[] {FRAME_TAIL });
            return command;
        }

        //封包
        private byte[] DataTrimComb(byte cmd, byte order, byte[] data)
        {
            //定义整个命令的长度：头(1字节)长度(2字节)编号(2字节)命令(1字节)指令(1字节)数据(N字节)crc(2字节)尾(1字节)
            byte[] command = { FRAME_HEAD };
            // Same layout as DataTrimModule, except that the byte after cmd is the combined order
            // instead of a module ID.
            byte[] len = BitConverter.GetBytes((UInt16)(data.Length + 10));
            byte[] no = BitConverter.GetBytes((UInt16)frameNo++);
            command = Util.Append(command, new byte[] { len[1], len[0], no[1], no[0], cmd, order});
            if (data.Length != 0)
                command = Util.Append(command, data);

            // Sums cmd, order and data from index 5.
            byte[] crc = GetCRC(command, 5, data.Length + 2);
            command = Util.Append(command, new byte[] { crc[1], crc[0] });
            command = Util.Append(command, new byte[] { FRAME_TAIL });
            return command;
        }

        //16位和校验
        private byte[] GetCRC(byte[] buffer, int begin, int length)
        {
            // Adds buffer[begin] through buffer[begin + length - 1] as a 16-bit sum. The UInt16
            // addition wraps past 65535 in C#'s default unchecked context, so only the low 16 bits
            // of the total remain; bytes 0xFF, 0xFF, 0x02 give 0x0200.
            UInt16 sum = 0;
            for (int i = begin; i < length+begin; i++)
            {
                sum += buffer[i];
            }
            // Returned low byte first on a little-endian host, which is why the framers append [1]
            // and then [0].
            return BitConverter.GetBytes(sum);
        }

        /// <summary>
        /// Maps a device result code to a message passed through Lang.PS; any code not listed
        /// yields "Code=" followed by the number.
        /// </summary>
        private String GetErrorByCode(int code)
        {
            log.Debug("GetErrorByCode="+code);
            string strErr = "Code="+code;
            switch (code)
            {
                case 20003:strErr = Lang.PS("针组件超量程");break;

                case 30001: strErr = Lang.PS("s电机复位失败"); break;


                case 40002:strErr = Lang.PS("TIP组件未初始化");break;

                case 40003: strErr = Lang.PS("TIP组件超量程"); break;

                case 40004: strErr = Lang.PS("TIP未抛掉*"); break;


                case 60010: strErr = Lang.PS("TIP没检测到液面");break;

                case 60020: strErr = Lang.PS("打气超时");break;
                case 60021: strErr = Lang.PS("打气上下电机没在初始位"); break;

                case 60022: strErr = Lang.PS("针上下电机没在初始位"); break;
            }
            return strErr  ;
        }

        /// <summary>
        /// Receive state kept between Resolve calls, so a frame split across several reads is still
        /// reassembled. isStart marks that a head byte has been seen, cmdLen holds the length read
        /// from bytes 1 and 2, and validBytes collects the frame.
        /// </summary>
        bool isStart=false;
        int cmdLen=0;
        List<byte> validBytes = new List<byte>();
        /// <summary>
        /// 解析
        /// </summary>
        public override bool Resolve(byte[] datas)
        {
             // Becomes true if at least one frame completed in this call decoded as a response;
             // ACK frames alone leave it false.
             bool res = false;
             foreach (byte src in datas)
            {
                // A head byte only starts a frame when none is in progress; a 0x7e arriving inside
                // a frame is stored as data.
                if (src == 0x7e && !isStart)
                {
                    isStart = true;
                    validBytes.Clear();
                }

                // Bytes are appended even when no frame has started; they are discarded by Clear
                // at the next head byte.
                validBytes.Add(src);

                // Once the head and both length bytes are in, the length is read high byte first
                // by swapping the two bytes for BitConverter.ToUInt16 on a little-endian host, so
                // 00 0C gives 12.
                if (isStart && validBytes.Count == 3)
                    cmdLen = BitConverter.ToUInt16(new byte[] { validBytes[2], validBytes[1] },0);

                // A frame ends only when a tail byte arrives exactly at the declared length; a
                // 0x7f at any other position is kept as data. If ResolveData throws, the exception
                // leaves Resolve and the rest of this buffer is not scanned.
                if (isStart && src == 0x7f && cmdLen==validBytes.Count)
                {
                    isStart = false;
                    // Scanning continues after a complete frame, so any further frames in the
                    // same buffer are also decoded or buffered.
                    if (ResolveData(validBytes.ToArray()))
                        res = true;
                }
            }
            return res;
        }
        //从自己监听的数组中解析
        private bool ResolveData(byte[] datas)
        {
            bool res = false;
            string strAnal = "";
            try
            {

                // Length and frame number are decoded high byte first from bytes 1 to 4.
                UInt16 len = BitConverter.ToUInt16(new byte[]{datas[2],datas[1]},0);
                UInt16 no = BitConverter.ToUInt16(new byte[]{datas[4],datas[3]},0);
                // Takes datas.Length - 8 bytes from index 5, dropping the 5 header bytes and the 3
                // trailing checksum and tail bytes, so src[0] is the cmd byte.
                byte[] src = Util.Sub(datas, 5, datas.Length - 8);
                int cmdByteIndex = 0;
                byte cmd =src[cmdByteIndex ];

                // An ACK leaves res false, so it does not by itself make Resolve return true.
                if (cmd == CMD_ACK)
                {
                    LogInfo(datas, strAnal = "CMD_ACK");
                    //应答处理
                    if (OnPTreatResolveAck != null)
                        OnPTreatResolveAck();
                }
                else if (cmd == CMD_OP_RSP)
                {
                    // Operation responses carry the module at src[1], the order at src[2] and a
                    // big-endian result code at src[3] and src[4], where 0 means success.
                    byte module = src[cmdByteIndex + 1];
                    byte order = src[cmdByteIndex + 2];
                    res = true;
                    // Result-only responses: a reset from any module, an order listed for its
                    // module in the constructor's arrays, CB's collect-bottle move, or MID's valve
                    // command. The tests run top to bottom, so a combination matched here never
                    // reaches the branches below.
                    if (order == ORDER_RST
                        || (module == TP_MODULE_ID && resolveOrderRspTp.Contains(order))
                        || (module == CB_MODULE_ID && order == ORDER_COLLECT_BOTTLE_TO)
                        || (module == PU_MODULE_ID && resolveOrderRspPu.Contains(order))
                        || (module == CP_MODULE_ID && resolveOrderRspCp.Contains(order))
                        || (module == MID_MODULE_ID && order == ORDER_MID_VALVE)
                        )
                    {
                        string errStr = null;
                        // A result of 0x0000 leaves errStr null; bytes 0x9C 0x43 give 40003, and
                        // GetErrorByCode supplies its message.
                        ushort result = BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0);
                        if (result != 0)
                            errStr = GetErrorByCode (BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0));
                        LogInfo(datas, strAnal = "order=" + order + ",result=" + result);
                        if (OnPTreatResolveRsp != null)
                            OnPTreatResolveRsp(module, order, errStr);
                    }
                    else if ((module == TP_MODULE_ID || module == CP_MODULE_ID || module == CB_MODULE_ID) && order == ORDER_MOVE)
                    {
                        // Move responses from TP, CP and CB carry only the result code.
                        string errStr = null;
                        ushort result = BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0);
                        if (result!=0)
                            errStr = GetErrorByCode(BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0));
                        LogInfo(datas, strAnal = "ORDER_MOVE result=" + result);
                        if (OnPTreatResolveMove != null)
                            OnPTreatResolveMove(order,errStr);
                    }
                    else if (module == PU_MODULE_ID && order == ORDER_MOVE)
                    {
                        string errStr = null;
                        ushort result = BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0);
                        // PU move responses carry the motor type at src[5] and a big-endian step
                        // count at src[6] and src[7], read only on success; on failure both stay
                        // 0.
                        byte type = 0;
                        ushort step = 0;
                        if (result == 0)
                        {
                            type = src[5];
                            step = BitConverter.ToUInt16(new byte[] { src[7], src[6] }, 0);
                        }else
                            errStr = GetErrorByCode(BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0));
                         LogInfo(datas, strAnal = "ORDER_MOVE result=" + result+",type="  +type+",step="+step);
                        if (OnPTreatResolvePuMove != null)
                            OnPTreatResolvePuMove(order, errStr,type,step);
                    }
                    else if (module == TP_MODULE_ID && order == ORDER_PROBE_IN)
                    {
                        string errStr = null;
                        ushort result = BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0);
                        // On success the height is a big-endian 16-bit value at src[5] and src[6];
                        // on failure it stays 0.
                        ushort height = 0;
                        if (result == 0)
                            height = BitConverter.ToUInt16(new byte[] { src[6], src[5] }, 0);
                        else
                            errStr = GetErrorByCode(BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0));
                        LogInfo(datas, strAnal = "TP_MODULE_ID ORDER_PROBE_IN result=" + result + ",height=" + height);
                        if (OnPTreatResolveProbeIn != null)
                            OnPTreatResolveProbeIn(order, errStr,height);
                    }else if (module == TP_MODULE_ID && order == ORDER_PROBE_OUT)
                    {
                        // Same layout as the ORDER_PROBE_IN response.
                        string errStr = null;
                        ushort result = BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0);
                        ushort height = 0;
                        if (result == 0)
                            height = BitConverter.ToUInt16(new byte[] { src[6], src[5] }, 0);
                        else
                            errStr = GetErrorByCode(BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0));
                        LogInfo(datas, strAnal = "TP_MODULE_ID ORDER_PROBE_OUT result=" + result + ",height=" + height);
                        if (OnPTreatResolveProbeOut != null)
                            OnPTreatResolveProbeOut(order, errStr,height);
                    }
                    else if (module == MID_MODULE_ID && order == ORDER_MID_HK)
                    {

                        // Heartbeat layout: result at src[3] and src[4], then on success five
                        // big-endian 16-bit versions at src[5] through src[14], in the order sys,
                        // cool, FPGA, MCU, drive; on failure all remain 0.
                        int startPos = 3;
                        ushort result = BitConverter.ToUInt16(new byte[] { src[startPos+1], src[startPos] }, 0);
                        startPos += 2;
                        ushort sysVer = 0;
                        ushort coolVer = 0;
                        ushort fpgaVer = 0;
                        ushort mcuVer = 0;
                        ushort driveVer = 0;
                        string errStr = null;
                        if (result == 0)
                        {
                            sysVer = BitConverter.ToUInt16(new byte[] { src[startPos + 1], src[startPos] }, 0);
                            startPos += 2;
                            coolVer = BitConverter.ToUInt16(new byte[] { src[startPos + 1], src[startPos] }, 0);
                            startPos += 2;
                            fpgaVer = BitConverter.ToUInt16(new byte[] { src[startPos + 1], src[startPos] }, 0);
                            startPos += 2;
                            mcuVer = BitConverter.ToUInt16(new byte[] { src[startPos + 1], src[startPos] }, 0);
                            startPos += 2;
                            driveVer = BitConverter.ToUInt16(new byte[] { src[startPos + 1], src[startPos] }, 0);
                            startPos += 2;
                        }else
                            errStr = GetErrorByCode(BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0));
                        LogInfo(datas, strAnal = "MID_MODULE_ID ORDER_MID_HK result="+result+",sysVer="+sysVer+ ",coolVer=" + coolVer + ",FPGA=" + fpgaVer + ",MCU=" + mcuVer + ",driveVer=" + driveVer);
                        if (OnPTreatResolveMidHK != null)
                            OnPTreatResolveMidHK(order, errStr, sysVer, coolVer, fpgaVer, mcuVer, driveVer);
                    }
                    else if (module == MID_MODULE_ID && order == ORDER_MID_SENSOR)
                    {
                        // Ten sensor flags; on failure all stay 0 and the log text stays empty.
                        int[] sensor = new int[10];
                        string test = "";
                        string errStr = null;
                        ushort result = BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0);
                        if(result==0)
                        {
                            // Three bytes form a 24-bit big-endian value with src[5] most
                            // significant; the trailing 0x00 fills the top byte that ToUInt32
                            // needs.
                            uint data = BitConverter.ToUInt32(new byte[] {src[7],src[6],src[5],0x00},0);
                            // Takes the ten lowest bits, least significant first, by repeated
                            // division by 2. Bytes 00 02 05 give 517 (binary 10 0000 0101), so
                            // sensor[0], sensor[2] and sensor[9] are 1 and the rest are 0.
                            for(int i=0;i<10;i++)
                            {
                                uint temp = data / 2;
                                byte bit = (byte)(data % 2);
                                data = temp;
                                sensor[i] = bit;
                                test = test + bit +",";
                            }
                        }else
                            errStr = GetErrorByCode(BitConverter.ToUInt16(new byte[] { src[4], src[3] }, 0));
                        LogInfo(datas, strAnal = "MID_MODULE_ID ORDER_MID_SENSOR data=" + test);
                        if (OnPTreatResolveMidSensor != null)
                            OnPTreatResolveMidSensor(errStr, sensor);
                    }
                    else
                        throw new Exception("CMD_OP_RSP module=" + module + " order=" + order);
                }
                else if (cmd == CMD_QUERY_RSP)
                {
                     // Query responses carry the module at src[1] and a sub-module at src[2] that
                     // selects the layout. Fields start at src[3] as big-endian 16-bit values in
                     // the same order the SetModule builders write them.
                     byte module = src[cmdByteIndex+1];
                     byte subModule = src[cmdByteIndex+2];
                     res = true;
                    if (subModule == TP_MODULE_ID)
                    {
                        // Reads 39 values from src[3] through src[80].
                        PTreatParamProbe PTreatParamProbe = new PTreatParamProbe();
                        int tmpByteIndex = 3;
                        PTreatParamProbe.AirSuckSamp = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.AirDrain = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.AirWash = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.AirSuckRea = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.In = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.Out = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosTip = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosRD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosRD2 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosSD0 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosSD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosThrow = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.XPosDiAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosTip = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosRD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosRD2 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosSD0 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosSD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosThrow = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.YPosDiAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosTip = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosRD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosRD2 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosSD0 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosSD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosThrow = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.TopPosDiAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosTip = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosRD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosRD2 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosSD0 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosSD1 = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosThrow = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.BottomodPosDiAdd = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamProbe.ThrowPos = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        LogInfo(datas, strAnal = "CMD_QUERY_RSP TP_MODULE_ID："+ PTreatParamProbe .ToString ());
                        if (OnPTreatResolveProbeModuleId != null)
                            OnPTreatResolveProbeModuleId(PTreatParamProbe);

                    }else if (subModule == PU_MODULE_ID)
                    {
                        // Reads only four values, from src[3] through src[10]; the four further
                        // values that SetModulePuParams sends are not read here.
                        PTreatParamPu PTreatParamPu = new PTreatParamPu();
                        int tmpByteIndex = 3;
                        PTreatParamPu.XPos = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0); 
                        tmpByteIndex += 2;
                        PTreatParamPu.YPos = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0); 
                        tmpByteIndex += 2;
                        PTreatParamPu.BeginPressPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex]},0);
                        tmpByteIndex += 2;
                        PTreatParamPu.EndPressPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex]},0);
                        tmpByteIndex += 2;
                        LogInfo(datas, strAnal = "CMD_QUERY_RSP PU_MODULE_ID：" + PTreatParamPu.ToString());
                        if (OnPTreatResolvePuModuleId != null)
                            OnPTreatResolvePuModuleId(PTreatParamPu);
                    }else if (subModule == CB_MODULE_ID)
                    {
                        // Reads twelve values from src[3] through src[26]: six X values, then six
                        // Y values.
                        PTreatParamCb PTreatParamCb = new PTreatParamCb();
                        int tmpByteIndex = 3;
                        PTreatParamCb.CollectPosX = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0); 
                        tmpByteIndex += 2;
                        PTreatParamCb.WashPosX = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0); 
                        tmpByteIndex += 2;
                        PTreatParamCb.OutPosX = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamCb.DiOutPosX = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamCb.RecImPosX = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;

                        PTreatParamCb.WasteToWashPosX = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;

                        PTreatParamCb.CollectPosY = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamCb.WashPosY = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamCb.OutPosY = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamCb.DiOutPosY = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;

                        PTreatParamCb.RecImPosY = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        PTreatParamCb.WasteToWashPosY = BitConverter.ToUInt16(new byte[] { src[tmpByteIndex + 1], src[tmpByteIndex] }, 0);
                        tmpByteIndex += 2;
                        LogInfo(datas, strAnal = "CMD_QUERY_RSP CB_MODULE_ID：" + PTreatParamCb.ToString());
                        if (OnPTreatResolveCbModuleId != null)
                            OnPTreatResolveCbModuleId(PTreatParamCb );
                    }else if (subModule == CP_MODULE_ID)
                    {
                        // Reads six values from src[3] through src[14].
                        PTreatParamCp PTreatParamCp = new PTreatParamCp();
                        int tmpByteIndex = 3;
                        PTreatParamCp.InPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamCp.OutPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamCp.WashPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamCp.InCupdownPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamCp.OutHighPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        PTreatParamCp.WashHighPos = BitConverter.ToUInt16(new byte[] {src[tmpByteIndex+1],src[tmpByteIndex] },0);
                        tmpByteIndex += 2;
                        LogInfo(datas, strAnal = "CMD_QUERY_RSP CP_MODULE_ID：" + PTreatParamCp.ToString());
                        if (OnPTreatResolveCpModuleId != null)
                            OnPTreatResolveCpModuleId(PTreatParamCp );
                    }else
                        throw new Exception("CMD_QUERY_RSP moduleId=" + subModule);
                }else if (cmd == CMD_COMB_RSP)
                {
                    // Combined responses have no module byte: the order is at src[1] and the
                    // big-endian result at src[2] and src[3].
                    byte order = src[cmdByteIndex + 1];
                    res = true;
                    string errStr = null;
                    ushort result = BitConverter.ToUInt16(new byte[] { src[cmdByteIndex + 3], src[cmdByteIndex+2] }, 0);
                    if (result != 0)
                        errStr = GetErrorByCode(result);
                    LogInfo(datas, strAnal = "CMD_COMB_RSP result=" + result);
                    if (OnPTreatResolveCombRsp != null)
                        OnPTreatResolveCombRsp(order,errStr);
                }else
                    throw new Exception("cmd="+cmd);
                // The inherited OnResolveDataStr receives the analysis text of every frame that
                // decoded without an exception, ACK frames included.
                if (OnResolveDataStr != null)
                    OnResolveDataStr(strAnal);
            }
            catch (Exception e)
            {
                // Any exception is logged with the frame and the analysis text gathered so far,
                // then rethrown to Resolve's caller. This includes the ones thrown here for an
                // unknown cmd, module or order, and index errors from frames too short for their
                // layout.
                log.Error("解析失败：" + ResolveStr(datas,strAnal)+"["+e.Message+"]");
                log.Error(e.StackTrace);
                throw e;
            }
            return res;
        }

        /// <summary>
        /// Logs a decoded frame at Debug level, formatted by the inherited ResolveStr together with
        /// the analysis text.
        /// </summary>
        private void LogInfo(byte[] datas,string info)
        {
            log.Debug("解析成功：" +ResolveStr(datas, info));
        }
    }
}
