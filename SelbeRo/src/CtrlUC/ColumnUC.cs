/*
 * Edits the settings of one chromatography column. The full constructor localizes every label and
 * creates a ColumnUCData. ConvertToPage copies its Column into the numeric and text boxes, and
 * ConvertToData builds a fresh ColumnData back from them. The reference button lets the user pick
 * a column from ColumnsSetDlg, which fills only the boxes until ConvertToData runs. Sample
 * forwards the stored column length to the sampling control.
 */
using SzIDataService.Data;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelbeRo.UserCtrls;
using log4net;
using SzIDataService.Service;
using SzUtil;

namespace SelbeRo.CtrlUC
{
    public class ColumnUC : MyBaseUC
    {
        private Label lbModel;
        private Label lbLength;
        private Label lbInradium;
        private Label lbParticalSize;
        private TextBox tbModel;
        private Label lbTemp;
        private NumericUpDown nudLength;
        private NumericUpDown nudInradium;
        private Label lbAperture;
        private TextBox tbFiller;
        private Label lbFiller;
        private NumericUpDown nudParticalSize;
        private NumericUpDown nudAperture;
        private NumericUpDown nudTemp;
        private Button btnSelect;
        private Label lbName;
        private TextBox tbName;
        private IContainer components = null;

        public ColumnUC()
        {
            InitializeComponent();
        }

        public ColumnUC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            this.ucName = Lang.PS("色谱柱");

            // ucData is assigned only by this constructor, and the conversion methods cast it to
            // ColumnUCData.
            this.ucData = new ColumnUCData(ctrlService, id);

            this.lbName.Text = Lang.PS("名称");
            this.lbModel.Text = Lang.PS("型号");
            // Unit suffixes are appended outside Lang.PS, so only the caption part is translated.
            this.lbLength.Text = Lang.PS("长度") + "[mm]";
            this.lbInradium.Text = Lang.PS("内径") + "[mm]";
            this.lbFiller.Text = Lang.PS("填充物");
            this.lbTemp.Text = Lang.PS("温度") + "[℃]";
            this.lbAperture.Text = Lang.PS("填料孔径") + "[A]";
            this.lbParticalSize.Text = Lang.PS("填料粒径") + "[um]";
            this.btnSelect.Text = Lang.PS("参考信息");
        }

        public override void Sample(bool start)
        {
            base.Sample(start);
            ColumnUCData data = this.ucData as ColumnUCData;
            // Reads data.Column as last stored, not the current box values, and hands its length
            // to the sampling control reached through ctrlsForm.InsManage.
            this.ctrlsForm.InsManage.DataSampleUC.ColumnLength = data.Column.Length;
        }

        protected override void ConvertToPage()
        {
            ColumnUCData data = ucData as ColumnUCData;
            this.ConvertToPage(data.Column);
        }

        protected void ConvertToPage(SzIDataService.Data.ColumnData data)
        {
            // A null column leaves every box unchanged.
            if (data == null)
                return;
            this.tbName.Text = data.Name;
            this.nudTemp.Value = (decimal)data.Temp;
            this.tbModel.Text = data.Model;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for values outside the
            // control's range, e.g. a length above the Maximum of 1000 set in InitializeComponent.
            this.nudLength.Value = data.Length;
            this.nudInradium.Value = (decimal)data.Inradium;
            this.nudParticalSize.Value = (decimal)data.ParticalSize;
            this.nudAperture.Value = (decimal)data.Aperture;
            this.tbFiller.Text = data.Filler;
        }

