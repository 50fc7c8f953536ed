/*
 * Shows instrument messages in a read-only three-column grid that the window's message source
 * feeds through the OnMsgAdd delegate set in the constructor. Each AddMsg call, from whatever
 * thread, is moved onto the window's thread, appends one row, colours error messages red and
 * scrolls to the new row.
 */
using System.Drawing;
using System.Windows.Forms;
using CyroDor;
using SzUtil;

namespace TalteDor.DC
{
    /// <summary>
    /// Messages of the instrument (time, object, message), newest at the bottom; errors in red.
    /// Messages come from device threads too, so rows are added on the window's thread.
    /// </summary>
    public class MsgDC : BaseDC
    {
        private DataGridView dgvMsg;

        public MsgDC(IWinMsgDC winDC, InstruForm instruForm)
            : base(winDC, instruForm)
        {
            dgvMsg = new DataGridView();
            dgvMsg.Dock = DockStyle.Fill;
            dgvMsg.ReadOnly = true;
            dgvMsg.AllowUserToAddRows = false;
            dgvMsg.RowHeadersVisible = false;
            dgvMsg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMsg.BackgroundColor = SystemColors.Window;
            dgvMsg.Columns.Add("clmTime", Lang.PS("时间"));
            dgvMsg.Columns.Add("clmObj", Lang.PS("对象"));
            dgvMsg.Columns.Add("clmMessage", Lang.PS("消息"));
            dgvMsg.Columns[0].Width = 140;
            dgvMsg.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Controls.Add(dgvMsg);
            HideOnClose = true;
            Text = Lang.PS("消息窗口");
            // Assignment replaces whatever handler OnMsgAdd held before, so from here on this
            // window receives the source's messages.
            winDC.OnMsgAdd = AddMsg;
        }

        private void AddMsg(WinMsgLog msg)
        {
            // A message arriving after the window is disposed is dropped instead of being passed
            // to a dead window.
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the device thread does not
                // wait on the grid; the queued call runs AddMsg again, this time on the window's
                // thread.
                BeginInvoke(new DelegateMsgAdd(AddMsg), msg);
                return;
            }
            int index = dgvMsg.Rows.Add(msg.Time.ToString("yyyy-MM-dd HH:mm:ss"), msg.Obj, msg.Message);
            if (msg.Type == WinMsgLog.MsgType.ERROR)
                dgvMsg.Rows[index].DefaultCellStyle.ForeColor = Color.Red;
            // Scrolls to the new row only while the grid shows at least one whole row.
            if (dgvMsg.DisplayedRowCount(false) > 0)
                dgvMsg.FirstDisplayedScrollingRowIndex = index;
        }
    }
}
