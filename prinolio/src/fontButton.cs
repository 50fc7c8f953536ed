/*
 * A Button that opens a FontDialog on click, preloaded with its own font and fore colour. It
 * adopts the chosen font and colour on OK. IsColor switches colour choice on or off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace prinolio
{
	public class fontButton : Button
	{
		private FontDialog fdChoose = new FontDialog();

		public fontButton()
		{
			fdChoose.ShowColor = true;
			this.Click += new EventHandler(LclFontBtn_Click);
		}

		public bool IsColor { get { return fdChoose.ShowColor; } set { fdChoose.ShowColor = value; } }

		private void LclFontBtn_Click(object sender, EventArgs e)
		{
			fdChoose.Font = this.Font;
			fdChoose.Color = this.ForeColor;

			if (fdChoose.ShowDialog() == DialogResult.OK)
			{
				this.ForeColor = fdChoose.Color;
				this.Font = fdChoose.Font;
			}
		}

		public void SetFontColor(Font font, Color color)
		{
			// The button stores a copy of the font rather than the caller's Font object.
			this.Font = (Font)font.Clone();
			this.ForeColor = color;
		}
	}
}
