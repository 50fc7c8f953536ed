namespace SelbeRo.Common
{
    partial class TestProtoForm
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
            this.components = new System.ComponentModel.Container();
            this.btnConnect = new System.Windows.Forms.Button();
            this.cbRead = new System.Windows.Forms.ComboBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.rtbRece = new System.Windows.Forms.RichTextBox();
            this.cbWrite = new System.Windows.Forms.ComboBox();
            this.btnWrite = new System.Windows.Forms.Button();
            this.tbWriteParam0 = new System.Windows.Forms.TextBox();
            this.lbWriteParam0 = new System.Windows.Forms.Label();
            this.lbWriteParam1 = new System.Windows.Forms.Label();
            this.lbWriteParam2 = new System.Windows.Forms.Label();
            this.lbWriteParam3 = new System.Windows.Forms.Label();
            this.tbWriteParam1 = new System.Windows.Forms.TextBox();
            this.tbWriteParam2 = new System.Windows.Forms.TextBox();
            this.tbWriteParam3 = new System.Windows.Forms.TextBox();
            this.cbAct = new System.Windows.Forms.ComboBox();
            this.btnAct = new System.Windows.Forms.Button();
            this.rtbSend = new System.Windows.Forms.RichTextBox();
            this.btnTestConnect = new System.Windows.Forms.Button();
            this.cbAuto = new System.Windows.Forms.ComboBox();
            this.btnAuto = new System.Windows.Forms.Button();
            this.lbCmd = new System.Windows.Forms.Label();
            this.lbCmdValue = new System.Windows.Forms.Label();
            this.lbRecMsg = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(28, 15);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(4);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 29);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // cbRead
            // 
            this.cbRead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRead.FormattingEnabled = true;
            this.cbRead.Location = new System.Drawing.Point(28, 182);
            this.cbRead.Margin = new System.Windows.Forms.Padding(4);
            this.cbRead.Name = "cbRead";
            this.cbRead.Size = new System.Drawing.Size(160, 23);
            this.cbRead.TabIndex = 1;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(211, 180);
            this.btnRead.Margin = new System.Windows.Forms.Padding(4);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(100, 29);
            this.btnRead.TabIndex = 2;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // rtbRece
            // 
            this.rtbRece.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbRece.Location = new System.Drawing.Point(341, 246);
            this.rtbRece.Margin = new System.Windows.Forms.Padding(4);
            this.rtbRece.Name = "rtbRece";
            this.rtbRece.Size = new System.Drawing.Size(819, 200);
            this.rtbRece.TabIndex = 3;
            this.rtbRece.Text = "";
            this.rtbRece.WordWrap = false;
            // 
            // cbWrite
            // 
            this.cbWrite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWrite.FormattingEnabled = true;
            this.cbWrite.Location = new System.Drawing.Point(28, 235);
            this.cbWrite.Margin = new System.Windows.Forms.Padding(4);
            this.cbWrite.Name = "cbWrite";
            this.cbWrite.Size = new System.Drawing.Size(160, 23);
            this.cbWrite.TabIndex = 1;
            this.cbWrite.SelectedIndexChanged += new System.EventHandler(this.cbWrite_SelectedIndexChanged);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(211, 232);
            this.btnWrite.Margin = new System.Windows.Forms.Padding(4);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(100, 29);
            this.btnWrite.TabIndex = 2;
            this.btnWrite.Text = "Write";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // tbWriteParam0
            // 
            this.tbWriteParam0.Location = new System.Drawing.Point(177, 284);
            this.tbWriteParam0.Margin = new System.Windows.Forms.Padding(4);
            this.tbWriteParam0.Name = "tbWriteParam0";
            this.tbWriteParam0.Size = new System.Drawing.Size(132, 25);
            this.tbWriteParam0.TabIndex = 4;
            // 
            // lbWriteParam0
            // 
            this.lbWriteParam0.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbWriteParam0.Location = new System.Drawing.Point(36, 284);
            this.lbWriteParam0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWriteParam0.Name = "lbWriteParam0";
            this.lbWriteParam0.Size = new System.Drawing.Size(133, 34);
            this.lbWriteParam0.TabIndex = 5;
            this.lbWriteParam0.Text = "label1label1label1label1label1label1";
            // 
            // lbWriteParam1
            // 
            this.lbWriteParam1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbWriteParam1.Location = new System.Drawing.Point(36, 330);
            this.lbWriteParam1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWriteParam1.Name = "lbWriteParam1";
            this.lbWriteParam1.Size = new System.Drawing.Size(133, 40);
            this.lbWriteParam1.TabIndex = 5;
            this.lbWriteParam1.Text = "label1label1label1label1label1";
            // 
            // lbWriteParam2
            // 
            this.lbWriteParam2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbWriteParam2.Location = new System.Drawing.Point(36, 379);
            this.lbWriteParam2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWriteParam2.Name = "lbWriteParam2";
            this.lbWriteParam2.Size = new System.Drawing.Size(133, 33);
            this.lbWriteParam2.TabIndex = 5;
            this.lbWriteParam2.Text = "label1label1label1label1label1";
            // 
            // lbWriteParam3
            // 
            this.lbWriteParam3.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbWriteParam3.Location = new System.Drawing.Point(36, 426);
            this.lbWriteParam3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbWriteParam3.Name = "lbWriteParam3";
            this.lbWriteParam3.Size = new System.Drawing.Size(133, 36);
            this.lbWriteParam3.TabIndex = 5;
            this.lbWriteParam3.Text = "label1label1label1label1label1label1";
            // 
            // tbWriteParam1
            // 
            this.tbWriteParam1.Location = new System.Drawing.Point(177, 330);
            this.tbWriteParam1.Margin = new System.Windows.Forms.Padding(4);
            this.tbWriteParam1.Name = "tbWriteParam1";
            this.tbWriteParam1.Size = new System.Drawing.Size(132, 25);
            this.tbWriteParam1.TabIndex = 4;
            // 
            // tbWriteParam2
            // 
            this.tbWriteParam2.Location = new System.Drawing.Point(177, 375);
            this.tbWriteParam2.Margin = new System.Windows.Forms.Padding(4);
            this.tbWriteParam2.Name = "tbWriteParam2";
            this.tbWriteParam2.Size = new System.Drawing.Size(132, 25);
            this.tbWriteParam2.TabIndex = 4;
            // 
            // tbWriteParam3
            // 
            this.tbWriteParam3.Location = new System.Drawing.Point(177, 422);
            this.tbWriteParam3.Margin = new System.Windows.Forms.Padding(4);
            this.tbWriteParam3.Name = "tbWriteParam3";
            this.tbWriteParam3.Size = new System.Drawing.Size(132, 25);
            this.tbWriteParam3.TabIndex = 4;
            // 
            // cbAct
            // 
            this.cbAct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAct.FormattingEnabled = true;
            this.cbAct.Location = new System.Drawing.Point(28, 62);
            this.cbAct.Margin = new System.Windows.Forms.Padding(4);
            this.cbAct.Name = "cbAct";
            this.cbAct.Size = new System.Drawing.Size(160, 23);
            this.cbAct.TabIndex = 1;
            // 
            // btnAct
            // 
            this.btnAct.Location = new System.Drawing.Point(211, 60);
            this.btnAct.Margin = new System.Windows.Forms.Padding(4);
            this.btnAct.Name = "btnAct";
            this.btnAct.Size = new System.Drawing.Size(100, 29);
            this.btnAct.TabIndex = 2;
            this.btnAct.Text = "Act";
            this.btnAct.UseVisualStyleBackColor = true;
            this.btnAct.Click += new System.EventHandler(this.btnAct_Click);
            // 
            // rtbSend
            // 
            this.rtbSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbSend.Location = new System.Drawing.Point(341, 44);
            this.rtbSend.Margin = new System.Windows.Forms.Padding(4);
            this.rtbSend.Name = "rtbSend";
            this.rtbSend.Size = new System.Drawing.Size(819, 194);
            this.rtbSend.TabIndex = 3;
            this.rtbSend.Text = "";
            this.rtbSend.WordWrap = false;
            // 
            // btnTestConnect
            // 
            this.btnTestConnect.Location = new System.Drawing.Point(136, 15);
            this.btnTestConnect.Margin = new System.Windows.Forms.Padding(4);
            this.btnTestConnect.Name = "btnTestConnect";
            this.btnTestConnect.Size = new System.Drawing.Size(100, 29);
            this.btnTestConnect.TabIndex = 0;
            this.btnTestConnect.Text = "Test";
            this.btnTestConnect.UseVisualStyleBackColor = true;
            this.btnTestConnect.Click += new System.EventHandler(this.btnTestConnect_Click);
            // 
            // cbAuto
            // 
            this.cbAuto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAuto.FormattingEnabled = true;
            this.cbAuto.Location = new System.Drawing.Point(28, 118);
            this.cbAuto.Margin = new System.Windows.Forms.Padding(4);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.Size = new System.Drawing.Size(160, 23);
            this.cbAuto.TabIndex = 1;
            // 
            // btnAuto
            // 
            this.btnAuto.Location = new System.Drawing.Point(211, 115);
            this.btnAuto.Margin = new System.Windows.Forms.Padding(4);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Size = new System.Drawing.Size(100, 29);
            this.btnAuto.TabIndex = 2;
            this.btnAuto.Text = "Auto";
            this.btnAuto.UseVisualStyleBackColor = true;
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // lbCmd
            // 
            this.lbCmd.AutoSize = true;
            this.lbCmd.Location = new System.Drawing.Point(339, 11);
            this.lbCmd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCmd.Name = "lbCmd";
            this.lbCmd.Size = new System.Drawing.Size(63, 15);
            this.lbCmd.TabIndex = 5;
            this.lbCmd.Text = "Command";
            // 
            // lbCmdValue
            // 
            this.lbCmdValue.AutoSize = true;
            this.lbCmdValue.Location = new System.Drawing.Point(429, 11);
            this.lbCmdValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCmdValue.Name = "lbCmdValue";
            this.lbCmdValue.Size = new System.Drawing.Size(55, 15);
            this.lbCmdValue.TabIndex = 5;
            this.lbCmdValue.Text = "label1";
            // 
            // lbRecMsg
            // 
            this.lbRecMsg.AutoSize = true;
            this.lbRecMsg.Location = new System.Drawing.Point(711, 11);
            this.lbRecMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbRecMsg.Name = "lbRecMsg";
            this.lbRecMsg.Size = new System.Drawing.Size(55, 15);
            this.lbRecMsg.TabIndex = 5;
            this.lbRecMsg.Text = "label1";
            // 
            // TestProtoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1191, 460);
            this.Controls.Add(this.lbWriteParam3);
            this.Controls.Add(this.lbWriteParam2);
            this.Controls.Add(this.lbWriteParam1);
            this.Controls.Add(this.lbCmd);
            this.Controls.Add(this.lbRecMsg);
            this.Controls.Add(this.lbCmdValue);
            this.Controls.Add(this.lbWriteParam0);
            this.Controls.Add(this.tbWriteParam3);
            this.Controls.Add(this.tbWriteParam2);
            this.Controls.Add(this.tbWriteParam1);
            this.Controls.Add(this.tbWriteParam0);
            this.Controls.Add(this.rtbSend);
            this.Controls.Add(this.rtbRece);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnAuto);
            this.Controls.Add(this.btnAct);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.cbAuto);
            this.Controls.Add(this.cbWrite);
            this.Controls.Add(this.cbAct);
            this.Controls.Add(this.cbRead);
            this.Controls.Add(this.btnTestConnect);
            this.Controls.Add(this.btnConnect);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TestProtoForm";
            this.Text = "TestProtocolForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TestProtoForm_FormClosing);
            this.Load += new System.EventHandler(this.TestProtoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.ComboBox cbRead;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.RichTextBox rtbRece;
        private System.Windows.Forms.ComboBox cbWrite;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.ComboBox cbAct;
        private System.Windows.Forms.Button btnAct;
        protected System.Windows.Forms.TextBox tbWriteParam0;
        protected System.Windows.Forms.Label lbWriteParam0;
        protected System.Windows.Forms.Label lbWriteParam1;
        protected System.Windows.Forms.Label lbWriteParam2;
        protected System.Windows.Forms.Label lbWriteParam3;
        protected System.Windows.Forms.TextBox tbWriteParam1;
        protected System.Windows.Forms.TextBox tbWriteParam2;
        protected System.Windows.Forms.TextBox tbWriteParam3;
        private System.Windows.Forms.RichTextBox rtbSend;
        private System.Windows.Forms.Button btnTestConnect;
        private System.Windows.Forms.ComboBox cbAuto;
        private System.Windows.Forms.Button btnAuto;
        protected System.Windows.Forms.Label lbCmd;
        protected System.Windows.Forms.Label lbCmdValue;
        protected System.Windows.Forms.Label lbRecMsg;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
