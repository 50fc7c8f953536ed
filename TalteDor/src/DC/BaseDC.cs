using CyroDor;
using WeifenLuo.WinFormsUI.Docking;

namespace TalteDor.DC
{
    /// <summary>
    /// Base of the instrument window's docked panels: the view service of the instrument manager
    /// and the window that holds the panel. The layout file stores each panel by its type name.
    /// </summary>
    public class BaseDC : DockContent
    {
        protected IWinDC winDC;
        protected InstruForm instruForm;

        public BaseDC(IWinDC winDC, InstruForm instruForm)
        {
            this.winDC = winDC;
            this.instruForm = instruForm;
        }
    }
}
