using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SzUtil;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// Asks for the comment of an audit entry; callers read Content after DialogResult.OK.
    /// </summary>
    public class CommentDlg : Form
    {
        private Label lbContent;
        private Label lbComment;
        private TextBox tbComment;
        private Button btnOk;
        private Button btnCancel;
        private IContainer components = null;

        /// <summary>
        /// The typed comment.
        /// </summary>
        public string Content { get; set; }

        public CommentDlg(string content)
        {
            InitializeComponent();

            this.Text = Lang.PS("审计追踪");
            lbContent.Text = content;
            lbComment.Text = Lang.PS("备注");
            btnOk.Text = Lang.PS("确定");
            btnCancel.Text = Lang.PS("取消");
        }

        private void tbComment_TextChanged(object sender, EventArgs e)
        {
            // The project asks for a comment, so an empty one cannot be confirmed.
            btnOk.Enabled = tbComment.Text.Trim() != "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Content = tbComment.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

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
            this.lbContent = new Label();
            this.lbComment = new Label();
            this.tbComment = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lbContent
            // 
            this.lbContent.Location = new Point(12, 9);
            this.lbContent.Name = "lbContent";
            this.lbContent.Size = new Size(360, 36);
            this.lbContent.TabIndex = 0;
            this.lbContent.Text = "Content";
            // 
            // lbComment
            // 
            this.lbComment.AutoSize = true;
            this.lbComment.Location = new Point(12, 50);
            this.lbComment.Name = "lbComment";
            this.lbComment.Size = new Size(47, 12);
            this.lbComment.TabIndex = 1;
            this.lbComment.Text = "Comment";
            // 
            // tbComment
            // 
            this.tbComment.Location = new Point(12, 68);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new Size(360, 80);
            this.tbComment.TabIndex = 2;
            this.tbComment.TextChanged += new EventHandler(this.tbComment_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(216, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CommentDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 195);
            this.Controls.Add(this.lbContent);
            this.Controls.Add(this.lbComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommentDlg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CommentDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
