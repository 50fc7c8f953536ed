/*
 * Edits the stored list of columns in a grid and lets the user pick one. On Load each stored
 * column is written into a row by ConvertToRow; add, copy-add and delete change only the grid. OK
 * converts the selected row with ConvertToData and exposes it as SelectedColumn. On FormClosing
 * every row is converted back and the whole list is written to the configuration, whatever the
 * dialog result. CellValidating keeps the numeric cells parseable so that ConvertToData can
 * succeed.
 */
using SzIDataService.Data;
using log4net;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SelbeRo.UserCtrls
{
    public partial class ColumnsSetDlg : Form
    {
        /// <summary>
        /// Set only by a successful OK click; null otherwise.
        /// </summary>
        private ColumnData selectedColumn;

        public ColumnData SelectedColumn
        {
            get { return selectedColumn; }
        }

        /// <summary>
        /// Only used to fill the grid; the saved list is rebuilt from the rows at closing.
        /// </summary>
        private List<ColumnData> columns;

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public ColumnsSetDlg()
        {            
            InitializeComponent();
            var ico = SysConfig.ConfigManage.GetINIConfigValue("app_ico");
            // The icon file name comes from the INI setting "app_ico" under the icon directory,
            // with a fixed icon path passed as fallback.
            var icoPath = (string)SzUtil.Util.ConvertParseValue(Constant.FILE_DIR_ICON + ico, Constant.IMAGE_ICON_VI, typeof(string));
            this.Icon = Icon.FromHandle(new Bitmap(icoPath).GetHicon());
            tsbtnAdd.Image = Image.FromFile(Constant.IMAGE_ICON_ADD);
            tsbtnAddCopy.Image = Image.FromFile(Constant.IMAGE_ICON_COPYADD);
            tsbtnDelete.Image = Image.FromFile(Constant.IMAGE_ICON_DELETE);

            this.Text = Lang.PS("色谱柱");

            clmSelect.HeaderText = Lang.PS("选择");
            clmName.HeaderText = Lang.PS("名称");
            clmModel.HeaderText = Lang.PS("型号");
            clmLength.HeaderText = Lang.PS("长度") + "[mm]";
            clmInradium.HeaderText = Lang.PS("内径") + "[mm]";
            clmFiller.HeaderText = Lang.PS("填充物");
            clmTemp.HeaderText = Lang.PS("温度") + "[℃]";
            clmAperture.HeaderText = Lang.PS("填料孔径") + "[mm]";
            clmParticalSize.HeaderText = Lang.PS("填料粒径") + "[um]";

            btnOk.Text = Lang.PS("确定");
            tsbtnAdd.Text = Lang.PS("添加");
            tsbtnAddCopy.Text = Lang.PS("复制添加");
            tsbtnDelete.Text = Lang.PS("删除");
        }

        private void ColumnsSetDlg_Load(object sender, EventArgs e)
        {
            try
            {
                columns = SysConfig.ConfigManage.GetColumns();

                // Cleared first so loading again does not duplicate rows.
                dgvColumn.Rows.Clear();
                for (int i = 0; i < columns.Count; i++)
                {
                    var rowIndex = dgvColumn.Rows.Add();
                    ConvertToRow(dgvColumn.Rows[rowIndex], columns[i]);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void tsbtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicks are ignored while a cell is in edit mode.
                if (dgvColumn.IsCurrentCellInEditMode)
                    return;

                var index = dgvColumn.Rows.Add();
                ColumnData data = new ColumnData();
                // A new row starts from the values Default sets on a fresh ColumnData.
                data.Default();
                ConvertToRow(dgvColumn.Rows[index], data);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAddCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvColumn.IsCurrentCellInEditMode)
                    return;

                // With full-row selection, exactly one selected row is required.
                if (dgvColumn.SelectedRows.Count != 1)
                    throw new Exception(Lang.PS("请选择一行"));

                var selRow = dgvColumn.SelectedRows[0];
                var index = dgvColumn.Rows.Add();
                // The copy goes through ConvertToData, so the source row's numeric cells must
                // parse.
                ConvertToRow(dgvColumn.Rows[index], ConvertToData(selRow));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void tsbtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvColumn.SelectedRows.Count != 1)
                    throw new Exception(Lang.PS("请选择一行"));

                // Removal affects only the grid; the configuration changes when the form closes.
                dgvColumn.Rows.Remove(dgvColumn.SelectedRows[0]);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvColumn.SelectedRows.Count != 1)
                    throw new Exception(Lang.PS("请选择一行"));

                // If the selected row's cells do not parse, the exception keeps the dialog open
                // with a message.
                selectedColumn = ConvertToData(dgvColumn.SelectedRows[0]);

                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The Select cell is not written here; dgvColumn_SelectionChanged keeps it up to date.
        /// </summary>
        private void ConvertToRow(DataGridViewRow row, ColumnData data)
        {
            row.Cells[clmName.Index].Value = data.Name;
            row.Cells[clmModel.Index].Value = data.Model;
            row.Cells[clmAperture.Index].Value = data.Aperture;
            row.Cells[clmFiller.Index].Value = data.Filler;
            row.Cells[clmInradium.Index].Value = data.Inradium;
            row.Cells[clmLength.Index].Value = data.Length;
            row.Cells[clmParticalSize.Index].Value = data.ParticalSize;
            row.Cells[clmTemp.Index].Value = data.Temp;
        }

        /// <summary>
        /// Numeric cells are concatenated with "" and parsed with the current culture, so an empty
        /// cell gives "" and throws; Length must be an integer, so "150" becomes 150 while "150.5"
        /// throws.
        /// </summary>
        private ColumnData ConvertToData(DataGridViewRow row)
        {
            ColumnData data = new ColumnData();
            data.Aperture = float.Parse(row.Cells[clmAperture.Index].Value + "");
            data.Filler = (string)row.Cells[clmFiller.Index].Value;
            data.Inradium = float.Parse(row.Cells[clmInradium.Index].Value + "");
            data.Length = int.Parse(row.Cells[clmLength.Index].Value + "");
            data.Model = (string)row.Cells[clmModel.Index].Value;
            data.Name = (string)row.Cells[clmName.Index].Value;
            data.ParticalSize = float.Parse(row.Cells[clmParticalSize.Index].Value + "");
            data.Temp = float.Parse(row.Cells[clmTemp.Index].Value + "");
            return data;
        }

        private void dgvColumn_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Validation parses the formatted text the user typed; Aperture, Inradium,
            // ParticalSize and Temp must be floats, Length an integer, and the other columns are
            // not checked.
            var value = e.FormattedValue.ToString();
            try
            {
                if (e.ColumnIndex == clmAperture.Index
                    || e.ColumnIndex == clmInradium.Index
                    || e.ColumnIndex == clmParticalSize.Index
                    || e.ColumnIndex == clmTemp.Index)
                {
                    float.Parse(value);
                }
                else if (e.ColumnIndex == clmLength.Index)
                {
                    int.Parse(value);
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps focus in the cell until the text parses, for example "abc" in
                // Temp.
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void ColumnsSetDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Every row is converted, so one row that fails to parse aborts the whole save
                // with a message; the close itself is not cancelled.
                List<ColumnData> result = new List<ColumnData>();
                for (int i = 0; i < dgvColumn.Rows.Count; i++)
                    result.Add(ConvertToData(dgvColumn.Rows[i]));
                SysConfig.ConfigManage.UpdateColumns(result);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void dgvColumn_SelectionChanged(object sender, EventArgs e)
        {
            // Rewrites the Select cell of every row on each change: the marker text goes on the
            // first selected row and all others are emptied.
            for (int i = 0; i < dgvColumn.Rows.Count; i++)
                dgvColumn.Rows[i].Cells[clmSelect.Index].Value = dgvColumn.SelectedRows.Count > 0 && dgvColumn.SelectedRows[0] == dgvColumn.Rows[i] ? Lang.PS("选中") : "";
        }
    }
}
