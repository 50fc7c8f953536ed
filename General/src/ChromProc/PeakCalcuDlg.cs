/*
 * Edits global peak-calculation settings held in static members of peak and Peak. ShowDialog loads
 * the current values into the controls. Each Apply click writes them back and then calls the
 * caller's action, so settings change while the dialog stays open. Close does not undo anything
 * already applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using prinolio;
using peak = prinolio.analysis.peak;

namespace General.ChromProc
{
	/// <summary>
	/// Peak calculation style: how peak widths (peak.WidthStyle/Width0/Width1), column efficiency
	/// (Peak.EfficiencyStyle) and resolution (Peak.ResolutionStyle) are computed. Apply sets them
	/// and calls the window's apply handler.
	/// </summary>
	public class PeakCalcuDlg : Form
	{
		public Button btnApply = new Button();
		private Button btnClose = new Button();
		private GroupBox gbWidth = new GroupBox();
		private RadioButton rbGeneral = new RadioButton();
		private RadioButton rbTangent = new RadioButton();
		private Label lbHeightPer = new Label();
		private NumericUpDown nudWidth0 = new NumericUpDown();
		private NumericUpDown nudWidth1 = new NumericUpDown();
		private Label lbEfficiency = new Label();
		private ComboBox cbEfficiency = new ComboBox();
		private Label lbResolution = new Label();
		private ComboBox cbResolution = new ComboBox();
		/// <summary>
		/// Holds the callback from the latest ShowDialog. When it is null, Apply only stores the
		/// settings.
		/// </summary>
		private Action apply;

		public PeakCalcuDlg()
		{
			// Width percentages of peak height; peak clamps them to 5..80.
			nudWidth0.Minimum = nudWidth1.Minimum = 5;
			nudWidth0.Maximum = nudWidth1.Maximum = 80;
			rbGeneral.SetBounds(10, 40, 110, 22); nudWidth0.SetBounds(130, 40, 60, 22);
			rbTangent.SetBounds(10, 66, 110, 22); nudWidth1.SetBounds(130, 66, 60, 22);
			lbHeightPer.SetBounds(130, 18, 150, 18);
			gbWidth.SetBounds(10, 8, 300, 98);
			gbWidth.Controls.AddRange(new Control[] { rbGeneral, nudWidth0, rbTangent, nudWidth1, lbHeightPer });

			// Item index = Peak.EfficiencyStyle / Peak.ResolutionStyle.
			cbEfficiency.DropDownStyle = cbResolution.DropDownStyle = ComboBoxStyle.DropDownList;
			lbEfficiency.SetBounds(10, 116, 100, 22); cbEfficiency.SetBounds(110, 114, 200, 22);
			lbResolution.SetBounds(10, 146, 100, 22); cbResolution.SetBounds(110, 144, 200, 22);

			btnApply.SetBounds(140, 180, 80, 25);
			btnClose.SetBounds(230, 180, 80, 25);
			// Close only cancels the dialog; values applied earlier stay in effect.
			btnClose.DialogResult = DialogResult.Cancel;
			btnApply.Click += new EventHandler(btnApply_Click);

			Controls.AddRange(new Control[] { gbWidth, lbEfficiency, cbEfficiency, lbResolution, cbResolution, btnApply, btnClose });
			CancelButton = btnClose;
			ClientSize = new Size(320, 215);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = MinimizeBox = MaximizeBox = false;
		}

		// Texts follow the language current when the dialog opens.
		private void RefreshLanguage()
		{
			Text = myTxt.Chrom.PeakCalcuTitle;
			gbWidth.Text = myTxt.Chrom.Peak_Width;
			rbGeneral.Text = myTxt.Chrom.wsGeneral;
			rbTangent.Text = myTxt.Chrom.wsTangent;
			lbHeightPer.Text = myTxt.Chrom.UseHeightPer;
			lbEfficiency.Text = myTxt.Chrom.Efficiency;
			lbResolution.Text = myTxt.Chrom.Resolution;
			// The formulas of Peak.WidthAndPerform, in style order.
			cbEfficiency.Items.Clear();
			cbEfficiency.Items.Add(myTxt.Chrom.StandUSA + ": 5.545 (tR/W0.5)^2");
			cbEfficiency.Items.Add(myTxt.Chrom.StandUSA + ": 16 (tR/W)^2");
			cbEfficiency.Items.Add(myTxt.Chrom.StandEurope + ": 5.55 (tR/W0.5)^2");
			cbResolution.Items.Clear();
			cbResolution.Items.Add(myTxt.Chrom.Formula + ": 1.18 (tR2-tR1)/(W0.5,1+W0.5,2)");
			cbResolution.Items.Add(myTxt.Chrom.Formula + ": 2 (tR2-tR1)/(W1+W2)");
			btnApply.Text = myTxt.Prinolio.Apply;
			btnClose.Text = myTxt.Prinolio.Close;
		}

		/// <summary>
		/// Shows the current settings; each Apply stores the edits and calls apply.
		/// </summary>
		public DialogResult ShowDialog(Action apply)
		{
			this.apply = apply;
			// Texts are rebuilt before SelectedIndex is set, because the combo boxes stay empty
			// until RefreshLanguage fills them.
			RefreshLanguage();
			// A WidthStyle other than 0 or 1 leaves both radio buttons unchecked. Apply then
			// stores 1, since it checks only rbGeneral.
			rbGeneral.Checked = peak.WidthStyle == 0;
			rbTangent.Checked = peak.WidthStyle == 1;
			// Each width is clamped before it is assigned, because NumericUpDown.Value throws
			// outside 5..80. For example, a stored 90 shows as 80 and a stored 2 shows as 5.
			nudWidth0.Value = (decimal)Math.Min(80, Math.Max(5, peak.Width0));
			nudWidth1.Value = (decimal)Math.Min(80, Math.Max(5, peak.Width1));
			// A style past the last item makes SelectedIndex throw ArgumentOutOfRangeException.
			// Efficiency must therefore be at most 2 and resolution at most 1.
			cbEfficiency.SelectedIndex = Peak.EfficiencyStyle;
			cbResolution.SelectedIndex = Peak.ResolutionStyle;
			return ShowDialog();
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			// Both widths are saved whichever style is checked, so the width not chosen keeps its
			// edited value.
			peak.WidthStyle = rbGeneral.Checked ? 0 : 1;
			peak.Width0 = (float)nudWidth0.Value;
			peak.Width1 = (float)nudWidth1.Value;
			Peak.EfficiencyStyle = cbEfficiency.SelectedIndex;
			Peak.ResolutionStyle = cbResolution.SelectedIndex;
			// Runs only after all five values are stored, so the handler sees the complete new
			// setting.
			if (apply != null) apply();
		}
	}
}
