/*
 * Keeps a table of value/color rows in Option, the grid page that edits it in the option dialog,
 * and a docked window hosting the chromatogram display. OptionDlg.RefreshCtrls copies Option.dds
 * into the grid when reading and rebuilds dds from the grid when writing. Chrom creates a ChromDis
 * on itself and forwards its mouse, size and paint events to it, each before the base handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DAD.Data;

namespace DAD
{
    public class OptionDlg : prinolio.optionDlg
    {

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tpDadColor = new System.Windows.Forms.TabPage();
            this.gvDadColor = new prinolio.myGridView();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tc.SuspendLayout();
            this.tpDadColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvDadColor)).BeginInit();
            this.SuspendLayout();
            // 
            // tc
            // 
            this.tc.Controls.Add(this.tpDadColor);
            this.tc.Controls.SetChildIndex(this.tpDadColor, 0);
            // 
            // tpDadColor
            // 
            this.tpDadColor.Controls.Add(this.gvDadColor);
            this.tpDadColor.Location = new System.Drawing.Point(4, 23);
            this.tpDadColor.Name = "tpDadColor";
            this.tpDadColor.Size = new System.Drawing.Size(367, 211);
            this.tpDadColor.TabIndex = 2;
            this.tpDadColor.Text = "DadColor";
            this.tpDadColor.UseVisualStyleBackColor = true;
            // 
            // gvDadColor
            // 
            this.gvDadColor.AllowUserToAddRows = false;
            this.gvDadColor.AllowUserToDeleteRows = false;
            this.gvDadColor.AllowUserToResizeRows = false;
            this.gvDadColor.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gvDadColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvDadColor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gvDadColor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvDadColor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmValue,
            this.clmColor});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gvDadColor.DefaultCellStyle = dataGridViewCellStyle2;
            this.gvDadColor.Dock = System.Windows.Forms.DockStyle.Left;
            this.gvDadColor.Location = new System.Drawing.Point(0, 0);
            this.gvDadColor.Margin = new System.Windows.Forms.Padding(0);
            this.gvDadColor.Name = "gvDadColor";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gvDadColor.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gvDadColor.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvDadColor.RowTemplate.Height = 18;
            this.gvDadColor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvDadColor.ShowCellToolTips = false;
            this.gvDadColor.Size = new System.Drawing.Size(291, 211);
            this.gvDadColor.TabIndex = 1;
            this.gvDadColor.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvDadColor_CellMouseDoubleClick);
            // 
            // clmValue
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.clmValue.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmValue.HeaderText = "Value";
            this.clmValue.Name = "clmValue";
            // 
            // clmColor
            // 
            this.clmColor.HeaderText = "Color";
            this.clmColor.Name = "clmColor";
            this.clmColor.ReadOnly = true;
            this.clmColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OptionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.ClientSize = new System.Drawing.Size(384, 280);
            this.Name = "OptionDlg";
            this.tc.ResumeLayout(false);
            this.tpDadColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvDadColor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tpDadColor;
        private prinolio.myGridView gvDadColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmColor;
        public OptionDlg()
        {
            InitializeComponent();

            // The designer disables adding and deleting rows; both are enabled here. The value
            // column is typed int, which the (int) cast when saving relies on.
            clmValue.ValueType = typeof(int);
            gvDadColor.AllowUserToAddRows = true;
            gvDadColor.AllowUserToDeleteRows = true;
        }

        public override void RefreshLanguage()
        {
            base.RefreshLanguage();
            tpDadColor.Text = prinolio.myTxt.Dad.DadColor;
            clmValue.HeaderText = prinolio.myTxt.Dad.Signal;
            clmColor.HeaderText = prinolio.myTxt.Dad.Color;
        }
        protected override void RefreshCtrls(prinolio.option opt, bool read)
        {
            base.RefreshCtrls(opt, read);
            DAD.Option opt1 = opt as DAD.Option;
            // Only a DAD.Option carries dds; any other option gets just the base handling.
            if (opt1 == null) return;
            if (read)
            {
                gvDadColor.Rows.Clear();
                for (int i = 0; i < opt1.dds.Length; i++)
                {
                    DadClrRow dd = opt1.dds[i];
                    int r = gvDadColor.Rows.Add();
                    DataGridViewRow rw = gvDadColor.Rows[r];
                    rw.Cells[clmValue.Index].Value = (int)dd.value;
                    DataGridViewCellStyle csClr = rw.Cells[clmColor.Index].Style;
                    // The color is stored as the cell's back color and also as its selection
                    // color, so it stays visible on a selected row; saving reads BackColor back.
                    csClr.BackColor = csClr.SelectionBackColor = dd.color;
                }
                return;
            }
            // If the pending edit cannot be committed, dds is left unchanged.
            if (!gvDadColor.EndEdit()) return;
            DadClrRow[] dds = new DadClrRow[0];
            for (int i = 0; i < gvDadColor.RowCount; i++)
            {
                DataGridViewRow r = gvDadColor.Rows[i];
                object val = r.Cells[clmValue.Index].Value;
                // Rows with no value, such as a blank new row, are skipped.
                if (val == null) continue;
                float d = (int)val;
                bool isOld = false;
                // Duplicate values keep the first row: rows 100/Red then 100/Blue save only
                // 100/Red. Rows are stored in grid order, not sorted.
                for (int j = 0; j < dds.Length; j++)
                {
                    if (dds[j].value == d) { isOld = true; break;}
                }
                if (isOld) continue;
                DadClrRow dd = new DadClrRow();
                dd.value = d;
                dd.color = r.Cells[clmColor.Index].Style.BackColor;
                prinolio.g.Append<DadClrRow>(ref dds, dd);
            }
            opt1.dds = dds;
        }
        private void gvDadColor_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Passes 1, the index of clmColor in the grid's column order, to the shared handler.
            prinolio.g.gvColorColumn_CellMouseDoubleClick(sender, 1, e);
        }
    }
    public class Chrom : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private System.ComponentModel.IContainer components = null;

        public Chrom()
        {
            InitializeComponent();
            // Double buffering reduces flicker when the control repaints.
            this.DoubleBuffered = true;
            dis = new Display.ChromDis(this);
            // Collapses the z range of the current display entry to a single value.
            dis.disChain.Current.zTo = dis.disChain.Current.zFrom;
        }
        public void SetOption(prinolio.option option)
        {
            dis.opt = option;
        }
        Display.ChromDis dis;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Each override lets dis handle the event before the base control does.
            dis.MouseClick(this, e);
            base.OnMouseClick(e);
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            dis.MouseDoubleClick(this, e);
            base.OnDoubleClick(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            dis.MouseEnter(this, e);
            base.OnMouseEnter(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            dis.MouseDown(this, e);
            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            dis.MouseMove(this, e);
            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            dis.MouseUp(this, e);
            base.OnMouseUp(e);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // dis is created only after InitializeComponent, whose ClientSize assignment can raise
            // this event first, hence the null check.
            if(dis!=null) dis.SizeChanged(this, e);
            base.OnSizeChanged(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            dis.Paint(this, e);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Chrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 396);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HideOnClose = true;
            this.Name = "Chrom";
            this.Text = "Chrom";
            this.ResumeLayout(false);

        }
        #endregion
    }
    public class Option : prinolio.option
    {
        /// <summary>
        /// Default value/color table, highest value first; the dialog writes rows back in grid
        /// order, dropping repeated values.
        /// </summary>
        public DadClrRow[] dds = new DadClrRow[]
        {
            new DadClrRow( 200, Color.Snow),
            new DadClrRow( 150, Color.Red),
            new DadClrRow( 100, Color.Yellow),
            new DadClrRow(  50, Color.Green),
            new DadClrRow(   0, Color.Gray),
            new DadClrRow( -10, Color.Blue)
        };
    }
}
