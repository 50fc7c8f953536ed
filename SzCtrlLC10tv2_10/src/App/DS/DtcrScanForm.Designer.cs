using System;
using System.Windows.Forms;


namespace SzCtrlLC10tv2_10.App.DS
{
    partial class DtcrScanForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager (typeof(DtcrScanForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.tsmiCom = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSet = new System.Windows.Forms.ToolStripMenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.rtbMsg = new System.Windows.Forms.RichTextBox();
			this.pbCtrl = new System.Windows.Forms.PictureBox();
			this.lbConnect = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpDtcrScan = new System.Windows.Forms.TabPage();
			this.gbScan = new System.Windows.Forms.GroupBox();
			this.lbWave = new System.Windows.Forms.Label();
			this.btnViewWave = new System.Windows.Forms.Button();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbtnSmplOption = new System.Windows.Forms.ToolStripButton();
			this.tsbtnReadd = new System.Windows.Forms.ToolStripButton();
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.gbScan.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.tsmiCom,
									this.tsmiSet});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1502, 28);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// tsmiCom
			// 
			this.tsmiCom.Name = "tsmiCom";
			this.tsmiCom.Size = new System.Drawing.Size(55, 24);
			this.tsmiCom.Text = "Com";
			this.tsmiCom.Click += new System.EventHandler(this.tsmiCom_Click);
			// 
			// tsmiSet
			// 
			this.tsmiSet.Name = "tsmiSet";
			this.tsmiSet.Size = new System.Drawing.Size(45, 24);
			this.tsmiSet.Text = "Set";
			this.tsmiSet.Click += new System.EventHandler(this.tsmiSet_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// rtbMsg
			// 
			this.rtbMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.rtbMsg.Location = new System.Drawing.Point(800, 56);
			this.rtbMsg.Name = "rtbMsg";
			this.rtbMsg.ReadOnly = true;
			this.rtbMsg.Size = new System.Drawing.Size(690, 359);
			this.rtbMsg.TabIndex = 39;
			this.rtbMsg.Text = "";
			// 
			// pbCtrl
			// 
			this.pbCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbCtrl.Location = new System.Drawing.Point(13, 60);
			this.pbCtrl.Margin = new System.Windows.Forms.Padding(4);
			this.pbCtrl.Name = "pbCtrl";
			this.pbCtrl.Size = new System.Drawing.Size(201, 143);
			this.pbCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbCtrl.TabIndex = 40;
			this.pbCtrl.TabStop = false;
			// 
			// lbConnect
			// 
			this.lbConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)));
			this.lbConnect.AutoSize = true;
			this.lbConnect.Location = new System.Drawing.Point(80, 228);
			this.lbConnect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbConnect.Name = "lbConnect";
			this.lbConnect.Size = new System.Drawing.Size(63, 15);
			this.lbConnect.TabIndex = 32;
			this.lbConnect.Text = "Connect";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpDtcrScan);
			this.tabControl1.Location = new System.Drawing.Point(230, 31);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(564, 388);
			this.tabControl1.TabIndex = 41;
			// 
			// tpDtcrScan
			// 
			this.tpDtcrScan.Location = new System.Drawing.Point(4, 25);
			this.tpDtcrScan.Name = "tpDtcrScan";
			this.tpDtcrScan.Padding = new System.Windows.Forms.Padding(3);
			this.tpDtcrScan.Size = new System.Drawing.Size(556, 359);
			this.tpDtcrScan.TabIndex = 1;
			this.tpDtcrScan.Text = "DtcrScan";
			this.tpDtcrScan.UseVisualStyleBackColor = true;
			// 
			// gbScan
			// 
			this.gbScan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.gbScan.Controls.Add(this.toolStrip1);
			this.gbScan.Location = new System.Drawing.Point(45, 421);
			this.gbScan.Name = "gbScan";
			this.gbScan.Size = new System.Drawing.Size(1445, 425);
			this.gbScan.TabIndex = 42;
			this.gbScan.TabStop = false;
			// 
			// lbWave
			// 
			this.lbWave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)));
			this.lbWave.AutoSize = true;
			this.lbWave.Location = new System.Drawing.Point(30, 275);
			this.lbWave.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbWave.Name = "lbWave";
			this.lbWave.Size = new System.Drawing.Size(39, 15);
			this.lbWave.TabIndex = 32;
			this.lbWave.Text = "Wave";
			// 
			// btnViewWave
			// 
			this.btnViewWave.Location = new System.Drawing.Point(122, 265);
			this.btnViewWave.Name = "btnViewWave";
			this.btnViewWave.Size = new System.Drawing.Size(92, 34);
			this.btnViewWave.TabIndex = 43;
			this.btnViewWave.Text = "ViewWave";
			this.btnViewWave.UseVisualStyleBackColor = true;
			this.btnViewWave.Click += new System.EventHandler(this.btnViewWave_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.tsbtnSmplOption,
									this.tsbtnReadd});
			this.toolStrip1.Location = new System.Drawing.Point(3, 21);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toolStrip1.Size = new System.Drawing.Size(40, 401);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbtnSmplOption
			// 
			this.tsbtnSmplOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbtnSmplOption.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSmplOption.Image")));
			this.tsbtnSmplOption.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnSmplOption.Name = "tsbtnSmplOption";
			this.tsbtnSmplOption.Size = new System.Drawing.Size(37, 24);
			this.tsbtnSmplOption.Text = "toolStripButton1";
			this.tsbtnSmplOption.Click += new System.EventHandler(this.tsbtnSmplOption_Click);
			// 
			// tsbtnReadd
			// 
			this.tsbtnReadd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbtnReadd.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnReadd.Image")));
			this.tsbtnReadd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnReadd.Name = "tsbtnReadd";
			this.tsbtnReadd.Size = new System.Drawing.Size(37, 24);
			this.tsbtnReadd.Text = "toolStripButton2";
			this.tsbtnReadd.Click += new System.EventHandler(this.tsbtnReadd_Click);
			// 
			// DtcrScanForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1502, 858);
			this.Controls.Add(this.btnViewWave);
			this.Controls.Add(this.gbScan);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.pbCtrl);
			this.Controls.Add(this.rtbMsg);
			this.Controls.Add(this.lbWave);
			this.Controls.Add(this.lbConnect);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "DtcrScanForm";
			this.Text = "DtcrScanForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DtcrScanForm_FormClosing);
			this.Load += new System.EventHandler(this.DtcrScanForm_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.gbScan.ResumeLayout(false);
			this.gbScan.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem tsmiCom;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.RichTextBox rtbMsg;
		protected System.Windows.Forms.PictureBox pbCtrl;
		private System.Windows.Forms.Label lbConnect;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpDtcrScan;
		private System.Windows.Forms.GroupBox gbScan;
		private System.Windows.Forms.ToolStripMenuItem tsmiSet;
		private System.Windows.Forms.Label lbWave;
		private System.Windows.Forms.Button btnViewWave;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbtnSmplOption;
		private System.Windows.Forms.ToolStripButton tsbtnReadd;
    }
}
