/*
 * A protocol test form: the read, write, act and auto combo boxes are filled with KeyCmdMsg
 * entries from overridable list methods, and each button queues the chosen entry's byte frames on
 * com and then calls an overridable hook with the selected index. On Load, proto's parsed-string
 * callback is pointed at ResolveDataStr and Resolve and SendMsg are registered on com, so received
 * bytes flow com → Resolve → proto → ResolveDataStr → rtbRece, and sent frames are echoed into
 * rtbSend. The button handlers store the entry's Msg in recMsg, which ResolveDataStr then uses as
 * its display filter. proto and com must be assigned before Load; with proto null the form wires
 * nothing and fills no lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using SelbeRo.Communicate;

namespace SelbeRo.Common
{
    public partial class TestProtoForm : Form
    {
        /// <summary>
        /// One logger for the class; handlers log exception message and stack trace at Debug,
        /// receive and send failures at Error.
        /// </summary>
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 协议解释
        /// </summary>
        protected Protocol proto = null;

        /// <summary>
        /// 通讯对象
        /// </summary>
        protected Com com = null;

        /// <summary>
        /// 接收的消息
        /// </summary>
        protected string recMsg = null;

        /// <summary>
        /// 操作项字典
        /// </summary>
        public class KeyCmdMsg
        {
            /// <summary>
            /// 指令显示值、消息关键词
            /// </summary>
            public string Key { get; set; }
            /// <summary>
            /// 发送指令
            /// </summary>
            public List<byte[]> Cmd { get; set; }
            /// <summary>
            /// 接受消息
            /// </summary>
            public string Msg { get; set; }
            /// <summary>
            /// 指令参数
            /// </summary>
            public string[] Parameters { get; set; }

            /// <summary>
            /// Leaves Key, Cmd, Msg and Parameters all null; the base GetWriteSendCmdAndMsg returns
            /// this, so an override must fill Cmd and Parameters because btnWrite_Click iterates
            /// both.
            /// </summary>
            public KeyCmdMsg() { }

            /// <summary>
            /// 没有参数的策略
            /// </summary>
            /// <param name="key">指令、消息关键词</param>
            /// <param name="cmd">发送指令</param>
            /// <param name="msg">接受消息</param>
            public KeyCmdMsg(string key, byte[] cmd, string msg)
            {
                Key = key;
                // A single frame is wrapped in a one-element list so every handler can treat Cmd
                // as a sequence of frames queued in order.
                List<byte[]> l = new List<byte[]>();
                l.Add(cmd);
                Cmd = l;
                Msg = msg;
                // An empty array rather than null lets UpdateWriteParams hide all four parameter
                // boxes and lets btnWrite_Click build an empty "[]" label.
                Parameters = new string[] { };
            }

            /// <summary>
            /// 没有参数、没有发送指令的策略
            /// </summary>
            /// <param name="key">指令、消息关键词</param>
            /// <param name="msg">接受消息</param>
            public KeyCmdMsg(string key, string msg)
            {
                Key = key;
                // With an empty Cmd list the Read and Act buttons queue nothing for this entry;
                // they only set recMsg and the labels before calling the hook.
                Cmd = new List<byte[]>();
                Msg = msg;
                Parameters = new string[] { };
            }

            /// <summary>
            /// 有参数、没有发送指令的策略
            /// </summary>
            /// <param name="key">指令、消息关键词</param>
            /// <param name="msg">接受消息</param>
            public KeyCmdMsg(string key, string[] parameters, string msg)
            {
                Key = key;
                Cmd = new List<byte[]>();
                Msg = msg;
                // The array is stored by reference, so changes made by the caller later show up in
                // the parameter labels.
                Parameters = parameters;
            }

            /// <summary>
            /// 用于"写入数据"指令定义Parameters使用，没有Key，没有消息接收
            /// </summary>
            public KeyCmdMsg(byte[] cmd, string[] parameters)
            {
                // Key and Msg stay null because btnWrite_Click takes the label key and expected
                // message from the selected combo entry and only Cmd and Parameters from this
                // object.
                this.Key = null;
                List<byte[]> l = new List<byte[]>();
                l.Add(cmd);
                this.Cmd = l;
                this.Msg = null;
                this.Parameters = parameters;
            }

            /// <summary>
            /// 用于"写入数据"指令定义Parameters使用，没有Key，没有消息接收
            /// </summary>
            public KeyCmdMsg(List<byte[]> cmd, string[] parameters)
            {
                this.Key = null;
                // The caller's list is stored as given; its frames are queued in list order.
                this.Cmd = cmd;
                this.Msg = null;
                this.Parameters = parameters;
            }

            /// <summary>
            /// 有参数的策略
            /// </summary>
            /// <param name="key">指令、消息关键词</param>
            /// <param name="cmd">发送指令</param>
            /// <param name="parameters">可编辑参数</param>
            /// <param name="msg">>接受消息</param>
            public KeyCmdMsg(string key, byte[] cmd, string[] parameters, string msg)
            {
                Key = key;
                List<byte[]> l = new List<byte[]>();
                l.Add(cmd);
                Cmd = l;
                Msg = msg;
                Parameters = parameters;
            }
            /// <summary>
            /// 有参数的策略
            /// </summary>
            /// <param name="key">指令、消息关键词</param>
            /// <param name="cmd">发送指令</param>
            /// <param name="parameters">可编辑参数</param>
            /// <param name="msg">>接受消息</param>
            public KeyCmdMsg(string key, List<byte[]> cmd, string[] parameters, string msg)
            {
                Key = key;
                Cmd = cmd;
                Msg = msg;
                Parameters = parameters;
            }
        }

        public TestProtoForm()
        {
            InitializeComponent();
            // Replaces the title set in InitializeComponent.
            this.Text = "协议通讯测试";
            // Lets the tooltips holding full parameter names appear even when the form is not the
            // active window.
            this.toolTip1.ShowAlways = true;
        }

        /// <summary>
        /// 操作（动作）策略初始化
        /// </summary>
        protected virtual List<KeyCmdMsg> GetActList()
        {
            // The base version yields no entries, so the matching combo box stays empty and gets
            // no selection.
            return new List<KeyCmdMsg>();
        }

        /// <summary>
        /// 查询策略初始化
        /// </summary>
        protected virtual List<KeyCmdMsg> GetAutoList()
        {
            return new List<KeyCmdMsg>();
        }

        /// <summary>
        /// 读取策略初始化
        /// </summary>
        protected virtual List<KeyCmdMsg> GetReadList()
        {
            return new List<KeyCmdMsg>();
        }

        /// <summary>
        /// 写入策略初始化
        /// </summary>
        protected virtual List<KeyCmdMsg> GetWriteList()
        {
            return new List<KeyCmdMsg>();
        }

        /// <summary>
        /// 获取写入指令集
        /// </summary>
        /// <param name="selectId">选择的指令</param>
        /// <returns>写入指令集</returns>
        protected virtual KeyCmdMsg GetWriteSendCmdAndMsg(int selectId)
        {
            // Overrides build the frames to send from the selected index, typically reading the
            // visible parameter text boxes.
            return new KeyCmdMsg();
        }

        /// <summary>
        /// Called only after the read frames have been queued without an exception.
        /// </summary>
        protected virtual void opeAfterReadCmd(int selectedId)
        {

        }

        protected virtual void opeAfterActCmd(int selectedId)
        {

        }

        protected virtual void opeAfterWriteCmd(int selectedId)
        {

        }

        protected virtual void opeAfterAutoCmd(int selectedId)
        {

        }

        /// <summary>
        /// 写入指令选择改变动作
        /// </summary>
        /// <param name="selectedId">选择的指令</param>
        protected virtual void opeAfterWriteSelectChanged(int selectedId)
        {

        }

        /// <summary>
        /// Must run after proto and com are assigned, because it registers callbacks on both.
        /// </summary>
        private void TestProtoForm_Load(object sender, EventArgs e)
        {
            // Without a protocol nothing is hooked and all four combo boxes stay empty.
            if (proto == null) return;
            proto.OnResolveDataStr = new DelegateOnResolveDataStr(ResolveDataStr);
            proto.isLogProtocol = true;
            // Resolve receives every incoming Cmd; the second handler slot is passed as null.
            com.AddDataReceivedAndSend(new Com.OnComHandle(Resolve), null);
            com.AddComSendMsg(new Com.OnComMsgHandle(SendMsg));

            List<KeyCmdMsg> actlist = GetActList();
            for (int i = 0; i < actlist.Count; i++)
                cbAct.Items.Add(actlist[i]);
            // Selecting the first entry gives the button handlers a non-null SelectedItem right
            // after load.
            if (cbAct.Items.Count > 0) cbAct.SelectedIndex = 0;
            // DisplayMember makes the list show each entry's Key instead of the type name.
            cbAct.ValueMember = "Cmd";
            cbAct.DisplayMember = "Key";

            List<KeyCmdMsg> autolist = GetAutoList();
            for (int i = 0; i < autolist.Count; i++)
                cbAuto.Items.Add(autolist[i]);
            if (cbAuto.Items.Count > 0) cbAuto.SelectedIndex = 0;
            cbAuto.ValueMember = "Cmd";
            cbAuto.DisplayMember = "Key";

            List<KeyCmdMsg> readlist = GetReadList();
            for (int i = 0; i < readlist.Count; i++)
                cbRead.Items.Add(readlist[i]);
            if (cbRead.Items.Count > 0) cbRead.SelectedIndex = 0;
            cbRead.ValueMember = "Cmd";
            cbRead.DisplayMember = "Key";

            List<KeyCmdMsg> writeList = GetWriteList();
            for (int i = 0; i < writeList.Count; i++)
                cbWrite.Items.Add(writeList[i]);
            // For the write list this selection also fires cbWrite_SelectedIndexChanged, which
            // lays out the parameter fields of the first write entry.
            if (cbWrite.Items.Count > 0) cbWrite.SelectedIndex = 0;
            cbWrite.ValueMember = "Cmd";
            cbWrite.DisplayMember = "Key";

            // Clears the designer placeholder; the command label stays empty until a button is
            // pressed.
            lbCmdValue.Text = "";
            lbRecMsg.Text = "消息";
        }

        private void TestProtoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only an open link is closed; a null com is skipped.
                if (com != null && com.IsOpen) com.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                // If closing the link throws, the form stays open so the user can retry.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 修改写入参数标签和选项卡
        /// </summary>
        /// <param name="p"></param>
        private void UpdateWriteParams(string[] p)
        {
            // Resetting all four first ensures an entry with fewer parameters leaves no label or
            // text box from the previous selection.
            lbWriteParam0.Text = lbWriteParam1.Text = lbWriteParam2.Text = lbWriteParam3.Text = "";
            tbWriteParam0.Visible = tbWriteParam1.Visible = tbWriteParam2.Visible = tbWriteParam3.Visible = false;
            // At most four parameters have controls; any beyond index 3 get no label or box.
            for (int i = 0; i < p.Length; i++)
            {
                if (i == 0)
                {
                    // Names of up to 7 characters show whole; longer ones are cut to 5 plus "...",
                    // e.g. "Temperature" becomes "Tempe...", with the full name in the tooltip.
                    lbWriteParam0.Text = p[i].Length < 8 ? p[i] : p[i].Substring(0, 5) + "...";
                    tbWriteParam0.Visible = true;
                    tbWriteParam0.Text = "";
                    toolTip1.SetToolTip(lbWriteParam0, p[i]);
                }
                if (i == 1)
                {
                    lbWriteParam1.Text = p[i].Length < 8 ? p[i] : p[i].Substring(0, 5) + "...";
                    tbWriteParam1.Visible = true;
                    tbWriteParam1.Text = "";
                    toolTip1.SetToolTip(lbWriteParam1, p[i]);
                }
                if (i == 2)
                {
                    lbWriteParam2.Text = p[i].Length < 8 ? p[i] : p[i].Substring(0, 5) + "...";
                    tbWriteParam2.Visible = true;
                    tbWriteParam2.Text = "";
                    toolTip1.SetToolTip(lbWriteParam2, p[i]);
                }
                if (i == 3)
                {
                    lbWriteParam3.Text = p[i].Length < 8 ? p[i] : p[i].Substring(0, 5) + "...";
                    tbWriteParam3.Visible = true;
                    tbWriteParam3.Text = "";
                    toolTip1.SetToolTip(lbWriteParam3, p[i]);
                }
            }
        }

        /// <summary>
        /// proto.Resolve parses the bytes and reports results through OnResolveDataStr, which ends
        /// in ResolveDataStr.
        /// </summary>
        protected virtual void Resolve(Cmd cmd)
        {
            byte[] receiveBuffer = cmd.Data;
            try
            {
                proto.Resolve(receiveBuffer);                
            }
            catch (Exception e)
            {
                // Logs the buffer as proto renders it together with the error, so a bad frame can
                // be inspected later.
                log.Error(proto.ResolveStr(receiveBuffer, "") + " " + e.Message);
                log.Error(e.StackTrace);
            }
        }

        private void SendMsg(Cmd cmd, string msg)
        {
            try
            {
                // Invoke runs the append on rtbSend's UI thread, so the call works when com raises
                // it from another thread.
                rtbSend.Invoke(new EventHandler(delegate
                {
                    rtbSend.AppendText(msg + Environment.NewLine);
                }));
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }
        }

        /// <summary>
        /// Appends str only when it contains recMsg, "all", or one of the two failure markers; e.g.
        /// with recMsg "STATUS", "STATUS=1" is shown and an unrelated reply is dropped, while an
        /// empty recMsg matches everything because IndexOf("") returns 0.
        /// </summary>
        public virtual void ResolveDataStr(string str)
        {
            if ((recMsg != null && str.IndexOf(recMsg) >= 0) || str.IndexOf("all") >= 0 || str.IndexOf("解析失败") >= 0 || str.IndexOf("错误") >= 0)
                rtbRece.Invoke(new EventHandler(delegate
                {
                    rtbRece.AppendText(DateTime.Now + " 收到消息：" + str + Environment.NewLine);
                }));
        }

        /// <summary>
        /// Opens the connection dialog with the test flag cleared.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                comConnect(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same dialog path as Connect but sets com.Test to true.
        /// </summary>
        private void btnTestConnect_Click(object sender, EventArgs e)
        {
            try
            {
                comConnect(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// Throws NullReferenceException if com was never assigned; the calling handlers catch and
        /// show it.
        /// </summary>
        private void comConnect(bool test)
        {
            com.Test = test;
            // Only these two link types get a settings dialog; any other type goes straight to the
            // button-text update.
            if (com is SpCom)
            {
                SpComDlg cd = new SpComDlg(com as SpCom, "");
                cd.ConvertToPage();
                DialogResult dr = cd.ShowDialog();
                // OK copies the dialog's port settings and opens, No closes, and any other result
                // leaves the link as it was.
                if (dr == DialogResult.OK)
                {
                    (com as SpCom).Port = cd.Port;
                    (com as SpCom).Baud = cd.Baud;
                    (com as SpCom).Parity = cd.Parity;
                    com.Open();
                }
                else if (dr == DialogResult.No)
                    com.Close();
            }
            else if (com is SocketClientCom)
            {
                SocketClientComDlg cd = new SocketClientComDlg(com as SocketClientCom, "");
                cd.ConvertToPage();
                DialogResult dr = cd.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    com.Open();
                }
                else if (dr == DialogResult.No)
                    com.Close();
            }
            // The button text follows the actual link state, not the dialog result.
            btnConnect.Text = com.IsOpen ? "通讯断开" : "通讯连接";
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            try
            {
                // Throwing reuses the catch block below to show the message box.
                if (!com.IsOpen) throw new Exception("请先连接通讯");
                KeyCmdMsg cmd = (KeyCmdMsg)cbRead.SelectedItem;
                // recMsg is set before queuing so replies to these frames already pass the
                // ResolveDataStr filter.
                recMsg = cmd.Msg;
                lbRecMsg.Text = "<" + recMsg + ">";
                for (int i = 0; i < cmd.Cmd.Count; i++)
                    com.AddCmd(new Cmd(true, cmd.Cmd[i], cmd.Key));
                lbCmdValue.Text = cmd.Key;
                opeAfterReadCmd(cbRead.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// 写入数据选择改变时触发方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbWrite_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyCmdMsg cmd = null;
            string[] p = {};
            cmd = (KeyCmdMsg)cbWrite.SelectedItem;
            // The selected entry's parameter names drive which text boxes are shown.
            p = cmd.Parameters;
            UpdateWriteParams(p);
            // Runs after the fields are reset, so an override can prefill the text boxes.
            opeAfterWriteSelectChanged(cbWrite.SelectedIndex);
        }

        private void btnAct_Click(object sender, EventArgs e)
        {
            try
            {
                if (!com.IsOpen) throw new Exception("请先连接通讯");
                KeyCmdMsg cmd = (KeyCmdMsg)cbAct.SelectedItem;
                recMsg = cmd.Msg;
                lbRecMsg.Text = "<" + recMsg + ">";
                for (int i = 0; i < cmd.Cmd.Count; i++)
                    com.AddCmd(new Cmd(true, cmd.Cmd[i], cmd.Key));
                lbCmdValue.Text = cmd.Key;
                opeAfterActCmd(cbAct.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            try
            {
                if (!com.IsOpen) throw new Exception("请先连接通讯");
                // The combo entry supplies the display key and expected message; the overridable
                // result supplies the frames and parameter values.
                KeyCmdMsg cmdShow = (KeyCmdMsg)cbWrite.SelectedItem;
                KeyCmdMsg cmd = GetWriteSendCmdAndMsg(cbWrite.SelectedIndex);
                recMsg = cmdShow.Msg;
                lbRecMsg.Text = "<" + recMsg + ">";
                string p = "";
                // Joins values with a trailing comma, e.g. {"1","20"} gives "1,20,", so frames are
                // labelled "Key[1,20,]".
                foreach (string x in cmd.Parameters)
                    p += x + ",";

                for (int i = 0; i < cmd.Cmd.Count; i++)
                    com.AddCmd(new Cmd(true, cmd.Cmd[i], cmdShow.Key + "[" + p + "]"));
                lbCmdValue.Text = cmdShow.Key;
                opeAfterWriteCmd(cbWrite.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
            }
        }

        private void btnAuto_Click(object sender, EventArgs e)
        {
            try
            {
                // Auto queues nothing itself; an override of opeAfterAutoCmd performs any sending.
                if (!com.IsOpen) throw new Exception("请先连接通讯");
                KeyCmdMsg cmdShow = (KeyCmdMsg)cbAuto.SelectedItem;
                recMsg = cmdShow.Msg;
                lbRecMsg.Text = "<" + recMsg + ">";
                lbCmdValue.Text = cmdShow.Key;
                // Called after recMsg and the labels are updated, so replies to whatever the hook
                // sends are filtered by the new message.
                opeAfterAutoCmd(cbAuto.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
            }
        }
    }
}
