/*
 * Opens the chromatogram and calibration windows on the test thread and runs its message loop with
 * Pump until a condition holds or the time runs out. The constructor writes a single-peak
 * chromatogram, points the icon folder at the built images, installs a WinForms synchronization
 * context, and collects exceptions from the message loop. Dispose undoes each of these and deletes
 * the per-user config files the windows write. The tests find controls by name through All, check
 * what the windows show, and most of them finish by asserting that no exceptions were collected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using General;
using General.Calibrate;
using General.ChromProc;
using prinolio.cdf;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// Opens the chromatogram processing and calibration windows (needs an X display: xvfb-run) with
    /// a chromatogram written by mycdf, lets the message loop run, then closes them.
    /// </summary>
    public class ChromWindowTests : IDisposable
    {
        /// <summary>
        /// This user name is passed to each window's Show and names the Config/wintest.ui1 and .ui2
        /// files that Dispose deletes.
        /// </summary>
        const string User = "wintest";
        readonly string dir = Path.Combine(Path.GetTempPath(), "zbw" + Guid.NewGuid().ToString("N"));
        readonly string file;
        /// <summary>
        /// The icon folder and the synchronization context are saved here so that Dispose can put
        /// them back.
        /// </summary>
        readonly string oldImgDir = prinolio.images.dir;
        readonly SynchronizationContext oldCtx = SynchronizationContext.Current;
        /// <summary>
        /// These are filled by OnThreadException. Tests assert it is empty after closing their
        /// windows.
        /// </summary>
        readonly List<Exception> errors = new List<Exception>();

        public ChromWindowTests()
        {
            Directory.CreateDirectory(dir);
            var cdf = new mycdf();
            cdf.analyse.argu.freq = 10;
            // One Gaussian of height 100 centred at sample 300 with width 20. At frequency 10, 600
            // samples last 60 seconds, which the browser test expects as "60 [seconds]".
            for (int i = 0; i < 600; i++) cdf.ordinate_values.Add((float)(100 * Math.Exp(-Math.Pow((i - 300) / 20.0, 2))));
            file = Path.Combine(dir, "std1");
            Assert.True(cdf.Save(ref file));
            // The icons are read from StartupPath (the test host's folder): point it at bin/prinolioImages.
            string rel = Uri.UnescapeDataString(new Uri(Application.StartupPath.TrimEnd('/') + "/")
                .MakeRelativeUri(new Uri(SzUtil.Constant.DIR_APP + "/")).ToString());
            prinolio.images.dir = "/" + rel + "prinolioImages/";
            // Run the windows' background-worker completions on this thread's message loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // With a handler attached, WinForms passes exceptions thrown in event handlers here,
            // and they are recorded instead of being shown.
            Application.ThreadException += OnThreadException;
        }

        public void Dispose()
        {
            // The steps undo the constructor: unhook the handler, restore the context and the icon
            // folder, then delete the files.
            Application.ThreadException -= OnThreadException;
            SynchronizationContext.SetSynchronizationContext(oldCtx);
            prinolio.images.dir = oldImgDir;
            Directory.Delete(dir, true);
            foreach (string ext in new[] { ".ui1", ".ui2" })
                File.Delete(Path.Combine(Application.StartupPath, "Config", User + ext));
        }

        void OnThreadException(object sender, ThreadExceptionEventArgs e) { errors.Add(e.Exception); }

        /// <summary>
        /// Depth-first and parent before children; the root itself is not yielded.
        /// </summary>
        static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Pump does not fail on timeout; the caller's next assert does. Pump(() =&gt; false, 500)
        /// just runs the loop for about 500 ms.
        /// </summary>
        static void Pump(Func<bool> done, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
            // About 200 ms more of pumping lets messages posted after the condition, such as
            // repaints, be handled.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        [Fact]
        public void ChromWin_OpensChromatogramAndBrowsesItsFolder()
        {
            // This icon comes from the redirected folder, so a null here means the path set in the
            // constructor is wrong.
            Assert.NotNull(prinolio.images.ChmBrowser.FolderOpen);
            using (var win = new ChromWin())
            {
                win.Show(User, "admin", null);
                win.LinkOpen(new ChromFile { lFullPath = file, rFullPath = file });
                CdfPanel cp = All(win).OfType<CdfPanel>().First(c => c.Name == "cpChroms");
                // Opening a file loads the chromatogram in the background, so the list only fills
                // while the loop runs.
                Pump(() => cp.ListCount > 0);
                Assert.Equal(1, cp.ListCount);
                Assert.EndsWith(file, win.Text);

                // The browser lists the folder's chromatograms through the window's file reader.
                var fb = All(win).OfType<prinolio.fileBrowser>().Single();
                // Restore lists the folder, which holds only the chromatogram written by the
                // constructor.
                fb.Restore(dir);
                Assert.Equal(dir, fb.lbPath.Text);
                var fi = (prinolio.FileItem)Assert.Single(fb.lvFiles.Items.Cast<ListViewItem>()).Tag;
                Assert.Equal(file, fi.fullname);
                // The length shown comes from reading the file: 600 points at frequency 10.
                Assert.Equal("60 [seconds]", fi.timeLen);
                // Pending work gets time to finish before the window is disposed.
                Pump(() => false, 500);
            }
            Assert.Empty(errors);
        }

        [Fact]
        public void ChromWin_OpensMethodFile_KeepsIstdAndResponseStyle()
        {
            var m = new ChromMethod { caliStyle = CaliStyle.ISTD, upRespStyle = RespStyle.Height };
            string mtd = Path.Combine(dir, "istd.mtd");
            // The method file is written before the window opens, with ISTD calibration and height
            // response.
            Assert.True(prinolio.g.Save(new prinolio.WriteB(m.Write), mtd));
            using (var win = new ChromWin())
            {
                win.Show(User, "admin", null);
                // A method file is loaded into the method page and applied from it (what Save reads).
                win.LinkOpen(new ChromFile { lFullPath = mtd, rFullPath = mtd });
                var cb = All(win).OfType<ComboBox>().ToDictionary(c => c.Name);
                // The combo indexes are compared with the enum values, so item order has to follow
                // the enum.
                Assert.Equal((int)CaliStyle.ISTD, cb["cbCalcu"].SelectedIndex);
                Assert.Equal((int)RespStyle.Height, cb["cbupRespStyle"].SelectedIndex);
                Pump(() => false, 500);
            }
            Assert.Empty(errors);
        }

        [Fact]
        public void Sst_RunWithoutThePeak_LeavesTheRsdCheckExempt()
        {
            // SstResult reads its window from a static field, so the old value is saved and put
            // back.
            ChromWin oldWin = SstResult.win;
            using (var win = new ChromWin())
            using (var cp = new CdfPanel())
            {
                SstResult.win = win;
                cp.SetOption(new prinolio.option());
                // Two runs, peak A only in the first: one value, so its RSD is not judged.
                var a = new MyCDF { fullname = "a" };
                a.RltPeaks = new[] { new Peak(a.analyse, true) { name = "A", area = 10 } };
                cp.AppendCDF(a);
                cp.AppendCDF(new MyCDF { fullname = "b" });
                var ci = new prinolio.gvColumnItem { clm_name = "crltArea", visible = true, clm = new DataGridViewTextBoxColumn() };
                var sr = new SstResult { name = "crltArea", rsdperL = 2 };
                // The limit is 2. With one value, the mean is 10 and the test expects result 1 for
                // the unjudged check.
                sr.Calculate("A", true, new[] { ci }, cp);
                SstResult.win = oldWin;
                Assert.Equal(10f, sr.mean);
                Assert.Equal(1, sr.result);
            }
        }

        [Fact]
        public void Results_CombinedViewShowsCombinedGroupShares_AndSingleViewItsOwn()
        {
            // The window is never shown. Its controls already exist after construction.
            using (var win = new ChromWin())
            {
                CdfPanel cp = All(win).OfType<CdfPanel>().First(c => c.Name == "cpChroms");
                var gv = All(win).OfType<DataGridView>().First(c => c.Name == "gvResult");
                var comb = All(win).OfType<CheckBox>().First(c => c.Name == "cbCombRlt");
                // Two runs with one grouped peak each, areas 10 and 30: each is 100% of its own run.
                foreach (float area in new[] { 10f, 30f })
                {
                    var cdf = new MyCDF { fullname = "r" + area, name = "r" + area };
                    // Each run's areaPer is 100 because the peak is the only one in its run.
                    var pk = new Peak(cdf.analyse, true) { name = "A", area = area, areaPer = 100, customs = new CusCalcu[0] };
                    cdf.RltPeaks = new[] { pk };
                    // Group G holds just that run's peak, so each group row mirrors its peak.
                    cdf.analyse.groups = new[] { new prinolio.analysis.Group("G") { peaks = new prinolio.analysis.peak[] { pk } } };
                    cp.AppendCDF(cdf);
                }
                // ShowResult is private, so it is called by reflection after each toggle.
                MethodInfo show = typeof(ChromWin).GetMethod("ShowResult", BindingFlags.NonPublic | BindingFlags.Instance);
                Func<int, object> areaPer = row => gv.Rows[row].Cells["crltAreaPer"].Value;
                // Combined: peak rows, then group rows, share the area of both runs.
                comb.Checked = true;
                show.Invoke(win, null);
                // The combined total is 10 + 30 = 40, giving shares 25 and 75. Rows 0–1 are the
                // peaks and rows 2–3 are the groups.
                Assert.Equal(new object[] { 25f, 75f, 25f, 75f }, Enumerable.Range(0, 4).Select(areaPer).ToArray());
                // Back to one run: its own peak and group shares.
                comb.Checked = false;
                show.Invoke(win, null);
                // The single view lists only the current run's peak and group, each at its own
                // 100.
                Assert.Equal(new object[] { 100f, 100f }, Enumerable.Range(0, 2).Select(areaPer).ToArray());
            }
        }

        /// <summary>Mono's preview stops at a "No printers" message box without a printer (README: the PDF printer).</summary>
        public sealed class PrinterFactAttribute : FactAttribute
        {
            /// <summary>
            /// This constructor runs during test discovery, so the test is skipped when the machine
            /// has no printer.
            /// </summary>
            public PrinterFactAttribute() { if (PrinterSettings.InstalledPrinters.Count == 0) Skip = "no printer installed"; }
        }

        [PrinterFact]
        public void Report_PreviewsAgainAndPrintsAfterPreview()
        {
            var rpt = new prinolio.print.report();
            int pages = 0, firsts = 0;
            bool toPreview = false;
            PrintPageEventHandler first = (s, e) => firsts++;
            // page counts drawn pages and records whether the controller that drew the last one
            // was a preview.
            PrintPageEventHandler page = (s, e) => { pages++; toPreview = rpt.prtDoc.PrintController.IsPreview; };
            for (int n = 1; n <= 2; n++)
            {
                rpt.Preview(null, new prinolio.print.pageset(), null, null, first, page);
                // Each preview draws one page, so the count reaches n on the n-th preview.
                Pump(() => pages == n);
                // A preview drawn again starts again with the first section.
                if (n == 2)
                {
                    // Redrawing runs the handlers again: a third page and a third call to the
                    // first-section handler.
                    rpt.dlgPreview.PrintPreviewControl.InvalidatePreview();
                    Pump(() => pages == 3);
                    Assert.Equal(3, firsts);
                }
                // Every preview shows its white page, not the grey of an empty preview.
                PrintPreviewControl ppc = rpt.dlgPreview.PrintPreviewControl;
                using (var bmp = new Bitmap(ppc.Width, ppc.Height))
                {
                    ppc.DrawToBitmap(bmp, new Rectangle(Point.Empty, ppc.Size));
                    // Pixel (20,20) lies on the drawn page, which is white in a preview that
                    // worked.
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(20, 20).ToArgb());
                }
                // Closing the dialog lets the next round open a new preview.
                rpt.dlgPreview.Close();
            }
            // Printing after a preview goes to the printer, not to a preview.
            toPreview = false;
            // Print draws its pages before returning, so toPreview holds the controller state of
            // the last printed page.
            rpt.Print(null, new prinolio.print.pageset(), null, null, page);
            Assert.False(toPreview);
            Assert.Empty(errors);
        }

        [Fact]
        public void CalibWin_OpensStandardChromatogram()
        {
            // The flag is global, so it is restored in finally even if the window fails.
            bool testMain = prinolio.g.TEST_MAIN;
            // Hosted mode: the standard comes from the host's open-file hook, not a file dialog.
            prinolio.g.TEST_MAIN = false;
            try
            {
                using (var win = new CalibWin())
                {
                    // The hook returns the constructor's chromatogram, which stands in for the
                    // host's open-file dialog.
                    win.OnShowOpenDialog += (user, type, d) => new[] { new ChromFile { lFullPath = file, rFullPath = file } };
                    win.Show(User, "admin", null);
                    ToolStripItem open = All(win).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())
                        .First(i => i.Name == "btnOpenStand");
                    open.PerformClick();
                    CdfPanel cp = All(win).OfType<CdfPanel>().First(c => c.Name == "cpChroms");
                    // The standard is loaded in the background. The loop runs until the list shows
                    // it.
                    Pump(() => cp.ListCount > 0);
                    Assert.Equal(1, cp.ListCount);
                }
            }
            finally
            {
                prinolio.g.TEST_MAIN = testMain;
            }
            Assert.Empty(errors);
        }
    }
}
