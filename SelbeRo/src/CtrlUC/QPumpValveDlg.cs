/*
 * Lets the user pick one of four valves, A to D, for a pump gradient. The constructor preselects
 * the radio button matching the gradient's Valve index and shows a yellow point icon beside the
 * chosen valve and black icons beside the others. Clicking Set stores the chosen index (0 to 3) in
 * Valve and sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;

using SelbeRo.Ctrl;
using SzUtil;


namespace SelbeRo.CtrlUC
{
    public partial class QPumpValveDlg : Form
    {
        protected static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected IUCQPumpGrad pumpgrad;


        #region Build-in Methods

        public QPumpValveDlg()
        {
            InitializeComponent();
        }


        public QPumpValveDlg(QPumpGrad pumpgrad) : base()
        {
            InitializeComponent();

            this.pumpgrad = pumpgrad;

            string black = Constant.IMAGE_ICON_POINT_BLACK;
            string yellow = Constant.IMAGE_ICON_POINT_YELLOW;

            // Both icon files are checked before any Bitmap is built, so a missing file fails the
            // constructor with its path in the message instead of failing partway through the
            // image setup.
            if (!System.IO.File.Exists(black)) throw new Exception("File not exist:" + black);
            if (!System.IO.File.Exists(yellow)) throw new Exception("File not exist:" + yellow);

            // A negative Valve means no valve is set yet: A is checked and only pbA gets an image,
            // so pbB to pbD stay empty.
            if (pumpgrad.Valve < 0)
            {
                rbValveA.Checked = true;
                pbA.Image = new Bitmap(yellow);
            }
            else
            {
                // A Valve above 3 clears all four buttons, including the designer's default check
                // on A.
                rbValveA.Checked = (pumpgrad.Valve == 0);
                rbValveB.Checked = (pumpgrad.Valve == 1);
                rbValveC.Checked = (pumpgrad.Valve == 2);
                rbValveD.Checked = (pumpgrad.Valve == 3);

                pbA.Image = rbValveA.Checked ? new Bitmap(yellow) : new Bitmap(black);
                pbB.Image = rbValveB.Checked ? new Bitmap(yellow) : new Bitmap(black);
                pbC.Image = rbValveC.Checked ? new Bitmap(yellow) : new Bitmap(black);
                pbD.Image = rbValveD.Checked ? new Bitmap(yellow) : new Bitmap(black);
            }

            this.Text = Lang.PS("阀设置");
            this.btnValveSet.Text = Lang.PS("设置");       

        }

        #endregion

        #region Properties

        /// <summary>
        /// This is not read from the gradient; it stays 0 until Set succeeds.
        /// </summary>
        public int Valve
        { get; set; }

        #endregion

        #region EventHandlers

        private void btnValveSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateChildren())
                {
                    // The first checked button wins; if none is checked, as after a Valve above 3,
                    // the result falls through to 3.
                    this.Valve = rbValveA.Checked ? 0 : rbValveB.Checked ? 1 : rbValveC.Checked ? 2 : 3;
                  

                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

    }
}
