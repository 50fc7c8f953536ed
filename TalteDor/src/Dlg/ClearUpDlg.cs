/*
 * A dialog that finds the project methods that MainForm.ProjectManage reports as deleted and
 * clears them up on request. Scan fills deletedProjectMethodList and shows one summary grid row
 * with the count. Clear Up reads each row's tick into checkList, hands the list and
 * winInstruManage to ClearUpProjectMethods, then asks again and shows the count that remains. The
 * select-all box writes its state into every tick cell. Each handler logs any exception and shows
 * its message.
 */
using log4net;
using CyroDor;
using CyroDor.Win;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalteDor.Dlg
{
    public class ClearUpDlg : Form
    {
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Snapshot of the tick cells taken by ConvertToData, one per row; only index 0 is read.
        /// </summary>
        private bool[] checkList;
        /// <summary>
        /// Null until the first scan, so Clear Up does nothing before Scan has run.
        /// </summary>
        private List<WinProjectMethod> deletedProjectMethodList;
        /// <summary>
        /// Handed on to ClearUpProjectMethods; the parameterless constructor leaves it null.
        /// </summary>
        private IWinInstruManage winInstruManage;

        private System.ComponentModel.IContainer components;
        private Label lbInfo;
        private Button btnScan;
        private Button btnClearUp;
        private DataGridView dgvMethod;
        private CheckBox cbkCheck;
        private DataGridViewCheckBoxColumn clmCheck;
        private DataGridViewTextBoxColumn clmName;
        private DataGridViewTextBoxColumn clmComment;

        public ClearUpDlg()
        {
            InitializeComponent();
        }
        public ClearUpDlg(IWinInstruManage winInstruManage)
        {
            InitializeComponent();
            this.winInstruManage = winInstruManage;
            lbInfo.Text = Lang.PS("将清理无效的方法文件，请确认在文件没有丢失的情况下进行清理");
            this.Text = Lang.PS("方法清理");
            btnClearUp.Text = Lang.PS("清理");
            btnScan.Text = Lang.PS("扫描");
            clmName.HeaderText = Lang.PS("名称");
            clmComment.HeaderText = Lang.PS("备注");
            cbkCheck.Text = Lang.PS("全选");
        }

        private void ConvertToData()
        {
            // The bool cast holds because rows are added with true and the select-all box writes a
            // bool.
            checkList = new bool[dgvMethod.Rows.Count];
            for (int i = 0; i < dgvMethod.Rows.Count; i++)
            {
                checkList[i] = (bool)dgvMethod.Rows[i].Cells[clmCheck.Index].Value;
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first keeps the grid at exactly one row, however often Scan is pressed.
                dgvMethod.Rows.Clear();
                deletedProjectMethodList = MainForm.ProjectManage.GetDeletedProjectMethods();
                dgvMethod.Rows.Add(new object[] {
                true, Lang.PS("已删除方法文件"), Lang.PS("数量") + ":" + deletedProjectMethodList.Count });
                // Setting Checked raises CheckedChanged when the value changes, which ticks every
                // row.
                cbkCheck.Checked = true;
                // A count of 0 disables Clear Up, and 3 enables it.
                btnClearUp.Enabled = deletedProjectMethodList.Count > 0;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void btnClearUp_Click(object sender, EventArgs e)
        {
            try
            {
                ConvertToData();
                // Returns silently when no scan has run, nothing was found, or the summary row is
                // unticked.
                if (deletedProjectMethodList == null || deletedProjectMethodList.Count == 0
                    || checkList == null || checkList.Length == 0 || !checkList[0])
                { return; }
                MainForm.ProjectManage.ClearUpProjectMethods(deletedProjectMethodList, winInstruManage);
                // Asking again makes the count show what is left after the clear-up, not the old
                // figure.
                deletedProjectMethodList = MainForm.ProjectManage.GetDeletedProjectMethods();
                dgvMethod.Rows[0].Cells[clmComment.Index].Value =
                    Lang.PS("数量") + ":" + deletedProjectMethodList.Count();
                btnClearUp.Enabled = deletedProjectMethodList.Count > 0;
                System.Windows.Forms.MessageBox.Show(Lang.PS("清理结束"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void cbkCheck_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < dgvMethod.Rows.Count; i++)
                {
                    dgvMethod.Rows[i].Cells[clmCheck.Index].Value = cbkCheck.Checked;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clear Up is left enabled here, so it can be clicked before any scan, and the null check
        /// in its handler covers that.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbInfo = new System.Windows.Forms.Label();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnClearUp = new System.Windows.Forms.Button();
            this.dgvMethod = new System.Windows.Forms.DataGridView();
            this.clmCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbkCheck = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMethod)).BeginInit();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Location = new System.Drawing.Point(36, 26);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(211, 50);
            this.lbInfo.TabIndex = 0;
            this.lbInfo.Text = "Info";
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(266, 26);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(96, 33);
            this.btnScan.TabIndex = 1;
            this.btnScan.Text = "Scan";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnClearUp
            // 
            this.btnClearUp.Location = new System.Drawing.Point(380, 26);
            this.btnClearUp.Name = "btnClearUp";
            this.btnClearUp.Size = new System.Drawing.Size(96, 33);
            this.btnClearUp.TabIndex = 1;
            this.btnClearUp.Text = "ClearUp";
            this.btnClearUp.UseVisualStyleBackColor = true;
            this.btnClearUp.Click += new System.EventHandler(this.btnClearUp_Click);
            // 
            // dgvMethod
            // 
            this.dgvMethod.AllowUserToAddRows = false;
            this.dgvMethod.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMethod.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMethod.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMethod.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCheck,
            this.clmName,
            this.clmComment});
            this.dgvMethod.Location = new System.Drawing.Point(36, 88);
            this.dgvMethod.Name = "dgvMethod";
            this.dgvMethod.RowHeadersVisible = false;
            this.dgvMethod.RowTemplate.Height = 27;
            this.dgvMethod.Size = new System.Drawing.Size(440, 194);
            this.dgvMethod.TabIndex = 2;
            // 
            // clmCheck
            // 
            this.clmCheck.FillWeight = 20F;
            this.clmCheck.HeaderText = "";
            this.clmCheck.Name = "clmCheck";
            // 
            // clmName
            // 
            this.clmName.HeaderText = "Name";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            // 
            // clmComment
            // 
            this.clmComment.HeaderText = "Comment";
            this.clmComment.Name = "clmComment";
            this.clmComment.ReadOnly = true;
            // 
            // cbkCheck
            // 
            this.cbkCheck.AutoSize = true;
            this.cbkCheck.Location = new System.Drawing.Point(36, 288);
            this.cbkCheck.Name = "cbkCheck";
            this.cbkCheck.Size = new System.Drawing.Size(69, 19);
            this.cbkCheck.TabIndex = 3;
            this.cbkCheck.Text = "Check";
            this.cbkCheck.UseVisualStyleBackColor = true;
            this.cbkCheck.CheckedChanged += new System.EventHandler(this.cbkCheck_CheckedChanged);
            // 
            // ClearUpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 319);
            this.Controls.Add(this.cbkCheck);
            this.Controls.Add(this.dgvMethod);
            this.Controls.Add(this.btnClearUp);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.lbInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ClearUpDlg";
            this.Text = "ClearUpDlg";
            ((System.ComponentModel.ISupportInitialize)(this.dgvMethod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
