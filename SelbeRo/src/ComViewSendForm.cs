/*
 * Keeps a log of command traffic, with sent text prefixed "> " and received command data prefixed
 * "< ". Each line is stored in a list and shown in the rich text box only if it passes the current
 * keyword filter. Because the list keeps every accepted line, a filter change from TextDlg clears
 * the box and replays all of them through the same test. Start and Stop only decide whether new
 * lines are accepted, and closing hides the form so its history survives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelbeRo.Communicate;

namespace SelbeRo
{
    public partial class ComListenerForm : Form
    {
        /// <summary>
        /// Newline-separated keywords; while empty, no keyword can match.
        /// </summary>
        string filter = "";
        /// <summary>
        /// Starts true, so with the empty filter nothing matches and every line is shown; turning
        /// it off with an empty filter shows nothing.
        /// </summary>
        bool reverse = true;
        // 用来保存写入的数据，
        // 以便修改Filter后可用来重写.
        List<string> list = new List<string>();
        /// <summary>
        /// While false, AddItem drops text before storing it, so a later filter change cannot bring
        /// those lines back.
        /// </summary>
        bool canAdd = true;

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public ComListenerForm()
        {
            InitializeComponent();
        }

        public void AddItem(string text)
        {
            if (!canAdd) {
                return;
            }
            
            list.Add(text);
            AddItemByFilter(text);
        }

        /// <summary>
        /// Com's send message handler: the text of a sent command.
        /// </summary>
        public void AddSendCmdMsg(Cmd cmd, string msg)
        {
            AddItem("> " + msg);
        }

        /// <summary>
        /// Com's receive message handler: the bytes of a received command.
        /// </summary>
        public void AddReceiveCmdMsg(Cmd cmd, string msg)
        {
            // The msg argument is ignored here; only cmd.Data is shown.
            AddItem("< " + SzUtil.Util.GetBytesToX2Str(cmd.Data, true));
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            list.Clear();
            rtb.Clear();
        }

        private void tslbFilter_Click(object sender, EventArgs e)
        {
            // Shown modelessly, so FilterOk runs each time Ok is pressed while the dialog stays
            // open.
            TextDlg d = new TextDlg(filter, reverse,new TextDlg.OnOk(FilterOk));
            d.Show();
        }

        // 当改变过滤条件后，要将原先的数据进行过滤
        // 后重写.
        private void FilterOk(string filter, bool reverse)
        {
            this.filter = filter;
            this.reverse = reverse;
            rtb.Invoke(new EventHandler(delegate
                {
                    rtb.Clear();
                }));

            // Each replayed line makes its own Invoke call, so a long list means one UI round-trip
            // per line.
            for (int i = 0; i < list.Count; i++)
            {
                AddItemByFilter(list[i]);
            }
        }

        // 根据过滤条件将局部数据写入.
        private void AddItemByFilter(string text)
        {
            try
            {
                // Removing "\r" first turns "ERR\r\nOK" into the keys "ERR" and "OK" rather than
                // "ERR\r" and "OK".
                string[] filters = filter.Replace("\r", "").Split('\n');
                bool isFind = false;
                for (int i = 0; i < filters.Length; i++)
                {
                    // 跳过空项,不然会全部匹配上.
                    if (filters[i].Trim() == "")
                        continue;

                    // Match is case-sensitive and uses the untrimmed key, so "OK " needs the
                    // trailing space; for example "< OK" matches the key "OK" and stops the loop.
                    isFind = text.IndexOf(filters[i]) >= 0;
                    if (isFind)
                        break;
                }

                // 没有选中反选,且找到关键字时写入
                if (!reverse && isFind)
                {
                    rtb.Invoke(new EventHandler(delegate
                        {
                            rtb.Text += text + "\n";
                        }));

                }
                // 选中反选且没有找到时写入.
                else if (reverse && !(isFind))
                {
                    rtb.Invoke(new EventHandler(delegate
                        {
                            rtb.Text += text + "\n";
                        }));
                }
            }
            catch (Exception e)
            {
                // A failing line is only logged and stays in the list.
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }

        }

        private void tslbStop_Click(object sender, EventArgs e)
        {
            canAdd = false;
        }

        private void tslbStart_Click(object sender, EventArgs e)
        {
            canAdd = true;
        }

        private void ComListenerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //禁止用户关闭窗口，仅隐藏
            this.Hide();
            // Cancelling the close keeps the instance alive for the next Show.
            e.Cancel = true;
        }
    }
}
