/*
 * Shows a project's audit trail in a grid, narrowed by audit item and by object name, and lets the
 * user export it to Excel, print it, and open an earlier file from a link cell. Filter and Refresh
 * both fetch audits through MainForm.ProjectManage and hand the list to ConvertToDgvAudit, which
 * rebuilds the rows. The item filter chosen in the Filter dialog is kept in a field and reused by
 * Refresh. Printing is driven by an index field that the print button resets and the PrintPage
 * handler passes by ref to the print helper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using SzIDataService;
using System.Data.SqlClient;
using SzUtil;
using CyroDor;
using TalteDor.Project;

namespace TalteDor.Project
{
    public partial class AuditForm : Form
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private WinProject project;
        /// <summary>
        /// Null means no item filter. The Filter dialog sets it, and Refresh applies it afterwards.
        /// </summary>
        private EnumWinAuditItem[] filterAuditItems;
        /// <summary>
        /// ConvertToDgvAudit increments this on each load. A running load compares its own captured
        /// value against it to detect that a newer load has started.
        /// </summary>
        private int loadVersion = 0;
        public AuditForm()
        {
            InitializeComponent();
        }
        public AuditForm(WinProject project)
        {
            InitializeComponent();

            //加载ico
            string icon = MainForm.ConfigManage.GetINIConfigValue("app_ico");
            string path = (string)Util.ConvertParseValue(Constant.FILE_DIR_ICON + icon, Constant.IMAGE_ICON_VI, typeof(string));
            this.Icon = Icon.FromHandle(new Bitmap(path).GetHicon());

            this.project = project;
            // Starting with no item filter makes the first Refresh list every audit item.
            this.filterAuditItems = null;


            //创建导出目录
            if (!Directory.Exists(Constant.FILE_DIR_EXPORT)) Directory.CreateDirectory(Constant.FILE_DIR_EXPORT);
            //准备好操作
            saveDlg.RestoreDirectory = true;
            saveDlg.Filter = "Excel " + Lang.PS("文件") + "(*.xls)|*.xls";
            saveDlg.InitialDirectory = Constant.FILE_DIR_EXPORT;
            //语言

            clmAuditSeq.HeaderText = Lang.PS("操作顺序");
            clmAuditComment.HeaderText = Lang.PS("备注");
            clmAuditContent.HeaderText = Lang.PS("内容");
            clmAuditItem.HeaderText = Lang.PS("选项");
            clmAuditOperator.HeaderText = Lang.PS("操作者");
            clmAuditOpetime.HeaderText = Lang.PS("操作时间");
            clmAuditVersion.HeaderText = Lang.PS("版本");
            clmAuditFileName.HeaderText = Lang.PS("操作对象");
            clmAuditOperate.HeaderText = Lang.PS("操作");
            // SortCompare casts OpeTime cells to DateTime, so this column must hold DateTime
            // values.
            clmAuditOpetime.ValueType = typeof(DateTime);


            btnAuditFilter.Text = Lang.PS("筛选");
            btnAuditSave.Text = Lang.PS("保存");
            btnAuditRefresh.Text = Lang.PS("查看");
            btnAuditPrint.Text = Lang.PS("打印");

            Text = Lang.PS("审计追踪");
            // The group's full path is joined to the name with a backslash, e.g. group "A\B" and
            // name "P" give "A\B\P". Without a group, only the name is shown. This text is also
            // the second printed line.
            this.lbProject.Text = Lang.PS("项目") + ":" + (project.Group != null ? (project.Group.FullPath + "\\") : "") + project.Name;
            this.lbOperateObj.Text = Lang.PS("操作对象");
            this.tsslbStatus.Text = "";
        }

        private void ConvertToDgvAudit(List<WinProjectAudit> audits)
        {
            // Example: Refresh is clicked while load 1 is still running, so the counter becomes 2
            // and the rows are cleared again. When load 1 resumes after DoEvents, it sees 1 ≠ 2
            // and returns, leaving the grid to load 2.
            int version = ++this.loadVersion;
            this.dgvAudit.Rows.Clear();
            foreach (WinProjectAudit audit in audits)
            {
                int rindex = this.dgvAudit.Rows.Add();
                // Seq is the 1-based row position, stored as an int so that SortCompare can cast
                // it.
                this.dgvAudit.Rows[rindex].Cells[clmAuditSeq.Index].Value = rindex + 1;
                this.dgvAudit.Rows[rindex].Cells[clmAuditOpetime.Index].Value = audit.OpeTime;
                this.dgvAudit.Rows[rindex].Cells[clmAuditOperator.Index].Value = audit.Operator;
                this.dgvAudit.Rows[rindex].Cells[clmAuditContent.Index].Value = audit.Content;
                this.dgvAudit.Rows[rindex].Cells[clmAuditComment.Index].Value = audit.Comment;
                this.dgvAudit.Rows[rindex].Cells[clmAuditItem.Index].Value = CommUtil.ConvertToAuditItemStr(audit.Item);
                this.dgvAudit.Rows[rindex].Cells[clmAuditVersion.Index].Value = audit.Version;
                this.dgvAudit.Rows[rindex].Cells[clmAuditFileName.Index].Value = audit.ObjName;

                // Only add/delete/update audits with a non-empty ObjId get link text. The Tag
                // holds the id that CellClick later reads.
                if (audit.Item == EnumWinAuditItem.CDFAddDeleteUpdate && audit.ObjId != null && audit.ObjId != string.Empty)
                {
                    this.dgvAudit.Rows[rindex].Cells[clmAuditOperate.Index].Value = Lang.PS("查看修改前");
                    this.dgvAudit.Rows[rindex].Cells[clmAuditOperate.Index].Tag = audit.ObjId;
                }

                this.tsslbStatus.Text = Lang.PS("{0}条记录", this.dgvAudit.Rows.Count);

                // DoEvents lets other handlers, including another load, run in the middle of this
                // loop, which is why the version check follows.
                Application.DoEvents();  //使程序持续响应
                if (version != this.loadVersion) return;
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                AuditFilterDlg dlg = new AuditFilterDlg(this.filterAuditItems);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.filterAuditItems = dlg.SelectedItems;
                    // This applies only the item filter and ignores the object-name box. Refresh
                    // applies both.
                    List<WinProjectAudit> audits = MainForm.ProjectManage.GetProjectAudits(project.Id)
                        .Where(u => filterAuditItems.Contains(u.Item)).ToList();
                    ConvertToDgvAudit(audits);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAuditSave_Click(object sender, EventArgs e)
        {

            try
            {
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    // The grid is exported as it is currently shown, so the present filter and
                    // sort order carry over.
                    CommUtil.DataGridviewSaveToExcel(false, saveDlg.FileName, new DataGridView[] { dgvAudit });
                    MessageBox.Show(Lang.PS("保存成功"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message); log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }
        private void btnAuditRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                string objName = tbOperateObj.Text.Trim();
                // While no filter has been chosen, every audit of the project is listed.
                List<WinProjectAudit> alldata = this.filterAuditItems != null ?
                    MainForm.ProjectManage.GetProjectAudits(project.Id)
                    .Where(u => filterAuditItems.Contains(u.Item)).ToList() :
                     MainForm.ProjectManage.GetProjectAudits(project.Id).ToList();

                // An empty box skips the name filter. Otherwise rows are kept whose ObjName
                // contains the text as a case-sensitive substring, and rows with a null ObjName
                // are dropped.
                if (objName != string.Empty)
                    alldata = alldata.Where(u => u.ObjName != null && u.ObjName.IndexOf(objName) >= 0).ToList();

                ConvertToDgvAudit(alldata);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void dgvAudit_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {

            // Time and Seq cells are compared by their typed values, which ConvertToDgvAudit
            // guarantees.
            if (e.Column == clmAuditOpetime)
            {
                DateTime firstValue = (DateTime)e.CellValue1;
                DateTime secondValue = (DateTime)e.CellValue2;
                e.SortResult = firstValue.CompareTo(secondValue);
            }
            else if (e.Column == clmAuditSeq)
            {
                Int32 firstValue = (Int32)e.CellValue1;
                Int32 secondValue = (Int32)e.CellValue2;
                e.SortResult = firstValue.CompareTo(secondValue);
            }
            else
            {
                // Values that are not strings become "", so they all compare equal and fall
                // through to the time tie-break.
                string firstValue = e.CellValue1 as string;
                string secondValue = e.CellValue2 as string;
                if (firstValue == null) firstValue = "";
                if (secondValue == null) secondValue = "";
                e.SortResult = firstValue.CompareTo(secondValue);
                // Equal text is ordered by OpeTime, e.g. two rows by the same operator sort oldest
                // first when ascending.
                if (e.SortResult == 0)
                {
                    DateTime firstDate = (DateTime)dgvAudit.Rows[e.RowIndex1].Cells[this.clmAuditOpetime.Index].Value;
                    DateTime secondDate = (DateTime)dgvAudit.Rows[e.RowIndex2].Cells[this.clmAuditOpetime.Index].Value;
                    e.SortResult = firstDate.CompareTo(secondDate);
                }
            }
            // Without Handled, the grid would ignore SortResult and use its default comparison.
            e.Handled = true;


        }

        private void dgvAudit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A RowIndex of -1 is the header row. Cells without a Tag have no link and do
                // nothing.
                if (e.RowIndex >= 0 && e.ColumnIndex == clmAuditOperate.Index)
                {

                    DataGridViewCell cell = dgvAudit.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (cell.Tag != null)
                    {
                        // The Tag holds the ObjId stored for that row. A missing method is raised
                        // as an error and shown by the catch block.
                        WinProjectMethod pm = MainForm.ProjectManage.GetInvalidProjectMethod(cell.Tag + "");
                        log.Debug("打开谱图文件" + (pm == null ? "null" : pm.FileFullName));
                        if (pm == null)
                            throw new Exception(Lang.PS("文件不存在"));
                        // The viewer is obtained for the current project user, then displays the
                        // found method.
                        IWinChrcal chrom = MainForm.ChromManage.GetWinChrcalByUser(MainForm.ProjectManage.User);
                        log.Debug("已获得chrom");
                        chrom.Show(pm);
                        log.Debug("已显示谱图");
                    }

                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAuditPrint_Click(object sender, EventArgs e)
        {
            // The index is reset so that every print job starts again from the title stage.
            index = 0;
            printDoc.Print();
        }

        private int index = 0;
        private Dalvanix.MyPrint print = new Dalvanix.MyPrint();
        /// <summary>
        /// Stages run in order 0 (title), 1 (project line) and 2 (grid). A later stage runs in the
        /// same call only once the print helper has advanced index through its ref argument.
        /// </summary>
        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            PaperSize size = printDoc.DefaultPageSettings.PaperSize;
            int left = printDoc.DefaultPageSettings.Margins.Left;
            int top = printDoc.DefaultPageSettings.Margins.Top;

            Graphics g = e.Graphics;
            Brush myBrush = new SolidBrush(Color.Black);
            Font titleFont = new Font("宋体", 16);
            Font myFont = new Font("宋体", 12);
            Dalvanix.PrintDataGridView pdgv = new Dalvanix.PrintDataGridView();


            int x = left;
            int y = top;


            if (index == 0)
            {
                // The title is centred on the page, e.g. a page 850 wide and a title 250 wide give
                // x = 300.
                x = (int)(e.PageBounds.Width - g.MeasureString(Text, titleFont).Width) / 2;
                y = top;
                print.PrintText(Text, titleFont, myBrush, e, ref x, ref y, ref index);
                y += 40;
            }

            if (index == 1)
            {
                x = left;
                print.PrintText(this.lbProject.Text, myFont, myBrush, e, ref x, ref y, ref index);
                y += 40;
            }

            if (index == 2)
            {
                int totalW = 0;
                foreach (DataGridViewColumn dgvc in dgvAudit.Columns) totalW += dgvc.Width;
                // The grid is centred using the sum of its column widths. A grid wider than the
                // paper, e.g. 900 on 827, gives a negative x, which is clamped to 0.
                x = (size.Width - totalW) / 2;
                if (x < 0) x = 0;
                print.PrintDgv(dgvAudit, true, e, ref x, ref y, ref index);
            }
        }

    }
}
