/*
 * A modal options dialog edits an option object that holds graph display settings, and the option
 * class writes those settings to a binary stream and reads them back. ShowDialog(option,
 * applyOption) loads the controls from the option through RefreshCtrls in read mode, keeps the
 * callback, then runs the dialog modally. Apply writes the controls back into that same option
 * object in place and then runs the callback. Save and Load use a fixed field order with no tags,
 * so the two methods must change together. The font is read back through a binder that resolves
 * only three System.Drawing type names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace prinolio
{
	public class optionDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// The object being edited. Apply writes into it directly, so the caller sees the changes
		/// without any copy being returned.
		/// </summary>
		private option option;
		/// <summary>
		/// Callback run after each Apply. When it is null, Apply only updates the option.
		/// </summary>
		private ApplyOption ao = null;

		private System.Windows.Forms.TabPage tpGraph;
		private System.Windows.Forms.TabPage tpItem;
		private System.Windows.Forms.CheckBox cbGrid;
		private System.Windows.Forms.CheckBox cbWpLabel;
		private System.Windows.Forms.GroupBox gbBaseline;
		private System.Windows.Forms.CheckBox cbblShow;
		private System.Windows.Forms.CheckBox cbblMark;
		private System.Windows.Forms.GroupBox gbPeak;
		private System.Windows.Forms.CheckBox cbpkGroup;
		private System.Windows.Forms.CheckBox cbpkNo;
		private System.Windows.Forms.CheckBox cbpkName;
		private System.Windows.Forms.CheckBox cbpkRT;
		private lineStyleBox lsbblStyle;
		private System.Windows.Forms.PictureBox pbBackColor;
		private System.Windows.Forms.Label lbBackColor;
		private fontButton fbFont;
		private myGridView gvColor;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmColor;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.GroupBox gbAux;
		private System.Windows.Forms.RadioButton rbaxAll;
		private System.Windows.Forms.RadioButton rbaxCurrent;
		private System.Windows.Forms.CheckBox cbpkHeight;
		private System.Windows.Forms.CheckBox cbpkArea;
		private System.Windows.Forms.Button btnHelp;
		protected System.Windows.Forms.TabControl tc;
		protected System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The designer sets IsColor to true, and this line then overrides it. The 12 rows match
		/// the 12 default entries of option.colors, and RefreshCtrls indexes opt.colors by row
		/// number.
		/// </summary>
		public optionDlg()
		{
			//
			// windows フォーム デザイナ サポートに必要です。
			//
			this.InitializeComponent();

			fbFont.IsColor = false;
			gvColor.RowCount = 12;
			lsbblStyle.AddItems();
		}

		/// <summary>
		/// リソースをクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(optionDlg));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnApply = new System.Windows.Forms.Button();
			this.tc = new System.Windows.Forms.TabControl();
			this.tpGraph = new System.Windows.Forms.TabPage();
			this.gbAux = new System.Windows.Forms.GroupBox();
			this.rbaxAll = new System.Windows.Forms.RadioButton();
			this.rbaxCurrent = new System.Windows.Forms.RadioButton();
			this.gbPeak = new System.Windows.Forms.GroupBox();
			this.cbpkGroup = new System.Windows.Forms.CheckBox();
			this.cbpkNo = new System.Windows.Forms.CheckBox();
			this.cbpkName = new System.Windows.Forms.CheckBox();
			this.cbpkHeight = new System.Windows.Forms.CheckBox();
			this.cbpkArea = new System.Windows.Forms.CheckBox();
			this.cbpkRT = new System.Windows.Forms.CheckBox();
			this.cbGrid = new System.Windows.Forms.CheckBox();
			this.gbBaseline = new System.Windows.Forms.GroupBox();
			this.cbblMark = new System.Windows.Forms.CheckBox();
			this.cbblShow = new System.Windows.Forms.CheckBox();
			this.cbWpLabel = new System.Windows.Forms.CheckBox();
			this.lbBackColor = new System.Windows.Forms.Label();
			this.pbBackColor = new System.Windows.Forms.PictureBox();
			this.tpItem = new System.Windows.Forms.TabPage();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.fbFont = new prinolio.fontButton();
			this.lsbblStyle = new prinolio.lineStyleBox();
			this.gvColor = new prinolio.myGridView();
			this.clmColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tc.SuspendLayout();
			this.tpGraph.SuspendLayout();
			this.gbAux.SuspendLayout();
			this.gbPeak.SuspendLayout();
			this.gbBaseline.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbBackColor)).BeginInit();
			this.tpItem.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gvColor)).BeginInit();
			this.SuspendLayout();
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Location = new System.Drawing.Point(182, 253);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(80, 24);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// tc
			// 
			this.tc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tc.Controls.Add(this.tpGraph);
			this.tc.Controls.Add(this.tpItem);
			this.tc.Location = new System.Drawing.Point(6, 7);
			this.tc.Name = "tc";
			this.tc.SelectedIndex = 0;
			this.tc.Size = new System.Drawing.Size(375, 238);
			this.tc.TabIndex = 1;
			// 
			// tpGraph
			// 
			this.tpGraph.Controls.Add(this.gbAux);
			this.tpGraph.Controls.Add(this.gbPeak);
			this.tpGraph.Controls.Add(this.fbFont);
			this.tpGraph.Controls.Add(this.cbGrid);
			this.tpGraph.Controls.Add(this.gbBaseline);
			this.tpGraph.Controls.Add(this.cbWpLabel);
			this.tpGraph.Controls.Add(this.lbBackColor);
			this.tpGraph.Controls.Add(this.pbBackColor);
			this.tpGraph.Location = new System.Drawing.Point(4, 23);
			this.tpGraph.Name = "tpGraph";
			this.tpGraph.Size = new System.Drawing.Size(367, 211);
			this.tpGraph.TabIndex = 0;
			this.tpGraph.Text = "tabPage1";
			this.tpGraph.UseVisualStyleBackColor = true;
			// 
			// gbAux
			// 
			this.gbAux.Controls.Add(this.rbaxAll);
			this.gbAux.Controls.Add(this.rbaxCurrent);
			this.gbAux.Location = new System.Drawing.Point(151, 144);
			this.gbAux.Name = "gbAux";
			this.gbAux.Size = new System.Drawing.Size(162, 59);
			this.gbAux.TabIndex = 3;
			this.gbAux.TabStop = false;
			this.gbAux.Text = "Aux";
			// 
			// rbaxAll
			// 
			this.rbaxAll.AutoSize = true;
			this.rbaxAll.Location = new System.Drawing.Point(12, 37);
			this.rbaxAll.Name = "rbaxAll";
			this.rbaxAll.Size = new System.Drawing.Size(37, 18);
			this.rbaxAll.TabIndex = 0;
			this.rbaxAll.TabStop = true;
			this.rbaxAll.Text = "All";
			this.rbaxAll.UseVisualStyleBackColor = true;
			// 
			// rbaxCurrent
			// 
			this.rbaxCurrent.AutoSize = true;
			this.rbaxCurrent.Location = new System.Drawing.Point(12, 18);
			this.rbaxCurrent.Name = "rbaxCurrent";
			this.rbaxCurrent.Size = new System.Drawing.Size(66, 18);
			this.rbaxCurrent.TabIndex = 0;
			this.rbaxCurrent.TabStop = true;
			this.rbaxCurrent.Text = "Current";
			this.rbaxCurrent.UseVisualStyleBackColor = true;
			// 
			// gbPeak
			// 
			this.gbPeak.Controls.Add(this.cbpkGroup);
			this.gbPeak.Controls.Add(this.cbpkNo);
			this.gbPeak.Controls.Add(this.cbpkName);
			this.gbPeak.Controls.Add(this.cbpkHeight);
			this.gbPeak.Controls.Add(this.cbpkArea);
			this.gbPeak.Controls.Add(this.cbpkRT);
			this.gbPeak.Location = new System.Drawing.Point(151, 4);
			this.gbPeak.Name = "gbPeak";
			this.gbPeak.Size = new System.Drawing.Size(162, 136);
			this.gbPeak.TabIndex = 2;
			this.gbPeak.TabStop = false;
			this.gbPeak.Text = "Peak";
			// 
			// cbpkGroup
			// 
			this.cbpkGroup.AutoSize = true;
			this.cbpkGroup.Location = new System.Drawing.Point(12, 18);
			this.cbpkGroup.Name = "cbpkGroup";
			this.cbpkGroup.Size = new System.Drawing.Size(59, 18);
			this.cbpkGroup.TabIndex = 0;
			this.cbpkGroup.Text = "Group";
			this.cbpkGroup.UseVisualStyleBackColor = true;
			// 
			// cbpkNo
			// 
			this.cbpkNo.AutoSize = true;
			this.cbpkNo.Location = new System.Drawing.Point(12, 113);
			this.cbpkNo.Name = "cbpkNo";
			this.cbpkNo.Size = new System.Drawing.Size(41, 18);
			this.cbpkNo.TabIndex = 0;
			this.cbpkNo.Text = "No";
			this.cbpkNo.UseVisualStyleBackColor = true;
			// 
			// cbpkName
			// 
			this.cbpkName.AutoSize = true;
			this.cbpkName.Location = new System.Drawing.Point(12, 37);
			this.cbpkName.Name = "cbpkName";
			this.cbpkName.Size = new System.Drawing.Size(57, 18);
			this.cbpkName.TabIndex = 0;
			this.cbpkName.Text = "Name";
			this.cbpkName.UseVisualStyleBackColor = true;
			// 
			// cbpkHeight
			// 
			this.cbpkHeight.AutoSize = true;
			this.cbpkHeight.Location = new System.Drawing.Point(12, 75);
			this.cbpkHeight.Name = "cbpkHeight";
			this.cbpkHeight.Size = new System.Drawing.Size(62, 18);
			this.cbpkHeight.TabIndex = 0;
			this.cbpkHeight.Text = "Height";
			this.cbpkHeight.UseVisualStyleBackColor = true;
			// 
			// cbpkArea
			// 
			this.cbpkArea.AutoSize = true;
			this.cbpkArea.Location = new System.Drawing.Point(12, 56);
			this.cbpkArea.Name = "cbpkArea";
			this.cbpkArea.Size = new System.Drawing.Size(51, 18);
			this.cbpkArea.TabIndex = 0;
			this.cbpkArea.Text = "Area";
			this.cbpkArea.UseVisualStyleBackColor = true;
			// 
			// cbpkRT
			// 
			this.cbpkRT.AutoSize = true;
			this.cbpkRT.Location = new System.Drawing.Point(12, 94);
			this.cbpkRT.Name = "cbpkRT";
			this.cbpkRT.Size = new System.Drawing.Size(41, 18);
			this.cbpkRT.TabIndex = 0;
			this.cbpkRT.Text = "RT";
			this.cbpkRT.UseVisualStyleBackColor = true;
			// 
			// cbGrid
			// 
			this.cbGrid.AutoSize = true;
			this.cbGrid.Location = new System.Drawing.Point(8, 26);
			this.cbGrid.Name = "cbGrid";
			this.cbGrid.Size = new System.Drawing.Size(85, 18);
			this.cbGrid.TabIndex = 0;
			this.cbGrid.Text = "checkBox1";
			this.cbGrid.UseVisualStyleBackColor = true;
			// 
			// gbBaseline
			// 
			this.gbBaseline.Controls.Add(this.lsbblStyle);
			this.gbBaseline.Controls.Add(this.cbblMark);
			this.gbBaseline.Controls.Add(this.cbblShow);
			this.gbBaseline.Location = new System.Drawing.Point(8, 113);
			this.gbBaseline.Name = "gbBaseline";
			this.gbBaseline.Size = new System.Drawing.Size(134, 93);
			this.gbBaseline.TabIndex = 1;
			this.gbBaseline.TabStop = false;
			this.gbBaseline.Text = "groupBox1";
			// 
			// cbblMark
			// 
			this.cbblMark.AutoSize = true;
			this.cbblMark.Location = new System.Drawing.Point(7, 70);
			this.cbblMark.Name = "cbblMark";
			this.cbblMark.Size = new System.Drawing.Size(85, 18);
			this.cbblMark.TabIndex = 0;
			this.cbblMark.Text = "checkBox1";
			this.cbblMark.UseVisualStyleBackColor = true;
			// 
			// cbblShow
			// 
			this.cbblShow.AutoSize = true;
			this.cbblShow.Location = new System.Drawing.Point(7, 19);
			this.cbblShow.Name = "cbblShow";
			this.cbblShow.Size = new System.Drawing.Size(85, 18);
			this.cbblShow.TabIndex = 0;
			this.cbblShow.Text = "checkBox1";
			this.cbblShow.UseVisualStyleBackColor = true;
			// 
			// cbWpLabel
			// 
			this.cbWpLabel.AutoSize = true;
			this.cbWpLabel.Location = new System.Drawing.Point(8, 7);
			this.cbWpLabel.Name = "cbWpLabel";
			this.cbWpLabel.Size = new System.Drawing.Size(85, 18);
			this.cbWpLabel.TabIndex = 0;
			this.cbWpLabel.Text = "checkBox1";
			this.cbWpLabel.UseVisualStyleBackColor = true;
			this.cbWpLabel.Visible = false;
			// 
			// lbBackColor
			// 
			this.lbBackColor.AutoSize = true;
			this.lbBackColor.Location = new System.Drawing.Point(10, 56);
			this.lbBackColor.Name = "lbBackColor";
			this.lbBackColor.Size = new System.Drawing.Size(38, 14);
			this.lbBackColor.TabIndex = 0;
			this.lbBackColor.Text = "label1";
			// 
			// pbBackColor
			// 
			this.pbBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbBackColor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbBackColor.Location = new System.Drawing.Point(79, 51);
			this.pbBackColor.Name = "pbBackColor";
			this.pbBackColor.Size = new System.Drawing.Size(63, 24);
			this.pbBackColor.TabIndex = 1;
			this.pbBackColor.TabStop = false;
			this.pbBackColor.Click += new System.EventHandler(this.pbBackColor_Click);
			// 
			// tpItem
			// 
			this.tpItem.Controls.Add(this.gvColor);
			this.tpItem.Location = new System.Drawing.Point(4, 23);
			this.tpItem.Name = "tpItem";
			this.tpItem.Size = new System.Drawing.Size(367, 211);
			this.tpItem.TabIndex = 1;
			this.tpItem.Text = "tabPage2";
			this.tpItem.UseVisualStyleBackColor = true;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn1.Width = 110;
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(35, 254);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(287, 253);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// fbFont
			// 
			this.fbFont.IsColor = true;
			this.fbFont.Location = new System.Drawing.Point(9, 78);
			this.fbFont.Name = "fbFont";
			this.fbFont.Size = new System.Drawing.Size(133, 29);
			this.fbFont.TabIndex = 1;
			this.fbFont.Text = "fontButton1";
			this.fbFont.UseVisualStyleBackColor = true;
			// 
			// lsbblStyle
			// 
			this.lsbblStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lsbblStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lsbblStyle.FormattingEnabled = true;
			this.lsbblStyle.Items.AddRange(new object[] {
					resources.GetObject("lsbblStyle.Items"),
					resources.GetObject("lsbblStyle.Items1"),
					resources.GetObject("lsbblStyle.Items2"),
					resources.GetObject("lsbblStyle.Items3"),
					resources.GetObject("lsbblStyle.Items4")});
			this.lsbblStyle.Location = new System.Drawing.Point(7, 41);
			this.lsbblStyle.Name = "lsbblStyle";
			this.lsbblStyle.Size = new System.Drawing.Size(121, 23);
			this.lsbblStyle.TabIndex = 3;
			// 
			// gvColor
			// 
			this.gvColor.AllowUserToAddRows = false;
			this.gvColor.AllowUserToDeleteRows = false;
			this.gvColor.AllowUserToResizeRows = false;
			this.gvColor.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.gvColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gvColor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.gvColor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gvColor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
					this.clmColor});
			this.gvColor.Cursor = System.Windows.Forms.Cursors.Hand;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gvColor.DefaultCellStyle = dataGridViewCellStyle6;
			this.gvColor.DefaultCI = null;
			this.gvColor.Dock = System.Windows.Forms.DockStyle.Right;
			this.gvColor.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.gvColor.Location = new System.Drawing.Point(195, 0);
			this.gvColor.Margin = new System.Windows.Forms.Padding(0);
			this.gvColor.MultiSelect = false;
			this.gvColor.Name = "gvColor";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gvColor.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.gvColor.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.gvColor.RowTemplate.Height = 18;
			this.gvColor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gvColor.ShowCellToolTips = false;
			this.gvColor.Size = new System.Drawing.Size(172, 212);
			this.gvColor.TabIndex = 3;
			this.gvColor.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvColor_CellMouseDoubleClick);
			// 
			// clmColor
			// 
			this.clmColor.HeaderText = "Column1";
			this.clmColor.Name = "clmColor";
			this.clmColor.ReadOnly = true;
			this.clmColor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.clmColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clmColor.Width = 110;
			// 
			// optionDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 284);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.tc);
			this.Controls.Add(this.btnApply);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "optionDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Option";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OptionDlg_KeyDown);
			this.tc.ResumeLayout(false);
			this.tpGraph.ResumeLayout(false);
			this.tpGraph.PerformLayout();
			this.gbAux.ResumeLayout(false);
			this.gbAux.PerformLayout();
			this.gbPeak.ResumeLayout(false);
			this.gbPeak.PerformLayout();
			this.gbBaseline.ResumeLayout(false);
			this.gbBaseline.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbBackColor)).EndInit();
			this.tpItem.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gvColor)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void OptionDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// This works while the Escape key is pressed on any child control, because KeyPreview
			// is set to true in InitializeComponent.
			if(e.KeyCode==Keys.Escape)this.Close();
		}

		/// <summary>
		/// Each group caption adds its scope in parentheses: baseline settings use AllChroms and
		/// peak settings use CurChrom.
		/// </summary>
		public virtual void RefreshLanguage()
		{
			this.Text=myTxt.Prinolio.Option;
			this.tpGraph.Text=myTxt.Prinolio.Graph;
			this.tpItem.Text=myTxt.Prinolio.Item;
			this.cbWpLabel.Text=myTxt.Prinolio.WpLabel;
			this.cbGrid.Text=myTxt.Prinolio.Grid;
			this.gbBaseline.Text=myTxt.Prinolio.Baseline+"("+myTxt.Prinolio.AllChroms+")";
			this.cbblShow.Text=myTxt.Prinolio.blShow;
			this.cbblMark.Text=myTxt.Prinolio.blMark;
			this.gbPeak.Text=myTxt.Prinolio.Peak+"("+myTxt.Prinolio.CurChrom+")";
			this.cbpkRT.Text=myTxt.Prinolio.pkRT;
			this.cbpkArea.Text=myTxt.Prinolio.pkArea;
			this.cbpkHeight.Text=myTxt.Prinolio.pkHeight;
			this.cbpkName.Text=myTxt.Prinolio.pkName;
			this.cbpkNo.Text=myTxt.Prinolio.pkNo;
			this.cbpkGroup.Text=myTxt.Prinolio.pkGroup;
			this.lbBackColor.Text=myTxt.Prinolio.BackColor;
			this.fbFont.Text=myTxt.Prinolio.Font_;
			this.gbAux.Text=myTxt.Prinolio.Auxi;
			this.rbaxCurrent.Text=myTxt.Prinolio.CurChrom;
			this.rbaxAll.Text=myTxt.Prinolio.AllChroms;
			this.clmColor.HeaderText=myTxt.Prinolio.ColorList;
			this.btnHelp.Text=myTxt.Prinolio.Help;
			this.btnApply.Text=myTxt.Prinolio.Apply;
			this.btnClose.Text=myTxt.Prinolio.Close;
		}

		/// <summary>
		/// The controls are filled before the modal loop starts, and Apply can only be clicked
		/// inside that loop. Closing without Apply leaves the option unchanged.
		/// </summary>
		public void ShowDialog(option option, ApplyOption applyOption)
		{
			this.option=option;
			RefreshCtrls(option, true);
			this.ao=applyOption;
			ShowDialog();
		}

		/// <summary>
		/// When read is true, values are copied from opt into the controls; when false, they are
		/// copied from the controls into opt. The combo index maps directly to DashStyle, so Dot
		/// (value 2) selects item 2.
		/// </summary>
		protected virtual void RefreshCtrls(option opt, bool read)
		{
			if(read)
			{
				this.cbWpLabel.Checked=opt.wpLabel;
				this.cbGrid.Checked=opt.grid;
				this.pbBackColor.BackColor=opt.backColor;
				this.fbFont.Font=opt.font;
				this.cbblShow.Checked=opt.blShow;
				this.lsbblStyle.SelectedIndex=(int)opt.blStyle;
				this.cbblMark.Checked=opt.blMark;
				this.cbpkRT.Checked=opt.pkRT;
				this.cbpkArea.Checked=opt.pkArea;
				this.cbpkHeight.Checked=opt.pkHeight;
				this.cbpkName.Checked=opt.pkName;
				this.cbpkNo.Checked=opt.pkNo;
				this.cbpkGroup.Checked=opt.pkGroup;
				this.rbaxCurrent.Checked=opt.auxCurrent;
				// The two radio buttons mirror one flag. The write branch reads only rbaxCurrent.
				this.rbaxAll.Checked=!opt.auxCurrent;
				// Both loops are bounded by RowCount, which is 12. If opt.colors held fewer
				// entries, these loops would throw IndexOutOfRangeException.
				for(int i=0; i<gvColor.RowCount; ++i)
				{
					DataGridViewCellStyle st= gvColor.Rows[i].Cells[clmColor.Index].Style;
					// SelectionBackColor is set to the same color so a selected row still shows
					// its own color instead of the highlight.
					st.BackColor=st.SelectionBackColor=opt.colors[i];
				}
			}
			else
			{
				opt.wpLabel=this.cbWpLabel.Checked;
				opt.grid=this.cbGrid.Checked;
				opt.backColor=this.pbBackColor.BackColor;
				opt.font=this.fbFont.Font;
				opt.blShow=this.cbblShow.Checked;
				opt.blStyle=(System.Drawing.Drawing2D.DashStyle)lsbblStyle.SelectedIndex;
				opt.blMark=this.cbblMark.Checked;
				opt.pkRT=this.cbpkRT.Checked;
				opt.pkArea=this.cbpkArea.Checked;
				opt.pkHeight=this.cbpkHeight.Checked;
				opt.pkName=this.cbpkName.Checked;
				opt.pkNo=this.cbpkNo.Checked;
				opt.pkGroup=this.cbpkGroup.Checked;
				opt.auxCurrent=this.rbaxCurrent.Checked;
				for(int i=0; i<gvColor.RowCount; ++i)
				{
					DataGridViewCellStyle st= gvColor.Rows[i].Cells[clmColor.Index].Style;
					// Only BackColor is read back, so any color change made in the grid must land
					// on the cell style's BackColor.
					opt.colors[i]=st.BackColor;
				}
			}
		}

		/// <summary>
		/// The chosen color is kept only in pbBackColor.BackColor until Apply copies it into the
		/// option. Cancel leaves the current color in place.
		/// </summary>
		private void pbBackColor_Click(object sender, System.EventArgs e)
		{
			g.dlgColor.Color=pbBackColor.BackColor;
			if(DialogResult.OK==g.dlgColor.ShowDialog()) pbBackColor.BackColor=g.dlgColor.Color;
		
		}

		private void gvColor_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Column index 0 is clmColor, the grid's only column.
			g.gvColorColumn_CellMouseDoubleClick(sender, 0, e);
		}



		/// <summary>
		/// Handlers are combined into ao, the same field that ShowDialog(option, applyOption)
		/// overwrites, so calling that overload drops any handlers added here. Synchronized locks
		/// on the dialog instance.
		/// </summary>
		private event ApplyOption OnApplyOption
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{this.ao+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{this.ao-=value;}
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// The option is written before the callback runs, so the callback sees the new values.
			// The dialog stays open afterwards.
			RefreshCtrls(this.option, false);
			if(!(ao==null))ao();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
		
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}

	/// <summary>
	/// The field initializers are the defaults. Load overwrites them in place.
	/// </summary>
	public class option
	{
		public bool wpLabel=false;
		public bool grid=false;

		public Color backColor=Color.FromArgb(255,230,230,230);
		public Font font=new Font("Tahoma", 8);

		public bool blShow=true;
		public System.Drawing.Drawing2D.DashStyle blStyle=System.Drawing.Drawing2D.DashStyle.Dot;
		public bool blMark=true;
		public bool pkRT=true;
		public bool pkArea=false;
		public bool pkHeight=false;
		public bool pkName=false;
		public bool pkNo=true;
		public bool pkGroup=true;
		public bool auxCurrent=true;

		/// <summary>
		/// This array has the same length as the 12 rows of gvColor.
		/// </summary>
		public Color[] colors=new Color[] 
			{Color.Black, Color.Red, Color.Blue, Color.Green,
				Color.SaddleBrown, Color.Maroon, Color.Teal, Color.LimeGreen,
				Color.Indigo, Color.Ivory, Color.LightCyan, Color.Lime };

		/// <summary>
		/// Type names passed to the formatter during Load pass through here. Anything other than
		/// Font, FontStyle or GraphicsUnit from a System.Drawing assembly throws
		/// SerializationException.
		/// </summary>
		private sealed class fontBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if(assemblyName!=null && assemblyName.StartsWith("System.Drawing,", StringComparison.Ordinal)
					&& (typeName=="System.Drawing.Font" || typeName=="System.Drawing.FontStyle" || typeName=="System.Drawing.GraphicsUnit"))
					return typeof(Font).Assembly.GetType(typeName);
				throw new SerializationException("Unexpected type: "+typeName);
			}
		}

		/// <summary>
		/// Stream layout: two bools, the ARGB int, the formatter blob for the font, bool, a byte
		/// for the dash style, eight bools, an int32 count, then that many ARGB ints.
		/// </summary>
		public virtual void Save(BinaryWriter bw)
		{
			BinaryFormatter fm= new BinaryFormatter();
			bw.Write(wpLabel);
			bw.Write(grid);
			bw.Write(backColor.ToArgb());
			fm.Serialize(bw.BaseStream, font);

			bw.Write(blShow);
			// DashStyle values run from 0 to 5, so they fit in a byte.
			bw.Write((byte)blStyle);
			bw.Write(blMark);
			bw.Write(pkRT);
			bw.Write(pkArea);
			bw.Write(pkHeight);
			bw.Write(pkName);
			bw.Write(pkNo);
			bw.Write(pkGroup);
			bw.Write(auxCurrent);

			bw.Write(colors.Length);
			for(int i=0; i<colors.Length; ++i) bw.Write(colors[i].ToArgb());
		}

		public virtual void Load(BinaryReader br)
		{
			BinaryFormatter fm= new BinaryFormatter();
			fm.Binder=new fontBinder();
			wpLabel=br.ReadBoolean();
			grid=br.ReadBoolean();
			backColor=Color.FromArgb(br.ReadInt32());
			// The formatter reads its blob from the current position of the base stream, and br
			// continues right after it.
			font=(Font)fm.Deserialize(br.BaseStream);

			blShow=br.ReadBoolean();
			blStyle=(System.Drawing.Drawing2D.DashStyle)br.ReadByte();
			blMark=br.ReadBoolean();
			pkRT=br.ReadBoolean();
			pkArea=br.ReadBoolean();
			pkHeight=br.ReadBoolean();
			pkName=br.ReadBoolean();
			pkNo=br.ReadBoolean();
			pkGroup=br.ReadBoolean();
			auxCurrent=br.ReadBoolean();

			// If the count exceeds colors.Length, the extra entries are still read so the stream
			// position stays correct. For example, with cnt 14 the values are stored into 12 slots
			// and 2 are skipped. With cnt 10, slots 10 and 11 keep their earlier values.
			int cnt=br.ReadInt32();
			for(int i=0; i<cnt; ++i)
			{
				Color c= Color.FromArgb(br.ReadInt32());
				if(i<colors.Length)colors[i]=c;
			}
		}
	}
}
