/*
 * Base user control for one detector's settings page. Subclasses override the two conversion
 * methods to move values between a DetectorBaseData object and their own controls; here they
 * return null and do nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelbeRo.CtrlUC;
using TalmeTec.Data;

namespace TalmeTec.Win
{
    public partial class DetectorUC : UserControl
    {
        /// <summary>
        /// Passed to subclasses by the list constructor; the parameterless constructor leaves it
        /// null.
        /// </summary>
        protected List<IUCCtrl> ctrls;

        public string DetType { get; set; }

        public DetectorUC()
        {
            InitializeComponent();
        }

        public DetectorUC(List<IUCCtrl> ctrls)
        {
            InitializeComponent();
            this.ctrls = ctrls;
        }

        public virtual DetectorBaseData ConvertToDetectorBaseData()
        {
            return null;
        }

        public virtual void ConvertToPage(DetectorBaseData data, bool invoke)
        {
        }
    }
}
