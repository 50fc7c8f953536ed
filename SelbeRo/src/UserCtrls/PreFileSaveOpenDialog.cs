/*
 * A step in a multi-step file dialog that adds a Previous button to MyFileSaveOpenDialog. ShowDlg
 * sets localized captions, puts the method type in the title and makes the name box editable only
 * when saving, then hands over to the base dialog.
 */
using System;
using CyroDor;
using CyroDor.Win;
using SzUtil;
using System.Windows.Forms;

namespace SelbeRo.UserCtrls
{
	public class PreFileSaveOpenDialog : MyFileSaveOpenDialog
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnPrevious;

		public PreFileSaveOpenDialog()
		{
			InitializeComponent();
		}

		public PreFileSaveOpenDialog(bool save)
			: base(save)
		{
			InitializeComponent();
		}

		public override DialogResult ShowDlg(EnumWinProjectMethodType type, WinProject project, IWinManage fromManage)
		{
			btnPrevious.Text = Lang.PS("上一步");
			this.Text = (IsSave ? Lang.PS("保存文件") : Lang.PS("打开文件")) + "[" + type + "]";
			btnOk.Text = IsSave ? Lang.PS("保存") : Lang.PS("打开");
			tbName.ReadOnly = IsSave ? false : true;

			return base.ShowDlg(type, project, fromManage);
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal form; No lets callers tell "go back" apart
			// from OK or Cancel.
			DialogResult = DialogResult.No;
		}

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

		#region Windows Form Designer generated code

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnPrevious = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(262, 251);
			this.btnOk.Size = new System.Drawing.Size(66, 23);
			// 
			// tbName
			// 
			this.tbName.Size = new System.Drawing.Size(147, 21);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(334, 251);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(74, 23);
			this.btnPrevious.TabIndex = 12;
			this.btnPrevious.Text = "Previous";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// PreFileSaveOpenDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(432, 303);
			this.Controls.Add(this.btnPrevious);
			this.Name = "PreFileSaveOpenDialog";
			this.Text = "PreFileSaveOpenDialog";
			this.Controls.SetChildIndex(this.tbName, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnPrevious, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
