namespace TalteDor.Config
{
    partial class ConfigManageForm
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
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("仪器1");
            this.btnOk = new System.Windows.Forms.Button();
            this.lvInstru = new System.Windows.Forms.ListView();
            this.clmInstru = new System.Windows.Forms.ColumnHeader();
            this.clmStyle = new System.Windows.Forms.ColumnHeader();
            this.clmStatus = new System.Windows.Forms.ColumnHeader();
            this.tvTarget = new System.Windows.Forms.TreeView();
            this.tvSource = new System.Windows.Forms.TreeView();
            this.pbImg = new System.Windows.Forms.PictureBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnBackAll = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cbStyle = new System.Windows.Forms.ComboBox();
            this.lbName = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.lbStyle = new System.Windows.Forms.Label();
            this.btnToAll = new System.Windows.Forms.Button();
            this.gbInstru = new System.Windows.Forms.GroupBox();
            this.btnImage = new System.Windows.Forms.Button();
            this.lbImage = new System.Windows.Forms.Label();
            this.cbImage = new System.Windows.Forms.ComboBox();
            this.btnTo = new System.Windows.Forms.Button();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.openImageDlg = new System.Windows.Forms.OpenFileDialog();
            this.btnView = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).BeginInit();
            this.gbInstru.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(146, 385);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 23);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lvInstru
            // 
            this.lvInstru.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmInstru,
            this.clmStyle,
            this.clmStatus});
            this.lvInstru.FullRowSelect = true;
            this.lvInstru.HideSelection = false;
            listViewItem1.StateImageIndex = 0;
            this.lvInstru.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lvInstru.Location = new System.Drawing.Point(12, 12);
            this.lvInstru.Name = "lvInstru";
            this.lvInstru.Size = new System.Drawing.Size(172, 140);
            this.lvInstru.TabIndex = 22;
            this.lvInstru.UseCompatibleStateImageBehavior = false;
            this.lvInstru.View = System.Windows.Forms.View.Details;
            this.lvInstru.SelectedIndexChanged += new System.EventHandler(this.lvInstru_SelectedIndexChanged);
            this.lvInstru.DoubleClick += new System.EventHandler(this.lvInstru_DoubleClick);
            // 
            // clmInstru
            // 
            this.clmInstru.Text = "Instru";
            // 
            // clmStyle
            // 
            this.clmStyle.Text = "Style";
            this.clmStyle.Width = 58;
            // 
            // clmStatus
            // 
            this.clmStatus.Text = "Status";
            // 
            // tvTarget
            // 
            this.tvTarget.Location = new System.Drawing.Point(73, 158);
            this.tvTarget.Name = "tvTarget";
            this.tvTarget.Size = new System.Drawing.Size(191, 221);
            this.tvTarget.TabIndex = 13;
            this.tvTarget.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTarget_AfterSelect);
            // 
            // tvSource
            // 
            this.tvSource.Location = new System.Drawing.Point(12, 169);
            this.tvSource.Name = "tvSource";
            this.tvSource.Size = new System.Drawing.Size(240, 240);
            this.tvSource.TabIndex = 21;
            this.tvSource.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSource_AfterSelect);
            // 
            // pbImg
            // 
            this.pbImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbImg.Location = new System.Drawing.Point(16, 23);
            this.pbImg.Name = "pbImg";
            this.pbImg.Size = new System.Drawing.Size(96, 118);
            this.pbImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImg.TabIndex = 8;
            this.pbImg.TabStop = false;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(161, 57);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(103, 21);
            this.tbName.TabIndex = 7;
            // 
            // btnBackAll
            // 
            this.btnBackAll.Location = new System.Drawing.Point(16, 335);
            this.btnBackAll.Name = "btnBackAll";
            this.btnBackAll.Size = new System.Drawing.Size(48, 44);
            this.btnBackAll.TabIndex = 14;
            this.btnBackAll.Text = "<<";
            this.btnBackAll.UseVisualStyleBackColor = true;
            this.btnBackAll.Click += new System.EventHandler(this.btnBackAll_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(190, 51);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(62, 23);
            this.btnDelete.TabIndex = 24;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(190, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 23);
            this.btnAdd.TabIndex = 23;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cbStyle
            // 
            this.cbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStyle.FormattingEnabled = true;
            this.cbStyle.Items.AddRange(new object[] {
            "LC",
            "GC"});
            this.cbStyle.Location = new System.Drawing.Point(161, 31);
            this.cbStyle.Name = "cbStyle";
            this.cbStyle.Size = new System.Drawing.Size(103, 20);
            this.cbStyle.TabIndex = 6;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(118, 60);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(29, 12);
            this.lbName.TabIndex = 5;
            this.lbName.Text = "Name";
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(16, 285);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(48, 44);
            this.btnBack.TabIndex = 14;
            this.btnBack.Text = "<";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lbStyle
            // 
            this.lbStyle.AutoSize = true;
            this.lbStyle.Location = new System.Drawing.Point(118, 35);
            this.lbStyle.Name = "lbStyle";
            this.lbStyle.Size = new System.Drawing.Size(35, 12);
            this.lbStyle.TabIndex = 5;
            this.lbStyle.Text = "Style";
            // 
            // btnToAll
            // 
            this.btnToAll.Location = new System.Drawing.Point(16, 185);
            this.btnToAll.Name = "btnToAll";
            this.btnToAll.Size = new System.Drawing.Size(48, 44);
            this.btnToAll.TabIndex = 14;
            this.btnToAll.Text = ">>";
            this.btnToAll.UseVisualStyleBackColor = true;
            this.btnToAll.Click += new System.EventHandler(this.btnToAll_Click);
            // 
            // gbInstru
            // 
            this.gbInstru.Controls.Add(this.btnImage);
            this.gbInstru.Controls.Add(this.lbImage);
            this.gbInstru.Controls.Add(this.cbImage);
            this.gbInstru.Controls.Add(this.tvTarget);
            this.gbInstru.Controls.Add(this.btnOk);
            this.gbInstru.Controls.Add(this.tbName);
            this.gbInstru.Controls.Add(this.btnBackAll);
            this.gbInstru.Controls.Add(this.pbImg);
            this.gbInstru.Controls.Add(this.cbStyle);
            this.gbInstru.Controls.Add(this.lbName);
            this.gbInstru.Controls.Add(this.btnBack);
            this.gbInstru.Controls.Add(this.lbStyle);
            this.gbInstru.Controls.Add(this.btnToAll);
            this.gbInstru.Controls.Add(this.btnTo);
            this.gbInstru.Location = new System.Drawing.Point(271, 11);
            this.gbInstru.Name = "gbInstru";
            this.gbInstru.Size = new System.Drawing.Size(270, 421);
            this.gbInstru.TabIndex = 20;
            this.gbInstru.TabStop = false;
            this.gbInstru.Text = "Instru";
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(161, 110);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(75, 23);
            this.btnImage.TabIndex = 17;
            this.btnImage.Text = "Image";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // lbImage
            // 
            this.lbImage.AutoSize = true;
            this.lbImage.Location = new System.Drawing.Point(119, 91);
            this.lbImage.Name = "lbImage";
            this.lbImage.Size = new System.Drawing.Size(35, 12);
            this.lbImage.TabIndex = 16;
            this.lbImage.Text = "Image";
            // 
            // cbImage
            // 
            this.cbImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImage.FormattingEnabled = true;
            this.cbImage.Location = new System.Drawing.Point(161, 84);
            this.cbImage.Name = "cbImage";
            this.cbImage.Size = new System.Drawing.Size(103, 20);
            this.cbImage.TabIndex = 15;
            this.cbImage.SelectedIndexChanged += new System.EventHandler(this.cbImage_SelectedIndexChanged);
            // 
            // btnTo
            // 
            this.btnTo.Location = new System.Drawing.Point(16, 235);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(48, 44);
            this.btnTo.TabIndex = 14;
            this.btnTo.Text = ">";
            this.btnTo.UseVisualStyleBackColor = true;
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // openFileDlg
            // 
            this.openFileDlg.RestoreDirectory = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(190, 129);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(62, 23);
            this.btnRefresh.TabIndex = 25;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(231, 438);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 26;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // openImageDlg
            // 
            this.openImageDlg.RestoreDirectory = true;
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(190, 90);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(62, 23);
            this.btnView.TabIndex = 27;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // ConfigManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 474);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.lvInstru);
            this.Controls.Add(this.gbInstru);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.tvSource);
            this.Controls.Add(this.btnAdd);
            this.Name = "ConfigManageForm";
            this.Text = "ConfigManageForm";
            this.Load += new System.EventHandler(this.ConfigManageForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigManageForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pbImg)).EndInit();
            this.gbInstru.ResumeLayout(false);
            this.gbInstru.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ListView lvInstru;
        private System.Windows.Forms.ColumnHeader clmInstru;
        private System.Windows.Forms.ColumnHeader clmStyle;
        private System.Windows.Forms.TreeView tvTarget;
        private System.Windows.Forms.TreeView tvSource;
        private System.Windows.Forms.PictureBox pbImg;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnBackAll;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cbStyle;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lbStyle;
        private System.Windows.Forms.Button btnToAll;
        private System.Windows.Forms.GroupBox gbInstru;
        private System.Windows.Forms.Button btnTo;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ColumnHeader clmStatus;
        private System.Windows.Forms.Label lbImage;
        private System.Windows.Forms.ComboBox cbImage;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.OpenFileDialog openImageDlg;
        private System.Windows.Forms.Button btnView;
    }
}
