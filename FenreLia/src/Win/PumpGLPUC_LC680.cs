/*
 * Shows the serial code and total run time of an LC680 pump in two value labels, which GetGLP
 * reads from the pump object passed to the constructor.
 */
using SzUtil;

using SelbeRo.CtrlGLPUC;

using System.Windows.Forms;


namespace FenreLia.Win
{
    public partial class PumpGLPUC_LC680 : MyBaseGLPUC
    {
        public PumpGLPUC_LC680()
        {
            InitializeComponent();
        }

        public PumpGLPUC_LC680(IGLPUCPump glpUC) : base(glpUC)
        {
            InitializeComponent();
            // With no pump object the captions keep their designer texts.
            if (glpUC == null)
            {
                return;
            }

            lbBootTime.Text = SzUtil.Lang.PS("总运行分钟数");
            lbSerialNo.Text = SzUtil.Lang.PS("机器串行码");
        }

        public override void GetGLP()
        {
            // A pump that is not an IGLPUCPump_LC680 leaves the labels unchanged.
            var pumpGLP = glpUC as IGLPUCPump_LC680;
            if (pumpGLP == null)
            {
                return;
            }
            lbVSerialNo.Text = pumpGLP.UID;
            // A null RunTime shows as an empty label.
            lbVBootTime.Text = pumpGLP.RunTime == null ? "" : pumpGLP.RunTime.ToString();
        }

        public override void UpdateGLP()
        {

        }
    }
}
