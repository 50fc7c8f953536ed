using System;
using System.Drawing;
using System.Windows.Forms;

namespace prinolio
{
	/// <summary>
	/// Column set dialog: shows each column item with its visible flag and format; rows can be
	/// dragged into a new order (DragGridView). OK writes the edits back into the items.
	/// </summary>
	public class GvClmDlg : Form
	{
		private DragGridView gvColumns = new DragGridView();
		private DataGridViewCheckBoxColumn clmVisible = new DataGridViewCheckBoxColumn();
		private DataGridViewTextBoxColumn clmName = new DataGridViewTextBoxColumn();
		private DataGridViewTextBoxColumn clmFormat = new DataGridViewTextBoxColumn();
		private Label lbExp = new Label();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		public GvClmDlg()
		{
			clmName.ReadOnly = true;
			clmName.Width = 150;
			clmName.DefaultCellStyle.Alignment = clmFormat.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			clmVisible.Width = 50;
			gvColumns.Columns.AddRange(new DataGridViewColumn[] { clmVisible, clmName, clmFormat });
			gvColumns.Dock = DockStyle.Fill;

			lbExp.Dock = DockStyle.Bottom;
			lbExp.Height = 20;
			FlowLayoutPanel pnl = new FlowLayoutPanel();
			pnl.Dock = DockStyle.Bottom;
			pnl.Height = 34;
			pnl.FlowDirection = FlowDirection.RightToLeft;
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.DialogResult = DialogResult.Cancel;
			pnl.Controls.Add(btnCancel);
			pnl.Controls.Add(btnOK);

			Controls.Add(gvColumns);
			Controls.Add(lbExp);
			Controls.Add(pnl);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(380, 400);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = MinimizeBox = MaximizeBox = false;
			RefreshLanguage();
		}

		public void RefreshLanguage()
		{
			Text = myTxt.Prinolio.GvClmDlgText;
			clmVisible.HeaderText = myTxt.Prinolio.Visible;
			clmName.HeaderText = myTxt.Prinolio.ColName;
			clmFormat.HeaderText = myTxt.Prinolio.Format;
			lbExp.Text = myTxt.Prinolio.Exp;
			btnOK.Text = myTxt.Prinolio.OK;
			btnCancel.Text = myTxt.Prinolio.Cancel;
		}

		/// <summary>
		/// Edits the column set of gv in display order and applies it on OK.
		/// </summary>
		public DialogResult ShowDialog(myGridView gv, bool jump0)
		{
			gvColumnItem[] cis = gv.RetCurrentCI(jump0);
			DialogResult rlt = ShowDialog(cis);
			if (rlt == DialogResult.OK) gv.ApplyCI(cis);
			return rlt;
		}

		/// <summary>
		/// Edits cis in place (order, visible, format); the items are linked to the columns of
		/// sources for their header texts.
		/// </summary>
		public DialogResult ShowDialog(gvColumnItem[] cis, params myGridView[] sources)
		{
			gvColumns.Rows.Clear();
			for (int i = 0; i < cis.Length; i++)
			{
				gvColumnItem ci = cis[i];
				ci.LinkColumn(sources);
				// "{group}" items stand for a group of combined columns.
				string name = ci.clm_name.StartsWith("{") || ci.clm == null ? ci.clm_name : ci.clm.HeaderText;
				DataGridViewRow row = gvColumns.AddNewRow(ci);
				row.Cells[clmVisible.Index].Value = ci.visible;
				row.Cells[clmName.Index].Value = name;
				row.Cells[clmFormat.Index].Value = ci.format;
			}
			DialogResult rlt = ShowDialog();
			if (rlt != DialogResult.OK) return rlt;
			gvColumns.EndEdit();
			for (int i = 0; i < cis.Length; i++)
			{
				DataGridViewRow row = gvColumns.Rows[i];
				gvColumnItem ci = cis[i] = (gvColumnItem)row.Tag;
				ci.visible = Convert.ToBoolean(row.Cells[clmVisible.Index].Value);
				ci.format = Convert.ToString(row.Cells[clmFormat.Index].Value);
			}
			return rlt;
		}
	}
}
