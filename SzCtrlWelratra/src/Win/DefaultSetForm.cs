/*
 * Shows one integer box per row of Fields in two columns, and moves values between the boxes and
 * DefaultParam by reflection on the property names in that table. The constructor shows the
 * current DParams. View asks the sampler to read the values and gives it a callback that re-posts
 * UpdateParams to the UI thread. Set builds a fresh DefaultParam from every box and sends it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using SzUtil;

namespace SzCtrlWelratra.Win
{
    /// <summary>
    /// 进样器默认参数 (motor settings and limits, method needle depths and syringe speeds, port
    /// needle depths): View reads them from the device, Set writes the shown values.
    /// </summary>
    public class DefaultSetForm : Form
    {
        /// <summary>
        /// Logger named after the declaring type found by reflection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>DefaultParam property and its label; speeds are in %, depths and limits in mm.</summary>
        private static readonly string[,] Fields =
        {
            { "XAcc", "X加速度" }, { "YAcc", "Y加速度" }, { "XSpeed", "X速度" }, { "YSpeed", "Y速度" },
            { "XMax", "X最大值[mm]" }, { "YMax", "Y最大值[mm]" }, { "ANAcc", "空气针加速度" }, { "INAcc", "进样针加速度" },
            { "ANSpeed", "空气针速度" }, { "INSpeed", "进样针速度" }, { "MethodANeedle", "空气针深度[mm]" },
            { "MethodINeedle", "进样针深度[mm]" }, { "MethodISpeed", "进样速度" }, { "MethodWSpeed", "洗针速度" },
            { "IPortANeedle", "进样口空气针深度[mm]" }, { "IPortINeedle", "进样口进样针深度[mm]" },
            { "WPortANeedle", "清洗口空气针深度[mm]" }, { "WPortINeedle", "清洗口进样针深度[mm]" },
        };

        private IUCASampler_Welratra sampler;
        /// <summary>
        /// Box i belongs to Fields row i; the array length follows the row count, which is 18 here.
        /// </summary>
        private NumericUpDown[] nuds = new NumericUpDown[Fields.GetLength(0)];

        public DefaultSetForm(IUCASampler_Welratra sampler)
        {
            this.sampler = sampler;
            Text = Lang.PS("默认参数");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // Rounds up for an odd count: 18 rows give (18 + 1) / 2 = 9 per column, so the client
            // height is 9 * 30 + 60 = 330.
            int rows = (nuds.Length + 1) / 2;
            ClientSize = new System.Drawing.Size(720, rows * 30 + 60);
            for (int i = 0; i < nuds.Length; i++)
            {
                // i / rows picks the column and i % rows the row; for example, i = 10 gives x 360,
                // y 1 * 30 + 12 = 42.
                int x = i / rows * 360, y = i % rows * 30 + 12;
                Controls.Add(new Label { Text = Lang.PS(Fields[i, 1]), AutoSize = true, Location = new System.Drawing.Point(x + 12, y + 3) });
                // Default minimum 0 and no decimal places, so each box holds whole numbers from 0
                // to 99999.
                nuds[i] = new NumericUpDown { Maximum = 99999, Location = new System.Drawing.Point(x + 240, y), Width = 100 };
                Controls.Add(nuds[i]);
            }
            Button btnView = new Button { Text = Lang.PS("查看"), Location = new System.Drawing.Point(250, rows * 30 + 20) };
            Button btnSet = new Button { Text = Lang.PS("设置"), Location = new System.Drawing.Point(390, rows * 30 + 20) };
            btnView.Click += btnView_Click;
            btnSet.Click += btnSet_Click;
            Controls.Add(btnView);
            Controls.Add(btnSet);
            UpdateParams();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                sampler.ViewDefaultParam(UpdateParamsInvoke);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                DefaultParam set = new DefaultParam();
                for (int i = 0; i < nuds.Length; i++)
                    typeof(DefaultParam).GetProperty(Fields[i, 0]).SetValue(set, (int)nuds[i].Value, null);
                sampler.SetDefaultParam(set);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Callback of ViewDefaultParam; replies arrive on the port's thread.
        /// </summary>
        private void UpdateParamsInvoke()
        {
            // Drops the reply if the form is closed or has no handle yet, because BeginInvoke
            // needs a live window handle.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(UpdateParams));
        }

        private void UpdateParams()
        {
            DefaultParam p = sampler.DParams;
            for (int i = 0; i < nuds.Length; i++)
                nuds[i].Value = Math.Max(0, Math.Min(nuds[i].Maximum, (int)typeof(DefaultParam).GetProperty(Fields[i, 0]).GetValue(p, null)));
        }
    }
}
