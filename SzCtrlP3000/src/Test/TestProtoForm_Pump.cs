/*
 * Builds a protocol test window for pump address 1 on COM1 at 19200 baud, even parity, RTS
 * handshake and one stop bit. The read list holds fixed query frames. Each write list entry names
 * one parameter. GetWriteSendCmdAndMsg builds frames from the typed value according to the
 * selected index. Replies are decoded by PumpResolve.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SzUtil;

namespace SzCtrlP3000.Test
{
    /// <summary>
    /// 泵协议测试窗口 (pump address 1 on COM1, as the pumps are wired).
    /// </summary>
    public class TestProtoForm_Pump : TestProtoForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public TestProtoForm_Pump()
        {
            // Address 1 gives ID "01" in every frame, so only replies carrying ID "01" are
            // decoded.
            proto = new Protocol_P3000(0x01);
            com = new SpCom("P3000 " + Lang.PS("泵"), 100, "COM1", 19200, Parity.Even, Handshake.RequestToSend, StopBits.One);
        }

        protected override List<KeyCmdMsg> GetReadList()
        {
            Protocol_P3000 p = proto as Protocol_P3000;
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            list.Add(new KeyCmdMsg("产品ID", p.PumpGetProductId(), "产品ID"));
            list.Add(new KeyCmdMsg("当前流量", p.PumpGetCurrFlow(), "当前流量"));
            list.Add(new KeyCmdMsg("当前压力", p.PumpGetCurrPress(), "当前压力"));
            // Run time 0, 1 and 2 select PFC 14, 15 and 16 (hours, minutes, seconds).
            list.Add(new KeyCmdMsg("运行时间(时)", p.PumpGetRunTime(0), "运行时间"));
            list.Add(new KeyCmdMsg("运行时间(分)", p.PumpGetRunTime(1), "运行时间"));
            list.Add(new KeyCmdMsg("运行时间(秒)", p.PumpGetRunTime(2), "运行时间"));
            return list;
        }

        protected override List<KeyCmdMsg> GetWriteList()
        {
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            // The order of these entries is the selectId used by the switch in
            // GetWriteSendCmdAndMsg.
            list.Add(new KeyCmdMsg("运行/停止", new string[] { "0运行1停止" }, "回复"));
            list.Add(new KeyCmdMsg("设置流速", new string[] { "流速ml/min" }, "回复"));
            list.Add(new KeyCmdMsg("最大压力", new string[] { "压力Bar" }, "回复"));
            list.Add(new KeyCmdMsg("梯度开关", new string[] { "1开0关" }, "回复"));
            list.Add(new KeyCmdMsg("梯度保持", new string[] { "1开0关" }, "回复"));
            list.Add(new KeyCmdMsg("梯度暂停", new string[] { "1开0关" }, "回复"));
            return list;
        }

        protected override KeyCmdMsg GetWriteSendCmdAndMsg(int selectId)
        {
            Protocol_P3000 p = proto as Protocol_P3000;
            string v = tbWriteParam0.Text.Trim();
            List<byte[]> cmd = new List<byte[]>();
            switch (selectId)
            {
                // Run/stop and flow are two-step writes: a PT 1 frame with the value followed by a
                // PT 2 frame. Non-numeric input makes the parse throw out of this method.
                case 0: cmd.Add(p.PumpRun(int.Parse(v), true)); cmd.Add(p.PumpRun(int.Parse(v), false)); break;
                case 1: p.PumpValidateFlow(float.Parse(v)); cmd.Add(p.PumpSetFlow(float.Parse(v), true)); cmd.Add(p.PumpSetFlow(float.Parse(v), false)); break;
                // Checked against 0–400 bar with a minimum of 0, then sent as a single frame.
                case 2: p.PumpValidatePressLimit(0, float.Parse(v)); cmd.Add(p.PumpSetMaxPress(float.Parse(v))); break;
                // Any text other than "1" switches the setting off.
                case 3: cmd.Add(p.PumpGradOn(v == "1")); break;
                case 4: cmd.Add(p.PumpGradHold(v == "1")); break;
                case 5: cmd.Add(p.PumpGradPause(v == "1")); break;
            }
            // An index outside 0–5 returns an empty frame list.
            return new KeyCmdMsg(cmd, new string[] { v });
        }

        protected override void Resolve(Cmd cmd)
        {
            try
            {
                (proto as Protocol_P3000).PumpResolve(cmd.Data, cmd.Flag);
            }
            catch (Exception e)
            {
                log.Error(proto.ResolveStr(cmd.Data, "") + " " + e.Message);
                log.Error(e.StackTrace);
            }
        }
    }
}
