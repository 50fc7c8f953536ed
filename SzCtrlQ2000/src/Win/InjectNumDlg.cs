/*
 * Shows an injection count, lets the user query the count for a time range through Ctrl, and
 * clears the count after asking for confirmation. The caller sets Ctrl, Count, StartTime and
 * EndTime before showing the form, and the Load handler copies them into the controls. Search
 * parses both masked boxes and shows what Ctrl returns. Clear calls Ctrl, then resets Count to 0
 * and disables its own button.
 */
using log4net;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SzCtrlQ2000.Win
{
    public partial class InjectNumDlg : Form
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IUCASeq_Q2000 Ctrl { get; set; }
        /// <summary>
        /// Count is shown on load and decides whether Clear is enabled; it is set to 0 after a
        /// clear.
        /// </summary>
        public int Count { get ; set; }
        /// <summary>
        /// StartTime and EndTime are copied into boxes with the mask "0000-00-00 90:00:00", so text
        /// in another layout will not fit the mask.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public InjectNumDlg()
        {
            InitializeComponent();

            this.Text = SzUtil.Lang.PS("针次数");
            lbTime.Text = SzUtil.Lang.PS("时间");
            lbValue.Text = "";
            lbResult.Text = SzUtil.Lang.PS("结果");
            btnClear.Text = SzUtil.Lang.PS("清零");
            btnSearch.Text = SzUtil.Lang.PS("查询");
        }

        private void InjectNumDlg_Load(object sender, EventArgs e)
        {
            lbValue.Text = "" + Count;
            // Clear is enabled only when the count is above zero.
            btnClear.Enabled = Count > 0;
            mtbTimeStart.Text = StartTime;
            mtbTimeEnd.Text = EndTime;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime dateTimeStart;
                // If either time fails to parse, an exception carrying the bad text is thrown, so
                // the shared catch logs it and shows it to the user.
                if(!DateTime.TryParse(mtbTimeStart.Text,  out dateTimeStart))
                    throw new Exception(SzUtil.Lang.PS("格式错误:{0}", mtbTimeStart.Text));
                DateTime dateTimeEnd;
                if (!DateTime.TryParse(mtbTimeEnd.Text, out dateTimeEnd))
                    throw new Exception(SzUtil.Lang.PS("格式错误:{0}", mtbTimeEnd.Text));

                // Only the label shows the search result; Count itself is not changed here.
                lbValue.Text = "" + Ctrl.SearchInjectCount(dateTimeStart, dateTimeEnd);
                btnClear.Enabled = Count > 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer clears the count; No leaves everything as it is.
                if(MessageBox.Show(SzUtil.Lang.PS("确定清零") + "?", 
                    SzUtil.Lang.PS("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) 
                    == DialogResult.Yes)
                {
                    // The controller is cleared before the local state, so if ClearInject throws,
                    // Count and the label keep their old values.
                    Ctrl.ClearInject();
                    Count = 0;
                    lbValue.Text = "" + Count;
                    btnClear.Enabled = Count > 0;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
