namespace SelbeRo
{
    partial class ComListenerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComListenerForm));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslbStart = new System.Windows.Forms.ToolStripLabel();
            this.tslbStop = new System.Windows.Forms.ToolStripLabel();
            this.tslbFilter = new System.Windows.Forms.ToolStripLabel();
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslbStart,
            this.tslbStop,
            this.tslbFilter});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(712, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslbStart
            // 
            this.tslbStart.Name = "tslbStart";
            this.tslbStart.Size = new System.Drawing.Size(35, 22);
            this.tslbStart.Text = "Start";
            this.tslbStart.Click += new System.EventHandler(this.tslbStart_Click);
            // 
            // tslbStop
            // 
            this.tslbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tslbStop.Image = ((System.Drawing.Image)(resources.GetObject("tslbStop.Image")));
            this.tslbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tslbStop.Name = "tslbStop";
            this.tslbStop.Size = new System.Drawing.Size(29, 22);
            this.tslbStop.Text = "Stop";
            this.tslbStop.Click += new System.EventHandler(this.tslbStop_Click);
            // 
            // tslbFilter
            // 
            this.tslbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tslbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tslbFilter.Image")));
            this.tslbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tslbFilter.Name = "tslbFilter";
            this.tslbFilter.Size = new System.Drawing.Size(41, 22);
            this.tslbFilter.Text = "Filter";
            this.tslbFilter.Click += new System.EventHandler(this.tslbFilter_Click);
            // 
            // rtb
            // 
            this.rtb.ContextMenuStrip = this.contextMenuStrip1;
            this.rtb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb.Location = new System.Drawing.Point(0, 25);
            this.rtb.Name = "rtb";
            this.rtb.Size = new System.Drawing.Size(712, 312);
            this.rtb.TabIndex = 3;
            this.rtb.Text = "";
            this.rtb.WordWrap = false;
            // 
            // ComListenerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 337);
            this.Controls.Add(this.rtb);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ComListenerForm";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ComListenerForm_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tslbStop;
        private System.Windows.Forms.ToolStripLabel tslbStart;
        private System.Windows.Forms.ToolStripLabel tslbFilter;
        private System.Windows.Forms.RichTextBox rtb;
    }
}
