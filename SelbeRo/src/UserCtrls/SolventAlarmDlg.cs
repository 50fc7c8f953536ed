/*
 * Edits the solvent amounts and the low-solvent alarm settings for one instrument. The constructor
 * fetches the alarm info from insManage and sets the captions. Load fills the grid from
 * info.Solvents and enables the alarm and reset controls only while no pump is running. Cell
 * validation rejects bad amounts and the validated handler rounds them to one decimal. OK copies
 * the grid back into info and saves three instrument settings through ConfigManage, while Reset
 * clears the used amount on every pump.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SelbeRo.UserCtrls
{
    public class SolventAlarmDlg : Form
    {
        /// <summary>
        /// Logger for this dialog; every caught exception logs its message and stack trace here
        /// before the message box is shown.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Manage.InstruManage insManage;
        /// <summary>
        /// Fetched once in the constructor, read by Load and the validator, and written by
        /// btnOk_Click before it is saved.
        /// </summary>
        private Manage.SolventAlarmInfo info;

        private DataGridView dgvSv;
        private CheckBox cboxAlarm;
        private Label lbRemain;
        private NumericUpDown nudRemain;
        private Button btnOk;
        private DataGridViewTextBoxColumn clmName;
        private DataGridViewTextBoxColumn clmAmount;
        private Label lbInfo;
        private Button btnReset;
        private IContainer components = null;

        /// <summary>
        /// Leaves insManage and info null, so Load throws inside its try block and only shows the
        /// error message.
        /// </summary>
        public SolventAlarmDlg()
        {
            InitializeComponent();
        }

        public SolventAlarmDlg(Manage.InstruManage insManage)
        {
            InitializeComponent();
            this.insManage = insManage;
            info = insManage.GetSolventAlarmInfo();

            this.Text = SzUtil.Lang.PS("溶剂警报");
            clmAmount.HeaderText = SzUtil.Lang.PS("溶剂量") + "[ml]";
            clmName.HeaderText = SzUtil.Lang.PS("名称");
            btnOk.Text = SzUtil.Lang.PS("确定");
            lbRemain.Text = SzUtil.Lang.PS("溶剂警报值") + "[ml]:";
            cboxAlarm.Text = SzUtil.Lang.PS("警报");
            lbInfo.Text = SzUtil.Lang.PS("请在停止泵后设置");
            btnReset.Text = SzUtil.Lang.PS("重置溶剂已使用量");
        }

        private void SolventAlarmDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // Find returns null only when no pump has a nonzero PumpStatus, which includes an
                // empty pump list; any running pump disables both controls.
                btnReset.Enabled = cboxAlarm.Enabled = insManage.Pumps.Find(u => u.PumpStatus != 0) == null;

                dgvSv.Rows.Clear();
                // Row i matches info.Solvents[i]; btnOk_Click and the validator depend on this
                // match.
                for (int i = 0; i < info.Solvents.Count; i++)
                {
                    dgvSv.Rows.Add();
                    dgvSv.Rows[i].Cells[clmName.Index].Value = info.Solvents[i].Name;
                    dgvSv.Rows[i].Cells[clmAmount.Index].Value = info.Solvents[i].Amount;
                }

                // Goes through a string to reach decimal; a value outside nudRemain's 0–1000 range
                // throws and is reported by the catch below.
                nudRemain.Value = decimal.Parse(info.SolventAlarmAmount + "");
                // Setting Checked fires cboxAlarm_CheckedChanged, which looks only at Checked; the
                // following line must run after it so that a disabled checkbox also disables
                // nudRemain.
                cboxAlarm.Checked = info.SolventAlarm;
                //控制输入框的状态
                nudRemain.Enabled = cboxAlarm.Enabled && cboxAlarm.Checked;
            }
            catch (Exception x)
            {
                log.Error(x.Message);
                log.Error(x.StackTrace);
                MessageBox.Show(x.Message);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                //保存溶剂量
                for (int i = 0; i < dgvSv.Rows.Count; i++)
                {
                    // AllowUserToAddRows is false, so the row count equals info.Solvents.Count and
                    // each index is valid.
                    info.Solvents[i].Amount = float.Parse(dgvSv.Rows[i].Cells[clmAmount.Index].Value.ToString());
                }

                //保存报警设置
                info.SolventAlarm = cboxAlarm.Checked;
                info.SolventAlarmAmount = (float)nudRemain.Value;

                //保存设置值
                string strAmount = (info.Solvents.Count > 0 ? info.Solvents[0].Amount + "" : "");
                // Joins the amounts with commas, for example 100 and 250.5 become "100,250.5";
                // with no solvents the string stays empty.
                for (int i = 1; i < info.Solvents.Count; i++)
                {
                    float f = info.Solvents[i].Amount;
                    strAmount += ("," + f);
                }

                // All three settings are keyed by the instrument Id.
                SysConfig.ConfigManage.UpdateInstruSet(insManage.Instru.Id,
                    "solventalarm_alarm", info.SolventAlarm + "");
                SysConfig.ConfigManage.UpdateInstruSet(insManage.Instru.Id,
                   "solventalarm_amount", strAmount);
                SysConfig.ConfigManage.UpdateInstruSet(insManage.Instru.Id,
                  "solventalarm_alarmamount", "" + info.SolventAlarmAmount);

                // Setting DialogResult closes the modal dialog; after an exception it stays open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception x)
            {
                log.Error(x.Message);
                log.Error(x.StackTrace);
                MessageBox.Show(x.Message);
            }
        }

        private void dgvSv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == clmAmount.Index)
                {
                    // Parses the input and rounds it to one decimal through the N1 format, so
                    // "12.34" becomes 12.3; text that is not a number throws and is caught below.
                    float val = float.Parse(float.Parse(e.FormattedValue + "").ToString("N1"));
                    if (val < 0) throw new Exception(SzUtil.Lang.PS("溶剂量必须{0}", "> 0 ml"));

                    // For example, Amount 500 and UsedAmount 120 leave 380, so while a pump is
                    // running an entry of 300 is rejected.
                    float remain = info.Solvents[e.RowIndex].Amount - info.Solvents[e.RowIndex].UsedAmount;

                    if (!cboxAlarm.Enabled && val < remain)
                        throw new Exception(SzUtil.Lang.PS("溶剂量必须大于剩余溶剂量 {0}", remain + " ml"));
                }
            }
            catch (Exception x)
            {
                // Cancelling keeps the user in the cell until the value passes.
                e.Cancel = true;
                log.Error(x.Message);
                log.Error(x.StackTrace);
                MessageBox.Show(x.Message);
            }
        }

        private void dgvSv_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == clmAmount.Index)
            {
                // Rounds the committed value to one decimal, matching the check in CellValidating.
                float val = float.Parse(dgvSv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value + "");
                dgvSv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                    float.Parse(val.ToString("N1"));
            }
        }

        private void cboxAlarm_CheckedChanged(object sender, EventArgs e)
        {
            // Called by the user and also by Load when it sets Checked.
            nudRemain.Enabled = cboxAlarm.Checked;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < insManage.Pumps.Count; i++)
            {
                // Only the pumps are reset; the grid and info keep their current values.
                insManage.Pumps[i].ResetSolvUsedAmount();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: no user-added rows, a read-only Name column, nudRemain from 0 to 1000
        /// with one decimal, and the event handlers wired up.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.dgvSv = new DataGridView();
            this.clmName = new DataGridViewTextBoxColumn();
            this.clmAmount = new DataGridViewTextBoxColumn();
            this.cboxAlarm = new CheckBox();
            this.lbRemain = new Label();
            this.nudRemain = new NumericUpDown();
            this.btnOk = new Button();
            this.lbInfo = new Label();
            this.btnReset = new Button();
            ((ISupportInitialize)(this.dgvSv)).BeginInit();
            ((ISupportInitialize)(this.nudRemain)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSv
            // 
            this.dgvSv.AllowUserToAddRows = false;
            this.dgvSv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSv.BackgroundColor = SystemColors.Control;
            this.dgvSv.BorderStyle = BorderStyle.None;
            this.dgvSv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSv.Columns.AddRange(new DataGridViewColumn[] {
            this.clmName,
            this.clmAmount});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgvSv.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSv.Location = new Point(12, 12);
            this.dgvSv.Name = "dgvSv";
            this.dgvSv.RowTemplate.Height = 23;
            this.dgvSv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSv.Size = new Size(201, 175);
            this.dgvSv.TabIndex = 0;
            this.dgvSv.CellValidated += new DataGridViewCellEventHandler(this.dgvSv_CellValidated);
            this.dgvSv.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvSv_CellValidating);
            // 
            // clmName
            // 
            this.clmName.HeaderText = "Name";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            // 
            // clmAmount
            // 
            this.clmAmount.HeaderText = "Amount";
            this.clmAmount.Name = "clmAmount";
            // 
            // cboxAlarm
            // 
            this.cboxAlarm.AutoSize = true;
            this.cboxAlarm.Location = new Point(221, 12);
            this.cboxAlarm.Name = "cboxAlarm";
            this.cboxAlarm.Size = new Size(54, 16);
            this.cboxAlarm.TabIndex = 1;
            this.cboxAlarm.Text = "Alarm";
            this.cboxAlarm.UseVisualStyleBackColor = true;
            this.cboxAlarm.CheckedChanged += new EventHandler(this.cboxAlarm_CheckedChanged);
            // 
            // lbRemain
            // 
            this.lbRemain.AutoSize = true;
            this.lbRemain.Location = new Point(219, 97);
            this.lbRemain.Name = "lbRemain";
            this.lbRemain.Size = new Size(41, 12);
            this.lbRemain.TabIndex = 2;
            this.lbRemain.Text = "Remain";
            // 
            // nudRemain
            // 
            this.nudRemain.DecimalPlaces = 1;
            this.nudRemain.Location = new Point(221, 122);
            this.nudRemain.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRemain.Name = "nudRemain";
            this.nudRemain.Size = new Size(69, 21);
            this.nudRemain.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(143, 206);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new Point(221, 31);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new Size(136, 51);
            this.lbInfo.TabIndex = 5;
            this.lbInfo.Text = "label1";
            // 
            // btnReset
            // 
            this.btnReset.Location = new Point(219, 164);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(114, 23);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // SolventAlarmDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 241);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.nudRemain);
            this.Controls.Add(this.lbRemain);
            this.Controls.Add(this.cboxAlarm);
            this.Controls.Add(this.dgvSv);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolventAlarmDlg";
            this.Text = "SolventAlarmDlg";
            this.Load += new EventHandler(this.SolventAlarmDlg_Load);
            ((ISupportInitialize)(this.dgvSv)).EndInit();
            ((ISupportInitialize)(this.nudRemain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
