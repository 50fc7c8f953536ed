/*
 * Shows a modal dialog that offers only the operations every given project allows and records the
 * user's choice and an optional note. The constructor works out the allowed operations from each
 * project's status and binds them to the combo box. Picking an item shows or hides the note box
 * and resizes the form. OK checks the choice: Abandon needs a note, and Delete needs confirmation.
 * Callers read SelectedStatus and Comment once DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using CyroDor;
using WeifenLuo.WinFormsUI.Docking;
using SzUtil;

namespace TalteDor.Project 
{
    public class OperateDlg : Form 
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public enum Ope
        {
            /// <summary>
            /// 启动
            /// </summary>
            Start = 0,
            /// <summary>
            /// 暂停
            /// </summary>
            Pause = 1,
            /// <summary>
            /// 完成
            /// </summary>
            Finish = 2,
            /// <summary>
            /// 放弃
            /// </summary>
            Abandon = 3,
            /// <summary>
            /// 删除
            /// </summary>
            Delete = 4
        }

        /// <summary>
        /// 已选中操作
        /// </summary>
        public Ope SelectedStatus { get; set; }
        /// <summary>
        /// 用户输入备注
        /// </summary>
        public string Comment { get; set; }

        public OperateDlg() 
        {
            InitializeComponent();
        }
        public OperateDlg(List<WinProject> projects) 
        {
            InitializeComponent();

            // Each status adds an operation at most once per project, so an operation's count
            // equals projects.Count only when every project allows it. Statuses not listed here
            // add nothing, which removes every choice.
            List<Ope> opes = new List<Ope>();
            foreach (var p in projects)
            {
                if (p.Status == EnumWinProjectStatus.Start)
                    opes.AddRange(new Ope[] { Ope.Abandon, Ope.Finish, Ope.Pause });
                else if (p.Status == EnumWinProjectStatus.None)
                    opes.AddRange(new Ope[] { Ope.Abandon, Ope.Finish, Ope.Start });
                else if (p.Status == EnumWinProjectStatus.Pause)
                    opes.AddRange(new Ope[] { Ope.Start, Ope.Delete });
                else if (p.Status == EnumWinProjectStatus.Finish)
                    opes.AddRange(new Ope[] { Ope.Delete });
            }

            List<KeyValuePair<string, Ope>> list = new List<KeyValuePair<string, Ope>>();
            // Example: one Start project and one Pause project give each operation a count of 1,
            // not 2, so the list stays empty and OK is disabled. An empty projects list matches
            // count 0 and offers all five. Items always appear in this fixed order, whatever order
            // the statuses were added in.
            if (opes.Count(u=>u==Ope.Start)==projects.Count)
                list.Add(new KeyValuePair<string, Ope>(Lang.PS("开始"), Ope.Start));

            if (opes.Count(u => u == Ope.Pause) == projects.Count)
                list.Add(new KeyValuePair<string, Ope>(Lang.PS("暂停"), Ope.Pause));

            if (opes.Count(u => u == Ope.Finish) == projects.Count)
                list.Add(new KeyValuePair<string, Ope>(Lang.PS("完成"), Ope.Finish));

            if (opes.Count(u=>u==Ope.Abandon)==projects.Count)
                list.Add(new KeyValuePair<string, Ope>(Lang.PS("放弃"), Ope.Abandon));

            if (opes.Count(u => u == Ope.Delete) == projects.Count)
                list.Add(new KeyValuePair<string, Ope>(Lang.PS("删除"), Ope.Delete));

            cbOperate.DataSource = list;
            cbOperate.DisplayMember = "Key";
            cbOperate.ValueMember = "Value";
            // With no common operation, OK is disabled, so the click handler never casts a missing
            // SelectedValue.
            if (cbOperate.Items.Count > 0)
                cbOperate.SelectedIndex = 0;
            else
                btnOk.Enabled = false;

            // Comment stays null unless an Abandon is accepted in btnOk_Click.
            Comment = null;

            this.Text = Lang.PS("操作");
            btnOk.Text = Lang.PS("确定");
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                SelectedStatus = (Ope)cbOperate.SelectedValue;
                if (SelectedStatus == Ope.Abandon)
                {
                    // The thrown message is caught below and shown to the user. DialogResult is
                    // not set, so the dialog stays open for input.
                    if (tbComment.Text.Trim().Equals(string.Empty))
                        throw new Exception(Lang.PS("备注不能为空"));

                    Comment = tbComment.Text.Trim();
                }
                else if (SelectedStatus == Ope.Delete)
                {
                    if (MessageBox.Show(Lang.PS("删除操作将删除项目及相关所有内容,确定删除?"), Lang.PS("提示"), MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        // Declining the confirmation closes the dialog as Cancel, so the caller
                        // deletes nothing.
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure, including the empty note, is logged and shown, and the dialog
                // remains open.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void cbOperate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is a KeyValuePair because the DataSource is a list of them.
            Ope ope = ((KeyValuePair<string, Ope>)cbOperate.SelectedItem).Value;
            tbComment.Visible = ope == Ope.Abandon;
            // The note box starts at y=80, so the taller 210 height is needed to show it.
            Height = ope == Ope.Abandon ? 210 : 155;
        }

        /// <summary>
        /// 用于资源控制
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region 

        private void InitializeComponent()
        {
            this.cbOperate = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cbOperate
            // 
            this.cbOperate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperate.FormattingEnabled = true;
            this.cbOperate.Location = new System.Drawing.Point(24, 36);
            this.cbOperate.Name = "cbOperate";
            this.cbOperate.Size = new System.Drawing.Size(121, 20);
            this.cbOperate.TabIndex = 0;
            this.cbOperate.SelectedIndexChanged += new System.EventHandler(this.cbOperate_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(189, 36);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(24, 80);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(240, 67);
            this.tbComment.TabIndex = 2;
            // 
            // OperateDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 175);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbOperate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperateDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OperateDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        /// <summary>
        /// These controls are created and wired to their handlers in InitializeComponent.
        /// </summary>
        private ComboBox cbOperate;
        private Button btnOk;
        private TextBox tbComment;
    }
}