        public override void ConvertToData()
        {
            ColumnUCData data = ucData as ColumnUCData;
            // A new ColumnData replaces the previous one rather than being edited in place. Texts
            // are trimmed and decimals narrowed to float, or to int for Length, whose box has no
            // decimal places.
            data.Column = new ColumnData();
            data.Column.Name = this.tbName.Text.Trim();
            data.Column.Temp = (float)nudTemp.Value;
            data.Column.Model = this.tbModel.Text.Trim();
            data.Column.Length = (int)this.nudLength.Value;
            data.Column.Inradium = (float)this.nudInradium.Value;
            data.Column.ParticalSize = (float)this.nudParticalSize.Value;
            data.Column.Aperture = (float)this.nudAperture.Value;
            data.Column.Filler = this.tbFiller.Text.Trim();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            ColumnsSetDlg dlg = new ColumnsSetDlg();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen column is shown in the boxes only; ucData changes when ConvertToData
                // is next called.
                this.ConvertToPage(dlg.SelectedColumn);
            }
        }
        #region Code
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
            this.lbModel = new System.Windows.Forms.Label();
            this.lbLength = new System.Windows.Forms.Label();
            this.lbInradium = new System.Windows.Forms.Label();
            this.lbParticalSize = new System.Windows.Forms.Label();
            this.tbModel = new System.Windows.Forms.TextBox();
            this.lbTemp = new System.Windows.Forms.Label();
            this.nudLength = new System.Windows.Forms.NumericUpDown();
            this.nudInradium = new System.Windows.Forms.NumericUpDown();
            this.lbAperture = new System.Windows.Forms.Label();
            this.tbFiller = new System.Windows.Forms.TextBox();
            this.lbFiller = new System.Windows.Forms.Label();
            this.nudParticalSize = new System.Windows.Forms.NumericUpDown();
            this.nudAperture = new System.Windows.Forms.NumericUpDown();
            this.nudTemp = new System.Windows.Forms.NumericUpDown();
            this.btnSelect = new System.Windows.Forms.Button();
            this.lbName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInradium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudParticalSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAperture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // lbModel
            // 
            this.lbModel.AutoSize = true;
            this.lbModel.Location = new System.Drawing.Point(40, 51);
            this.lbModel.Name = "lbModel";
            this.lbModel.Size = new System.Drawing.Size(35, 12);
            this.lbModel.TabIndex = 4;
            this.lbModel.Text = "Model";
            // 
            // lbLength
            // 
            this.lbLength.AutoSize = true;
            this.lbLength.Location = new System.Drawing.Point(40, 84);
            this.lbLength.Name = "lbLength";
            this.lbLength.Size = new System.Drawing.Size(41, 12);
            this.lbLength.TabIndex = 5;
            this.lbLength.Text = "Length";
            // 
            // lbInradium
            // 
            this.lbInradium.AutoSize = true;
            this.lbInradium.Location = new System.Drawing.Point(40, 117);
            this.lbInradium.Name = "lbInradium";
            this.lbInradium.Size = new System.Drawing.Size(53, 12);
            this.lbInradium.TabIndex = 6;
            this.lbInradium.Text = "Inradium";
            // 
            // lbParticalSize
            // 
            this.lbParticalSize.AutoSize = true;
            this.lbParticalSize.Location = new System.Drawing.Point(40, 183);
            this.lbParticalSize.Name = "lbParticalSize";
            this.lbParticalSize.Size = new System.Drawing.Size(77, 12);
            this.lbParticalSize.TabIndex = 7;
            this.lbParticalSize.Text = "ParticalSize";
            // 
            // tbModel
            // 
            this.tbModel.Location = new System.Drawing.Point(156, 48);
            this.tbModel.Name = "tbModel";
            this.tbModel.Size = new System.Drawing.Size(120, 21);
            this.tbModel.TabIndex = 10;
            // 
            // lbTemp
            // 
            this.lbTemp.AutoSize = true;
            this.lbTemp.Location = new System.Drawing.Point(40, 249);
            this.lbTemp.Name = "lbTemp";
            this.lbTemp.Size = new System.Drawing.Size(29, 12);
            this.lbTemp.TabIndex = 3;
            this.lbTemp.Text = "Temp";
            // 
            // nudLength
            // 
            this.nudLength.Location = new System.Drawing.Point(156, 81);
            this.nudLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudLength.Name = "nudLength";
            this.nudLength.Size = new System.Drawing.Size(120, 21);
            this.nudLength.TabIndex = 14;
            // 
            // nudInradium
            // 
            this.nudInradium.DecimalPlaces = 1;
            this.nudInradium.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudInradium.Location = new System.Drawing.Point(156, 114);
            this.nudInradium.Name = "nudInradium";
            this.nudInradium.Size = new System.Drawing.Size(120, 21);
            this.nudInradium.TabIndex = 14;
            // 
            // lbAperture
            // 
            this.lbAperture.AutoSize = true;
            this.lbAperture.Location = new System.Drawing.Point(40, 216);
            this.lbAperture.Name = "lbAperture";
            this.lbAperture.Size = new System.Drawing.Size(53, 12);
            this.lbAperture.TabIndex = 15;
            this.lbAperture.Text = "Aperture";
            // 
            // tbFiller
            // 
            this.tbFiller.Location = new System.Drawing.Point(156, 147);
            this.tbFiller.Name = "tbFiller";
            this.tbFiller.Size = new System.Drawing.Size(120, 21);
            this.tbFiller.TabIndex = 18;
            // 
            // lbFiller
            // 
            this.lbFiller.AutoSize = true;
            this.lbFiller.Location = new System.Drawing.Point(40, 150);
            this.lbFiller.Name = "lbFiller";
            this.lbFiller.Size = new System.Drawing.Size(41, 12);
            this.lbFiller.TabIndex = 17;
            this.lbFiller.Text = "Filler";
            // 
            // nudParticalSize
            // 
            this.nudParticalSize.Location = new System.Drawing.Point(156, 180);
            this.nudParticalSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudParticalSize.Name = "nudParticalSize";
            this.nudParticalSize.Size = new System.Drawing.Size(120, 21);
            this.nudParticalSize.TabIndex = 19;
            // 
            // nudAperture
            // 
            this.nudAperture.Location = new System.Drawing.Point(156, 213);
            this.nudAperture.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudAperture.Name = "nudAperture";
            this.nudAperture.Size = new System.Drawing.Size(120, 21);
            this.nudAperture.TabIndex = 20;
            // 
            // nudTemp
            // 
            this.nudTemp.DecimalPlaces = 1;
            this.nudTemp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudTemp.Location = new System.Drawing.Point(156, 247);
            this.nudTemp.Name = "nudTemp";
            this.nudTemp.Size = new System.Drawing.Size(120, 21);
            this.nudTemp.TabIndex = 21;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(42, 284);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 22;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(40, 20);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(29, 12);
            this.lbName.TabIndex = 23;
            this.lbName.Text = "Name";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(156, 16);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(120, 21);
            this.tbName.TabIndex = 24;
            // 
            // ColumnUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.nudTemp);
            this.Controls.Add(this.nudAperture);
            this.Controls.Add(this.nudParticalSize);
            this.Controls.Add(this.tbFiller);
            this.Controls.Add(this.lbFiller);
            this.Controls.Add(this.lbAperture);
            this.Controls.Add(this.lbModel);
            this.Controls.Add(this.nudInradium);
            this.Controls.Add(this.nudLength);
            this.Controls.Add(this.tbModel);
            this.Controls.Add(this.lbInradium);
            this.Controls.Add(this.lbTemp);
            this.Controls.Add(this.lbLength);
            this.Controls.Add(this.lbParticalSize);
            this.Name = "ColumnUC";
            this.Size = new System.Drawing.Size(318, 326);
            ((System.ComponentModel.ISupportInitialize)(this.nudLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInradium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudParticalSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAperture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTemp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
