/*
 * A serial-port test form for a Clarus gas chromatograph. The constructor creates the
 * Protocol_Clarus instance and its serial port. The overrides give the base form lists of labelled
 * commands built from that protocol: plain actions, read queries each paired with a reply key, and
 * one writable parameter group. GetWriteSendCmdAndMsg turns the two write text boxes into set
 * commands for the chosen write entry.
 */
using log4net;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SzUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;

namespace TalmeTec.Test
{
    // 程序提供的气相测试程序结构
    public class TestProtoForm_GC : TestProtoForm
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        public TestProtoForm_GC()
        {
            InitializeComponent();

            // Every override below casts this.proto to Protocol_Clarus, so this assignment must
            // stay of that type.
            this.proto = new Protocol_Clarus();
            // The port opens on COM1 at 9600 baud, with no parity, no handshake and one stop bit,
            // and its display name is localized through Lang.PS. DTR is then switched off on the
            // SpCom instance.
            this.com = new SpCom("Clarus " + Lang.PS("气相"), 300, "COM1", 9600, Parity.None, Handshake.None, StopBits.One);
            (this.com as SpCom).DtrEnable = false;
        }

        protected override List<KeyCmdMsg> GetActList()
        {
            // With "as", a proto of another type gives null here, and the first p call then throws
            // NullReferenceException.
            Protocol_Clarus p = this.proto as Protocol_Clarus;
            List<KeyCmdMsg> lists = new List<KeyCmdMsg>();

            #region 操作
            // 操作
            lists.Add(new KeyCmdMsg("cmd Release", p.CmdRelease(), null));
            lists.Add(new KeyCmdMsg("cmd Seize", p.CmdSeize(), null));
            lists.Add(new KeyCmdMsg("cmd Run", p.CmdRun(), null));
            // START and STOP share CmdStartStop and differ only in the bool. AUTO/STOPAUTO and
            // OVEN_ON/OVEN_OFF follow the same pattern, while CLEAN is only offered with true.
            lists.Add(new KeyCmdMsg("cmd START", p.CmdStartStop(true), null));
            lists.Add(new KeyCmdMsg("cmd STOP", p.CmdStartStop(false), null));
            lists.Add(new KeyCmdMsg("cmd STATUS", p.CmdStatus(), null));
            lists.Add(new KeyCmdMsg("cmd SETUP", p.CmdSetUp(), null));
            lists.Add(new KeyCmdMsg("cmd AUTO", p.CmdAuto(true), null));
            lists.Add(new KeyCmdMsg("cmd STOPAUTO", p.CmdAuto(false), null));
            lists.Add(new KeyCmdMsg("cmd CLEAN", p.CmdClean(true), null));
            lists.Add(new KeyCmdMsg("cmd OVEN_ON", p.CmdOvenOnOff(true), null));
            lists.Add(new KeyCmdMsg("cmd OVEN_OFF", p.CmdOvenOnOff(false), null));
            #endregion

            return lists;
        }

        protected override List<KeyCmdMsg> GetAutoList()
        {
            // Returns an empty list, so this form offers no entries of this kind.
            Protocol_Clarus p = this.proto as Protocol_Clarus;
            List<KeyCmdMsg> lists = new List<KeyCmdMsg>();

            return lists;
        }

