/*
 * Lets the user pick a date format and a vial digit count, joins them into a "%"-prefixed pattern
 * held in CDFName, and shows a live sample of the resulting file name. The constructor fills the
 * choices with defaults and then, if given an existing pattern, parses its tokens back into the
 * two controls. Every change of either control runs UpdateName, which rebuilds CDFName, the OK
 * state and the preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SzIDataService.Data;
using SzUtil;

namespace SelbeRo.UserCtrls
{
    /// <summary>
    /// Builds a sample file name pattern as SeqData.SampleFileFullName reads it: "%" and
    /// space-separated tokens, a DateTime format with "yyyy" and a vial number with one 'v' per
    /// digit, e.g. "%yyyyMMdd vvv". Callers read CDFName after DialogResult.OK.
    /// </summary>
    public class SeqCDFNameFormatDlg : Form
    {
        private Label lbDate;
        private ComboBox cbDate;
        private Label lbVial;
        private NumericUpDown nudVial;
        private Label lbExample;
        private Button btnOk;
        private Button btnCancel;
        private IContainer components = null;

        /// <summary>
        /// Rewritten on every control change, so after Cancel it holds whatever the controls last
        /// showed, not the constructor's argument.
        /// </summary>
        public string CDFName { get; set; }

        public SeqCDFNameFormatDlg(string name)
        {
            InitializeComponent();

            this.Text = Lang.PS("格式化");
            lbDate.Text = Lang.PS("日期");
            lbVial.Text = Lang.PS("瓶号") + "[" + Lang.PS("位数") + "]";
            btnOk.Text = Lang.PS("确定");
            btnCancel.Text = Lang.PS("取消");

            // Index 0 is the localized "none" entry; UpdateName skips it, so selecting it drops
            // the date token.
            cbDate.Items.AddRange(new object[] { Lang.PS("无"), "yyyyMMddHHmmss", "yyyyMMdd", "yyyy-MM-dd-HH-mm-ss" });
            cbDate.SelectedIndex = 1;
            nudVial.Value = 3;
            // A name that already is a pattern is shown as it stands.
            if (name != null && name.StartsWith("%"))
            {
                cbDate.SelectedIndex = 0;
                nudVial.Value = 0;
                // Example: "%yyyyMMdd vvv" splits into "yyyyMMdd", which is selected in the list,
                // and "vvv", which sets 3 digits.
                foreach (string token in name.Substring(1).Split(' '))
                {
                    // A token containing "yyyy" is taken as the date even if it also has a 'v';
                    // otherwise any 'v' makes it the vial token, with its length capped at
                    // nudVial.Maximum, 6.
                    if (token.IndexOf("yyyy") >= 0)
                    {
                        // A custom date format not already in the list is appended, so it can
                        // still be selected and kept.
                        if (!cbDate.Items.Contains(token)) cbDate.Items.Add(token);
                        cbDate.SelectedItem = token;
                    }
                    else if (token.IndexOf("v") >= 0)
                        nudVial.Value = Math.Min(token.Length, nudVial.Maximum);
                }
            }
            // Makes CDFName, the OK state and the preview match the final control values.
            UpdateName(null, null);
        }

        private void UpdateName(object sender, EventArgs e)
        {
            List<string> tokens = new List<string>();
            if (cbDate.SelectedIndex > 0) tokens.Add((string)cbDate.SelectedItem);
            // Example: 3 gives "vvv"; with "yyyyMMdd" selected, CDFName becomes "%yyyyMMdd vvv".
            if (nudVial.Value > 0) tokens.Add(new string('v', (int)nudVial.Value));
            CDFName = "%" + string.Join(" ", tokens);
            // With neither token CDFName is just "%", and OK is disabled.
            btnOk.Enabled = tokens.Count > 0;
            // The preview formats the pattern through a throwaway SeqData for vial 1 at the
            // current time.
            lbExample.Text = new SeqData { FileFullName = CDFName, VialNo = 1 }.SampleFileFullName(DateTime.Now);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; Cancel closes through the DialogResult
            // on its own button, without a handler.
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
            this.lbDate = new Label();
            this.cbDate = new ComboBox();
            this.lbVial = new Label();
            this.nudVial = new NumericUpDown();
            this.lbExample = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.nudVial)).BeginInit();
            this.SuspendLayout();
            // 
            // lbDate
            // 
            this.lbDate.AutoSize = true;
            this.lbDate.Location = new Point(12, 18);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new Size(29, 12);
            this.lbDate.TabIndex = 0;
            this.lbDate.Text = "Date";
            // 
            // cbDate
            // 
            this.cbDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDate.Location = new Point(110, 15);
            this.cbDate.Name = "cbDate";
            this.cbDate.Size = new Size(160, 20);
            this.cbDate.TabIndex = 1;
            this.cbDate.SelectedIndexChanged += new EventHandler(this.UpdateName);
            // 
            // lbVial
            // 
            this.lbVial.AutoSize = true;
            this.lbVial.Location = new Point(12, 48);
            this.lbVial.Name = "lbVial";
            this.lbVial.Size = new Size(29, 12);
            this.lbVial.TabIndex = 2;
            this.lbVial.Text = "Vial";
            // 
            // nudVial
            // 
            this.nudVial.Location = new Point(110, 45);
            this.nudVial.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudVial.Name = "nudVial";
            this.nudVial.Size = new Size(60, 21);
            this.nudVial.TabIndex = 3;
            this.nudVial.ValueChanged += new EventHandler(this.UpdateName);
            // 
            // lbExample
            // 
            this.lbExample.Location = new Point(12, 78);
            this.lbExample.Name = "lbExample";
            this.lbExample.Size = new Size(258, 20);
            this.lbExample.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(114, 105);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(195, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SeqCDFNameFormatDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 140);
            this.Controls.Add(this.lbDate);
            this.Controls.Add(this.cbDate);
            this.Controls.Add(this.lbVial);
            this.Controls.Add(this.nudVial);
            this.Controls.Add(this.lbExample);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeqCDFNameFormatDlg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SeqCDFNameFormatDlg";
            ((ISupportInitialize)(this.nudVial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
