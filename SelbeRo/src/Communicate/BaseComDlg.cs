/*
 * Base dialog for instrument communication that can show a live listener window for a Com link.
 * The Com constructor reads show_com_listener_form from the INI config and shows the link label
 * only when it equals "true", ignoring case. On the first click a ComListenerForm is created and
 * registered as the Com's single send and receive message handlers, replacing any earlier ones.
 * Later clicks reuse the same window.
 */
using System;
using System.Windows.Forms;
using log4net;
using SzUtil;
using SzIDataService;
using SzDataService;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// 仪器通讯基类:通讯窗口
    /// </summary>
    public partial class BaseComDlg : Form
    {
        /// <summary>
        /// 串口监听界面
        /// </summary>
        private ComListenerForm comListenerForm;
        /// <summary>
        /// 是否显示串口监听界面
        /// </summary>
        private bool showComListenerForm;
        /// <summary>
        /// com
        /// </summary>
        protected Com com;

        /// <summary>
        /// Leaves com unset; only the constructor taking a Com wires the dialog to a link.
        /// </summary>
        public BaseComDlg()
        {
            InitializeComponent();
        }

        public BaseComDlg(Com com)
        {
            InitializeComponent();

            showComListenerForm = false;
            if (SysConfig.ConfigManage!=null)
            {
                string strShowComListener = SysConfig.ConfigManage.GetINIConfigValue("show_com_listener_form");
                showComListenerForm = strShowComListener != null && strShowComListener.ToLower().Equals("true");
            }
            this.com = com;

            llbShowComListener.Visible = showComListenerForm;
        }

        /// <summary>
        /// 子类可重载转换界面
        /// </summary>
        public virtual void ConvertToPage()
        { }

        /// <summary>
        /// 显示监听界面
        /// </summary>
        private void llbShowComListener_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (comListenerForm == null)
            {
                comListenerForm = new ComListenerForm();
                com.AddComSendMsg(new Com.OnComMsgHandle(comListenerForm.AddSendCmdMsg));
                com.AddComReceiveMsg(new Com.OnComMsgHandle(comListenerForm.AddReceiveCmdMsg));
            }

            comListenerForm.Show();
            // Setting TopMost on and then off brings the window to the front without keeping it
            // above other windows.
            comListenerForm.TopMost = true;
            comListenerForm.TopMost = false;
        }
    }
}
