#define prinolio

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#region using prinolio
#if prinolio
using analyse = prinolio.analysis.analyse;
using peak = prinolio.analysis.peak;
#endif
#endregion

using MyCDF = prinolio.cdf.mycdf;


namespace General.Calibrate
{
	public class SetInternalDlg : System.Windows.Forms.Form
	{
		#region 组件设计器生成的代码
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.gvCmpds = new prinolio.myGridView();
			this.clmCmpdName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.gvCmpds)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 181, 246 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point( 85, 246 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 75, 23 );
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// gvCmpds
			// 
			this.gvCmpds.AllowUserToAddRows = false;
			this.gvCmpds.AllowUserToDeleteRows = false;
			this.gvCmpds.AllowUserToResizeRows = false;
			this.gvCmpds.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.gvCmpds.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gvCmpds.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.gvCmpds.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gvCmpds.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCmpdName} );
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.Format = "0.000";
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.PaleTurquoise;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gvCmpds.DefaultCellStyle = dataGridViewCellStyle2;
			this.gvCmpds.DefaultCI = null;
			this.gvCmpds.Location = new System.Drawing.Point( 9, 9 );
			this.gvCmpds.Margin = new System.Windows.Forms.Padding( 0 );
			this.gvCmpds.MultiSelect = false;
			this.gvCmpds.Name = "gvCmpds";
			this.gvCmpds.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gvCmpds.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.gvCmpds.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.gvCmpds.RowTemplate.Height = 18;
			this.gvCmpds.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gvCmpds.ShowCellToolTips = false;
			this.gvCmpds.Size = new System.Drawing.Size( 266, 225 );
			this.gvCmpds.TabIndex = 5;
			// 
			// clmCmpdName
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.clmCmpdName.DefaultCellStyle = dataGridViewCellStyle4;
			this.clmCmpdName.HeaderText = "CmpdName";
			this.clmCmpdName.Name = "clmCmpdName";
			this.clmCmpdName.ReadOnly = true;
			this.clmCmpdName.Width = 200;
			// 
			// SetInternalDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 14F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 284, 280 );
			this.Controls.Add( this.gvCmpds );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOK );
			this.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "SetInternalDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SetInternalDlg";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.SetInternalDlg_KeyDown );
			((System.ComponentModel.ISupportInitialize)(this.gvCmpds)).EndInit();
			this.ResumeLayout( false );
		}

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private prinolio.myGridView gvCmpds;
		private System.Windows.Forms.DataGridViewTextBoxColumn clmCmpdName;
		#endregion
		
		public SetInternalDlg()
		{
			InitializeComponent();
		}
		private void SetInternalDlg_KeyDown( object sender, KeyEventArgs e )
		{
			if( e.KeyCode == Keys.Escape ) Close();
		}
		

		public void RefreshLanguage()
		{
			this.clmCmpdName.HeaderText = prinolio.myTxt.Calib.CmpdName;

			this.btnOK.Text = prinolio.myTxt.Calib.OK;
			this.btnCancel.Text = prinolio.myTxt.Calib.Cancel;
		}

		public DialogResult ShowDialog( Compound[] compounds, int current )
		{
			Compound cmpd = compounds[current];
			this.Text = cmpd.info.name + prinolio.myTxt.Calib.sInternal;

			this.gvCmpds.RowCount = compounds.Length;
			if( this.gvCmpds.RowCount != 0 ) this.gvCmpds.Rows[0].Cells[0].Value = prinolio.myTxt.Calib.Clear;

			int r = 1;
			for( int i = 0; i < compounds.Length; i++ ) if( i != current )
				{
					this.gvCmpds.Rows[r].Tag = compounds[i];
					this.gvCmpds.Rows[r++].Cells[0].Value = compounds[i].info.name;
				}

			DialogResult dResult = base.ShowDialog();

			if( dResult == DialogResult.OK && this.gvCmpds.SelectedRows.Count != 0 )
			{
				int rIndex = this.gvCmpds.SelectedRows[0].Index;
				if( rIndex == 0 )
				{
					cmpd.info.istd = null;
					cmpd.info.istd_no = -1;
				}
				else
				{
					cmpd.info.istd = this.gvCmpds.Rows[rIndex].Tag as Compound;
					cmpd.info.istd_no = rIndex <= current ? rIndex - 1 : rIndex;
				}
			}



			return dResult;
		}
	}
}
