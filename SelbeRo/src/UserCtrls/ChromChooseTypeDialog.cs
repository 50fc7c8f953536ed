using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyroDor;
using SzUtil;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// First step of opening or saving a file: a local file ends the walk with OK and the chosen
    /// paths, a project file goes on to the project step with Yes.
    /// </summary>
    public class ChromChooseTypeDialog : Form
    {
        private bool isSave;
        private EnumWinProjectMethodType type;

        private RadioButton rbLocal;
        private RadioButton rbProject;
        private Button btnNext;
        private Button btnCancel;
        private IContainer components = null;

        public ChromChooseTypeDialog(bool isSave)
        {
            InitializeComponent();
            this.isSave = isSave;

            rbLocal.Text = Lang.PS("本地文件");
            rbProject.Text = Lang.PS("项目文件");
            btnNext.Text = Lang.PS("下一步");
            btnCancel.Text = Lang.PS("取消");
            Type = EnumWinProjectMethodType.CDF;
        }

        public EnumWinProjectMethodType Type
        {
            get { return type; }
            set
            {
                type = value;
                this.Text = (isSave ? Lang.PS("保存文件") : Lang.PS("打开文件")) + "[" + type + "]";
            }
        }

        /// <summary>
        /// Whether a local file is chosen rather than a project file.
        /// </summary>
        public bool FormLocal
        {
            get { return rbLocal.Checked; }
            set { rbLocal.Checked = value; rbProject.Checked = !value; }
        }

        public string InitLocalDirectory { get; set; }
        public string[] OpenFileLocal { get; set; }
        public string SaveFileLocal { get; set; }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!FormLocal)
            {
                this.DialogResult = DialogResult.Yes;
                return;
            }
            string filter = type + " " + Lang.PS("文件") + "(*." + type + ")|*." + type;
            if (isSave)
            {
                SaveFileDialog dlg = new SaveFileDialog { Filter = filter, InitialDirectory = InitLocalDirectory };
                if (dlg.ShowDialog() != DialogResult.OK) return;
                SaveFileLocal = dlg.FileName;
            }
            else
            {
                OpenFileDialog dlg = new OpenFileDialog { Filter = filter, InitialDirectory = InitLocalDirectory, Multiselect = true };
                if (dlg.ShowDialog() != DialogResult.OK) return;
                OpenFileLocal = dlg.FileNames;
            }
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
            this.rbLocal = new RadioButton();
            this.rbProject = new RadioButton();
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // rbLocal
            // 
            this.rbLocal.AutoSize = true;
            this.rbLocal.Location = new Point(40, 24);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new Size(53, 16);
            this.rbLocal.TabIndex = 0;
            this.rbLocal.Text = "Local";
            this.rbLocal.UseVisualStyleBackColor = true;
            // 
            // rbProject
            // 
            this.rbProject.AutoSize = true;
            this.rbProject.Checked = true;
            this.rbProject.Location = new Point(40, 54);
            this.rbProject.Name = "rbProject";
            this.rbProject.Size = new Size(65, 16);
            this.rbProject.TabIndex = 1;
            this.rbProject.TabStop = true;
            this.rbProject.Text = "Project";
            this.rbProject.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new Point(116, 92);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ChromChooseTypeDialog
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 127);
            this.Controls.Add(this.rbLocal);
            this.Controls.Add(this.rbProject);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChromChooseTypeDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ChromChooseTypeDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
