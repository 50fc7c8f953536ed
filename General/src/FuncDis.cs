using System.Collections.Generic;
using System.Drawing;
using prinolio;
using prinolio.calcu;
using prinolio.display;

namespace General
{
	/// <summary>
	/// Calibration-curve chart of one compound (x = amount, y = response).
	/// </summary>
	public class FuncDis : funcDis
	{
		public FuncDis(System.Windows.Forms.Control control) : base(control)
		{
		}

		/// <summary>
		/// Shows the internal (iFunc) or external curve of cmpd with its level points; an
		/// internal-standard curve relates ratios, so both units become "-".
		/// </summary>
		public void LinkFunc(Compound cmpd, bool iFunc, string unitX, ref string unitY)
		{
			func = iFunc ? cmpd.iFunc : cmpd.eFunc;
			// An unnamed compound is titled by its retention time, since no title draws nothing.
			title = cmpd.info.name != "" ? cmpd.info.name : cmpd.info.pkRT.ToString("0.000");
			if (iFunc) unitX = unitY = "-";
			txtX = myTxt.Prinolio.Amount;
			txtY = myTxt.Calib.Response;
			this.unitX = "[" + unitX + "]";
			this.unitY = "[" + unitY + "]";

			List<PointF> ok = new List<PointF>(), no = new List<PointF>();
			foreach (Level lv in cmpd.levels)
			{
				FuncPt pt = iFunc ? lv.iFuncPt : lv.eFuncPt;
				if (pt.IsValid && lv.SecsNum != 0)
					(lv.used ? ok : no).Add(new PointF(pt.amountF, pt.responseF));
			}
			okPts = ok.ToArray();
			noPts = no.ToArray();

			disChain = new DisChain();
			disChain.Replace(func.disLg, true);
		}
	}
}
