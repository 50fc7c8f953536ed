/*
 * Lets the user edit up to four header and formula pairs in a fixed grid. ShowDialog copies the
 * passed array into the rows, runs the dialog modally, and on OK rebuilds the array from the rows
 * whose trimmed formula is not empty. Blank rows drop out, so the result can be shorter than four.
 * The list's display texts and the static token table are parallel arrays matched by index, and a
 * double-click turns the selected text into its token.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using prinolio;

namespace General
{
	/// <summary>
	/// Custom calculation list of a calibration: up to four columns (the result grid's crltCustom0..3),
	/// each a header and a formula of Peak's tokens (Amt*CoV/Smt, Name.Ara ...). A double-click on a
	/// token appends it, for the chosen compound, to the formula of the current row.
	/// </summary>
	public class CusListDlg : Form
	{
		private myGridView gvCus = new myGridView();
		private DataGridViewTextBoxColumn clmHeader = new DataGridViewTextBoxColumn();
		private DataGridViewTextBoxColumn clmFormula = new DataGridViewTextBoxColumn();
		private Label lbCmpd = new Label();
		private ComboBox cbCmpd = new ComboBox();
		private ListBox lbTokens = new ListBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		// token of each lbTokens item
		private static readonly string[] tokens = { Peak.cusSamAmt, Peak.cusConstantV, Peak.cusRetenT,
			Peak.cusArea, Peak.cusHeight, Peak.cusWidth, Peak.cusHalfW, Peak.cusAmount };

		public CusListDlg()
		{
			clmHeader.Width = 120;
			clmFormula.Width = 230;
			clmHeader.DefaultCellStyle.Alignment = clmFormula.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			gvCus.Columns.AddRange(new DataGridViewColumn[] { clmHeader, clmFormula });
			// There are four fixed rows, and ShowDialog fills only these. Entries past the fourth
			// in the passed array are not shown and are dropped on OK.
			gvCus.RowCount = 4;
			gvCus.SetBounds(8, 8, 400, 130);
			gvCus.SelectionMode = DataGridViewSelectionMode.CellSelect;

			lbCmpd.SetBounds(416, 8, 150, 18);
			cbCmpd.SetBounds(416, 28, 150, 22);
			cbCmpd.DropDownStyle = ComboBoxStyle.DropDownList;
			lbTokens.SetBounds(416, 56, 150, 120);
			lbTokens.DoubleClick += new EventHandler(lbTokens_DoubleClick);

			btnOK.SetBounds(400, 186, 80, 25);
			btnCancel.SetBounds(486, 186, 80, 25);
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.DialogResult = DialogResult.Cancel;

			Controls.AddRange(new Control[] { gvCus, lbCmpd, cbCmpd, lbTokens, btnOK, btnCancel });
			CancelButton = btnCancel;
			ClientSize = new Size(574, 220);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = MinimizeBox = MaximizeBox = false;
			RefreshLanguage();
		}

		public void RefreshLanguage()
		{
			Text = myTxt.Calib.CusListTitle;
			clmHeader.HeaderText = myTxt.Calib.CusColumn;
			clmFormula.HeaderText = myTxt.Calib.Formula;
			lbCmpd.Text = myTxt.Calib.Compound;
			lbTokens.Items.Clear();
			// These texts must stay in the same order as tokens, because the double-click handler
			// uses SelectedIndex directly as an index into that array.
			lbTokens.Items.AddRange(new object[] { myTxt.Calib.cusSamAmt, myTxt.Calib.cusConstantV, myTxt.Calib.cusRetenT,
				myTxt.Calib.cusArea, myTxt.Calib.cusHeight, myTxt.Calib.cusWidth, myTxt.Calib.cusHalfW, myTxt.Calib.cusAmount });
			btnOK.Text = myTxt.Prinolio.OK;
			btnCancel.Text = myTxt.Prinolio.Cancel;
		}

		/// <summary>
		/// Edits cus_calcus; on OK it is replaced by the rows that have a formula.
		/// </summary>
		public DialogResult ShowDialog(string[] cmpdNames, ref CusCalcu[] cus_calcus)
		{
			cbCmpd.Items.Clear();
			cbCmpd.Items.Add(myTxt.Calib.CmpdSelf);
			cbCmpd.Items.AddRange(cmpdNames);
			cbCmpd.SelectedIndex = 0;
			for (int i = 0; i < gvCus.RowCount; i++)
			{
				CusCalcu cc = i < cus_calcus.Length ? cus_calcus[i] : null;
				gvCus.Rows[i].Cells[clmHeader.Index].Value = cc != null ? cc.header : null;
				gvCus.Rows[i].Cells[clmFormula.Index].Value = cc != null ? cc.formula : null;
			}
			DialogResult rlt = ShowDialog();
			if (rlt != DialogResult.OK) return rlt;
			// Commits a cell that is still being edited, so a formula typed just before OK is
			// read.
			gvCus.EndEdit();
			CusCalcu[] ccs = new CusCalcu[0];
			for (int i = 0; i < gvCus.RowCount; i++)
			{
				// Convert.ToString turns an empty cell's null into "", so untouched rows trim to
				// empty and are skipped. The header is kept as typed, without trimming.
				string formula = Convert.ToString(gvCus.Rows[i].Cells[clmFormula.Index].Value).Trim();
				if (formula == "") continue;
				CusCalcu cc = new CusCalcu();
				cc.header = Convert.ToString(gvCus.Rows[i].Cells[clmHeader.Index].Value);
				cc.formula = formula;
				g.Append(ref ccs, cc);
			}
			cus_calcus = ccs;
			return rlt;
		}

		private void lbTokens_DoubleClick(object sender, EventArgs e)
		{
			if (lbTokens.SelectedIndex < 0 || gvCus.CurrentCell == null) return;
			string token = tokens[lbTokens.SelectedIndex];
			// Item 0 stands for the compound itself and leaves the token bare. Any other item X
			// makes the token X.token.
			if (cbCmpd.SelectedIndex > 0) token = cbCmpd.SelectedItem + "." + token;
			// Commits any pending edit first, so the value read next includes text still being
			// typed.
			gvCus.EndEdit();
			// Uses the current row's formula cell even when the header cell is the one selected.
			DataGridViewCell cell = gvCus.Rows[gvCus.CurrentCell.RowIndex].Cells[clmFormula.Index];
			cell.Value = Convert.ToString(cell.Value) + token;
		}
	}
}
