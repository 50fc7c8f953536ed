/*
 * Builds command frames for a gradient pump and rebuilds reply frames from a byte stream, handing
 * the decoded values to delegate properties. Each builder method passes a read (0x00) or write
 * (0x01) code, a function code and a nine-byte payload to DataTrim, which frames them with 0xFE, a
 * length byte and an additive checksum. QPumpGradResolve can be fed arbitrary chunks: its parser
 * state lives in fields, so a frame split across calls is completed on a later call. Each complete
 * frame goes to QPumpGradResolveData, which picks a delegate by function code and skips any
 * delegate left unassigned.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SzCtrlFCV10
{
    #region
    /// <summary>
    /// 返回流量
    /// </summary>
    /// <param name="flow">流量</param>
    public delegate void DelegateQPumpGradResolveGetFlow(float flow);
    /// <summary>
    /// 返回指定梯度的正式参数
    /// </summary>
    public delegate void DelegateQPumpGradResolveGetParam(int no, int time, int b, int c, int d);
    /// <summary>
    /// 运行或停止后，指定梯度运行
    /// </summary>
    /// <param name="run">true运行，false停止</param>
    public delegate void DelegateQPumpGradResolveRun(bool run);
    /// <summary>
    /// 查看或切换阀时的信息
    /// </summary>
    /// <param name="valve">阀位置</param>
    public delegate void DelegateQPumpGradResolveValve(int valve);
    #endregion

    public class Protocol_FCV10 : SelbeRo.Common.Protocol
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 返回流量
        /// </summary>
        public DelegateQPumpGradResolveGetFlow OnQPumpGradResolveGetFlow { get; set; }
        /// <summary>
        /// 返回指定梯度的正式参数
        /// </summary>
        public DelegateQPumpGradResolveGetParam OnQPumpGradResolveGetParam { get; set; }
        /// <summary>
        /// 运行或停止后，指定梯度运行
        /// </summary>
        public DelegateQPumpGradResolveRun OnQPumpGradResolveRun { get; set; }
        /// <summary>
        /// 查看或切换阀时的信息
        /// </summary>
        public DelegateQPumpGradResolveValve OnQPumpGradResolveValve { get; set; }

        /// <summary>
        /// isStart, validBytes and dataLen persist between QPumpGradResolve calls, so one instance
        /// should parse only one byte stream or frames from different sources would mix.
        /// </summary>
        private bool isStart = false;//通讯开始
        private List<byte> validBytes = new List<byte>();//数据搜集
        private int dataLen = 0;//数据长度
        public Protocol_FCV10()
        {

        }

        #region 查看指定流速
        /// <summary>
        /// 查看指定流速
        /// 0x0100
        /// </summary>
        /// <returns></returns>
        public byte[] QPumpGradGetFlow()
        {
            // The full frame built here is FE 0E 00 01, then nine 00 bytes, then checksum FF (0xFE
            // + 0x00 + 0x01), since DataTrim leaves the length byte at zero while summing.
            return DataTrim(0x00, 0x01, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        }

        /// <summary>
        /// 设置指定流速
        /// 0x0101
        /// </summary>
        /// <param name="flowML"></param>
        /// <returns></returns>
        public byte[] QPumpGradSetFlow(float flowML)
        {
            // The value is scaled by 1000 into a signed 16-bit count, e.g. 1.5 becomes 1500
            // (0x05DC).
            short flow = (short)System.Math.Round(flowML * 1000);
            byte[] flows = BitConverter.GetBytes(flow);
            // BitConverter gives the low byte first on little-endian machines, so flows[1],
            // flows[0] sends the high byte first: 05 DC for 1500.
            return DataTrim(0x01, 0x01, new byte[] { flows[1], flows[0], 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        }
        #endregion

        #region 梯度参数设置
        /// <summary>
        /// 查看指定梯度参数
        /// 0x0200
        /// </summary>
        /// <returns></returns>
        public byte[] QPumpGradGetParam(int no)
        {
            // The step number is cast to a byte, so only its low 8 bits are sent (300 becomes 44).
            return DataTrim(0x00, 0x02, new byte[] { (byte)no, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        }

        /// <summary>
        /// 设置指定梯度参数
        /// 0x0201 
        /// </summary>
        /// <returns></returns>
        public byte[] QPumpGradSetParam(int no, float time, float b, float c, float d)
        {
            byte[] values = new byte[] { (byte)no };
            // Each value is scaled by 10, rounded to a short and byte-reversed to send the high
            // byte first, e.g. time 2.5 becomes 25 and is sent as 00 19.
            byte[] times = Enumerable.Reverse(BitConverter.GetBytes((short)System.Math.Round(time * 10))).ToArray();//时间
            byte[] bv = Enumerable.Reverse(BitConverter.GetBytes((short)System.Math.Round(b * 10))).ToArray();//B
            byte[] cv = Enumerable.Reverse(BitConverter.GetBytes((short)System.Math.Round(c * 10))).ToArray();//C
            byte[] dv = Enumerable.Reverse(BitConverter.GetBytes((short)System.Math.Round(d * 10))).ToArray();//D

            // The payload is 1 + 4 × 2 = 9 bytes, the same size as the other commands, so the
            // frame is again 14 bytes long.
            values = SzUtil.Util.Append(values, times);
            values = SzUtil.Util.Append(values, bv);
            values = SzUtil.Util.Append(values, cv);
            values = SzUtil.Util.Append(values, dv);

            return DataTrim(0x01, 0x02, values);
        }
        #endregion

        #region 启动与停止
        /// <summary>
        /// 梯度开始或停止
        /// 0x0301
        /// </summary>
        /// <param name="run"></param>
        /// <returns></returns>
        public byte[] QPumpGradRun(bool run)
        {
            // Only the first payload byte carries the request: 1 to start the gradient, 0 to stop
            // it.
            byte stop = run ? (byte)0x01 : (byte)0x00;
            return DataTrim(0x01, 0x03, new byte[] { stop, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        }
        #endregion

        #region 查看另选阀位置
        /// <summary>
        /// 检测阀选中的位置
        /// 0x0400
        /// </summary>
        /// <returns></returns>
        public byte[] QPumpViewValve()
        {
            return DataTrim(0x00, 0x04, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        }

        /// <summary>
        /// 选择阀的位置
        /// 0x0401 
        /// </summary>
        /// <param name="valve"></param>
        /// <returns></returns>
        public byte[] QPumpSetView(int valve)
        {
            // Valves are sent as ASCII letters from 65 ('A'): valve 0 is 'A', valve 2 is 'C';
            // QPumpGradResolveData subtracts 65 again when decoding a reply.
            byte avalue = (byte)(65 + valve);
            return DataTrim(0x01, 0x04, new byte[] { avalue, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        }
        #endregion

        #region 解析
        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="datas"></param>
        public void QPumpGradResolve(byte[] datas)
        {
            log.Debug("解析:" + ResolveStr(datas, ""));
            // Bytes that arrive while no frame is open and that are not 0xFE are dropped, which
            // skips noise before a frame.
            foreach (byte data in datas)
            {
                // 0xFE starts a frame only when no frame is being assembled, so a payload or
                // checksum byte equal to 0xFE stays part of the current frame.
                if (!isStart && data == 0xFE)//开始
                {
                    isStart = true;
                    validBytes.Clear();
                    dataLen = -1;
                }

                if (isStart)
                {
                    validBytes.Add(data);
                    // The second byte of a frame is its total length, counting the 0xFE and the
                    // checksum.
                    if (dataLen == -1 && validBytes.Count > 1)
                        dataLen = validBytes[1];
                    // A frame is emitted as soon as the byte count reaches the length byte; a
                    // length byte below 2 closes the frame right after it arrives, and that frame
                    // is then rejected as shorter than 5.
                    if (dataLen != -1 && validBytes.Count >= dataLen)
                    {
                        byte[] newData = validBytes.ToArray();
                        // Parser state is reset before dispatch, so the next 0xFE opens a new
                        // frame whatever the handler does.
                        isStart = false;
                        validBytes.Clear();
                        QPumpGradResolveData(newData);
                    }
                }
            }
        }

        /// <summary>
        /// 解析有效帧数据
        /// </summary>
        /// <param name="datas"></param>
        private void QPumpGradResolveData(byte[] datas)
        {
            bool successLog = true;

            // Payload size comes from the length byte rather than from the array, so the two agree
            // only because QPumpGradResolve cuts frames at that length.
            byte len = datas[1];
            if (len < 5)
            {
                log.Error("解析失败：" + ResolveStr(datas, ""));
                return;
            }
            // Byte 3 selects the reply type; byte 2 is not examined.
            byte func = datas[3];

            // The payload is len minus 5 bytes. A len below 5 is rejected above.
            byte[] contents = new byte[len - 5];//扣除FE len addr func csc
            // For a 14-byte frame this copies bytes 4 to 12; byte 13, the checksum, is left out of
            // contents.
            for (int i = 0; i < contents.Length; i++)
                contents[i] = datas[i + 4];

            string str = "";
            try
            {
                // A case fires only when its delegate is set and, for codes 1 to 3, the payload
                // length matches; otherwise it just breaks and the frame is still logged as a
                // success with empty text.
                switch (func)
                {
                    case 0x01:
                        if (OnQPumpGradResolveGetFlow != null && contents.Length == 2)
                        {
                            // BitConverter reads contents[0] as the low byte on little-endian
                            // machines and the result is divided by 10: payload 0F 00 gives 15,
                            // i.e. 1.5.
                            float flow = BitConverter.ToInt16(contents, 0) / 10f;
                            OnQPumpGradResolveGetFlow(flow);
                            str += "获得流量为:" + flow;
                        }
                        break;
                    case 0x02:
                        if (OnQPumpGradResolveGetParam != null && contents.Length == 9)
                        {
                            int no = contents[0];
                            // The four 16-bit fields are read in machine byte order and passed on
                            // unscaled, so a time sent as 2.5 arrives as an integer count.
                            int time = BitConverter.ToInt16(new byte[] { contents[1], contents[2] }, 0);
                            int b = BitConverter.ToInt16(new byte[] { contents[3], contents[4] }, 0);
                            int c = BitConverter.ToInt16(new byte[] { contents[5], contents[6] }, 0);
                            int d = BitConverter.ToInt16(new byte[] { contents[7], contents[8] }, 0);

                            OnQPumpGradResolveGetParam(no, time, b, c, d);
                            str += "获取参数为:no=" + no + " time=" + time + " b=" + b + " c=" + c + " d=" + d;

                        }
                        break;
                    case 0x03:
                        if (OnQPumpGradResolveRun != null && contents.Length == 6)
                        {
                            // Six payload bytes means an 11-byte frame; the fifth payload byte
                            // (index 4) holds the run state, 1 meaning running.
                            bool run = contents[4] == 0x01;
                            OnQPumpGradResolveRun(run);
                            str += "设置运行或停止后的回复为:" + contents[4];
                        }
                        break;
                    case 0x04:
                        if (OnQPumpGradResolveValve != null)
                        {
                            // This case has no length check: an empty payload (length byte 5)
                            // throws an index exception, which the catch below logs.
                            int valve = contents[0] - 65;
                            OnQPumpGradResolveValve(valve);
                            str += "设置或查看选中单个阀后的回复为:" + contents[0];
                        }
                        break;
                    default:
                        // Unknown function codes only produce log text and call no delegate.
                        str = "无法解析，其他功能码" + func;
                        break;
                }

                //写入日志
                if (successLog)
                    log.Debug("解析成功：" + ResolveStr(datas, str));
            }
            catch (Exception ex)
            {
                // This catch also covers exceptions thrown by the assigned delegates, so a failing
                // handler is logged instead of stopping the parse loop.
                log.Error("解析失败：" + ResolveStr(datas, str) + "[" + ex.Message + "]");
                log.Error(ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// 整理数据，到byte[]
        /// FE  len  cmd  func  value  csc
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="func"></param>
        /// <param name="value"></param>
        /// <returns>数据</returns>
        private byte[] DataTrim(byte cmd, byte func, byte[] value)
        {
            byte len = 0x00;
            // The length byte stays zero while the checksum is summed, so the checksum covers
            // 0xFE, cmd, func and payload but not the length.
            byte[] returnBytes = new byte[] { 0xFE, 0x00, cmd, func };
            returnBytes = SzUtil.Util.Append(returnBytes, value);
            byte csc = 0x00;
            foreach (byte b in returnBytes)
                csc += b;
            returnBytes = SzUtil.Util.Append(returnBytes, new byte[] { csc });
            // The length counts every byte including 0xFE and the checksum, 14 for a nine-byte
            // payload, and must fit in one byte.
            len = (byte)returnBytes.Length;
            returnBytes[1] = len;
            return returnBytes;
        }
    }
}
