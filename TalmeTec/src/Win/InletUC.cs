/*
 * Shows one injection inlet's settings in editable controls and turns them back into
 * InletBaseData. ConvertToPage fills the controls from an InletCAPData (the single temperature
 * box) or an InletPSSData (the ramp table), with an option to route each change through Invoke.
 * ConvertToInletBaseData reads the controls back into a new object. It picks the class from the
 * inlet type that ctrls[0], as IUCGC_Clarus, reports for side "A" or "B". Grid and box event
 * handlers number the ramp steps and pass each typed value to that same ctrls[0] for checking.
 * When a check throws, the handler cancels the edit and shows the message.
 */
using log4net;
using TalmeTec.Data;
using SzIDataService.Data;
using SelbeRo.CtrlUC;
using SzUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TalmeTec.Win
{
    /// <summary>
    /// Panel for one injection inlet: a fixed temperature for a CAP inlet, or a ramp table of at
    /// most three steps for a PSSI inlet, plus a heater-off switch. Range checks go to the first
    /// entry of ctrls.
    /// </summary>
    public class InletUC : UserControl
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // 控件集合
        List<IUCCtrl> ctrls;

        private DataGridView dgvInletsInjRamp;
        private NumericUpDown nudInletsInjTemp;
        private Label lbInletsInjTemp;
        private ContextMenuStrip cmsInletRamp;
        private ToolStripMenuItem insertToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Grid columns in order No, Rate, Temp, Hold. RowValidating rejects a row with any null
        /// cell, including the read-only No column, so renumbering must fill No.
        /// </summary>
        private DataGridViewTextBoxColumn clmInletsInjNo;
        private DataGridViewTextBoxColumn clmInletsInjRate;
        private DataGridViewTextBoxColumn clmInletsInjTemp;
        private DataGridViewTextBoxColumn clmInletsInjHold;
        private CheckBox cboxInletOff;
        private IContainer components = null;

        /// <summary>
        /// Parameterless constructor leaves ctrls null, so validation, ConvertToInletBaseData and
        /// the rate, temp and hold checks would throw until the list constructor is used.
        /// </summary>
        public InletUC()
        {
            InitializeComponent();
        }

        // 构造
        public InletUC(List<IUCCtrl> ctrls)
        {
            InitializeComponent();

            // 初始化参数
            this.ctrls = ctrls;

            // These localized texts replace the English defaults set in InitializeComponent, so
            // they must come after that call.
            lbInletsInjTemp.Text = Lang.PS("温度") + "[℃]";
            cboxInletOff.Text = Lang.PS("加热器关闭");

            clmInletsInjHold.HeaderText = Lang.PS("保持") + "[min]";
            clmInletsInjRate.HeaderText = Lang.PS("速率") + "[℃/min]";
            clmInletsInjTemp.HeaderText = Lang.PS("温度") + "[℃]";
        }

        /// <summary>
        /// 转换成进样口界面
        /// </summary>
        public void ConvertToPage(InletBaseData data, bool invoke)
        {
            // 设置界面值
            if (invoke == true)
            {
                // Only the CAP and PSS data classes are handled; any other object, or null, leaves
                // every control as it was.
                if (data is InletCAPData)
                {
                    // Each control is changed inside its own blocking Invoke, which runs the
                    // delegate on the control's UI thread, so this branch is for callers on
                    // another thread.
                    InletCAPData inject = data as InletCAPData;

                    // 显示Temp
                    lbInletsInjTemp.Invoke(new EventHandler(delegate
                    {
                        lbInletsInjTemp.Visible = true;
                    }));
                    nudInletsInjTemp.Invoke(new EventHandler(delegate
                    {
                        nudInletsInjTemp.Visible = true;
                        // Parsing the float's text and assigning it throws if the value is outside
                        // the control's range of 0 to 999; the Invoke passes that exception back
                        // to the caller.
                        nudInletsInjTemp.Value = decimal.Parse(inject.Temp + "");
                    }));
                    cboxInletOff.Invoke(new EventHandler(delegate
                    {
                        cboxInletOff.Checked = inject.TempOff;
                    }));
                    // Hiding the ramp table also makes the Insert and Delete menu items return
                    // early.
                    dgvInletsInjRamp.Invoke(new EventHandler(delegate
                    {
                        dgvInletsInjRamp.Visible = false;
                    }));
                }
                else if (data is InletPSSData)
                {
                    InletPSSData inject = data as InletPSSData;

                    // 隐藏Temp
                    lbInletsInjTemp.Invoke(new EventHandler(delegate
                    {
                        lbInletsInjTemp.Visible = false;
                    }));
                    nudInletsInjTemp.Invoke(new EventHandler(delegate
                    {
                        nudInletsInjTemp.Visible = false;
                    }));
                    cboxInletOff.Invoke(new EventHandler(delegate
                    {
                        cboxInletOff.Checked = inject.TempOff;
                    }));

                    dgvInletsInjRamp.Invoke(new EventHandler(delegate
                    {
                        dgvInletsInjRamp.Visible = true;
                        // Rows are rebuilt from ProgList, which is shown as is, without the
                        // three-row limit that applies to user-added rows.
                        dgvInletsInjRamp.Rows.Clear();
                        // Each ProgList entry becomes one row, in list order.
                        for (int rowIndex = 0; rowIndex < inject.ProgList.Count; rowIndex++)
                        {
                            int index = dgvInletsInjRamp.Rows.Add();
                            // Step numbers start at 1, so ProgList[0] appears as step "1".
                            dgvInletsInjRamp.Rows[index].Cells[clmInletsInjNo.Index].Value = rowIndex + 1 + "";
                            // Rate, Temp and Hold are written as the object's own values;
                            // ConvertToInletBaseData later reads them back through
                            // Util.ConvertCellValue.
                            dgvInletsInjRamp.Rows[index].Cells[clmInletsInjRate.Index].Value = inject.ProgList[rowIndex].Rate;
                            dgvInletsInjRamp.Rows[index].Cells[clmInletsInjTemp.Index].Value = inject.ProgList[rowIndex].Temp;
                            dgvInletsInjRamp.Rows[index].Cells[clmInletsInjHold.Index].Value = inject.ProgList[rowIndex].Hold;
                        }
                    }));
                }
            }
            else   // 不需要使用Invoke方法
            {
                // Same mapping as the Invoke branch, for callers already on the UI thread.
                if (data is InletCAPData)
                {
                    InletCAPData inject = data as InletCAPData;

                    // 显示Temp
                    lbInletsInjTemp.Visible = nudInletsInjTemp.Visible = true;
                    // Same 0 to 999 limit as the Invoke branch: a value outside it throws straight
                    // to the caller.
                    nudInletsInjTemp.Value = decimal.Parse(inject.Temp + "");
                    cboxInletOff.Checked = inject.TempOff;

                    dgvInletsInjRamp.Visible = false;
                }
                else if (data is InletPSSData)
                {
                    InletPSSData inject = data as InletPSSData;

                    // 隐藏Temp
                    lbInletsInjTemp.Visible = nudInletsInjTemp.Visible = false;
                    cboxInletOff.Checked = inject.TempOff;

                    dgvInletsInjRamp.Visible = true;
                    // Clearing first means a repeated call replaces the steps rather than adding
                    // to them.
                    dgvInletsInjRamp.Rows.Clear();
                    for (int rowIndex = 0; rowIndex < inject.ProgList.Count; rowIndex++)
                    {
                        int index = dgvInletsInjRamp.Rows.Add();
                        dgvInletsInjRamp.Rows[index].Cells[clmInletsInjNo.Index].Value = rowIndex + 1 + "";
                        dgvInletsInjRamp.Rows[index].Cells[clmInletsInjRate.Index].Value = inject.ProgList[rowIndex].Rate;
                        dgvInletsInjRamp.Rows[index].Cells[clmInletsInjTemp.Index].Value = inject.ProgList[rowIndex].Temp;
                        dgvInletsInjRamp.Rows[index].Cells[clmInletsInjHold.Index].Value = inject.ProgList[rowIndex].Hold;
                    }
                }
            }
        }

        /// <summary>
        /// 将界面值转成进样口结构体
        /// </summary>
        public InletBaseData ConvertToInletBaseData(string AOrB)
        {
            // Stays null if AOrB is neither "A" nor "B", or if the reported type is neither "PSSI"
            // nor "CAP".
            InletBaseData inject = null;

            string type = null;
            // The type comes from ctrls[0] on every call, not from the data class last passed to
            // ConvertToPage.
            if (AOrB == "A") type = (ctrls[0] as IUCGC_Clarus).InletAType;
            else if (AOrB == "B") type = (ctrls[0] as IUCGC_Clarus).InletBType;

            if (type == "PSSI")
            {
                InletPSSData data = new InletPSSData();

                // Heater-off state is saved together with the values, which are still read even
                // though their controls are disabled.
                data.TempOff = cboxInletOff.Checked;
                List<ProgTemp> injRamp = new List<ProgTemp>();
                // Rows.Count includes the new-row placeholder, which the next line skips.
                for (int i = 0; i < dgvInletsInjRamp.Rows.Count; i++)
                {
                    // The new-row placeholder holds no step and is skipped.
                    if (dgvInletsInjRamp.Rows[i].IsNewRow) continue;

                    ProgTemp fp = new ProgTemp();
                    // Cell values are cast to float straight from the converter, so a blank cell
                    // that got past row validation would throw here.
                    fp.Rate = (float)Util.ConvertCellValue(dgvInletsInjRamp.Rows[i].Cells[clmInletsInjRate.Index], typeof(float));
                    fp.Temp = (float)Util.ConvertCellValue(dgvInletsInjRamp.Rows[i].Cells[clmInletsInjTemp.Index], typeof(float));
                    fp.Hold = (float)Util.ConvertCellValue(dgvInletsInjRamp.Rows[i].Cells[clmInletsInjHold.Index], typeof(float));
                    injRamp.Add(fp);
                }
                // An empty table gives an empty ProgList, not null.
                data.ProgList = injRamp;

                inject = data;
            }
            else if (type == "CAP")
            {
                InletCAPData data = new InletCAPData();
                data.TempOff = cboxInletOff.Checked;
                // The box holds a decimal from 0 to 999, cast to float here.
                data.Temp = (float)nudInletsInjTemp.Value;

                inject = data;
            }

            return inject;
        }

        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Errors are logged with their stack trace and shown in a message box instead of
            // leaving the click handler.
            try
            {
                // The menu is ignored while the table is hidden (CAP inlet) or disabled (heater
                // off).
                if (!dgvInletsInjRamp.Visible || !dgvInletsInjRamp.Enabled) return;

                // Nothing is inserted unless a row is selected; with FullRowSelect, clicking any
                // cell selects its row.
                if (dgvInletsInjRamp.SelectedRows.Count > 0)
                {
                    // Example: two steps plus the placeholder give Rows.Count 3, minus 1 is 2, so
                    // a third step may be inserted. With three steps the result is 3, and the
                    // message appears instead.
                    int index = dgvInletsInjRamp.SelectedRows[0].Index;
                    // Inserts a blank row above the selected one and renumbers. Nothing is inserted
                    // once three steps exist.
                    if (dgvInletsInjRamp.Rows.Count - (dgvInletsInjRamp.NewRowIndex >= 0 ? 1 : 0) >= 3)
                    {
                        MessageBox.Show(Lang.PS("不能超过{0}行", 3));
                        return;
                    }
                    // The new row has empty cells. Inserted at index 0, it becomes the first step,
                    // whose rate CellValidating then requires to be 0.
                    dgvInletsInjRamp.Rows.Insert(index, 1);

                    // Renumbering fills the No cells, including the new row's, which RowValidating
                    // needs to be non-null.
                    UpdateDgvRowNo(dgvInletsInjRamp, clmInletsInjNo);
                }
            }
            catch (Exception ex)
            {
                // 写日志信息
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as Insert: no deletes while the table is hidden or disabled.
                if (!dgvInletsInjRamp.Visible || !dgvInletsInjRamp.Enabled) return;

                // Row numbers are refreshed after every removal so that the No column stays 1..n.
                foreach (DataGridViewRow row in dgvInletsInjRamp.SelectedRows)
                {
                    // The placeholder and read-only rows are left in place.
                    if (!row.IsNewRow && !row.ReadOnly)
                    {
                        dgvInletsInjRamp.Rows.Remove(row);
                        UpdateDgvRowNo(dgvInletsInjRamp, clmInletsInjNo);
                    }
                }

                // The step now at the top is the starting temperature, so its rate is 0.
                if (dgvInletsInjRamp.Rows.Count > 0 && !dgvInletsInjRamp.Rows[0].IsNewRow)
                    dgvInletsInjRamp.Rows[0].Cells[clmInletsInjRate.Index].Value = 0f;
            }
            catch (Exception ex)
            {
                // 写日志信息
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        private void nudInlet_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Only the temperature box is checked here. Any exception from ValidateInletsTemp
                // counts as a rejected value.
                if (sender == nudInletsInjTemp)
                {
                    float injTemp = (float)nudInletsInjTemp.Value;
                    (ctrls[0] as IUCGC_Clarus).ValidateInletsTemp(injTemp);
                }
            }
            catch (Exception ex)
            {
                // Cancelling keeps focus in the box until the controller accepts the temperature.
                e.Cancel = true;

                // 写日志信息
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Disabling the table also makes the Insert and Delete menu items return early, because
        /// they check Enabled.
        /// </summary>
        private void cboxInletOff_CheckedChanged(object sender, EventArgs e)
        {
            // Heater off locks both the fixed temperature and the ramp table; turning it back on
            // unlocks both.
            nudInletsInjTemp.Enabled = dgvInletsInjRamp.Enabled = !cboxInletOff.Checked;
        }

        /// <summary>
        /// Example: with three steps, Rows.Count is 4 and the placeholder is at index 3, so typing
        /// into it is cancelled. With two steps the count is 3 and editing goes on.
        /// </summary>
        private void dgvInletsInjRamp_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing the placeholder row is refused once three steps exist.
            if (e.RowIndex == dgvInletsInjRamp.NewRowIndex && dgvInletsInjRamp.Rows.Count > 3)
            {
                e.Cancel = true;
                MessageBox.Show(Lang.PS("不能超过{0}行", 3));
            }
        }

        private void dgvInletsInjRamp_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Rows.Count includes the new-row placeholder, so more than 4 means a fourth real
                // step. Example: 3 steps plus placeholder is 4, which is allowed; adding one more
                // gives 5, and the row at index 3 is removed.
                if (dgvInletsInjRamp.Rows.Count > (3 + 1))
                {
                    // Index 3 is the fourth real row, the one just created from the placeholder.
                    dgvInletsInjRamp.Rows.RemoveAt(3);
                    MessageBox.Show(Lang.PS("不能超过{0}行", 3));
                }

                // Renumbering gives the added row its No value, so RowValidating accepts it.
                UpdateDgvRowNo(dgvInletsInjRamp, clmInletsInjNo);
            }
            catch (Exception ex)
            {
                // 写日志信息
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Numbers real rows 1..n by position and leaves the placeholder blank.
        /// </summary>
        private void UpdateDgvRowNo(DataGridView dgv, DataGridViewTextBoxColumn clm)
        {
            // Example: real rows at positions 0, 1 and 2 get the strings "1", "2" and "3"; the
            // placeholder, always last, is skipped.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].IsNewRow) continue;
                dgv.Rows[i].Cells[clm.Index].Value = (i + 1) + "";
            }
        }

        private void dgvInletsInjRamp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Edits in the placeholder row are not checked until it becomes a real row.
            if (dgvInletsInjRamp.Rows[e.RowIndex].IsNewRow) return;

            // The No column gets an empty label, so its text, such as "1", goes through
            // float.Parse with no range check.
            string clmHeaderTxt = e.ColumnIndex == clmInletsInjRate.Index ? Lang.PS("速率") : e.ColumnIndex == clmInletsInjTemp.Index ? Lang.PS("温度") : e.ColumnIndex == clmInletsInjHold.Index ? Lang.PS("时长") : "";

            try
            {
                string value = (string)e.FormattedValue;

                log.Debug(clmHeaderTxt + ":" + value);

                // Non-numeric text throws here and is reported as an error for the column, so the
                // cell keeps focus.
                float f = float.Parse(value);
                // Example: typing 5 as the rate in row 0 is rejected, while 5 in row 1 goes to
                // ValidateInjRate.
                if (e.ColumnIndex == clmInletsInjRate.Index)
                {
                    // The first step must have rate 0, since it is the starting temperature. Only
                    // later steps have their rate range-checked.
                    if (e.RowIndex == 0 &&
                        f != 0)
                    {
                        throw new Exception(Lang.PS("当前速率必须为{0}", 0));
                    }

                    if (e.RowIndex > 0) (ctrls[0] as IUCGC_Clarus).ValidateInjRate(f);
                }
                else if (e.ColumnIndex == clmInletsInjTemp.Index)
                {
                    (ctrls[0] as IUCGC_Clarus).ValidateInjTemp(f);
                }
                else if (e.ColumnIndex == clmInletsInjHold.Index)
                {
                    (ctrls[0] as IUCGC_Clarus).ValidateInjHold(f);
                }
            }
            catch (Exception ex)
            {
                // 写日志信息
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(clmHeaderTxt + Lang.PS("错误") + ":" + ex.Message);

                // Cancelling keeps the cell in edit mode with the rejected text until a valid
                // value is entered or the edit is abandoned.
                e.Cancel = true;
            }
        }

        private void dgvInletsInjRamp_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The placeholder is skipped because its cells are empty until the user types into it.
            if (dgvInletsInjRamp.Rows[e.RowIndex].IsNewRow) return;

            try
            {
                // Every cell, including No, must be filled before focus can leave the row.
                // Unchecked cells stay null.
                for (int i = 0; i < dgvInletsInjRamp.Rows[e.RowIndex].Cells.Count; i++)
                {
                    // Checks the committed Value of each cell. Rate, Temp and Hold are never
                    // filled automatically, so the user must enter all three.
                    object value = dgvInletsInjRamp.Rows[e.RowIndex].Cells[i].Value;
                    if (value == null)
                        throw new Exception(Lang.PS("该行不能有空"));
                }
            }
            catch (Exception ex)
            {
                // 写日志信息
                log.Error(ex.Message);
                log.Error(ex.StackTrace);

                MessageBox.Show(ex.Message);

                // Cancelling keeps the current row selected until its empty cells are filled.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the context menu, which was created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and its four columns, the Insert/Delete context menu, the temperature
        /// box limited to 0 to 999, and the heater-off checkbox. It also wires every event handler
        /// in this class, so it must run before the constructor sets localized texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.dgvInletsInjRamp = new DataGridView();
            this.clmInletsInjNo = new DataGridViewTextBoxColumn();
            this.clmInletsInjRate = new DataGridViewTextBoxColumn();
            this.clmInletsInjTemp = new DataGridViewTextBoxColumn();
            this.clmInletsInjHold = new DataGridViewTextBoxColumn();
            this.cmsInletRamp = new ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.nudInletsInjTemp = new NumericUpDown();
            this.lbInletsInjTemp = new Label();
            this.cboxInletOff = new CheckBox();
            ((ISupportInitialize)(this.dgvInletsInjRamp)).BeginInit();
            this.cmsInletRamp.SuspendLayout();
            ((ISupportInitialize)(this.nudInletsInjTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvInletsInjRamp
            // 
            this.dgvInletsInjRamp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvInletsInjRamp.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvInletsInjRamp.BackgroundColor = SystemColors.Control;
            this.dgvInletsInjRamp.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInletsInjRamp.Columns.AddRange(new DataGridViewColumn[] {
                this.clmInletsInjNo,
                this.clmInletsInjRate,
                this.clmInletsInjTemp,
                this.clmInletsInjHold});
            this.dgvInletsInjRamp.ContextMenuStrip = this.cmsInletRamp;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = Color.FromArgb(192, 255, 192);
            cellStyle.SelectionForeColor = SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvInletsInjRamp.DefaultCellStyle = cellStyle;
            this.dgvInletsInjRamp.Location = new Point(5, 78);
            this.dgvInletsInjRamp.Margin = new Padding(3, 2, 3, 2);
            this.dgvInletsInjRamp.Name = "dgvInletsInjRamp";
            this.dgvInletsInjRamp.RowHeadersVisible = false;
            this.dgvInletsInjRamp.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvInletsInjRamp.RowTemplate.Height = 27;
            this.dgvInletsInjRamp.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvInletsInjRamp.Size = new Size(372, 214);
            this.dgvInletsInjRamp.TabIndex = 11;
            this.dgvInletsInjRamp.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvInletsInjRamp_CellBeginEdit);
            this.dgvInletsInjRamp.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvInletsInjRamp_CellValidating);
            this.dgvInletsInjRamp.RowValidating += new DataGridViewCellCancelEventHandler(this.dgvInletsInjRamp_RowValidating);
            this.dgvInletsInjRamp.UserAddedRow += new DataGridViewRowEventHandler(this.dgvInletsInjRamp_UserAddedRow);
            // 
            // clmInletsInjNo
            // 
            this.clmInletsInjNo.FillWeight = 30F;
            this.clmInletsInjNo.HeaderText = "No";
            this.clmInletsInjNo.Name = "clmInletsInjNo";
            this.clmInletsInjNo.ReadOnly = true;
            // 
            // clmInletsInjRate
            // 
            this.clmInletsInjRate.HeaderText = "Rate";
            this.clmInletsInjRate.Name = "clmInletsInjRate";
            // 
            // clmInletsInjTemp
            // 
            this.clmInletsInjTemp.HeaderText = "Temp";
            this.clmInletsInjTemp.Name = "clmInletsInjTemp";
            // 
            // clmInletsInjHold
            // 
            this.clmInletsInjHold.HeaderText = "Hold";
            this.clmInletsInjHold.Name = "clmInletsInjHold";
            // 
            // cmsInletRamp
            // 
            this.cmsInletRamp.ImageScalingSize = new Size(20, 20);
            this.cmsInletRamp.Items.AddRange(new ToolStripItem[] {
                this.insertToolStripMenuItem,
                this.deleteToolStripMenuItem});
            this.cmsInletRamp.Name = "cmsRamp";
            this.cmsInletRamp.Size = new Size(127, 52);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new Size(126, 24);
            this.insertToolStripMenuItem.Text = "Insert";
            this.insertToolStripMenuItem.Click += new EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(126, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // nudInletsInjTemp
            // 
            this.nudInletsInjTemp.Location = new Point(203, 29);
            this.nudInletsInjTemp.Margin = new Padding(3, 2, 3, 2);
            this.nudInletsInjTemp.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.nudInletsInjTemp.Name = "nudInletsInjTemp";
            this.nudInletsInjTemp.Size = new Size(92, 25);
            this.nudInletsInjTemp.TabIndex = 10;
            this.nudInletsInjTemp.Validating += new CancelEventHandler(this.nudInlet_Validating);
            // 
            // lbInletsInjTemp
            // 
            this.lbInletsInjTemp.AutoSize = true;
            this.lbInletsInjTemp.Location = new Point(128, 32);
            this.lbInletsInjTemp.Name = "lbInletsInjTemp";
            this.lbInletsInjTemp.Size = new Size(39, 15);
            this.lbInletsInjTemp.TabIndex = 7;
            this.lbInletsInjTemp.Text = "Temp";
            // 
            // cboxInletOff
            // 
            this.cboxInletOff.AutoSize = true;
            this.cboxInletOff.Location = new Point(5, 30);
            this.cboxInletOff.Margin = new Padding(3, 2, 3, 2);
            this.cboxInletOff.Name = "cboxInletOff";
            this.cboxInletOff.Size = new Size(53, 19);
            this.cboxInletOff.TabIndex = 12;
            this.cboxInletOff.Text = "Off";
            this.cboxInletOff.UseVisualStyleBackColor = true;
            this.cboxInletOff.CheckedChanged += new EventHandler(this.cboxInletOff_CheckedChanged);
            // 
            // InletUC
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cboxInletOff);
            this.Controls.Add(this.dgvInletsInjRamp);
            this.Controls.Add(this.nudInletsInjTemp);
            this.Controls.Add(this.lbInletsInjTemp);
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "InletUC";
            this.Size = new Size(380, 341);
            ((ISupportInitialize)(this.dgvInletsInjRamp)).EndInit();
            this.cmsInletRamp.ResumeLayout(false);
            ((ISupportInitialize)(this.nudInletsInjTemp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
