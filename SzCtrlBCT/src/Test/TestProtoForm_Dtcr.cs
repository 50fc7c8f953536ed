/*
 * Test form for exercising the detector protocol by hand. The constructor creates a
 * Protocol_BCT_Detector and a socket client to a fixed endpoint, and routes received data into the
 * form's Resolve. Only the auto-send list has a command, a signal acquisition with an empty
 * payload. In Test mode, opeAfterAutoCmd feeds a canned response frame straight into the
 * protocol's Resolve, so parsing can be checked without a device. The read, action and write lists
 * are empty, and their follow-up handlers do nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SzUtil;
using CyroDor;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.Ctrl;
using SelbeRo.Manage;

namespace SzCtrlBCT.Test
{
    public class TestProtoForm_Dtcr : TestProtoForm
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components = null;

        public TestProtoForm_Dtcr()
        {
            InitializeComponent();
            proto = new Protocol_BCT_Detector();
            // The link name is the localized word for detector followed by "1".
            com = new SocketClientCom(Lang.PS("检测器") + 1, 100, new System.Net.IPEndPoint(System.Net.IPAddress.Parse("192.168.1.220"), 2000));
            // Received data goes to the form's Resolve rather than to a Detector_BCT instance.
            com.AddDataReceivedAndSend(this.Resolve, null);
        }

        /// <summary>
        /// 读取命令
        /// </summary>
        protected override List<KeyCmdMsg> GetReadList() {
            Protocol_BCT_Detector prot = this.proto as Protocol_BCT_Detector;
            List<KeyCmdMsg> cmdList = new List<KeyCmdMsg>();
            return cmdList;
        }

        /// <summary>
        /// 执行动作命令
        /// </summary>
        protected override List<KeyCmdMsg> GetActList() {
            Protocol_BCT_Detector prot = this.proto as Protocol_BCT_Detector;
            List<KeyCmdMsg> cmdList = new List<KeyCmdMsg>();
            return cmdList;
        }

        /// <summary>
        /// 自动发送数据命令
        /// </summary>
        protected override List<KeyCmdMsg> GetAutoList() {
            Protocol_BCT_Detector prot = this.proto as Protocol_BCT_Detector;
            List<KeyCmdMsg> cmdList = new List<KeyCmdMsg>();
            // The payload is empty, so the form sends only the command key with no data bytes.
            cmdList.Add(new KeyCmdMsg("采集信号", new byte[] { }, "获得采集信号"));
            return cmdList;
        }

        /// <summary>
        /// 写入命令
        /// </summary>
        protected override List<KeyCmdMsg> GetWriteList() {
            List<KeyCmdMsg> cmdList = new List<KeyCmdMsg>();
            return cmdList;
        }

        /// <summary>
        /// 执行动作命令后的操作
        /// </summary>
        protected override void opeAfterActCmd(int selectedId) {
            if (com.Test == false) {
                switch (selectedId) {
                    case 0: break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// 读数据
        /// </summary>
        protected override void opeAfterAutoCmd(int selectedId) {
            // Outside Test mode this returns at once and leaves parsing to real device replies.
            if (com.Test == false) {
                return;
            }
            // Unknown ids fall through with this empty array and are still passed to Resolve.
            byte[] data = new byte[]{};
            switch (selectedId) {
                // A fixed sample reply for the acquisition command, used to drive the protocol's
                // parse and callback path.
                case 0: data = new byte[] { 0x01, 0x03, 0x02, 0x28, 0x23, 0x01, 0x00, 0x8B, 0xC9 }; break;
                default: break;
            }
            (this.proto as Protocol_BCT_Detector).Resolve(data);
        }

        /// <summary>
        /// 读取命令后的操作
        /// </summary>       
        protected override void opeAfterReadCmd(int selectedId) {
            if (com.Test == false) {
                switch (selectedId) {
                    case 0: break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// 写入命令后的操作
        /// </summary>        
        protected override void opeAfterWriteCmd(int selectedId) {
            if (com.Test == false) {
                switch (selectedId) {
                    case 0: break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Disposes designer components when called from Dispose() and then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets only the form's size, scaling and titles; the controls, such as lbWriteParam0, come
        /// from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TestProtoForm_Dtcr
            // 
            this.lbWriteParam0.Text = "Label";
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1191, 460);
            this.Name = "TestProtoForm_Dtcr";
            this.Text = "TestProtoForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
