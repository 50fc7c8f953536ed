/*
 * Shows the current sample-injection state and lets the user start, stop or abandon sampling
 * through the IWinSampleDC object held by the base class. The constructor reads one config flag
 * that decides whether the abandon button is shown, and SampleDC_SizeChanged lays out either two
 * or three buttons to match. Once SampleDC_Load has enabled it, timer1 polls WinDC and refreshes
 * the time labels, the sequence grid, the button states and the trigger text. The fields
 * isSampling, isBaseTest and currSeq carry the previous tick's state into the next tick.
 */
using System;
using CyroDor;
using System.Drawing;
using System.Windows.Forms;
using SzUtil;

namespace TalteDor.DC
{
    public  partial class SampleDC : BaseDC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public SampleDC(CyroDor.IWinSampleDC winDC, InstruForm instruForm):base(winDC, instruForm)
        {
            InitializeComponent();
            // The designer leaves "label1" in these labels, so they are blanked until the first
            // timer tick fills them.
            lbSsFile.Text = "";
            lbTime.Text = "";
            lbHoldTime.Text = "";
            lbTriggerSet.Text = Lang.PS("触发设置") + ":";
            llbTriggerSet.Text = ConvertToTriggerStr(instruForm.InstruManage.Trigger);
            pbSeq.Cursor = Cursors.Hand;
            Text = Lang.PS("进样序列");
            // Only the exact value "1" sets this flag; any other value, including a missing one,
            // keeps the abandon button visible.
            abandomDel = instruForm.InstruManage.ConfigManage.GetINIConfigValue("seq_abandom_del") == "1";
        }

        /// <summary>
        /// The `as` cast returns null when winDC is not an IWinSampleDC, and every member call
        /// below then throws.
        /// </summary>
        CyroDor.IWinSampleDC WinDC => winDC as CyroDor.IWinSampleDC;

        private void SampleDC_Load(object sender, EventArgs e)
        {
            // All three operation buttons share one background image; their captions are drawn
            // separately in pbOpe_Paint.
            pbStop.BackgroundImage = pbAbandom.BackgroundImage = pbStart.BackgroundImage =  Image.FromFile(Constant.IMAGE_ICON_SMPL);
            pbAbandom.Visible = !abandomDel;
            pbSeq.BackgroundImage =  Image.FromFile(Constant.IMAGE_ICON_SEQUENCE);

            // Both the timer and the whole form follow HasSmpler, so without a sampler nothing is
            // polled or clickable.
            timer1.Enabled = Enabled = WinDC.HasSmpler;
            pbSeq.Tag = WinDC.CurrSeqForm;
            // For example, an AnalySpan of 90 seconds is shown as "1.50 min (00:01:30)".
            lbTime.Text = Lang.PS("分析时间") + ":" + WinDC.AnalySpan.TotalMinutes.ToString("0.00") + " min (" +
                  WinDC.AnalySpan.Hours.ToString().PadLeft(2, '0') + ":" + WinDC.AnalySpan.Minutes.ToString().PadLeft(2, '0') + ":" + WinDC.AnalySpan.Seconds.ToString().PadLeft(2, '0') + ")";
            llbTriggerSet.Visible = lbTriggerSet.Visible = instruForm.InstruManage.CanTrigger;
        }

        private void SampleDC_SizeChanged(object sender, EventArgs e)
        {
            // Worked example at Width 343: with three buttons, padding is (int)10.29 = 10 and btnW
            // is (343 - 40) / 3 = 101; with two buttons, padding is 34 and btnW is (343 - 102) / 2
            // = 120.
            int opeCount = abandomDel ? 2 : 3;
            int padding = abandomDel ? (int)(Width * 0.1) : (int)(Width * 0.03);
            int btnW = (Width - (opeCount + 1) * padding) / opeCount;
            if (pbSeq.BackgroundImage != null)
            {
                pbSeq.Width = Width - 2 * padding;
                // The height scales with the width so that the image keeps its aspect ratio.
                pbSeq.Height = (int)(pbSeq.BackgroundImage.Height * (float)pbSeq.Width / pbSeq.BackgroundImage.Width);
            }
            else
                pbSeq.Height = pbSeq.Width = Width - 2 * padding;
            pbSeq.Location = new System.Drawing.Point(padding, pbSeq.Location.Y);
            pbAbandom.Width = pbStop.Width = pbStart.Width = btnW;
            pbStart.Location = new System.Drawing.Point(padding, pbStart.Location.Y);
            pbStop.Location = new System.Drawing.Point(padding * 2 + btnW, pbStart.Location.Y);
            // The abandon button is positioned even when it is hidden; its slot is simply not
            // counted in btnW.
            pbAbandom.Location = new System.Drawing.Point(padding * 3 + btnW * 2, pbStart.Location.Y);
            lbSsFile.Location = new System.Drawing.Point(pbSeq.Location.X, pbSeq.Location.Y + pbSeq.Height + 10);
            dgvSeq.Location = new System.Drawing.Point(padding, pbSeq.Location.Y + pbSeq.Height + 30);
            // The grid takes whatever height is left below pbSeq.
            dgvSeq.Height = Height - (pbSeq.Location.Y + pbSeq.Height + 30);
        }

