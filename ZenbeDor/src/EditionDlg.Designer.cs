namespace ZenbeDor
{
    partial class EditionDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.tbVersion = new System.Windows.Forms.TextBox();
            this.btnPublish = new System.Windows.Forms.Button();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.lbEdition = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbVersion
            // 
            this.tbVersion.Location = new System.Drawing.Point(49, 178);
            this.tbVersion.Margin = new System.Windows.Forms.Padding(4);
            this.tbVersion.Name = "tbVersion";
            this.tbVersion.Size = new System.Drawing.Size(148, 28);
            this.tbVersion.TabIndex = 9;
            // 
            // btnPublish
            // 
            this.btnPublish.Location = new System.Drawing.Point(262, 175);
            this.btnPublish.Margin = new System.Windows.Forms.Padding(4);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.Size = new System.Drawing.Size(112, 34);
            this.btnPublish.TabIndex = 8;
            this.btnPublish.Text = "Publish";
            this.btnPublish.UseVisualStyleBackColor = true;
            this.btnPublish.Click += new System.EventHandler(this.btnPublish_Click);
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            "Chinese",
            "English",
            "Japanese"});
            this.cbLanguage.Location = new System.Drawing.Point(49, 94);
            this.cbLanguage.Margin = new System.Windows.Forms.Padding(4);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(180, 26);
            this.cbLanguage.TabIndex = 7;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(262, 30);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(112, 34);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbEdition
            // 
            this.lbEdition.AutoSize = true;
            this.lbEdition.Location = new System.Drawing.Point(46, 38);
            this.lbEdition.Name = "lbEdition";
            this.lbEdition.Size = new System.Drawing.Size(71, 18);
            this.lbEdition.TabIndex = 10;
            this.lbEdition.Text = "edition";
            // 
            // EditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 244);
            this.Controls.Add(this.lbEdition);
            this.Controls.Add(this.tbVersion);
            this.Controls.Add(this.btnPublish);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.btnOk);
            this.Name = "EditionDlg";
            this.Text = "EditionDlg";
            this.Load += new System.EventHandler(this.EditionDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox tbVersion;
        private System.Windows.Forms.Button btnPublish;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lbEdition;
    }
}
