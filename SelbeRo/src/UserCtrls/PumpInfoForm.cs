/*
 * Shows the running gradient of up to four pumps as a table and as a stacked flow chart. Init
 * reads each pump's gradient programs into six parallel lists: time, four channels and flow.
 * ConvertToPage then fills the grid and builds one curve per named channel. Init reruns on every
 * paint and on Refresh, so the view is rebuilt from the pumps' current state, while a 500 ms timer
 * only moves the time marker. Closing hides the form rather than disposing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using SzUtil;
using SelbeRo.Ctrl;
using Dalvanix.Ctrl;
using SzDataService;

namespace SelbeRo.UserCtrls {
    /// <summary>
    /// 泵运行图信息
    /// </summary>
    public partial class PumpInfoForm : Form {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public List<Pump> Ctrls { get; set; }
        /// <summary>
        /// Index 0 holds times, 1 to 4 hold channel percentages and 5 holds flow values; a null
        /// entry means that column has no data.
        /// </summary>
        List<float>[] grads;
        /// <summary>
        /// Header names for grid columns 1 to 4; a null name also means no curve is drawn for that
        /// channel.
        /// </summary>
        string[] clmSvNames;
        /// <summary>
        /// Last pump found running a gradient; it supplies the elapsed time for the marker and the
        /// end-action text.
        /// </summary>
        Pump ctrl;

        public PumpInfoForm() {
            InitializeComponent();
            Ctrls = new List<Pump>();
            coordinate1.Title = Lang.PS("泵梯度");
            coordinate1.TextX = "min";
            coordinate1.TextY = "ml/min";
            clmTime.HeaderText = Lang.PS("时间");
            clmFlow.HeaderText = Lang.PS("流速");
            btnRefresh.Text = Lang.PS("刷新");
            this.Text = Lang.PS("泵梯度");//此语句必须为最后一条
        }

        public void Init() {
            try {
                grads = new List<float>[6];
                clmSvNames = new string[4];
                for (int i = 0; i < Ctrls.Count && i < 4; i++) {
                    Pump pumpCtrl = Ctrls[i];
                    pumpCtrl.ViewDetailForm = this;
                    // Pumps that are not running a gradient are still linked to this form but add
                    // no data.
                    if (pumpCtrl.PumpSStatus != Pump.SStatus.RunGrad || pumpCtrl.Grad == null)
                        continue;
                    ctrl = pumpCtrl;
                    List<PointF> flowProg, vProg, v0Prog, v1Prog, v2Prog, v3Prog;
                    // A two-program gradient is one channel plus flow, and the pump's own name
                    // labels column i + 1.
                    if (pumpCtrl.Grad.Length == 2) {
                        clmSvNames[i] = pumpCtrl.Name;
                        grads[i + 1] = new List<float>();
                        flowProg = pumpCtrl.Grad[1];
                        vProg = pumpCtrl.Grad[0];
                        // Time and flow come from the first gradient pump only; later pumps add
                        // just their channel values against those time points.
                        if (grads[0] == null) {
                            grads[0] = new List<float>();
                            grads[5] = new List<float>();
                            foreach (PointF pt in flowProg) {
                                grads[0].Add(pt.X);
                                grads[5].Add(pt.Y);
                            }
                        }
                        grads[i + 1] = new List<float>();
                        foreach (PointF pt in vProg)
                            grads[i + 1].Add(pt.Y);
                    } else if (pumpCtrl.Grad.Length == 5) {
                        // A five-program gradient carries channels A to D at indexes 0 to 3 and
                        // flow at index 4.
                        clmSvNames[0] = "A";
                        clmSvNames[1] = "B";
                        clmSvNames[2] = "C";
                        clmSvNames[3] = "D";
                        flowProg = pumpCtrl.Grad[4];
                        v0Prog = pumpCtrl.Grad[0];
                        v1Prog = pumpCtrl.Grad[1];
                        v2Prog = pumpCtrl.Grad[2];
                        v3Prog = pumpCtrl.Grad[3];
                        if (grads[0] == null) {
                            grads[0] = new List<float>();
                            grads[5] = new List<float>();
                            foreach (PointF pt in flowProg) {
                                grads[0].Add(pt.X);
                                grads[5].Add(pt.Y);
                            }
                        }
                        grads[1] = new List<float>();
                        grads[2] = new List<float>();
                        grads[3] = new List<float>();
                        grads[4] = new List<float>();
                        // Each channel program is read at the flow program's indexes, so it must
                        // hold at least as many points; a missing channel counts as 0.
                        for (int j = 0; j < flowProg.Count; j++) {
                            float v0 = v0Prog == null ? 0 : v0Prog[j].Y;
                            float v1 = v1Prog == null ? 0 : v1Prog[j].Y;
                            float v2 = v2Prog == null ? 0 : v2Prog[j].Y;
                            float v3 = v3Prog == null ? 0 : v3Prog[j].Y;
                            grads[1].Add(v0);
                            grads[2].Add(v1);
                            grads[3].Add(v2);
                            grads[4].Add(v3);
                            float total = v0 + v1 + v2 + v3;
                            // Only the first missing channel, in A to D order, gets the remainder
                            // to 100: A=30, B=20, C and D missing gives C=50, D=0.
                            if (v0Prog == null)
                                grads[1][j] = 100 - total;
                            else if (v1Prog == null)
                                grads[2][j] = 100 - total;
                            else if (v2Prog == null)
                                grads[3][j] = 100 - total;
                            else if (v3Prog == null)
                                grads[4][j] = 100 - total;
                        }
                        // A five-program pump describes the whole mix, so no further pumps are
                        // read.
                        break;
                    }
                }
                ConvertToPage();
            } catch (Exception ex) {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies grads into the grid column by column, adding rows until the longest list fits,
        /// then builds the chart. Channel columns without data are hidden; time and flow columns
        /// are never hidden.
        /// </summary>
        void ConvertToPage() {
            dgvGrad.Rows.Clear();
            for (int i = 0; i < grads.Length; i++) {
                if (grads[i] == null) {
                    if (i != 0 && i != 5)
                        dgvGrad.Columns[i].Visible = false;
                    continue;
                }
                if (i > 0 && i < 5) {
                    dgvGrad.Columns[i].Visible = true;
                    dgvGrad.Columns[i].HeaderText = clmSvNames[i - 1];
                }
                for (int j = 0; j < grads[i].Count; j++) {
                    if (grads[i] != null) {
                        if (dgvGrad.Rows.Count < j + 1)
                            dgvGrad.Rows.Add();
                        dgvGrad.Rows[j].Cells[i].Value = grads[i][j];
                    }
                }
            }
            List<CoordiCurve> curves = new List<CoordiCurve>();
            for (int i = 0; i < clmSvNames.Length; i++) {
                string name = clmSvNames[i];
                if (name == null) continue;
                CoordiCurve curve = new CoordiCurve();
                curve.Name = name;
                curve.Color = i == 0 ? Color.LightBlue
                    : i == 1 ? Color.LightCoral
                    : i == 2 ? Color.Lime
                    : Color.LightGreen;
                // Curves are stacked: channel i plots the sum of channels 1 to i+1 as a share of
                // flow, so A=30, B=20 at 2 ml/min puts A at 0.6 and B at 1.0.
                curve.Pairs = new List<PointF>();
                for (int j = 0; j < grads[0].Count; j++) {
                    float val = 0;
                    switch (i) {
                        case 0:
                            val = Sum(j, grads[1]);
                            break;
                        case 1:
                            val = Sum(j, grads[1], grads[2]);
                            break;
                        case 2:
                            val = Sum(j, grads[1], grads[2], grads[3]);
                            break;
                        case 3:
                            val = Sum(j, grads[1], grads[2], grads[3], grads[4]);
                            break;
                    }
                    curve.Pairs.Add(new PointF(grads[0][j], val * grads[5][j] / 100));
                }
                curves.Add(curve);
            }
            coordinate1.Curves = curves;
            coordinate1.Fill = true;
            coordinate1.DrawLineByX = true;
            coordinate1.Invalidate();
            // GradOrProgEnd 0 shows keep current, 1 shows initial value and any other value shows
            // stop pump; with no gradient pump the text is empty.
            string progEnd = ctrl == null ? "" :
                (ctrl.GradOrProgEnd == 0 ? Lang.PS("保持当前") :
                    (ctrl.GradOrProgEnd == 1 ? Lang.PS("初始值") : Lang.PS("停止泵")));
            lbInfo.Text = Lang.PS("梯度结束:{0}", progEnd);
        }

        /// <summary>
        /// Adds the value at position id from each list, counting null lists as zero; a non-null
        /// list shorter than id + 1 throws.
        /// </summary>
        float Sum(int id, params List<float>[] values) {
            float sum = 0;
            for (int i = 0; i < values.Length; i++) {
                if (values[i] != null)
                    sum += values[i][id];
            }
            return sum;
        }

        /// <summary>
        /// Cancelling the close keeps this instance alive for the pumps that refer to it through
        /// ViewDetailForm.
        /// </summary>
        private void PumpInfoForm_FormClosing(object sender, FormClosingEventArgs e) {
            this.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Moves the chart's vertical marker to the elapsed gradient time in minutes, rounded to
        /// two decimals.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            if (ctrl != null)
                coordinate1.LineByX = (float)Math.Round(ctrl.GradTimeSpan.TotalMinutes, 2);
            coordinate1.Invalidate();
        }

        private void PumpInfoForm_Paint(object sender, PaintEventArgs e) {
            Init();
        }

        private void btnRefresh_Click(object sender, EventArgs e) {
            Init();
        }
    }
}
