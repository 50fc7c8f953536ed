/*
 * Drives a four-channel (A to D) pump over a shared Com link by queuing read and write commands
 * for numbered registers and folding the device's replies back into the inherited pump state
 * (flow, pressure, limits, solvent percentages, status). Outgoing traffic goes through SendCmd,
 * which tags each command with its register name. Incoming bytes are cut into ':'…'\n' frames by
 * Resolve, and resolve then dispatches each frame on that tag. A 500 ms timer polls pressure and
 * status while connected. After connecting, a one-shot timer sends a stop command, and the
 * device-ID reply sets the version that CheckConnect demands before any purge, gradient or
 * parameter operation.
 */
namespace SzCtrlWelratra.Win
{
    using log4net;
    using SzCtrlWelratra;
    using SzCtrlWelratra.Win;
    using SzIDataService.Data;
    using SelbeRo.Communicate;
    using SelbeRo.Common;
    using SelbeRo.Ctrl;
    using SelbeRo.CtrlUC;
    using SelbeRo.Manage;
    using SzUtil;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Text;
    using System.Timers;

    public class QPump_Welratra : Pump, IUCPump_Welratra, IUCPump, IUCCtrl
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Protocol that builds the outgoing frames and validates limits; set with an 'as' cast, so
        /// it is null when the protocol passed in is of another type.
        /// </summary>
        private Protocol_Welratra proto;
        private Timer sendTmr;
        private Timer initTmr;
        /// <summary>
        /// Last status decoded from the state register; null until the first state reply arrives
        /// and again after a disconnect.
        /// </summary>
        private Protocol_Welratra.QPumpTag? tagStatus;
        /// <summary>
        /// Flow in ml/min saved at purge start, so that PurgeStop can write it back to the device.
        /// </summary>
        private float flowBeforePurge;
        /// <summary>
        /// Purge pressure limit in the current pressure unit, shown by Info; null until read or
        /// set, and cleared on disconnect.
        /// </summary>
        private float? purgeMaxPress;
        /// <summary>
        /// Device identifier decoded from the ID reply; CheckConnect throws unless it equals one of
        /// the two protocol version strings.
        /// </summary>
        private string version;
        /// <summary>
        /// Purge valve as a 0-based index (0..3 for A..D); the device register holds this value
        /// plus one.
        /// </summary>
        private int purgeValve = -1;
        /// <summary>
        /// Selects which replies fire OnUpdateUC: while it is None every parsed frame does, and
        /// after ViewPumpParams only the correction-level replies do.
        /// </summary>
        private UpdateItem item = UpdateItem.None;
        /// <summary>
        /// Frame assembly state kept across Resolve calls, so that a frame split over several
        /// receive chunks is still joined into one.
        /// </summary>
        private List<byte> validDatas = new List<byte>();
        private bool start = false;
        private QPumpParams qpumpParams;

