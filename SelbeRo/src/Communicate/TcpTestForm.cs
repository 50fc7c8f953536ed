/*
 * A test window for a socket client connection. Button1 opens SocketClientComDlg and opens or
 * closes the shared connection from its result. Typed or fixed space-separated hex strings are
 * turned into bytes by send and queued with AddCmd. Received frames come back through DataReceive
 * and are shown as hex, newest first.
 */
using log4net;
using System;
using System.Windows.Forms;
using System.Net;
using SzUtil;

namespace SelbeRo.Communicate
{
    public partial class TcpTestForm : Form
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// One connection object with a fixed endpoint, created at field initialization and shared
        /// by every handler in the form.
        /// </summary>
        private SocketClientCom com = new SocketClientCom(
            SzUtil.Lang.PS("采集盒"),
            1000,
            new IPEndPoint(IPAddress.Parse("192.168.1.200"), 2000));

        public TcpTestForm()
        {
            InitializeComponent();
            // Registers DataReceive as the receive callback; null is passed for the second
            // handler.
            com.AddDataReceivedAndSend(DataReceive, null);
            Text = "未连接";
        }

        #region Event
        public void DataReceive(Cmd cmd)
        {
            // Invoke runs the update on the thread that owns rtbRec, so the callback can be raised
            // from any thread.
            rtbRec.Invoke(new EventHandler(delegate(object d, EventArgs e)
            {
                rtbRec.Text = rtbRec.Text.Insert(0, SzUtil.Util.GetBytesToX2Str(cmd.Data, true));
                // The log is cleared entirely rather than trimmed once it passes 5000 characters.
                if (rtbRec.TextLength > 5000) rtbRec.Clear();
            }));
        }

        /// <summary>
        /// 建立连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            SocketClientComDlg sDlg = new SocketClientComDlg(com, "");
            // OK opens the connection and No closes it if open; any other result leaves it
            // unchanged, and the title then shows the actual state.
            DialogResult dr = sDlg.ShowDialog();
            if (dr == DialogResult.OK)//连接
            {
                com.Open();
            }
            else if (dr == DialogResult.No)//断开
            {
                if (com.IsOpen)
                {
                    com.Close();
                }
            }
            Text = com.IsOpen?"已连接":"未连接";
        }
        #endregion

        private void btnSend_Click(object sender, EventArgs e)
        {
            string cmd = tbSendCmd.Text.Trim();
            send(cmd);
        }

        private void send(string text)
        {
            if (text != "")
            {
                // Tokens are split on single spaces and each must be a hex byte, e.g. "68 11"
                // becomes {0x68, 0x11}; a token that isn't valid hex makes Convert.ToByte throw,
                // and nothing here catches it.
                string[] s = text.Split(' ');
                byte[] bs = new byte[s.Length];
                for (int i = 0; i < s.Length; ++i)
                {
                    bs[i] = Convert.ToByte(s[i], 16);
                }
                com.AddCmd(new Cmd(bs));
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            //查看频率
            string cmd = "68 11 02 00 00 01 00 7C 16";
            send(cmd);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            //获取权限
            string cmd = "68 11 04 00 04 41 82 8E 9E 80 02 F0 16";
            send(cmd);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            //数据模式
            string cmd = "68 11 03 00 00 00 00 7C 16";
            send(cmd);
        }
    }
}
