/*
 * A dock panel that shows one selected control's key/value entries in a read-only two-column grid
 * and refreshes them once a second. The constructor fills the drop-down with control names from
 * the window's IWinInfoDC and selects the first. That selection runs the change handler, which
 * stores the control in a shared field, starts the timer, shows the log and detail buttons as
 * needed, and builds the rows. On each tick the timer compares the control's entries with the
 * grid. If the count differs it rebuilds the grid through ConvertToPage; otherwise it updates
 * cells in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyroDor;
using TalteDor.Dlg;

namespace TalteDor.DC
{
    public class InfoDC : BaseDC
    {
        /// <summary>
        /// The control picked in the drop-down, set by the selection handler and read by the timer
        /// and both toolbar buttons.
        /// </summary>
        private WinCtrl ctrl;
        /// <summary>
        /// Kept so a later click on the log button can close the previous dialog before opening a
        /// new one.
        /// </summary>
        private InfoLogDlg dlg;

        public InfoDC(IWinDC winDC, InstruForm instruForm)
            : base(winDC, instruForm)
        {
            InitializeComponent();

            this.tsbtnLog.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_LOG);
            this.tsbtnViewDetail.Image = Image.FromFile(SzUtil.Constant.IMAGE_ICON_VIEW_DETAIL);
            // Setting SelectedIndex on the first pass raises the selection handler, so the grid is
            // filled as soon as the panel is built. If Ctrls is empty, nothing is selected and the
            // timer stays off.
            foreach (WinCtrl ctrl in (winDC as IWinInfoDC).Ctrls)
            {
                tscbFilter.Items.Add(ctrl.Name);
                tscbFilter.SelectedIndex = 0;
            }
        }

        private void tscbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctrl = (winDC as IWinInfoDC).Ctrls[tscbFilter.SelectedIndex];
            timer1.Enabled = (ctrl != null);
            tsbtnLog.Visible = ctrl.InfoLog != null;

            tsbtnViewDetail.Visible = ctrl.ViewDetailForm != null;

            List<DictionaryEntry> info = (List<DictionaryEntry>)ctrl.Info;
            this.dgvInfo.Rows.Clear();
            foreach (DictionaryEntry de in info)
            {
                int index = dgvInfo.Rows.Add();
                // The key goes into the cell Tag so the timer can spot when the entry at this
                // position changes. A null key marks a message row, shown as red text in the key
                // column with an empty value column.
                dgvInfo.Rows[index].Cells[0].Tag = de.Key;

                if (de.Key == null)
                {
                    dgvInfo.Rows[index].Cells[0].Value = de.Value;
                    dgvInfo.Rows[index].Cells[0].Style.ForeColor = Color.Red;
                }
                else
                {
                    dgvInfo.Rows[index].Cells[0].Value = de.Key;
                    dgvInfo.Rows[index].Cells[1].Value = de.Value;
                }
            }
        }

        private void InfoDC_SizeChanged(object sender, EventArgs e)
        {
            // Keeps a 20 px margin each side and 50 px less height, e.g. a 300x200 panel gets a
            // 260x150 grid at x = 20.
            this.dgvInfo.Size = new Size(this.Width - 40, this.Height - 50);
            this.dgvInfo.Location = new Point(20, this.dgvInfo.Location.Y);
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ctrl == null)
                    return;
                List<DictionaryEntry> info = (List<DictionaryEntry>)ctrl.Info;

                // If the control now reports 5 entries and the grid has 4 rows, the grid is
                // rebuilt and in-place updating resumes on the next tick.
                if (info.Count != this.dgvInfo.Rows.Count)
                {
                    ConvertToPage();
                    return;
                }
                for (int i = 0; i < this.dgvInfo.Rows.Count; i++)
                {
                    // Message rows keep the text they were built with and are not refreshed.
                    if (this.dgvInfo.Rows[i].Cells[0].Tag == null)
                        continue;
                    // Both sides are typed object, so this compares references, and an equal key
                    // held in a different instance still rewrites the whole row.
                    if (this.dgvInfo.Rows[i].Cells[0].Tag != info[i].Key)
                    {
                        this.dgvInfo.Rows[i].Cells[0].Tag = info[i].Key;
                        this.dgvInfo.Rows[i].Cells[0].Value = info[i].Key;
                        this.dgvInfo.Rows[i].Cells[1].Value = info[i].Value;
                    }
                    else
                        this.dgvInfo.Rows[i].Cells[1].Value = info[i].Value;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the timer keeps ticking and retries a second later.
                log.Error("Info.Count=" + ctrl.Info.Count + ",Rows.Count=" + dgvInfo.Rows.Count + ":"
                    + ex.Message);
                log.Error(ex.StackTrace);
            }

        }

        private void tsbtnLog_Click(object sender, EventArgs e)
        {
            if (dlg != null && dlg.Visible)
                dlg.Close();
            dlg = new InfoLogDlg(ctrl);
            dlg.Show();
        }

        private void tsbtnViewDetail_Click(object sender, EventArgs e)
        {
            this.ctrl.ViewDetailForm.Show();
        }

        private void InfoDC_VisibleChanged(object sender, EventArgs e)
        {
            this.Text = SzUtil.Lang.PS("信息窗口");
            this.tsbtnLog.Text = SzUtil.Lang.PS("日志");
            this.tsbtnViewDetail.Text = SzUtil.Lang.PS("查看详情");
        }

        #region 转换页面
        private void ConvertToPage()
        {

            List<DictionaryEntry> info = (List<DictionaryEntry>)ctrl.Info;
            this.dgvInfo.Rows.Clear();
            foreach (DictionaryEntry de in info)
            {
                int index = dgvInfo.Rows.Add();
                dgvInfo.Rows[index].Cells[0].Tag = de.Key;

                if (de.Key == null)
                {
                    dgvInfo.Rows[index].Cells[0].Value = de.Value;
                    dgvInfo.Rows[index].Cells[0].Style.ForeColor = Color.Red;
                }
                else
                {
                    dgvInfo.Rows[index].Cells[0].Value = de.Key;
                    dgvInfo.Rows[index].Cells[1].Value = de.Value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposing components also disposes timer1, which the designer created inside that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoDC));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tscbFilter = new System.Windows.Forms.ToolStripComboBox();
            this.tsbtnLog = new System.Windows.Forms.ToolStripButton();
            this.tsbtnViewDetail = new System.Windows.Forms.ToolStripButton();
            this.dgvInfo = new System.Windows.Forms.DataGridView();
            this.clmKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbFilter,
            this.tsbtnLog,
            this.tsbtnViewDetail});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(292, 32);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tscbFilter
            // 
            this.tscbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbFilter.Name = "tscbFilter";
            this.tscbFilter.Size = new System.Drawing.Size(121, 32);
            this.tscbFilter.SelectedIndexChanged += new System.EventHandler(this.tscbFilter_SelectedIndexChanged);
            // 
            // tsbtnLog
            // 
            this.tsbtnLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnLog.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnLog.Image")));
            this.tsbtnLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnLog.Name = "tsbtnLog";
            this.tsbtnLog.Size = new System.Drawing.Size(24, 29);
            this.tsbtnLog.Text = "Log";
            this.tsbtnLog.Click += new System.EventHandler(this.tsbtnLog_Click);
            // 
            // tsbtnViewDetail
            // 
            this.tsbtnViewDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnViewDetail.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnViewDetail.Image")));
            this.tsbtnViewDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnViewDetail.Name = "tsbtnViewDetail";
            this.tsbtnViewDetail.Size = new System.Drawing.Size(24, 29);
            this.tsbtnViewDetail.Text = "InfoDetail";
            this.tsbtnViewDetail.Click += new System.EventHandler(this.tsbtnViewDetail_Click);
            // 
            // dgvInfo
            // 
            this.dgvInfo.AllowUserToAddRows = false;
            this.dgvInfo.AllowUserToResizeColumns = false;
            this.dgvInfo.AllowUserToResizeRows = false;
            this.dgvInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInfo.ColumnHeadersVisible = false;
            this.dgvInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmKey,
            this.clmValue});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInfo.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInfo.GridColor = System.Drawing.SystemColors.Control;
            this.dgvInfo.Location = new System.Drawing.Point(0, 32);
            this.dgvInfo.Name = "dgvInfo";
            this.dgvInfo.ReadOnly = true;
            this.dgvInfo.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInfo.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInfo.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInfo.RowTemplate.Height = 20;
            this.dgvInfo.Size = new System.Drawing.Size(292, 234);
            this.dgvInfo.TabIndex = 1;
            // 
            // clmKey
            // 
            this.clmKey.FillWeight = 70F;
            this.clmKey.HeaderText = "Key";
            this.clmKey.Name = "clmKey";
            this.clmKey.ReadOnly = true;
            this.clmKey.Width = 5;
            // 
            // clmValue
            // 
            this.clmValue.HeaderText = "Value";
            this.clmValue.Name = "clmValue";
            this.clmValue.ReadOnly = true;
            this.clmValue.Width = 5;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // InfoDC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.dgvInfo);
            this.Controls.Add(this.toolStrip1);
            this.HideOnClose = true;
            this.Name = "InfoDC";
            this.Text = "InfoDC";
            this.SizeChanged += new System.EventHandler(this.InfoDC_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.InfoDC_VisibleChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox tscbFilter;
        private System.Windows.Forms.DataGridView dgvInfo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton tsbtnLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmValue;
        private System.Windows.Forms.ToolStripButton tsbtnViewDetail;

        private System.ComponentModel.IContainer components = null;

    }
}
