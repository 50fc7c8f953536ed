/*
 * Lets the user view, add and delete three kinds of instrument records: installation, maintenance
 * and performance. Each kind has its own tab and grid, and the chosen instrument's own panel is
 * shown below the tabs. Init fills the instrument choices and loads the three lists through
 * MainForm.IdentifyManage. The ConvertToPage methods turn records into read-only rows, and the
 * ConvertToData methods turn rows the user typed into new records. A successful save or delete
 * writes through IdentifyManage, reloads the affected list and rebuilds its grid; the combo box
 * and the two links act on currCtrl, the instrument last chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyroDor;
using CyroDor.Win;
using log4net;

namespace TalteDor.UC
{
    /// <summary>
    /// Panel for the installation, maintenance and performance records of the configured
    /// instruments. In each grid, a row whose Tag holds a record has already been stored and is
    /// read-only. A row with a null Tag was typed in by the user and has not been saved yet.
    /// </summary>
    public class GLPUC : UserControl
    {
        /// <summary>
        /// Shared by every instance; each handler's catch block writes the message and the stack
        /// trace through it.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each of the three lists is replaced as a whole by Init, the delete handler or the save
        /// handler, never edited in place; the stored rows' Tags point at its elements.
        /// </summary>
        private List<WinGLPInstall> installs;
        private List<WinGLPMaintain> maintains;
        private List<WinGLPPerform> performs;
        /// <summary>
        /// Null until the first choice in cbCtrl; llbConnect and llbUpdate both act on it and do
        /// nothing useful while it is null.
        /// </summary>
        private CyroDor.WinCtrl currCtrl;

        private TabControl tabControl1;
        private TabPage tpInstall;
        private TabPage tpMaintain;
        private TabPage tpPerform;
        private DataGridView dgvInstall;
        private DataGridView dgvMaintain;
        private DataGridView dgvPerform;
        /// <summary>
        /// One menu is attached to every stored row of all three grids, so its Delete item decides
        /// which grid to act on from the selected tab.
        /// </summary>
        private ContextMenuStrip cmsGLP;
        private ToolStripMenuItem tsmiDelete;
        private Button btnMaintainOk;
        private Button btnInstallOk;
        private Button btnPerformOk;
        private DataGridViewTextBoxColumn clmMaintainTime;
        /// <summary>
        /// Its items are filled in Init with the same "Name[Product]" texts as cbCtrl, and a cell
        /// value must be one of them.
        /// </summary>
        private DataGridViewComboBoxColumn clmMaintainCtrl;
        private DataGridViewTextBoxColumn clmMaintainContent;
        private DataGridViewTextBoxColumn clmMaintainReason;
        private DataGridViewTextBoxColumn clmMaintainResult;
        private DataGridViewTextBoxColumn clmMaintainOper;
        private DataGridViewTextBoxColumn clmPerformTime;
        private DataGridViewComboBoxColumn clmPerformCtrl;
        private DataGridViewTextBoxColumn clmPerformContent;
        private DataGridViewTextBoxColumn clmPerformReason;
        private DataGridViewTextBoxColumn clmPerformResult;
        private DataGridViewTextBoxColumn clmPerformOper;
        private DataGridViewTextBoxColumn clmInstallTime;
        private DataGridViewComboBoxColumn clmInstallCtrl;
        private DataGridViewTextBoxColumn clmInstallContent;
        private DataGridViewTextBoxColumn clmInstallOper;
        /// <summary>
        /// DropDownList style lets the user pick only listed items, which keeps SelectedIndex valid
        /// as an index into ConfigManage.Ctrls.
        /// </summary>
        private ComboBox cbCtrl;
        private GroupBox gbCtrl;
        private LinkLabel llbConnect;
        private LinkLabel llbUpdate;
        /// <summary>
        /// Owns cmsGLP, so disposing it in Dispose also releases the menu.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The texts set in InitializeComponent are overwritten here with texts from
        /// SzUtil.Lang.PS, so visible wording is changed here rather than in the layout code.
        /// </summary>
        public GLPUC()
        {
            InitializeComponent();

            // Each chained assignment gives the matching column of all three grids the same
            // header.
            clmInstallTime.HeaderText = clmMaintainTime.HeaderText = clmPerformTime.HeaderText = SzUtil.Lang.PS("时间");
            clmInstallCtrl.HeaderText = clmMaintainCtrl.HeaderText = clmPerformCtrl.HeaderText = SzUtil.Lang.PS("设备");
            clmInstallContent.HeaderText = clmMaintainContent.HeaderText = clmPerformContent.HeaderText = SzUtil.Lang.PS("内容");
            clmInstallOper.HeaderText = clmMaintainOper.HeaderText = clmPerformOper.HeaderText = SzUtil.Lang.PS("操作者");
            // Reason and Result columns exist only in the maintenance and performance grids.
            clmMaintainReason.HeaderText = clmPerformReason.HeaderText = SzUtil.Lang.PS("原因");
            clmMaintainResult.HeaderText = clmPerformResult.HeaderText = SzUtil.Lang.PS("结果");
            btnInstallOk.Text = btnMaintainOk.Text = btnPerformOk.Text = SzUtil.Lang.PS("保存");
            tpInstall.Text = SzUtil.Lang.PS("安装信息");
            tpMaintain.Text = SzUtil.Lang.PS("维护信息");
            tpPerform.Text = SzUtil.Lang.PS("性能信息");
            // The group box title and the connect link stay empty until an instrument is chosen in
            // cbCtrl.
            gbCtrl.Text = "";
            llbConnect.Text = "";
            llbUpdate.Text = SzUtil.Lang.PS("更新");
            // Hidden until cbCtrl_SelectedIndexChanged decides whether updating applies to the
            // chosen instrument.
            llbUpdate.Visible = false;
        }

        /// <summary>
        /// Must run after the configuration is loaded. The combo box items are added in the same
        /// order as MainForm.ConfigManage.Ctrls, so cbCtrl.SelectedIndex can be used directly as an
        /// index into that list.
        /// </summary>
        public void Init()
        {
            // Ctrls
            cbCtrl.Items.Clear();
            // Clearing first keeps a second call of Init from listing every instrument twice.
            clmInstallCtrl.Items.Clear();
            clmMaintainCtrl.Items.Clear();
            clmPerformCtrl.Items.Clear();
            for (int i = 0; i < MainForm.ConfigManage.Ctrls.Count; i++)
            {
                // The "Name[Product]" text is both what the user sees and the key the
                // ConvertToData methods use to find the instrument again. If two instruments
                // produce the same text, Find returns the first of them.
                string ctrlName = MainForm.ConfigManage.Ctrls[i].Name + "[" + MainForm.ConfigManage.Ctrls[i].Product + "]";
                // The same text goes into all four lists, so a grid cell, the combo box and the
                // lookups in the ConvertToData methods agree.
                clmInstallCtrl.Items.Add(ctrlName);
                clmMaintainCtrl.Items.Add(ctrlName);
                clmPerformCtrl.Items.Add(ctrlName);
                cbCtrl.Items.Add(ctrlName);
            }

            // Each list is read again from storage, which replaces any earlier in-memory copy.
            installs = MainForm.IdentifyManage.GetGLPInstalls(MainForm.ConfigManage.Ctrls);
            maintains = MainForm.IdentifyManage.GetGLPMaintains(MainForm.ConfigManage.Ctrls);
            performs = MainForm.IdentifyManage.GetGLPPerforms(MainForm.ConfigManage.Ctrls);

            // The grids are built only after the column items are filled, because a combo cell
            // whose value is not among its column's items makes the grid raise a DataError.
            ConvertToPageInstall(installs);
            ConvertToPageMaintain(maintains);
            ConvertToPagePerform(performs);
        }

        /// <summary>
        /// Rebuilds the grid from stored records, so any unsaved rows typed into this grid are
        /// lost. For example, with 3 stored records and 1 unsaved row, the grid ends up with the 3
        /// stored rows only.
        /// </summary>
        private void ConvertToPageInstall(List<WinGLPInstall> list)
        {
            // Clearing the rows also drops their Tags, so no row keeps pointing at a record from
            // an older list.
            dgvInstall.Rows.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                // The instrument is found by Id, once per record, and its current Name and Product
                // give the displayed text.
                WinCtrl ctrl = MainForm.ConfigManage.Ctrls.Find(u => u.Id == list[i].CtrlId);
                // Records whose CtrlId matches no configured instrument are not shown at all, and
                // so they cannot be deleted from this panel.
                if (ctrl == null) continue;
                int row = dgvInstall.Rows.Add();

                // The yyyy-MM-dd format must match what dgv_SortCompare parses; if either side
                // changes, date sorting throws an exception.
                dgvInstall.Rows[row].Cells[clmInstallTime.Index].Value = list[i].Time.ToString("yyyy-MM-dd");//将dgview添加一行，并赋值
                dgvInstall.Rows[row].Cells[clmInstallContent.Index].Value = list[i].Content;
                dgvInstall.Rows[row].Cells[clmInstallCtrl.Index].Value = ctrl.Name + "[" + ctrl.Product + "]";
                dgvInstall.Rows[row].Cells[clmInstallOper.Index].Value = list[i].Oper;

                // Edits to a stored row would never be saved, since btnDgvOk_Click skips every row
                // with a Tag.
                dgvInstall.Rows[row].ReadOnly = true;//禁止修改
                // The Tag marks the row as stored. Saving skips it and deleting uses its Id.
                dgvInstall.Rows[row].Tag = list[i];
                // The menu goes on stored rows only; unsaved rows and the empty area of the grid
                // have no Delete menu.
                dgvInstall.Rows[row].ContextMenuStrip = cmsGLP;
            }
        }

        /// <summary>
        /// Same steps as ConvertToPageInstall, with the Reason and Result columns added; records of
        /// unknown instruments are skipped here too.
        /// </summary>
        private void ConvertToPageMaintain(List<WinGLPMaintain> list)
        {
            dgvMaintain.Rows.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                WinCtrl ctrl = MainForm.ConfigManage.Ctrls.Find(u => u.Id == list[i].CtrlId);
                if (ctrl == null) continue;
                int row = dgvMaintain.Rows.Add();

                dgvMaintain.Rows[row].Cells[clmMaintainTime.Index].Value = list[i].Time.ToString("yyyy-MM-dd");//将dgview添加一行，并赋值
                dgvMaintain.Rows[row].Cells[clmMaintainContent.Index].Value = list[i].Content;
                dgvMaintain.Rows[row].Cells[clmMaintainCtrl.Index].Value = ctrl.Name + "[" + ctrl.Product + "]";
                dgvMaintain.Rows[row].Cells[clmMaintainOper.Index].Value = list[i].Oper;
                dgvMaintain.Rows[row].Cells[clmMaintainReason.Index].Value = list[i].Reason;
                dgvMaintain.Rows[row].Cells[clmMaintainResult.Index].Value = list[i].Result;

                dgvMaintain.Rows[row].ReadOnly = true;
                dgvMaintain.Rows[row].Tag = list[i];
                dgvMaintain.Rows[row].ContextMenuStrip = cmsGLP;
            }
        }

        /// <summary>
        /// Same steps as ConvertToPageMaintain, for the performance grid.
        /// </summary>
        private void ConvertToPagePerform(List<WinGLPPerform> list)
        {
            dgvPerform.Rows.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                WinCtrl ctrl = MainForm.ConfigManage.Ctrls.Find(u => u.Id == list[i].CtrlId);
                if (ctrl == null) continue;
                int row = dgvPerform.Rows.Add();

                dgvPerform.Rows[row].Cells[clmPerformTime.Index].Value = list[i].Time.ToString("yyyy-MM-dd");//将dgview添加一行，并赋值
                dgvPerform.Rows[row].Cells[clmPerformContent.Index].Value = list[i].Content;
                dgvPerform.Rows[row].Cells[clmPerformCtrl.Index].Value = ctrl.Name + "[" + ctrl.Product + "]";
                dgvPerform.Rows[row].Cells[clmPerformOper.Index].Value = list[i].Oper;
                dgvPerform.Rows[row].Cells[clmPerformReason.Index].Value = list[i].Reason;
                dgvPerform.Rows[row].Cells[clmPerformResult.Index].Value = list[i].Result;

                dgvPerform.Rows[row].ReadOnly = true;
                dgvPerform.Rows[row].Tag = list[i];
                dgvPerform.Rows[row].ContextMenuStrip = cmsGLP;
            }
        }

        /// <summary>
        /// A row that is already stored returns its Tag unchanged. A new row is stamped with the
        /// current time, since its time column cannot be edited. Returns null if the instrument
        /// text matches no configured instrument.
        /// </summary>
        private WinGLPInstall ConvertToDataInstall(DataGridViewRow row)
        {
            // The as cast gives null if the Tag holds some other type.
            if (row.Tag != null) return row.Tag as WinGLPInstall;
            WinGLPInstall data = new WinGLPInstall();
            // The cell value is compared with the same "Name[Product]" text built in Init; a null
            // cell never matches, which gives null below.
            WinCtrl ctrl = MainForm.ConfigManage.Ctrls.Find(u => (u.Name + "[" + u.Product + "]") == (string)row.Cells[clmInstallCtrl.Index].Value);
            if (ctrl == null) return null;
            // The time comes from the clock when Save is pressed, not from the row.
            data.Time = DateTime.Now;
            data.Content = (string)row.Cells[clmInstallContent.Index].Value;
            data.CtrlId = ctrl.Id;
            data.Oper = (string)row.Cells[clmInstallOper.Index].Value;

            return data;
        }

        /// <summary>
        /// Same conversion as ConvertToDataInstall, with Reason and Result read from the row as
        /// well.
        /// </summary>
        private WinGLPMaintain ConvertToDataMaintain(DataGridViewRow row)
        {
            if (row.Tag != null) return row.Tag as WinGLPMaintain;
            WinGLPMaintain data = new WinGLPMaintain();
            WinCtrl ctrl = MainForm.ConfigManage.Ctrls.Find(u => (u.Name + "[" + u.Product + "]") == (string)row.Cells[clmMaintainCtrl.Index].Value);
            if (ctrl == null) return null;
            data.Time = DateTime.Now;
            data.Content = (string)row.Cells[clmMaintainContent.Index].Value;
            data.CtrlId = ctrl.Id;
            data.Oper = (string)row.Cells[clmMaintainOper.Index].Value;
            data.Reason = (string)row.Cells[clmMaintainReason.Index].Value;
            data.Result = (string)row.Cells[clmMaintainResult.Index].Value;

            return data;
        }

        /// <summary>
        /// Same conversion for the performance grid.
        /// </summary>
        private WinGLPPerform ConvertToDataPerform(DataGridViewRow row)
        {
            if (row.Tag != null) return row.Tag as WinGLPPerform;
            WinGLPPerform data = new WinGLPPerform();
            WinCtrl ctrl = MainForm.ConfigManage.Ctrls.Find(u => (u.Name + "[" + u.Product + "]") == (string)row.Cells[clmPerformCtrl.Index].Value);
            if (ctrl == null) return null;
            data.Time = DateTime.Now;
            data.Content = (string)row.Cells[clmPerformContent.Index].Value;
            data.CtrlId = ctrl.Id;
            data.Oper = (string)row.Cells[clmPerformOper.Index].Value;
            data.Reason = (string)row.Cells[clmMaintainReason.Index].Value;
            data.Result = (string)row.Cells[clmMaintainResult.Index].Value;

            return data;
        }

        /// <summary>
        /// Deletes only the selected rows that have a stored record. The grid is then rebuilt from
        /// storage, so selected unsaved rows disappear without being stored, and unselected unsaved
        /// rows are dropped as well.
        /// </summary>
        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            // Ids are gathered from one grid only, the one on the selected tab.
            List<string> gIds = new List<string>();
            if (tabControl1.SelectedTab == tpInstall)
            {
                for (int i = 0; i < dgvInstall.SelectedRows.Count; i++)
                {
                    DataGridViewRow row = dgvInstall.SelectedRows[i];
                    // The empty new-row line at the bottom can be selected but never carries a
                    // record.
                    if (row.IsNewRow) continue;
                    // The Tag is cast back to its record type only to read the Id that the delete
                    // call needs.
                    if (row.Tag != null) gIds.Add((row.Tag as WinGLPInstall).Id);
                }
                // The delete call is skipped when nothing stored was selected, but the reload
                // still runs.
                if (gIds.Count > 0) MainForm.IdentifyManage.DeleteGLPInstalls(gIds.ToArray());
                // Reloading gives the grid exactly what storage now holds, so the deleted rows
                // vanish without being removed one by one.
                installs = MainForm.IdentifyManage.GetGLPInstalls(MainForm.ConfigManage.Ctrls);
                ConvertToPageInstall(installs);
            }
            else if (tabControl1.SelectedTab == tpMaintain)
            {
                for (int i = 0; i < dgvMaintain.SelectedRows.Count; i++)
                {
                    DataGridViewRow row = dgvMaintain.SelectedRows[i];
                    if (row.IsNewRow) continue;
                    if (row.Tag != null) gIds.Add((row.Tag as WinGLPMaintain).Id);
                }
                if (gIds.Count > 0) MainForm.IdentifyManage.DeleteGLPMaintains(gIds.ToArray());
                maintains = MainForm.IdentifyManage.GetGLPMaintains(MainForm.ConfigManage.Ctrls);
                ConvertToPageMaintain(maintains);
            }
            else if (tabControl1.SelectedTab == tpPerform)
            {
                for (int i = 0; i < dgvPerform.SelectedRows.Count; i++)
                {
                    DataGridViewRow row = dgvPerform.SelectedRows[i];
                    if (row.IsNewRow) continue;
                    if (row.Tag != null) gIds.Add((row.Tag as WinGLPPerform).Id);
                }
                if (gIds.Count > 0) MainForm.IdentifyManage.DeleteGLPPerforms(gIds.ToArray());
                performs = MainForm.IdentifyManage.GetGLPPerforms(MainForm.ConfigManage.Ctrls);
                ConvertToPagePerform(performs);
            }
        }

        /// <summary>
        /// One handler serves all three Save buttons, and sender decides which grid is saved. Only
        /// rows with a null Tag that are not the new-row placeholder are sent as new records.
        /// </summary>
        private void btnDgvOk_Click(object sender, EventArgs e)
        {
            // Any exception from the check, the conversion, the storage call or the reload ends in
            // the catch below; the grid then keeps its rows unchanged.
            try
            {
                if (sender == btnInstallOk)
                {
                    List<WinGLPInstall> newInstalls = new List<WinGLPInstall>();
                    // All rows are walked, not only selected ones. For example, with 2 stored
                    // rows, 2 typed rows and the empty new row, only the 2 typed rows are sent.
                    for (int i = 0; i < dgvInstall.Rows.Count; i++) if (dgvInstall.Rows[i].Tag == null && !dgvInstall.Rows[i].IsNewRow)
                        {
                            // Throwing here leaves the loop before the New… call, so if any new
                            // row lacks an instrument, none of that grid's new rows are saved. The
                            // rows stay in the grid so the user can fix them.
                            if (dgvInstall.Rows[i].Cells[clmInstallCtrl.Index].Value == null) throw new Exception(SzUtil.Lang.PS("设备不能为空"));
                            // The Tag is null here, so ConvertToDataInstall builds a new record
                            // rather than returning a stored one.
                            newInstalls.Add(ConvertToDataInstall(dgvInstall.Rows[i]));
                        }
                    // This call also runs with an empty list when there are no new rows.
                    MainForm.IdentifyManage.NewGLPInstalls(newInstalls);
                    // After reloading, the newly stored rows come back with Tags and become
                    // read-only like the others.
                    installs = MainForm.IdentifyManage.GetGLPInstalls(MainForm.ConfigManage.Ctrls);
                    ConvertToPageInstall(installs);
                }
                else if (sender == btnMaintainOk)
                {
                    List<WinGLPMaintain> newMaintains = new List<WinGLPMaintain>();
                    for (int i = 0; i < dgvMaintain.Rows.Count; i++) if (dgvMaintain.Rows[i].Tag == null && !dgvMaintain.Rows[i].IsNewRow)
                        {
                            if (dgvMaintain.Rows[i].Cells[clmMaintainCtrl.Index].Value == null) throw new Exception(SzUtil.Lang.PS("设备不能为空"));
                            newMaintains.Add(ConvertToDataMaintain(dgvMaintain.Rows[i]));
                        }
                    MainForm.IdentifyManage.NewGLPMaintains(newMaintains);
                    maintains = MainForm.IdentifyManage.GetGLPMaintains(MainForm.ConfigManage.Ctrls);
                    ConvertToPageMaintain(maintains);
                }
                else if (sender == btnPerformOk)
                {
                    List<WinGLPPerform> newPerforms = new List<WinGLPPerform>();
                    for (int i = 0; i < dgvPerform.Rows.Count; i++) if (dgvPerform.Rows[i].Tag == null && !dgvPerform.Rows[i].IsNewRow)
                        {
                            if (dgvPerform.Rows[i].Cells[clmPerformCtrl.Index].Value == null) throw new Exception(SzUtil.Lang.PS("设备不能为空"));
                            newPerforms.Add(ConvertToDataPerform(dgvPerform.Rows[i]));
                        }
                    MainForm.IdentifyManage.NewGLPerforms(newPerforms);
                    performs = MainForm.IdentifyManage.GetGLPPerforms(MainForm.ConfigManage.Ctrls);
                    ConvertToPagePerform(performs);
                }
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged as two entries; the user sees only
                // the message.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shared by all three grids. Column index 0 is the time column in each of them, so it is
        /// compared as a date rather than as text; for example, 2023-01-09 sorts before 2023-01-10.
        /// </summary>
        private void dgv_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                // When either time cell is null, the comparison falls through to text, with null
                // treated as the empty string.
                if (e.Column.Index == 0 && e.CellValue1 != null && e.CellValue2 != null)
                {
                    // Text not in yyyy-MM-dd form makes ParseExact throw, and the catch below logs
                    // it and shows it to the user.
                    DateTime x = DateTime.ParseExact(e.CellValue1.ToString(), "yyyy-MM-dd", null);
                    DateTime y = DateTime.ParseExact(e.CellValue2.ToString(), "yyyy-MM-dd", null);
                    // The negative, zero or positive result is used by the grid directly as the
                    // order of the two rows.
                    e.SortResult = x.CompareTo(y);
                }
                else
                {
                    // The as cast gives null for any value that is not a string, and the fallback
                    // below treats it as empty.
                    string x = e.CellValue1 as string;
                    string y = e.CellValue2 as string;
                    if (x == null) x = "";
                    if (y == null) y = "";
                    // String CompareTo uses the current culture's ordering, so the order of other
                    // text columns can depend on the system language.
                    e.SortResult = x.CompareTo(y);
                }
                // Handled must be set, or the grid ignores SortResult and uses its default
                // comparison. If parsing throws, this line is skipped and the default comparison
                // applies.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the chosen instrument's own panel inside gbCtrl and its connection state.
        /// </summary>
        private void cbCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any failure, such as an index outside ConfigManage.Ctrls, is logged and shown by the
            // catch below.
            try
            {
                // This relies on the combo box items being in the same order as ConfigManage.Ctrls
                // (see Init).
                CyroDor.WinCtrl ctrl = MainForm.ConfigManage.Ctrls[cbCtrl.SelectedIndex];
                // Choosing the instrument that is already shown does nothing, which avoids
                // fetching its data and rebuilding its panel again.
                if (currCtrl != null && currCtrl.Id == ctrl.Id) return;
                currCtrl = ctrl;
                // Only the panel of the previously chosen instrument is removed from the group
                // box; that panel is not disposed here.
                gbCtrl.Controls.Clear();
                // Adding an empty string turns the selected item into text, and gives an empty
                // title if it is null.
                gbCtrl.Text = cbCtrl.SelectedItem + "";
                // An instrument without its own panel leaves the group box empty apart from its
                // title.
                if (ctrl.GLPUC != null)
                {
                    // Data is fetched before the panel is added, so the panel is first shown with
                    // current data.
                    ctrl.GetGLP();
                    gbCtrl.Controls.Add(ctrl.GLPUC);
                }
                // The link is empty for an instrument without a communication port, so there is
                // nothing to click.
                llbConnect.Text = !ctrl.HasCom ? "" : (ctrl.IsConnect ? SzUtil.Lang.PS("已连接") : SzUtil.Lang.PS("已断开"));
                // Update is offered when no port is needed or when the port is connected.
                llbUpdate.Visible = !currCtrl.HasCom || currCtrl.IsConnect;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the connection dialog for the current instrument, then refreshes the status text
        /// and Update link, since the connection state may have changed.
        /// </summary>
        private void llbConnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Before any instrument is chosen, clicking the link does nothing.
                if (currCtrl != null)
                {
                    // The dialog may connect or disconnect, so HasCom and IsConnect are read again
                    // afterwards.
                    currCtrl.ComDlgShowAndConnect(); ;
                    llbConnect.Text = !currCtrl.HasCom ? "" : (currCtrl.IsConnect ? SzUtil.Lang.PS("已连接") : SzUtil.Lang.PS("已断开"));
                    llbUpdate.Visible = !currCtrl.HasCom || currCtrl.IsConnect;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the current instrument's data again. Nothing happens when no instrument is chosen
        /// or the instrument has no panel.
        /// </summary>
        private void llbUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Returns at once until an instrument has been chosen in cbCtrl.
                if (currCtrl == null) return;
                if (currCtrl.GLPUC != null)
                {
                    currCtrl.GetGLP();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The base Dispose takes care of child controls; components holds what is not a child
        /// control, such as cmsGLP.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the tabs, grids, columns, buttons, menu, combo box and links, and
        /// wires every handler: all three Save buttons go to btnDgvOk_Click and all three grids'
        /// SortCompare to dgv_SortCompare. FullRowSelect on each grid makes SelectedRows, read by
        /// tsmiDelete_Click, follow clicks on cells. The instrument combo column is set to sort
        /// automatically in the installation and maintenance grids only; in the performance grid it
        /// keeps the combo column default and cannot be sorted by clicking its header.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle installCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle maintainCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle performCellStyle = new DataGridViewCellStyle();
            tabControl1 = new TabControl();
            tpInstall = new TabPage();
            btnInstallOk = new Button();
            dgvInstall = new DataGridView();
            clmInstallTime = new DataGridViewTextBoxColumn();
            clmInstallCtrl = new DataGridViewComboBoxColumn();
            clmInstallContent = new DataGridViewTextBoxColumn();
            clmInstallOper = new DataGridViewTextBoxColumn();
            tpMaintain = new TabPage();
            btnMaintainOk = new Button();
            dgvMaintain = new DataGridView();
            clmMaintainTime = new DataGridViewTextBoxColumn();
            clmMaintainCtrl = new DataGridViewComboBoxColumn();
            clmMaintainContent = new DataGridViewTextBoxColumn();
            clmMaintainReason = new DataGridViewTextBoxColumn();
            clmMaintainResult = new DataGridViewTextBoxColumn();
            clmMaintainOper = new DataGridViewTextBoxColumn();
            tpPerform = new TabPage();
            btnPerformOk = new Button();
            dgvPerform = new DataGridView();
            clmPerformTime = new DataGridViewTextBoxColumn();
            clmPerformCtrl = new DataGridViewComboBoxColumn();
            clmPerformContent = new DataGridViewTextBoxColumn();
            clmPerformReason = new DataGridViewTextBoxColumn();
            clmPerformResult = new DataGridViewTextBoxColumn();
            clmPerformOper = new DataGridViewTextBoxColumn();
            cmsGLP = new ContextMenuStrip(components);
            tsmiDelete = new ToolStripMenuItem();
            cbCtrl = new ComboBox();
            gbCtrl = new GroupBox();
            llbConnect = new LinkLabel();
            llbUpdate = new LinkLabel();
            tabControl1.SuspendLayout();
            tpInstall.SuspendLayout();
            ((ISupportInitialize)dgvInstall).BeginInit();
            tpMaintain.SuspendLayout();
            ((ISupportInitialize)dgvMaintain).BeginInit();
            tpPerform.SuspendLayout();
            ((ISupportInitialize)dgvPerform).BeginInit();
            cmsGLP.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tpInstall);
            tabControl1.Controls.Add(tpMaintain);
            tabControl1.Controls.Add(tpPerform);
            tabControl1.Location = new Point(4, 4);
            tabControl1.Margin = new Padding(4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(716, 339);
            tabControl1.TabIndex = 4;
            // 
            // tpInstall
            // 
            tpInstall.Controls.Add(btnInstallOk);
            tpInstall.Controls.Add(dgvInstall);
            tpInstall.Location = new Point(4, 25);
            tpInstall.Margin = new Padding(4);
            tpInstall.Name = "tpInstall";
            tpInstall.Padding = new Padding(4);
            tpInstall.Size = new Size(708, 310);
            tpInstall.TabIndex = 0;
            tpInstall.Text = "Install";
            tpInstall.UseVisualStyleBackColor = true;
            // 
            // btnInstallOk
            // 
            btnInstallOk.Anchor = AnchorStyles.Bottom;
            btnInstallOk.Location = new Point(292, 275);
            btnInstallOk.Margin = new Padding(4);
            btnInstallOk.Name = "btnInstallOk";
            btnInstallOk.Size = new Size(100, 29);
            btnInstallOk.TabIndex = 3;
            btnInstallOk.Text = "OK";
            btnInstallOk.UseVisualStyleBackColor = true;
            btnInstallOk.Click += new EventHandler(btnDgvOk_Click);
            // 
            // dgvInstall
            // 
            dgvInstall.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvInstall.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvInstall.BackgroundColor = SystemColors.Control;
            dgvInstall.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvInstall.Columns.AddRange(new DataGridViewColumn[] { clmInstallTime, clmInstallCtrl, clmInstallContent, clmInstallOper });
            installCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            installCellStyle.BackColor = SystemColors.Window;
            installCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            installCellStyle.ForeColor = SystemColors.ControlText;
            installCellStyle.SelectionBackColor = Color.FromArgb(192, 255, 192);
            installCellStyle.SelectionForeColor = SystemColors.ControlText;
            installCellStyle.WrapMode = DataGridViewTriState.False;
            dgvInstall.DefaultCellStyle = installCellStyle;
            dgvInstall.Location = new Point(4, 4);
            dgvInstall.Margin = new Padding(4);
            dgvInstall.Name = "dgvInstall";
            dgvInstall.RowTemplate.Height = 23;
            dgvInstall.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvInstall.Size = new Size(697, 266);
            dgvInstall.TabIndex = 0;
            dgvInstall.SortCompare += new DataGridViewSortCompareEventHandler(dgv_SortCompare);
            // 
            // clmInstallTime
            // 
            clmInstallTime.HeaderText = "Time";
            clmInstallTime.Name = "clmInstallTime";
            clmInstallTime.ReadOnly = true;
            // 
            // clmInstallCtrl
            // 
            clmInstallCtrl.HeaderText = "Ctrl";
            clmInstallCtrl.Name = "clmInstallCtrl";
            clmInstallCtrl.Resizable = DataGridViewTriState.True;
            clmInstallCtrl.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmInstallContent
            // 
            clmInstallContent.HeaderText = "Content";
            clmInstallContent.Name = "clmInstallContent";
            // 
            // clmInstallOper
            // 
            clmInstallOper.HeaderText = "Oper";
            clmInstallOper.Name = "clmInstallOper";
            // 
            // tpMaintain
            // 
            tpMaintain.Controls.Add(btnMaintainOk);
            tpMaintain.Controls.Add(dgvMaintain);
            tpMaintain.Location = new Point(4, 25);
            tpMaintain.Margin = new Padding(4);
            tpMaintain.Name = "tpMaintain";
            tpMaintain.Padding = new Padding(4);
            tpMaintain.Size = new Size(708, 310);
            tpMaintain.TabIndex = 1;
            tpMaintain.Text = "Maintain";
            tpMaintain.UseVisualStyleBackColor = true;
            // 
            // btnMaintainOk
            // 
            btnMaintainOk.Anchor = AnchorStyles.Bottom;
            btnMaintainOk.Location = new Point(292, 275);
            btnMaintainOk.Margin = new Padding(4);
            btnMaintainOk.Name = "btnMaintainOk";
            btnMaintainOk.Size = new Size(100, 29);
            btnMaintainOk.TabIndex = 2;
            btnMaintainOk.Text = "OK";
            btnMaintainOk.UseVisualStyleBackColor = true;
            btnMaintainOk.Click += new EventHandler(btnDgvOk_Click);
            // 
            // dgvMaintain
            // 
            dgvMaintain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvMaintain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvMaintain.BackgroundColor = SystemColors.Control;
            dgvMaintain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvMaintain.Columns.AddRange(new DataGridViewColumn[] { clmMaintainTime, clmMaintainCtrl, clmMaintainContent, clmMaintainReason, clmMaintainResult, clmMaintainOper });
            maintainCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            maintainCellStyle.BackColor = SystemColors.Window;
            maintainCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            maintainCellStyle.ForeColor = SystemColors.ControlText;
            maintainCellStyle.SelectionBackColor = Color.FromArgb(192, 255, 192);
            maintainCellStyle.SelectionForeColor = SystemColors.ControlText;
            maintainCellStyle.WrapMode = DataGridViewTriState.False;
            dgvMaintain.DefaultCellStyle = maintainCellStyle;
            dgvMaintain.Location = new Point(4, 4);
            dgvMaintain.Margin = new Padding(4);
            dgvMaintain.Name = "dgvMaintain";
            dgvMaintain.RowTemplate.Height = 23;
            dgvMaintain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMaintain.Size = new Size(697, 266);
            dgvMaintain.TabIndex = 1;
            dgvMaintain.SortCompare += new DataGridViewSortCompareEventHandler(dgv_SortCompare);
            // 
            // clmMaintainTime
            // 
            clmMaintainTime.HeaderText = "Time";
            clmMaintainTime.Name = "clmMaintainTime";
            clmMaintainTime.ReadOnly = true;
            // 
            // clmMaintainCtrl
            // 
            clmMaintainCtrl.HeaderText = "Ctrl";
            clmMaintainCtrl.Name = "clmMaintainCtrl";
            clmMaintainCtrl.Resizable = DataGridViewTriState.True;
            clmMaintainCtrl.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmMaintainContent
            // 
            clmMaintainContent.HeaderText = "Content";
            clmMaintainContent.Name = "clmMaintainContent";
            // 
            // clmMaintainReason
            // 
            clmMaintainReason.HeaderText = "Reason";
            clmMaintainReason.Name = "clmMaintainReason";
            // 
            // clmMaintainResult
            // 
            clmMaintainResult.HeaderText = "Result";
            clmMaintainResult.Name = "clmMaintainResult";
            // 
            // clmMaintainOper
            // 
            clmMaintainOper.HeaderText = "Oper";
            clmMaintainOper.Name = "clmMaintainOper";
            // 
            // tpPerform
            // 
            tpPerform.Controls.Add(btnPerformOk);
            tpPerform.Controls.Add(dgvPerform);
            tpPerform.Location = new Point(4, 25);
            tpPerform.Margin = new Padding(4);
            tpPerform.Name = "tpPerform";
            tpPerform.Padding = new Padding(4);
            tpPerform.Size = new Size(708, 310);
            tpPerform.TabIndex = 2;
            tpPerform.Text = "Perform";
            tpPerform.UseVisualStyleBackColor = true;
            // 
            // btnPerformOk
            // 
            btnPerformOk.Anchor = AnchorStyles.Bottom;
            btnPerformOk.Location = new Point(295, 275);
            btnPerformOk.Margin = new Padding(4);
            btnPerformOk.Name = "btnPerformOk";
            btnPerformOk.Size = new Size(100, 29);
            btnPerformOk.TabIndex = 3;
            btnPerformOk.Text = "OK";
            btnPerformOk.UseVisualStyleBackColor = true;
            btnPerformOk.Click += new EventHandler(btnDgvOk_Click);
            // 
            // dgvPerform
            // 
            dgvPerform.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvPerform.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPerform.BackgroundColor = SystemColors.Control;
            dgvPerform.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPerform.Columns.AddRange(new DataGridViewColumn[] { clmPerformTime, clmPerformCtrl, clmPerformContent, clmPerformReason, clmPerformResult, clmPerformOper });
            performCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            performCellStyle.BackColor = SystemColors.Window;
            performCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            performCellStyle.ForeColor = SystemColors.ControlText;
            performCellStyle.SelectionBackColor = Color.FromArgb(192, 255, 192);
            performCellStyle.SelectionForeColor = SystemColors.ControlText;
            performCellStyle.WrapMode = DataGridViewTriState.False;
            dgvPerform.DefaultCellStyle = performCellStyle;
            dgvPerform.Location = new Point(4, 4);
            dgvPerform.Margin = new Padding(4);
            dgvPerform.Name = "dgvPerform";
            dgvPerform.RowTemplate.Height = 23;
            dgvPerform.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPerform.Size = new Size(697, 266);
            dgvPerform.TabIndex = 2;
            dgvPerform.SortCompare += new DataGridViewSortCompareEventHandler(dgv_SortCompare);
            // 
            // clmPerformTime
            // 
            clmPerformTime.HeaderText = "Time";
            clmPerformTime.Name = "clmPerformTime";
            clmPerformTime.ReadOnly = true;
            // 
            // clmPerformCtrl
            // 
            clmPerformCtrl.HeaderText = "Ctrl";
            clmPerformCtrl.Name = "clmPerformCtrl";
            // 
            // clmPerformContent
            // 
            clmPerformContent.HeaderText = "Content";
            clmPerformContent.Name = "clmPerformContent";
            // 
            // clmPerformReason
            // 
            clmPerformReason.HeaderText = "Reason";
            clmPerformReason.Name = "clmPerformReason";
            // 
            // clmPerformResult
            // 
            clmPerformResult.HeaderText = "Result";
            clmPerformResult.Name = "clmPerformResult";
            // 
            // clmPerformOper
            // 
            clmPerformOper.HeaderText = "Oper";
            clmPerformOper.Name = "clmPerformOper";
            // 
            // cmsGLP
            // 
            cmsGLP.ImageScalingSize = new Size(20, 20);
            cmsGLP.Items.AddRange(new ToolStripItem[] { tsmiDelete });
            cmsGLP.Name = "cmsGLP";
            cmsGLP.Size = new Size(127, 28);
            // 
            // tsmiDelete
            // 
            tsmiDelete.Name = "tsmiDelete";
            tsmiDelete.Size = new Size(126, 24);
            tsmiDelete.Text = "Delete";
            tsmiDelete.Click += new EventHandler(tsmiDelete_Click);
            // 
            // cbCtrl
            // 
            cbCtrl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbCtrl.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCtrl.FormattingEnabled = true;
            cbCtrl.Location = new Point(13, 350);
            cbCtrl.Margin = new Padding(4);
            cbCtrl.Name = "cbCtrl";
            cbCtrl.Size = new Size(208, 23);
            cbCtrl.TabIndex = 5;
            cbCtrl.SelectedIndexChanged += new EventHandler(cbCtrl_SelectedIndexChanged);
            // 
            // gbCtrl
            // 
            gbCtrl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbCtrl.Location = new Point(13, 382);
            gbCtrl.Margin = new Padding(4);
            gbCtrl.Name = "gbCtrl";
            gbCtrl.Padding = new Padding(4);
            gbCtrl.Size = new Size(697, 198);
            gbCtrl.TabIndex = 6;
            gbCtrl.TabStop = false;
            gbCtrl.Text = "groupBox1";
            // 
            // llbConnect
            // 
            llbConnect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            llbConnect.AutoSize = true;
            llbConnect.Location = new Point(343, 357);
            llbConnect.Name = "llbConnect";
            llbConnect.Size = new Size(63, 15);
            llbConnect.TabIndex = 7;
            llbConnect.TabStop = true;
            llbConnect.Text = "Connect";
            llbConnect.LinkClicked += new LinkLabelLinkClickedEventHandler(llbConnect_LinkClicked);
            // 
            // llbUpdate
            // 
            llbUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            llbUpdate.AutoSize = true;
            llbUpdate.Location = new Point(447, 358);
            llbUpdate.Name = "llbUpdate";
            llbUpdate.Size = new Size(55, 15);
            llbUpdate.TabIndex = 7;
            llbUpdate.TabStop = true;
            llbUpdate.Text = "Update";
            llbUpdate.LinkClicked += new LinkLabelLinkClickedEventHandler(llbUpdate_LinkClicked);
            // 
            // GLPUC
            // 
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(llbUpdate);
            Controls.Add(llbConnect);
            Controls.Add(gbCtrl);
            Controls.Add(tabControl1);
            Controls.Add(cbCtrl);
            Margin = new Padding(4);
            Name = "GLPUC";
            Size = new Size(725, 601);
            tabControl1.ResumeLayout(false);
            tpInstall.ResumeLayout(false);
            ((ISupportInitialize)dgvInstall).EndInit();
            tpMaintain.ResumeLayout(false);
            ((ISupportInitialize)dgvMaintain).EndInit();
            tpPerform.ResumeLayout(false);
            ((ISupportInitialize)dgvPerform).EndInit();
            cmsGLP.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
