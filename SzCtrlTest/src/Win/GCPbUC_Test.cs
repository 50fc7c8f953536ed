/*
 * Test variant of the GC panel control. When the connect menu item is clicked, it opens the base
 * communication dialog with the controller's Com in test mode, and reports any failure both in the
 * log and in a message box.
 */
namespace SzCtrlTest.Win
{
    using log4net;
    using log4net.Config;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CyroDor;
    using SelbeRo.Common;
    using SelbeRo.Communicate;
    using SelbeRo.Ctrl;
    using SelbeRo.Manage;
    using SzUtil;

    public class GCPbUC_Test : SelbeRo.CtrlPbUC.GCPbUC
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private IContainer components = null;

        public GCPbUC_Test(SelbeRo.Ctrl.MyCtrl ctrl, InstruManage insManage)
            : base(ctrl, insManage)
        {
            this.InitializeComponent();
        }

        protected override void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Test mode is set only while the dialog is open and is cleared once it returns.
                this.ctrl.Com.Test = true;
                base.ComDlgShowDialog();
                this.ctrl.Com.Test = false;
            }
            catch (Exception exception)
            {
                log.Error(exception.Message);
                log.Error(exception.StackTrace);
                MessageBox.Show(exception.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components, if any exist, before disposing the base control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GCPbUC_Test";
            base.Size = new Size(0x9c, 0x99);
            base.ResumeLayout(false);
        }
    }
}