        private void pbSeq_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;
                // If CurrSeqForm is null or is not a Form, this becomes an exception and the user
                // sees it in the message box below.
                Form seq = WinDC.CurrSeqForm as Form;
                if (seq == null)
                    throw new Exception("无当前序列");
                seq.Show();
                // Setting TopMost on and then off brings the form to the front without keeping it
                // above other windows.
                seq.TopMost = true;
                seq.TopMost = false;
            }
            catch(Exception ex){
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void pbOpe_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                log.Debug("用户点击：" + (sender as PictureBox).Name);
                // Any sender other than pbStart or pbStop is treated as the abandon button,
                // because only these three controls use this handler.
                if (sender == pbStart)
                    WinDC.StartSample(true, false);
                else if (sender == pbStop)
                    WinDC.StopSample(2);
                else
                    WinDC.AbandomSample(2);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The second part of the condition lets one extra tick run after sampling ends, so
                // the final analysis time is shown; isSampling stores the state seen on the
                // previous tick.
                if (WinDC.IsSampling || (isSampling && !WinDC.IsSampling))
                {
                    lbTime.Text = Lang.PS("分析时间") + ":" + WinDC.AnalySpan.TotalMinutes.ToString("0.00") + " min (" +
                        WinDC.AnalySpan.Hours.ToString().PadLeft(2, '0') + ":" + WinDC.AnalySpan.Minutes.ToString().PadLeft(2, '0') + ":" + WinDC.AnalySpan.Seconds.ToString().PadLeft(2, '0') + ")";
                    if (WinDC.AnalyHoldSpan.TotalMinutes > 0)
                        lbHoldTime.Text = Lang.PS("分析保持") + ":" + WinDC.AnalyHoldSpan.TotalMinutes.ToString("0.00") + " min (" +
                            WinDC.AnalyHoldSpan.Hours.ToString().PadLeft(2, '0') + ":" + WinDC.AnalyHoldSpan.Minutes.ToString().PadLeft(2, '0') + ":" + WinDC.AnalyHoldSpan.Seconds.ToString().PadLeft(2, '0') + ")";
                    else lbHoldTime.Text = "";

                    isSampling = WinDC.IsSampling;
                }
                else if (WinDC.IsBaseTest || (isBaseTest && !WinDC.IsBaseTest))
                {
                    // The base-test branch shows elapsed minutes against the configured total, for
                    // example "1.50 min/10 min".
                    lbTime.Text = Lang.PS("基线测试时间") + ":" + WinDC.BaseSpan.TotalMinutes.ToString("0.00") + " min/" + WinDC.BaseMinute + " min";
                    isBaseTest = WinDC.IsBaseTest;
                }
                // The sequence is refreshed on every tick except during a base test, and even then
                // on the first tick while the grid has not been filled yet.
                if (currSeq == null || !WinDC.IsBaseTest)
                {
                    lbSsFile.Text = "SS " + Lang.PS("文件") + ":" + (WinDC.CurrSeqForm != null && WinDC.CurrSeqForm.FileMethod != null ? WinDC.CurrSeqForm.FileMethod.FileName : "");
                    var seq = WinDC.GetCurrSeq();
                    // A change in row count rebuilds the whole grid; with the same count only the
                    // changed values are written, on the assumption that the keys keep their
                    // order.
                    if (currSeq == null || seq.Count != currSeq.Count)
                    {
                        dgvSeq.Rows.Clear();
                        for (var i = 0; i < seq.Count; i++)
                        {
                            dgvSeq.Rows.Add(seq[i].Key, seq[i].Value);
                        }
                        currSeq = seq;
                    }
                    else
                    {
                        for (var i = 0; i < seq.Count; i++)
                        {
                            // The per-row catch logs a failure on one row and lets the remaining
                            // rows still update.
                            try
                            {
                                if (seq[i].Value != currSeq[i].Value)
                                {
                                    dgvSeq.Rows[i].Cells[1].Value = seq[i].Value;
                                    currSeq[i] = seq[i];
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Error(ex.Message);
                            }
                        }
                    }
                }
                // Start is clickable only when neither sampling nor a base test is running; stop
                // and abandon are clickable only during sampling outside a base test.
                pbStart.Enabled = !(WinDC.IsSampling || WinDC.IsBaseTest);
                pbStop.Enabled = pbAbandom.Enabled = WinDC.IsSampling && !WinDC.IsBaseTest ;

                // Re-read on every tick so that a change made through the trigger dialog appears
                // without reopening the form.
                llbTriggerSet.Text = ConvertToTriggerStr(instruForm.InstruManage.Trigger);
            }catch(Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }
        }

        private void SampleDC_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the polling; the form hides on close instead of being disposed, so the timer
            // would otherwise keep running.
            timer1.Enabled = false;
        }

        private void pbOpe_Paint(object sender, PaintEventArgs e)
        {
            var pbControl = sender as PictureBox;
            var font = new System.Drawing.Font("宋体", 9);
            string label = sender == pbStart ? Lang.PS("开始") : (sender == pbStop ? Lang.PS("结束") : Lang.PS("放弃"));
            var sizeF = e.Graphics.MeasureString(label, font);
            // Disabled buttons get gray text, which follows the Enabled states set in timer1_Tick.
            var brush = pbControl.Enabled ? System.Drawing.Brushes.Black : System.Drawing.Brushes.Gray;
            var   p = new System.Drawing.PointF((pbControl.Width - sizeF.Width) / 2, (pbControl.Height - sizeF.Height) / 2);
            e.Graphics.DrawString(label, font, brush, p);
        }

        private void llbTriggerSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            instruForm.InstruManage.ShowTriggerDlg();
        }

        /// <summary>
        /// Maps the four known trigger modes to localized text; any other value yields an empty
        /// string.
        /// </summary>
        string ConvertToTriggerStr(WinTriggerExt trigg)
        {
            if (trigg == WinTriggerExt.None)
                return Lang.PS("无");
            else if (trigg == WinTriggerExt.Start)
                return Lang.PS("仅开始");
            else if (trigg == WinTriggerExt.StartStart)
                return Lang.PS("开始开始");
            else if (trigg == WinTriggerExt.StartStop)
                return Lang.PS("开始停止");
            else
                return "";
        }
    }
}
