/*
 * Q2000 auto-sampler variant of the protocol test form. The constructor installs the Q2000
 * protocol and a serial port, and the overrides supply the command sets for the base form, each of
 * which is empty here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using SzUtil;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SzCtrlQ2000.Manage;
using SzIDataService.Data;

namespace SzCtrlQ2000.Test
{
    public class TestProtoForm_Q2000 : TestProtoForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IContainer components = null;

        /// <summary>
        /// base() runs first, so these assignments replace any values the base constructor left in
        /// proto and com.
        /// </summary>
        public TestProtoForm_Q2000():base()
        {
            InitializeComponent();
            proto = new Protocol_Q2000_ASmpl();
            // Configured for COM1 at 9600 with no parity, no handshake and one stop bit, and named
            // with the localized device label.
            com = new SpCom("Q2000 " + Lang.PS("自动进样器"), 300, "COM1", 9600, Parity.None, Handshake.None, StopBits.One);
            (com as SpCom).DtrEnable = false;
        }

        /// <summary>
        /// Returns a new empty list on every call, as do the other three list overrides.
        /// </summary>
        protected override List<KeyCmdMsg> GetActList()
        {
            Protocol_Q2000_ASmpl proto_gc = proto as Protocol_Q2000_ASmpl;
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            return list;
        }


        protected override List<KeyCmdMsg> GetAutoList()
        {
            Protocol_Q2000_ASmpl proto_gc = proto as Protocol_Q2000_ASmpl;
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            return list;
        }

        protected override List<KeyCmdMsg> GetReadList()
        {
            Protocol_Q2000_ASmpl proto_gc = proto as Protocol_Q2000_ASmpl;
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            return list;
        }

        protected override List<KeyCmdMsg> GetWriteList()
        {
            Protocol_Q2000_ASmpl proto_gc = proto as Protocol_Q2000_ASmpl;
            List<KeyCmdMsg> list = new List<KeyCmdMsg>();
            return list;
        }

        /// <summary>
        /// Ignores selectId and returns an empty command list with null messages.
        /// </summary>
        protected override KeyCmdMsg GetWriteSendCmdAndMsg(int selectId)
        {
            Protocol_Q2000_ASmpl proto_gc = proto as Protocol_Q2000_ASmpl;
            List<byte[]> cmdlist = new List<byte[]>();
            string[] msglist = null;
            return new KeyCmdMsg(cmdlist, msglist);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal, and only if InitializeComponent
            // created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "TestProtoForm_GC";
        }
    }
}