        /// <summary>
        /// Hooks Resolve into the Com receive path and creates four solvent channels A to D. The
        /// polling timer is configured here but is only enabled by InitComConn.
        /// </summary>
        public QPump_Welratra(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId) : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            this.proto = protocol as Protocol_Welratra;
            com.AddDataReceivedAndSend(new Com.OnComHandle(this.Resolve), null);
            base.solvs = new PumpSolvent[] { new PumpSolvent("A", true, 25f), new PumpSolvent("B", true, 25f), new PumpSolvent("C", true, 25f), new PumpSolvent("D", true, 25f) };
            this.qpumpParams = new QPumpParams();
            this.sendTmr = new Timer();
            this.sendTmr.Elapsed += new ElapsedEventHandler(this.sendTmr_Elapsed);
            this.sendTmr.Interval = 500.0;
            this.initTmr = new Timer();
            this.initTmr.Elapsed += new ElapsedEventHandler(this.initTmr_Elapsed);
            this.DefPumpSetData = new PumpSetData(true, 0f, 10f, 1f, PressUnit.Psi, false);
        }

        /// <summary>
        /// Snapshot copy of the four channel percentages in A, B, C, D order.
        /// </summary>
        public float[] Percents =>
            new float[] { this.solvs[0].Percent, this.solvs[1].Percent, this.solvs[2].Percent, this.solvs[3].Percent };

        public QPumpParams PumpParams =>
            this.qpumpParams;

        /// <summary>
        /// Extends the base info list by putting the device status second and appending the purge
        /// pressure limit (blank while it is null) and the four percentages.
        /// </summary>
        public override List<DictionaryEntry> Info
        {
            get
            {
                List<DictionaryEntry> info = base.Info;
                info.Insert(1, new DictionaryEntry(Lang.PS("设备状态"), this.TagStatusStr));
                info.Add(new DictionaryEntry(Lang.PS("最大清洗压力"), this.purgeMaxPress + " " + this.unit));
                info.Add(new DictionaryEntry(Lang.PS("A比例"), this.solvs[0].Percent + " %"));
                info.Add(new DictionaryEntry(Lang.PS("B比例"), this.solvs[1].Percent + " %"));
                info.Add(new DictionaryEntry(Lang.PS("C比例"), this.solvs[2].Percent + " %"));
                info.Add(new DictionaryEntry(Lang.PS("D比例"), this.solvs[3].Percent + " %"));
                return info;
            }
        }

        /// <summary>
        /// p holds A..D percentages plus the flow at index 4. A running gradient is ended and the
        /// pump stopped before the new ratios are written. Afterwards the actual ratios and flow
        /// are read back so the fields follow the device.
        /// </summary>
        public void InitValveGrad(float?[] p)
        {
            if (base.PumpSStatus == SStatus.RunGrad)
            {
                base.EndGrad();
                this.Run(false);
            }
            (base.InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, base.Name, Lang.PS("设置比例阀:{0},{1},{2},{3}", new object[] { p[0], p[1], p[2], p[3] }) + (!p[4].HasValue ? "" : Lang.PS("设置流速:{0} ml/min", new object[] { p[4] }))));
            this.SendSetPercentAndFlow(p);
            this.SendViewPercentAndFlow();
        }

        /// <summary>
        /// On connect, queues reads for the device ID, ratios, flow, pressure limits, purge valve
        /// and purge pressure limit, and arms a 1 s timer that stops the pump. On disconnect,
        /// clears the cached percentages, status and purge limit. Either way the status polling
        /// follows the connection.
        /// </summary>
        public override void InitComConn(bool connect)
        {
            base.InitComConn(connect);
            if (connect)
            {
                log.Debug("连接初始化获得仪器信息开始================================");
                this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.WELRATRA_u16_DeviceID, "000A", "[WELRATRA]设备编号");
                this.SendViewPercentAndFlow();
                this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Min_Pressure, null, "[Device Param]查看最小压力");
                this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Max_Pressure, null, "[Device Param]查看最大压力");
                this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Valve_Purge, null, "[Device Param]查看清洗阀号");
                this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Max_Pressure_Purge, null, "[Device Param]查看最大清洗压力");
                log.Debug("连接初始化获得仪器信息结束================================");
                // In test mode no ID reply is expected, so the version is preset to let
                // CheckConnect pass.
                if (base.Test)
                {
                    this.version = this.proto.QPumpVersionS1125;
                }
                this.initTmr.Interval = 1000.0;
                this.initTmr.Enabled = true;
            }
            else
            {
                for (int i = 0; i < base.solvs.Length; i++)
                {
                    base.solvs[i].Percent = 0f;
                }
                this.tagStatus = null;
                this.purgeMaxPress = null;
            }
            // System.Timers.Timer raises Elapsed on thread-pool threads, so the polling runs
            // alongside calls made from the UI.
            this.sendTmr.Enabled = connect;
        }

        /// <summary>
        /// One-shot: disables itself before sending the stop, so the command goes out only once per
        /// connect.
        /// </summary>
        private void initTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.initTmr.Enabled = false;
            this.Run(false);
        }

        /// <summary>
        /// Stops the pump if it is running and saves the current flow. It then writes the stored
        /// purge valve as a 1-based number, starts the purge, and arms purgeTmr for min minutes;
        /// for example, 2.5 min gives 150000 ms. After the command is queued, purgeValve is set to
        /// 0.
        /// </summary>
        public override void PurgeStart(float? flow, float min)
        {
            this.CheckConnect();
            if (base.PumpStatus == Pump.Status.Run)
            {
                this.Run(false);
            }
            this.flowBeforePurge = this.flow;
            base.PurgeStart(flow, min);
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_Purge, this.purgeValve + 1, "设置清洗阀号(开始,no 0,1,2,3表示分别选择ABCD):" + this.purgeValve);
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Purge_Start, null, "开始清洗:" + this.flow + "ml/min " + min + "min");
            this.purgeValve = 0;
            this.purgeTmr.Interval = (int) (min * 60000.0);
            this.purgeTmr.Enabled = true;
        }

        /// <summary>
        /// The purge timer is disabled first so it cannot fire during the stop. The flow saved at
        /// purge start is then written back, and SendSetFlow reads it back again.
        /// </summary>
        public override void PurgeStop()
        {
            this.purgeTmr.Enabled = false;
            base.PurgeStop();
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Purge_Stop, null, "停止清洗");
            this.SendSetFlow(this.flowBeforePurge);
        }

        /// <summary>
        /// Purges through valve no (0..3 = A..D) with the purge pressure limit maxPress (bar). Apart
        /// from that it follows the same order as the other overload: stop the pump, save the flow,
        /// select the valve, start the purge, arm the timer.
        /// </summary>
        public void PurgeStart(float min, int no, float maxPress)
        {
            this.CheckConnect();
            if (base.PumpStatus == Pump.Status.Run)
            {
                this.Run(false);
            }
            this.flowBeforePurge = this.flow;
            base.PurgeStart(null, min);
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_Purge, no + 1, "设置清洗阀号(开始,no 0,1,2,3表示分别选择ABCD):" + no);
            // The limit is entered in bar and written as whole bar, as it is read back.
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Max_Pressure_Purge, Convert.ToUInt16(maxPress), "[Device Param]设置最大清洗压力:" + maxPress + " Bar");
            // The limit was sent in bar but is kept in the current unit, the same way the
            // read-back reply stores it.
            this.purgeMaxPress = Util.ConvertPressUnit(maxPress, PressUnit.Bar, this.unit);
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Purge_Start, null, "开始清洗:" + this.flow + "ml/min " + min + "min");
            this.purgeValve = no;
            this.purgeTmr.Interval = (int) (min * 60000f);
            this.purgeTmr.Enabled = true;
        }

        /// <summary>
        /// Scans the raw bytes: a ':' (0x3a) starts a new frame and drops any unfinished one, bytes
        /// outside a frame are ignored, and '\n' closes the frame. Each closed frame is parsed with
        /// the flag of the incoming command and then acknowledged to Com, so several frames in one
        /// chunk are each parsed under that same flag.
        /// </summary>
        private void Resolve(Cmd cmd)
        {
            byte[] mdata = cmd.Data;
            for (int i = 0; i < mdata.Length; i++)
            {
                if (mdata[i] == 0x3a)
                {
                    this.start = true;
                    this.validDatas = new List<byte>();
                }
                if (this.start)
                {
                    this.validDatas.Add(mdata[i]);
                    if (mdata[i] == 10)
                    {
                        this.start = false;
                        this.resolve(new Cmd(cmd.Flag, this.validDatas.ToArray(), cmd.Info));
                        base.com.RecResponse(cmd.Flag);
                    }
                }
            }
        }

        /// <summary>
        /// Parses one ASCII frame and updates the field selected by cmd.Flag, which is the register
        /// name given to SendCmd. Values are 16-bit hex read as signed with Convert.ToInt16. Any
        /// parse error is caught and logged with the raw text, so a malformed frame changes nothing
        /// that was not already assigned.
        /// </summary>
        private void resolve(Cmd cmd)
        {
            string str = Encoding.ASCII.GetString(cmd.Data);
            bool flag = true;
            UpdateItem none = UpdateItem.None;
            string resolvedInfo = "";
            try
            {
                string body = str.Replace("\r\n", "");
                // The CR LF-free length is used as the bound on the original string: starting at
                // index 3 skips the ':' and the next two characters, and subtracting 5 also drops
                // the last two characters before CR LF. What remains is function code, byte count
                // and data.
                body = str.Substring(3, body.Length - 5);
                string func = body.Substring(0, 2);
                // The count is parsed as decimal, and the data field is taken as two hex
                // characters per counted byte.
                int count = int.Parse(body.Substring(2, 2));
                string data = body.Substring(4, 2 * count);
                // Replies to function codes 06 and 10 (hex) are write echoes and update no field.
                // They are still logged, with empty resolved text.
                if ((func != 0x10.ToString("X2")) && (func != 6.ToString("X2")))
                {
                    if ($"{Protocol_Welratra.QPumpAddr.SD_u16_Device_Flow}" == cmd.Flag)
                    {
                        // Flow arrives in thousandths of ml/min; for example, 03E8 = 1000 gives
                        // 1.0 ml/min.
                        this.flow = ((float) Convert.ToInt16(data, 0x10)) / 1000f;
                        resolvedInfo = "[Status Data]当前流速ml/min=" + this.flow;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.SD_u16_Device_Pressure}" == cmd.Flag)
                    {
                        // Pressure and status are polled every 500 ms, so their replies skip the
                        // debug log.
                        flag = false;
                        // Pressure arrives in tenths of bar (0064 = 100 gives 10.0 bar) and passes
                        // through MPa into the current unit.
                        float num2 = Util.ConvertPressUnit((float) (((float) Convert.ToInt16(data, 0x10)) / 10f), PressUnit.Bar, PressUnit.Mpa);
                        this.press = Util.ConvertPressUnit(num2, PressUnit.Mpa, this.unit);
                        resolvedInfo = "[Status Data]当前压力=" + this.press + this.unit;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.SD_u16_Device_State}" == cmd.Flag)
                    {
                        // Codes 0 to 11 map to status tags; any other code leaves the previous
                        // tagStatus in place.
                        switch (Convert.ToInt16(data, 0x10))
                        {
                            case 0:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.DeviceStop);
                                break;

                            case 1:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.DeviceStart);
                                break;

                            case 2:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.DeviceHold);
                                break;

                            case 3:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.DeviceProgRun);
                                break;

                            case 4:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.DeviceBusy);
                                break;

                            case 5:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.DevicePurge);
                                break;

                            case 6:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.StartRamp);
                                break;

                            case 7:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.StopRamp);
                                break;

                            case 8:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.DelayTime);
                                break;

                            case 9:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.HoldTimeout);
                                break;

                            case 10:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.PressureMax);
                                break;

                            case 11:
                                this.tagStatus = new Protocol_Welratra.QPumpTag?(Protocol_Welratra.QPumpTag.PressureMin);
                                break;
                        }
                        flag = false;
                        resolvedInfo = "[Status Data]当前状态=" + this.tagStatus;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_A_Percent}" == cmd.Flag)
                    {
                        // Percentages arrive in tenths of a percent; for example, 01F4 = 500 gives
                        // 50.0 %.
                        this.solvs[0].Percent = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Status Data]A百分比=" + this.solvs[0].Percent;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_B_Percent}" == cmd.Flag)
                    {
                        this.solvs[1].Percent = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Status Data]B百分比=" + this.solvs[1].Percent;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_C_Percent}" == cmd.Flag)
                    {
                        this.solvs[2].Percent = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Status Data]C百分比=" + this.solvs[2].Percent;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_D_Percent}" == cmd.Flag)
                    {
                        this.solvs[3].Percent = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Status Data]D百分比=" + this.solvs[3].Percent;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Pump_Min_Pressure}" == cmd.Flag)
                    {
                        // Pressure limits are read as whole bar and stored in the current unit.
                        this.minPress = Util.ConvertPressUnit((float) Convert.ToInt16(data, 0x10), PressUnit.Bar, this.unit);
                        resolvedInfo = "[Device Param]最小压力=" + this.minPress + " " + this.unit;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Pump_Max_Pressure}" == cmd.Flag)
                    {
                        this.maxPress = Util.ConvertPressUnit((float) Convert.ToInt16(data, 0x10), PressUnit.Bar, this.unit);
                        resolvedInfo = "[Device Param]最大压力=" + this.maxPress + " " + this.unit;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Valve_Purge}" == cmd.Flag)
                    {
                        // The device numbers purge valves from 1, and purgeValve is 0-based.
                        this.purgeValve = Convert.ToInt16(data, 0x10) - 1;
                        resolvedInfo = "[Device Param]清洗阀号=" + this.purgeValve;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Pump_Max_Pressure_Purge}" == cmd.Flag)
                    {
                        this.purgeMaxPress = new float?(Util.ConvertPressUnit((float) Convert.ToInt16(data, 0x10), PressUnit.Bar, this.unit));
                        resolvedInfo = "[Device Param]最大清洗压力=" + this.purgeMaxPress + " " + this.unit;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.WELRATRA_u16_DeviceID}" == cmd.Flag)
                    {
                        string idText = "";
                        // Every pair of hex characters after the function code and count becomes
                        // one character, and NUL padding is stripped afterwards.
                        string content = body.Substring(4, body.Length - 4);
                        for (int i = 0; i < content.Length; i += 2)
                        {
                            idText = idText + ((char) int.Parse(content.Substring(i, 2), NumberStyles.HexNumber)).ToString();
                        }
                        this.version = idText.Replace("\0", "");
                        resolvedInfo = "[WELRATRA]版本为:" + this.version;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Valve_A_Correction_Level}" == cmd.Flag)
                    {
                        this.qpumpParams.CorrA = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Device Param]A校正=" + this.qpumpParams.CorrA + "%";
                        // Marks this reply as a parameter update, so it fires the callback armed
                        // by ViewPumpParams.
                        none = UpdateItem.Params;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Valve_B_Correction_Level}" == cmd.Flag)
                    {
                        this.qpumpParams.CorrB = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Device Param]B校正=" + this.qpumpParams.CorrB + "%";
                        none = UpdateItem.Params;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Valve_C_Correction_Level}" == cmd.Flag)
                    {
                        this.qpumpParams.CorrC = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Device Param]C校正=" + this.qpumpParams.CorrC + "%";
                        none = UpdateItem.Params;
                    }
                    else if ($"{Protocol_Welratra.QPumpAddr.DP_u16_Valve_D_Correction_Level}" == cmd.Flag)
                    {
                        this.qpumpParams.CorrD = ((float) Convert.ToInt16(data, 0x10)) / 10f;
                        resolvedInfo = "[Device Param]D校正=" + this.qpumpParams.CorrD + "%";
                        none = UpdateItem.Params;
                    }
                }
                if (flag)
                {
                    log.Debug("解析成功：" + this.proto.ResolveStr(str, resolvedInfo) + " {" + cmd.Flag + "} ");
                }
                // Because item starts as None, every frame fires the callback until ViewPumpParams
                // switches item to Params.
                if ((base.OnUpdateUC != null) && (none == this.item))
                {
                    base.OnUpdateUC();
                }
            }
            catch (Exception exception)
            {
                log.Error("解析失败：" + this.proto.ResolveStr(str, resolvedInfo) + "[" + exception.Message + "]");
                log.Error(exception.StackTrace);
            }
        }

        /// <summary>
        /// Polls pressure and status with logging off, and only while the port is open; the replies
        /// arrive through Resolve.
        /// </summary>
        private void sendTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (base.com.IsOpen)
            {
                bool log = false;
                this.SendCmd(log, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_Pressure, null, "获得压力");
                this.SendCmd(log, Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_State, null, "获得状态");
            }
        }

        /// <summary>
        /// Convenience overload that always logs the command.
        /// </summary>
        private void SendCmd(Protocol_Welratra.Func func, Enum addr, object value, string info)
        {
            this.SendCmd(true, func, addr, value, info);
        }

        /// <summary>
        /// The register enum's name becomes the command flag, and resolve later matches replies
        /// against that same string. Commands are handed to Com in the order they are called.
        /// </summary>
        private void SendCmd(bool log, Protocol_Welratra.Func func, Enum addr, object value, string info)
        {
            byte[] data = this.proto.DataTrim(base.hwc, func, addr, value);
            base.com.AddCmd(new Cmd(log, addr + "", data, " " + info));
        }

        /// <summary>
        /// Flow is written in thousandths of ml/min, so 1.5 becomes 1500; Convert.ToUInt16 throws
        /// above 65.535 ml/min. The update command applies the value, and the read that follows
        /// refreshes the flow field.
        /// </summary>
        private void SendSetFlow(float flow)
        {
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Flow, Convert.ToUInt16((float) (flow * 1000f)), "设置流速:" + flow + "ml/min");
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Assume_New_Valve_Values, null, "更新数据");
            this.SendCmd(Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_Flow, null, "查看流速");
        }

        /// <summary>
        /// p holds A..D percentages and the flow at index 4. Each percentage is rounded to tenths,
        /// and one channel takes 1000 minus the others so that the four always total 100.0 %. The
        /// return value holds the four tenths values, which the caller divides by 10, plus the
        /// unscaled flow.
        /// </summary>
        private float?[] SendSetPercentAndFlow(float?[] p)
        {
            int[] tenths = new int[5];
            int restIndex = 3;
            int sum = 0;
            // The remainder channel is the highest-indexed null percentage, or D when none is
            // null. For example, {20, null, null, null} picks D.
            for (int i = 3; i >= 0; i--)
            {
                if (!p[i].HasValue)
                {
                    restIndex = i;
                    break;
                }
            }
            for (int j = 0; j < 4; j++)
            {
                // Nulls become 0. Math.Round rounds halves to even, so 12.25 becomes 122, not 123.
                tenths[j] = p[j].HasValue ? ((int) Math.Round((double) (p[j].Value * 10f), 0)) : 0;
                if (j != restIndex)
                {
                    sum += tenths[j];
                }
            }
            // Example: {33.33, 33.33, null, null} gives A=333, B=333, C=0 and D=1000-666=334, that
            // is 33.4 %.
            tenths[restIndex] = 0x3e8 - sum;
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_A_Percent, tenths[0], "设置阀比例A:" + p[0] + "%(" + tenths[0] + ")");
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_B_Percent, tenths[1], "设置阀比例B:" + p[1] + "%(" + tenths[1] + ")");
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_C_Percent, tenths[2], "设置阀比例C:" + p[2] + "%(" + tenths[2] + ")");
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_D_Percent, tenths[3], "设置阀比例D:" + p[3] + "%(" + tenths[3] + ")");
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Assume_New_Valve_Values, null, "更新数据");
            // Flow is written only when given, and then gets its own update command.
            if (p[4].HasValue)
            {
                this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Flow, Convert.ToUInt16((float) (p[4] * 1000f)), "设置流速:" + p[4] + "ml/min");
                this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Assume_New_Valve_Values, null, "更新数据");
            }
            return new float?[] { tenths[0], tenths[1], tenths[2], tenths[3], p[4] };
        }

        /// <summary>
        /// Reads back the applied ratios and flow; resolve stores them in solvs and flow.
        /// </summary>
        private void SendViewPercentAndFlow()
        {
            this.SendCmd(Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_A_Percent, null, "查看A比例");
            this.SendCmd(Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_B_Percent, null, "查看B比例:");
            this.SendCmd(Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_C_Percent, null, "查看C比例:");
            this.SendCmd(Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_Valve_D_Percent, null, "查看D比例:");
            this.SendCmd(Protocol_Welratra.Func.ReadInput, Protocol_Welratra.QPumpAddr.SD_u16_Device_Flow, null, "查看流速");
        }

        /// <summary>
        /// Reads the four correction levels; each reply sets a field of qpumpParams and fires the
        /// callback armed by ViewPumpParams.
        /// </summary>
        private void SendViewParams()
        {
            this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Valve_A_Correction_Level, null, "查看A校正");
            this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Valve_B_Correction_Level, null, "查看B校正");
            this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Valve_C_Correction_Level, null, "查看C校正");
            this.SendCmd(Protocol_Welratra.Func.ReadHold, Protocol_Welratra.QPumpAddr.DP_u16_Valve_D_Correction_Level, null, "查看D校正");
        }

        /// <summary>
        /// The gradient timer is always stopped; base end handling runs only if a gradient is
        /// running.
        /// </summary>
        public override void SetEndGrad()
        {
            this.gradTmr.Enabled = false;
            if (base.PumpSStatus == SStatus.RunGrad)
            {
                base.SetEndGrad();
            }
        }

        public override void SetFlow(float flow, bool run)
        {
            base.SetFlow(flow, run);
            this.SendSetFlow(flow);
        }

        /// <summary>
        /// For GP 0 with a non-empty first channel, sends the first point of each channel curve.
        /// Index 4 of grad is passed as the flow, and the values are read back afterwards.
        /// </summary>
        public override void SetInitFlow(int GP)
        {
            base.SetInitFlow(GP);
            if ((GP == 0) && ((this.grad != null) && ((this.grad.Length > 0) && (this.grad[0].Count != 0))))
            {
                float?[] p = new float?[5];
                p[0] = (this.grad[0] != null) ? ((float?) this.grad[0][0].Y) : null;
                p[1] = (this.grad[1] != null) ? ((float?) this.grad[1][0].Y) : null;
                p[2] = (this.grad[2] != null) ? ((float?) this.grad[2][0].Y) : null;
                p[3] = (this.grad[3] != null) ? ((float?) this.grad[3][0].Y) : null;
                p[4] = (this.grad[4] != null) ? ((float?) this.grad[4][0].Y) : null;
                this.SendSetPercentAndFlow(p);
                this.SendViewPercentAndFlow();
            }
        }

        /// <summary>
        /// Expects at least four values; the flow is left unchanged.
        /// </summary>
        public override void SetPercents(params float[] percents)
        {
            base.SetPercents(percents);
            this.SendSetPercentAndFlow(new float?[] { percents[0], percents[1], percents[2], percents[3], null });
        }

        /// <summary>
        /// Limits are converted to whole bar (for example, 6000 psi is about 413.7 bar and is sent
        /// as 414) and checked by the protocol before anything is sent. A limit is written only
        /// when it or the unit has changed.
        /// </summary>
        public override void SetPressLimitUnit(float min, float max, PressUnit unit)
        {
            base.SetPressLimitUnit(min, max, unit);
            float minBar = Util.ConvertPressUnit(min, unit, PressUnit.Bar);
            float maxBar = Util.ConvertPressUnit(max, unit, PressUnit.Bar);
            ushort minLimit = Convert.ToUInt16(minBar);
            ushort maxLimit = Convert.ToUInt16(maxBar);
            this.proto.ValidateQPumpPressLimit(minLimit, maxLimit);
            if ((min != this.minPress) || (unit != this.unit))
            {
                this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Min_Pressure, minLimit, "[Device Param]设置最小压力:" + min + unit + "(" + minLimit + " Bar)");
                this.minPress = min;
            }
            if ((max != this.maxPress) || (unit != this.unit))
            {
                this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Pump_Max_Pressure, maxLimit, "[Device Param]设置最大压力:" + max + unit + "(" + maxLimit + " Bar)");
                this.maxPress = max;
            }
            // The unit is updated last, so the checks above compare against the old unit.
            if (unit != this.unit)
            {
                this.unit = unit;
            }
        }

        public override void Run(bool start)
        {
            base.Run(start);
            if (start)
            {
                this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Pump_Start, null, "开启");
            }
            else
            {
                this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.UCMD_u16_Pump_Stop, null, "停止");
            }
        }

        /// <summary>
        /// When the pump already runs, a start is sent unless the status is known to be DeviceHold;
        /// a null status also sends one. The gradient timer then ticks every 500 ms.
        /// </summary>
        public override void StartGrad(int gradEnd)
        {
            this.CheckConnect();
            if (base.PumpStatus == Pump.Status.Run)
            {
                Protocol_Welratra.QPumpTag? tagStatus = this.tagStatus;
                if ((tagStatus.GetValueOrDefault() != Protocol_Welratra.QPumpTag.DeviceHold) || !tagStatus.HasValue)
                {
                    this.Run(true);
                }
            }
            else
            {
                this.Run(true);
            }
            base.StartGrad(gradEnd);
            this.gradTmr.Interval = 500.0;
            this.gradTmr.Enabled = true;
        }

        /// <summary>
        /// Delegates to the protocol check; nothing is sent.
        /// </summary>
        public void ValidPurgeMaxPress(float maxPress)
        {
            this.proto.ValidateQPumpPurgeMaxPress(maxPress);
        }

        /// <summary>
        /// Correction levels are written in tenths of a percent, so 1.5 % goes out as 15, which
        /// matches the /10 in resolve.
        /// </summary>
        public void SetPumpParams(QPumpParams data)
        {
            this.CheckConnect();
            (base.InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, base.Name, Lang.PS("设置四元泵参数")));
            log.Debug(data.CorrA * 10f);
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_A_Correction_Level, (data.CorrA * 10f), "设置A校正" + (data.CorrA * 10f));
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_B_Correction_Level, (data.CorrB * 10f), "设置B校正" + (data.CorrB * 10f));
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_C_Correction_Level, (data.CorrC * 10f), "设置C校正" + (data.CorrC * 10f));
            this.SendCmd(Protocol_Welratra.Func.WriteSingle, Protocol_Welratra.QPumpAddr.DP_u16_Valve_D_Correction_Level, (data.CorrD * 10f), "设置D校正" + (data.CorrD * 10f));
        }

        /// <summary>
        /// Stores the callback and sets item so that only correction-level replies fire it, then
        /// queues the reads.
        /// </summary>
        public void ViewPumpParams(DelegateUpdateUC onUpdateUC)
        {
            this.CheckConnect();
            base.OnUpdateUC = onUpdateUC;
            this.item = UpdateItem.Params;
            this.SendViewParams();
            (base.InsManage as InstruManage).AddMsgLog(new CyroDor.WinMsgLog(CyroDor.WinMsgLog.MsgType.OPE, base.Name, Lang.PS("查看四元泵参数")));
        }

        /// <summary>
        /// Besides the base check, requires the device ID read after connecting to equal one of the
        /// two expected versions. Until that reply arrives the version is null, and this throws
        /// with both the expected IDs and the received one.
        /// </summary>
        public override void CheckConnect()
        {
            base.CheckConnect();
            if ((this.version != this.proto.QPumpVersionS1125) && (this.version != this.proto.QPumpVersionS1125OEM))
            {
                throw new Exception(Lang.PS("请确认设备ID为[{0}],已连接的设备ID为[{1}]", new object[] { this.proto.QPumpVersionS1125 + "或" + this.proto.QPumpVersionS1125OEM, this.version }));
            }
        }

        /// <summary>
        /// All-null input marks the end of the gradient: the last point of each channel curve is
        /// sent and the gradient is ended. Otherwise the given values are sent. In both cases solvs
        /// and flow are set from the values actually sent; for example, tenths 333 give 33.3 %.
        /// </summary>
        public override void GradSet(float? gflow, params float?[] gpercents)
        {
            if ((gpercents[0] == null) && ((gpercents[1] == null) && ((gpercents[2] == null) && ((gpercents[3] == null) && (gflow == null)))))
            {
                float?[] p = new float?[5];
                // Channel i of grad fills slot i of p, so slot 4 carries the flow.
                for (int i = 0; i < this.grad.Length; i++)
                {
                    if (this.grad[i] != null)
                    {
                        p[i] = new float?(this.grad[i][this.grad[i].Count - 1].Y);
                    }
                }
                float?[] sent = this.SendSetPercentAndFlow(p);
                this.solvs[0].Percent = sent[0].Value / 10f;
                this.solvs[1].Percent = sent[1].Value / 10f;
                this.solvs[2].Percent = sent[2].Value / 10f;
                this.solvs[3].Percent = sent[3].Value / 10f;
                if (sent[4] != null)
                {
                    this.flow = sent[4].Value;
                }
                base.EndGrad();
            }
            else
            {
                float?[] sent = this.SendSetPercentAndFlow(new float?[] { gpercents[0], gpercents[1], gpercents[2], gpercents[3], gflow });
                this.solvs[0].Percent = sent[0].Value / 10f;
                this.solvs[1].Percent = sent[1].Value / 10f;
                this.solvs[2].Percent = sent[2].Value / 10f;
                this.solvs[3].Percent = sent[3].Value / 10f;
                if (sent[4] != null)
                {
                    this.flow = sent[4].Value;
                }
            }
        }

        /// <summary>
        /// Rejects negative flow, then lets the protocol check the value in thousandths of ml/min.
        /// Convert.ToUInt16 throws OverflowException above 65.535 ml/min.
        /// </summary>
        public override void ValidateFlow(float flow)
        {
            if (flow < 0f)
            {
                throw new Exception(Lang.PS("流量必须不小于0"));
            }
            this.proto.ValidateQPumpFlow(Convert.ToUInt16((float) (flow * 1000f)));
        }

        /// <summary>
        /// Applies the same whole-bar conversion and protocol check as SetPressLimitUnit, without
        /// sending anything.
        /// </summary>
        public override void ValidatePressLimit(float min, float max, PressUnit unit)
        {
            float minBar = Util.ConvertPressUnit(min, unit, PressUnit.Bar);
            float maxBar = Util.ConvertPressUnit(max, unit, PressUnit.Bar);
            ushort minLimit = Convert.ToUInt16(minBar);
            ushort maxLimit = Convert.ToUInt16(maxBar);
            this.proto.ValidateQPumpPressLimit(minLimit, maxLimit);
        }

        /// <summary>
        /// Localized label for the last status: empty while it is null, and the enum name for any
        /// tag not listed.
        /// </summary>
        private string TagStatusStr =>
            (this.tagStatus == null) ? "" :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.DelayTime) ? Lang.PS("延迟") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.DeviceBusy) ? Lang.PS("忙碌") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.DeviceHold) ? Lang.PS("保持") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.DeviceProgRun) ? Lang.PS("运行程序") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.DevicePurge) ? Lang.PS("清洗") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.DeviceStart) ? Lang.PS("开始") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.DeviceStop) ? Lang.PS("停止") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.HoldTimeout) ? Lang.PS("超时") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.PressureMax) ? Lang.PS("压力最大") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.PressureMin) ? Lang.PS("压力最小") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.StartRamp) ? Lang.PS("开始Ramp") :
            (this.tagStatus.Value == Protocol_Welratra.QPumpTag.StopRamp) ? Lang.PS("停止Ramp") :
            this.tagStatus.ToString();

        /// <summary>
        /// Values compared in resolve to decide when OnUpdateUC fires; see item.
        /// </summary>
        private enum UpdateItem
        {
            Params,
            None
        }
    }
}
