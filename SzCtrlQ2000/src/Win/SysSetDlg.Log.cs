/*
 * Gives the SysSetDlg dialog a static log4net logger named after its type.
 */
using System.IO.Ports;
using System.Windows.Forms;
using SzUtil;

namespace SzCtrlQ2000.Win
{
    public partial class SysSetDlg : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