        /// <summary>
        /// Each read entry carries a third argument, the key string, which equals its label with
        /// the group prefix removed, e.g. "hardware AMP" gives "AMP".
        /// </summary>
        protected override List<KeyCmdMsg> GetReadList()
        {
            Protocol_Clarus p = this.proto as Protocol_Clarus;
            List<KeyCmdMsg> lists = new List<KeyCmdMsg>();

            #region 状态得到
            // 状态得到
            lists.Add(new KeyCmdMsg("status CURR", p.StatusCurr(), "CURR"));
            lists.Add(new KeyCmdMsg("status STATUS", p.StatusStatus(), "STATUS"));
            #endregion

            #region 硬件得到
            // 硬件得到
            lists.Add(new KeyCmdMsg("hardware AMP", p.HardwareAmp(), "AMP"));
            lists.Add(new KeyCmdMsg("hardware ASINSTALLED", p.HardwareAsInstalled(), "ASINSTALLED"));
            lists.Add(new KeyCmdMsg("hardware PPCINSTALLED", p.HardwarePpcInstalled(), "PPCINSTALLED"));
            #endregion

            #region 参数得到
            // 参数得到
            lists.Add(new KeyCmdMsg("params AUTOSAMP", p.ParamsGetAutoSamp(), "AUTOSAMP"));
            lists.Add(new KeyCmdMsg("params CONFIG", p.ParamsGetConfig(), "CONFIG"));
            lists.Add(new KeyCmdMsg("params CONFIG_CRYO", p.ParamsGetConfigCryo(), "CONFIG_CRYO"));
            lists.Add(new KeyCmdMsg("params CONFIG_EXT", p.ParamsGetConfigExt(), "CONFIG_EXT"));
            lists.Add(new KeyCmdMsg("params CONFIG_PPC", p.ParamsGetConfigPpc(), "CONFIG_PPC"));
            lists.Add(new KeyCmdMsg("params CONTROL", p.ParamsGetControl(), "CONTROL"));
            lists.Add(new KeyCmdMsg("params GCSN", p.ParamsGetGcsn(), "GCSN"));
            lists.Add(new KeyCmdMsg("params METH_EXT", p.ParamsGetMethExt(), "METH_EXT"));
            lists.Add(new KeyCmdMsg("params METH_PPC", p.ParamsGetMethPpc(), "METH_PPC"));
            // The key keeps the "[4]" suffix exactly as in the label.
            lists.Add(new KeyCmdMsg("params METHOD[4]", p.ParamsGetMethod(), "METHOD[4]"));
            lists.Add(new KeyCmdMsg("params RATE", p.ParamsGetRate(), "RATE"));
            lists.Add(new KeyCmdMsg("params VALVE", p.ParamsGetValve(), "VALVE"));
            #endregion

            return lists;
        }

        protected override List<KeyCmdMsg> GetWriteList()
        {
            Protocol_Clarus p = this.proto as Protocol_Clarus;
            // An entry's position here matches the selectId case in GetWriteSendCmdAndMsg, so
            // CONFIG_CRYO is entry 0 and case 0. Its names line up with tbWriteParam0 and
            // tbWriteParam1 in that order.
            List<KeyCmdMsg> lists = new List<KeyCmdMsg>();

            #region 参数
            // 参数
            lists.Add(new KeyCmdMsg("params CONFIG_CRYO", new string[]{   
                    "CryoTemp",
                    "CryoTime"
                }, null));
            #endregion

            return lists;
        }

        /// <summary>
        /// Any selectId other than 0 returns an empty command list and null messages.
        /// </summary>
        protected override KeyCmdMsg GetWriteSendCmdAndMsg(int selectId)
        {
            Protocol_Clarus p = this.proto as Protocol_Clarus;
            List<byte[]> cmds = new List<byte[]>();
            string[] msgs = null;

            switch (selectId)
            {
                case 0:  //params CONFIG_CRYO
                    ReturnConfigCryo configCryo = new ReturnConfigCryo();
                    // The text is trimmed and then parsed with the current culture, so " -40.5 "
                    // gives -40.5. Empty or non-numeric text throws FormatException. CryoTime is
                    // passed on as a trimmed string.
                    configCryo.CryoTemp = float.Parse(this.tbWriteParam0.Text.Trim());
                    configCryo.CryoTime = this.tbWriteParam1.Text.Trim();
                    // The setter returns a list of frames, which replaces the empty list created
                    // above.
                    cmds = p.ParamsSetConfigCryo(configCryo);

                    // Echo lines of the sent values, e.g. "CryoTemp:-40.5" and "CryoTime:10".
                    msgs = new string[] { "CryoTemp:" + configCryo.CryoTemp, "CryoTime:" + configCryo.CryoTime };
                    break;
            }

            return new KeyCmdMsg(cmds, msgs);
        }

        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent has not run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "TestProtoForm_GC";
        }
    }
}
