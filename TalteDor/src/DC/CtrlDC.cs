using System.Windows.Forms;
using CyroDor;
using SzUtil;

namespace TalteDor.DC
{
    /// <summary>
    /// The instrument's device panels (one tile per device, made by the manager's Init), side by
    /// side.
    /// </summary>
    public class CtrlDC : BaseDC
    {
        private FlowLayoutPanel flpCtrls;

        public CtrlDC(IWinCtrlDC winDC, InstruForm instruForm)
            : base(winDC, instruForm)
        {
            flpCtrls = new FlowLayoutPanel();
            flpCtrls.Dock = DockStyle.Fill;
            flpCtrls.AutoScroll = true;
            flpCtrls.WrapContents = false;
            flpCtrls.Controls.AddRange(winDC.CtrlPbUCs.ToArray());
            Controls.Add(flpCtrls);
            HideOnClose = true;
            Text = Lang.PS("仪器配置");
        }
    }
}
