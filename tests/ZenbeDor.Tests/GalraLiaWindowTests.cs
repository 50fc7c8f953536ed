/*
 * Drives two GalraLia components the way a host application does. A CDFChromWin is opened on a
 * saved chromatogram, and its Save goes through the host hooks OnShowSaveFileDialog and
 * OnFileChange. A CDFScanUC records a wavelength scan and saves a WS file. The window test
 * installs a WindowsForms synchronization context and pumps messages so background work and
 * dialogs complete; it restores the shared statics and deletes its files in finally. Both tests
 * load the saved file back and compare the ordinates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalraLia;
using General;
using prinolio.cdf;
using SzUtil;
using Xunit;

namespace ZenbeDor.Tests
{
    public class GalraLiaWindowTests
    {
        /// <summary>
        /// Reads a private instance field by name. GetField returns null for a missing name, so a
        /// rename surfaces here as a NullReferenceException.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void CDFChromWin_SaveOfOpenedFile_GoesThroughHostSaveHook()
        {
            string dir = Path.Combine(Path.GetTempPath(), "glw" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            const string user = "glwTestUser";
            // ChromWin keeps its layout at StartupPath/Config/<user>.ui1 (the SDK folder here).
            string ui = Application.StartupPath + "/Config/" + user + ".ui1";
            string oldImgDir = prinolio.images.dir;
            // Same climb as FromStartup in the data tests: one "../" per StartupPath segment plus
            // one.
            int depth = Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length + 1;
            prinolio.images.dir = "/" + string.Concat(Enumerable.Repeat("../", depth)) + Constant.DIR_APP.TrimStart('/') + "/prinolioImages/";
            Form form = null;
            // Kept so the original context can be put back in finally.
            SynchronizationContext oldCtx = SynchronizationContext.Current;
            // The window's background-worker completions run on this thread's message loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                var cdf = new mycdf();
                cdf.analyse.argu.freq = 5;
                // A 300-point Gaussian of height 50 centred on index 150, at frequency 5.
                for (int i = 0; i < 300; i++) cdf.ordinate_values.Add((float)(50 * Math.Exp(-Math.Pow((i - 150) / 10.0, 2))));
                string src = Path.Combine(dir, "src");
                // Save takes the path by ref, so src afterwards holds the file actually written.
                // That is the path the save hook is later expected to report.
                Assert.True(cdf.Save(ref src));

                // Opened for this test user with the role argument "admin".
                var win = new CDFChromWin(user, "admin", null);
                // Hosted: the window must use the host's dialogs (a local one would block here).
                Assert.False(prinolio.g.TEST_MAIN);
                string target = Path.Combine(dir, "saved.CDF");
                var asked = new List<object[]>();
                var changes = new List<string>();
                // Records what the window asks for and answers with a different file, id2 at
                // target. The window then saves there.
                win.OnShowSaveFileDialog = (saveAs, type, file) =>
                {
                    asked.Add(new object[] { saveAs, type, file.Id, file.ProjectName, file.LFullPath, file.RFullPath });
                    // The last argument's value 1 is passed unchanged.
                    return new CdfChromFile("id2", true, "p1", "Proj", "grp\\saved", target, 1);
                };
                // Each change is noted as mode:name, so the later check reads "2:" + target.
                win.OnFileChange = (name, mode) => changes.Add(mode + ":" + name);

                win.Show(new CdfChromFile("id1", true, "p1", "Proj", "grp\\src", src, 1));
                form = (Form)Field(win, "win");
                var cp = (CdfPanel)Field(form, "cpChroms");
                // The file joins the window once its method has been applied in the background.
                for (int t = 0; t < 500 && cp.ListCount == 0; t++) { Application.DoEvents(); Thread.Sleep(20); }
                Assert.Equal(1, cp.ListCount);

                // The timer answers the window's "save finished" message box.
                using (var ok = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    ok.Tick += (o, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) f.Close(); };
                    ok.Start();
                    ((ToolStripMenuItem)Field(form, "miFiSave")).PerformClick();
                }

                // Exactly one request is expected: saveAs false, type 0, and the opened file's
                // identity.
                Assert.Equal(new object[] { false, 0, "id1", "Proj", "grp\\src", src }, Assert.Single(asked));
                Assert.Contains("2:" + target, changes);
                // Save also writes the result text into a date folder under the (empty) result path.
                string stamp = cdf.injection_date_time_stamp;
                // The first eight stamp digits are formatted as a yyyy-MM-dd folder; for example,
                // 20240102030405 gives 2024-01-02. It is relative to the current directory.
                string resultDir = stamp.Substring(0, 4) + "-" + stamp.Substring(4, 2) + "-" + stamp.Substring(6, 2);
                Assert.True(File.Exists(Path.Combine(resultDir, "saved.TXT")));
                Directory.Delete(resultDir, true);
                var back = new mycdf();
                Assert.True(back.Load(target, true));
                Assert.Equal(cdf.ordinate_values.ToArray(), back.ordinate_values.ToArray());
            }
            finally
            {
                // Set back to true regardless of its earlier value, which this test asserted to be
                // false.
                prinolio.g.TEST_MAIN = true;
                SynchronizationContext.SetSynchronizationContext(oldCtx);
                prinolio.images.dir = oldImgDir;
                if (form != null) { form.Hide(); form.Dispose(); }
                File.Delete(ui);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CDFScanUC_RecordedScan_SavesWsThatLoadsBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "glw" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var values = new List<float>();
                using (var uc = new CDFScanUC())
                {
                    // Scans from 200 to 300 in steps of 2; the second string is stored as the
                    // detection method comments.
                    uc.Start("UV", "UV\nstep:2", 200, 300, 2);
                    // Whole-number steps add exactly in float, so this sends 51 points: 200, 202,
                    // …, 300.
                    for (float w = 200; w <= 300; w += 2)
                    {
                        // A Gaussian of height 0.8 centred at 254 with width 12.
                        float v = (float)(0.8 * Math.Exp(-Math.Pow((w - 254) / 12.0, 2)));
                        values.Add(v);
                        uc.AddSignals(w, v, "mAU");
                    }
                    uc.Stop();
                    // Points after Stop are not part of the scan.
                    uc.AddSignals(302, 5f, "mAU");
                    string file = Path.Combine(dir, "scan.WS");
                    // SaveFile returns the path it wrote, expected to be the one given.
                    Assert.Equal(file, uc.SaveFile(file));

                    var back = new myws();
                    Assert.True(back.Load(file, true));
                    Assert.Equal(values.ToArray(), back.ordinate_values.Cast<float>().ToArray());
                    // The scan's start and end wavelengths come back as xOffset and xResvr.
                    Assert.Equal(new[] { 200f, 300f }, new[] { back.scSmooth.xOffset, back.scSmooth.xResvr });
                    Assert.Equal("mAU", back.detector_unit);
                    Assert.Equal("UV\nstep:2", back.detection_method_comments);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
