/*
 * Shows a four-channel solvent gradient from a QPumpGrad as a read-only table and as curves on a
 * Coordinate chart. The channels A, B, C and D are given as percentages over time. Init copies
 * Ctrl's GradData into grads, and ConvertToPage then builds the grid, the four curves and the
 * end-of-gradient label from it. Init runs on every form Paint and on Refresh. A timer moves the
 * chart's vertical marker to the elapsed gradient time, and closing the form only hides it.
 */
using log4net;
using Dalvanix;
using Dalvanix.Ctrl;
using SelbeRo.Ctrl;
using SzUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FenreLia.Win
{
    public partial class QPumpGradInfoForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Index 0 holds times in minutes and indexes 1 to 4 hold channels A to D. Each list has
        /// one entry per GradData point.
        /// </summary>
        private List<float>[] grads;
        private string[] clmSvNames;

        /// <summary>
        /// This is a snapshot of Ctrl taken by Init. The timer and the label read this field, so a
        /// newly assigned Ctrl is seen only after the next Init.
        /// </summary>
        private QPumpGrad ctrl;
        public QPumpGrad Ctrl
        {
            get;
            set;
        }

        public QPumpGradInfoForm()
        {
            InitializeComponent();

            Ctrl = null;

            coordinate1.Title = SzUtil.Lang.PS("四元梯度");
            coordinate1.TextX = "min";
            coordinate1.TextY = "%";

            clmTime.HeaderText = SzUtil.Lang.PS("时间") + "[min]";
            clmSv0.HeaderText = "A[%]";
            clmSv1.HeaderText = "B[%]";
            clmSv2.HeaderText = "C[%]";
            clmSv3.HeaderText = "D[%]";

            btnRefresh.Text = SzUtil.Lang.PS("刷新");
            this.Text = SzUtil.Lang.PS("四元梯度");

            lbInfo.Text = "";
        }

        /// <summary>
        /// Ctrl must be set before this runs, and any exception is only logged. When GradData is
        /// null the method returns early, and the grid and curves from the previous run stay on
        /// screen.
        /// </summary>
        public void Init()
        {
            try
            {
                grads = new List<float>[5];
                clmSvNames = new string[] { "A", "B", "C", "D"};

                ctrl = Ctrl;
                if(ctrl.GradData == null)
                {
                    return;
                }

                List<PointF> sv0 = new List<PointF>();
                List<PointF> sv1 = new List<PointF>();
                List<PointF> sv2 = new List<PointF>();
                List<PointF> sv3 = new List<PointF>();
                for (int i = 0; i < ctrl.GradData.Count; i++)
                {
                    sv0.Add(new PointF(ctrl.GradData[i].Time, ctrl.GradData[i].Sv0));
                    sv1.Add(new PointF(ctrl.GradData[i].Time, ctrl.GradData[i].Sv1));
                    sv2.Add(new PointF(ctrl.GradData[i].Time, ctrl.GradData[i].Sv2));
                    sv3.Add(new PointF(ctrl.GradData[i].Time, ctrl.GradData[i].Sv3));
                }

                grads[0] = new List<float>();
                grads[1] = new List<float>();
                grads[2] = new List<float>();
                grads[3] = new List<float>();
                grads[4] = new List<float>();
                for (int i = 0; i < ctrl.GradData.Count; i++)
                {
                    float v0 = (sv0 == null ? 0 : sv0[i].Y);
                    float v1 = (sv1 == null ? 0 : sv1[i].Y);
                    float v2 = (sv2 == null ? 0 : sv2[i].Y);
                    float v3 = (sv3 == null ? 0 : sv3[i].Y);

                    grads[0].Add(ctrl.GradData[i].Time);
                    grads[1].Add(v0);
                    grads[2].Add(v1);
                    grads[3].Add(v2);
                    grads[4].Add(v3);

                    float cur = v0 + v1 + v2 + v3;

                    if (sv0 == null)
                    {
                        grads[1][i] = 100 - cur;
                    }
                    else if (sv1 == null)
                    {
                        grads[2][i] = 100 - cur;
                    }
                    else if (sv2 == null)
                    {
                        grads[3][i] = 100 - cur;
                    }
                    else if (sv3 == null)
                    {
                        grads[4][i] = 100 - cur;
                    }
                }

                ConvertToPage();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void ConvertToPage()
        {
            // Rows are cleared and then added as needed: the first column creates one row per
            // point, and later columns reuse those rows. Column c of the grid therefore shows
            // grads[c].
            dgvGrad.Rows.Clear();
            for (int c = 0; c < grads.Length; c++)
            {
                for (int r = 0; r < grads[c].Count; r++)
                {
                    if (dgvGrad.Rows.Count < r + 1)
                    {
                        dgvGrad.Rows.Add();
                    }
                    dgvGrad.Rows[r].Cells[c].Value = grads[c][r];
                }
            }

            List<CoordiCurve> curves = new List<CoordiCurve>();
            for (int i = 0; i < clmSvNames.Length; i++)
            {
                CoordiCurve curve = new CoordiCurve();
                curve.Name = clmSvNames[i];
                curve.Color = i == 0 ? Color.LightBlue : i == 1 ? Color.LightCoral : i == 2 ? Color.Lime : Color.LightGreen;
                curve.Pairs = new List<PointF>();

                // Each curve pairs every time in grads[0] with its own channel's value. Sum given
                // a single list just returns that list's entry at j.
                for (int j = 0; j < grads[0].Count; j++)
                {
                    float v = 0;
                    switch (i)
                    {
                        case 0:
                            v = Sum(j, grads[1]);
                            break;
                        case 1:
                            v = Sum(j, grads[2]);
                            break;
                        case 2:
                            v = Sum(j, grads[3]);
                            break;
                        case 3:
                            v = Sum(j, grads[4]);
                            break;
                    }

                    curve.Pairs.Add(new PointF(grads[0][j], v));
                }

                curves.Add(curve);
            }

            coordinate1.Curves = curves;
            coordinate1.Fill = false;
            coordinate1.DrawLineByX = true;
            coordinate1.Invalidate();

            // A GradEnd of 0 or 1 picks one of two texts, and any other value picks a third. With
            // no ctrl, only the prefix is shown.
            string str = ctrl == null ? "" : 
                ctrl.GradEnd == 0 ? SzUtil.Lang.PS("保持当前") : 
                ctrl.GradEnd == 1 ? SzUtil.Lang.PS("初始值") : SzUtil.Lang.PS("停止梯度");
            lbInfo.Text = SzUtil.Lang.PS("梯度结束:{0}", str);
        }

        /// <summary>
        /// Adds the element at id from each non-null list, so id must be a valid index in every
        /// list passed.
        /// </summary>
        private float Sum(int id, params List<float>[] values)
        {
            float v = 0;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != null)
                {
                    v += values[i][id];
                }
            }
            return v;
        }

        /// <summary>
        /// Cancelling the close and hiding the form keeps this instance alive, so it can be shown
        /// again with its Ctrl unchanged.
        /// </summary>
        private void PumpInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// The designer sets this to tick every 500 ms. For example, an elapsed GradTimeSpan of
        /// 90.5 s is 1.5083 min, which places the marker at 1.51.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (ctrl != null)
            {
                coordinate1.LineByX = (float)Math.Round(ctrl.GradTimeSpan.TotalMinutes, 2);
            }
            coordinate1.Invalidate();
        }

        /// <summary>
        /// Rebuilding on every paint keeps the table and curves in step with GradData without the
        /// user pressing Refresh.
        /// </summary>
        private void QPumpGradInfoForm_Paint(object sender, PaintEventArgs e)
        {
            Init();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Init();
        }
    }
}
