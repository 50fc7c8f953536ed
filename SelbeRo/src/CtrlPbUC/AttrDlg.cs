/*
 * Shows a dialog that lists a set of text lines as read-only labels, one per line of text. The
 * caller fills Items before the form loads, and the Load handler builds the labels from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SzUtil;

namespace SelbeRo.CtrlPbUC
{
    /// <summary>
    /// 设备属性对话框 
    /// form of control attribute
    /// </summary>
    public class AttrDlg : Form
    {
        /// <summary>
        /// Read only once, when the form loads. Changes made after the form is shown are not picked
        /// up.
        /// </summary>
        public List<String> Items { get; set; }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The title is set after InitializeComponent so that it replaces the designer's
        /// placeholder text.
        /// </summary>
        public AttrDlg()
        {
            InitializeComponent();
            this.Text = Lang.PS("设备属性");
        }

        /// <summary>
        /// Adds one auto-sized label per item, spaced 20 pixels apart vertically starting at (24,
        /// 30). For example, the third item (i = 2) goes at (24, 70). If Items is null, no labels
        /// are added. An empty list also adds nothing.
        /// </summary>
        private void AttrDlg_Load(object sender, EventArgs e)
        {
            if (Items == null) return;
            Point firstPoint = new Point(24, 30);
            int height = 20;
            for (int i = 0; i < Items.Count; i++)
            {
                Label attrLb = new Label();
                attrLb.Text = Items[i];
                attrLb.Location = new Point(firstPoint.X, firstPoint.Y + height * i);
                attrLb.AutoSize = true;
                // Every label gets TabIndex 0. Labels cannot take focus, so this does not affect
                // keyboard order.
                attrLb.TabIndex = 0;
                this.Controls.Add(attrLb);
            }
        }

        #region 代码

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AttrDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 282);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "AttrDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AttrDlg";
            this.Load += new System.EventHandler(this.AttrDlg_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
