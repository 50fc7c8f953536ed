/*
 * Asks whether to go on after a vial error: Continue returns DialogResult.Yes and Stop returns
 * DialogResult.No, and either button also closes the dialog. The caller must set Msg before
 * showing it, because the text is copied into the label only when the form loads.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace FenreLia.Win
{
    public partial class VialErrorConfirmDlg : Form
    {
        /// <summary>
        /// 错误消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public VialErrorConfirmDlg()
        {
            InitializeComponent();

            btnContinue.Text = SzUtil.Lang.PS("继续");
            btnStop.Text = SzUtil.Lang.PS("停止");
            this.Text = SzUtil.Lang.PS("提示");
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// 继续
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void VialErrorConfirmDlg_Load(object sender, EventArgs e)
        {
            // Msg is read once here, so changing it later does not update the label.
            this.lbMsg.Text = Msg;
        }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
