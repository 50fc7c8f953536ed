/*
 * Tests the CDF recording and output path end to end. A CDFDataUC subclass redirects saves into a
 * temporary folder, and RecordRun drives a live run through Init, Start, signal and pressure calls
 * with a Stop/Continue pause, then SaveFile. The tests then load the saved file back with mycdf,
 * inspect the live sampling thread by reflection, or print the saved file's report onto a bitmap.
 * images.dir and g.TEST_ORIGINAL_FREQ are process-wide statics, so whoever sets them restores them
 * in a finally block. Paths are built relative to Application.StartupPath because the code under
 * test resolves its files from there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalraLia;
using General.ChromProc;
using prinolio;
using prinolio.cdf;
using prinolio.display;
using SzUtil;
using Xunit;

namespace ZenbeDor.Tests
{
    public class GalraLiaDataTests
    {
        /// <summary>
        /// Saves into a folder of the test's, as the host's subclass does into its project.
        /// </summary>
        class DataUC : CDFDataUC
        {
            /// <summary>
            /// Folder the override saves into; it must be set before SaveFile reaches
            /// GetSaveCdfFilePath.
            /// </summary>
            public string Dir;
            /// <summary>
            /// Exposes the base class's protected cdfs so a test can reach the run's MyCDF objects.
            /// </summary>
            public General.MyCDF[] Cdfs { get { return cdfs; } }
            protected override CdfChromFile GetSaveCdfFilePath(string fileFullPath, bool overLap)
            {
                string path = Path.Combine(Dir, Path.GetFileName(fileFullPath) + ".CDF");
                return new CdfChromFile(null, false, null, null, "run\\" + Path.GetFileName(path), path, 0);
            }
        }

        /// <summary>
        /// A path that, appended to Application.StartupPath (the SDK folder under the test host),
        /// reaches target: paths of prinolio/General are built from StartupPath.
        /// </summary>
        static string FromStartup(string target)
        {
            // One "../" more than StartupPath has segments, so the path also climbs out of a
            // subfolder such as Config. For example, with StartupPath /a/b this gives ../../../,
            // and /a/b/Config/../../../tmp/x resolves to /tmp/x. Splitting only on '/' assumes
            // Unix-style paths.
            int depth = Application.StartupPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length + 1;
            // The target's leading slash is trimmed so it is not doubled after the last "../".
            return string.Concat(Enumerable.Repeat("../", depth)) + target.TrimStart('/');
        }

        static string NewDir()
        {
            // A hyphen-free GUID gives each call its own folder, so tests running in parallel do
            // not share files.
            string dir = Path.Combine(Path.GetTempPath(), "gl" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs a live run through CDFDataUC and saves it; returns the saved file.
        /// </summary>
        static string RecordRun(string dir, float[] signals, float[] pressures, string currFile = null)
        {
            // images.dir is static and shared by every test, so its old value is kept for the
            // finally block.
            string origImages = images.dir;
            images.dir = "/" + FromStartup(Constant.DIR_APP + "/prinolioImages/");
            bool origFreq = g.TEST_ORIGINAL_FREQ;
            // Points go straight into the run instead of being resampled in real time.
            g.TEST_ORIGINAL_FREQ = true;
            try
            {
                // The using block disposes the control even when an assertion inside it throws.
                using (var uc = new DataUC { Dir = dir })
                {
                    uc.Init();
                    // One UV channel at frequency 5 and one pump auxiliary curve with Style 0.
                    // After loading, the aux curve is expected with AuxStyle.Pressure. The third
                    // argument is true here and false in the live-display test.
                    uc.Start(new[] { new ChnlCdf { Id = "0", Name = "UV", Freq = 5, Visible = true } },
                        new[] { new AuxCdf { Id = "0", Name = "Pump A", Freq = 300, Style = 0 } },
                        true, null, null, 250, null);
                    // Each index sends one detector point, and a pressure point only while
                    // pressures remain. A shorter pressure array therefore just stops the pressure
                    // curve early.
                    for (int i = 0; i < signals.Length; i++)
                    {
                        uc.AddSignals(0, signals[i], "mAU", 3);
                        if (i < pressures.Length) uc.AddPressSignals(0, pressures[i], "Psi");
                        // After the fourth point the run is paused; the 999 values sent while
                        // stopped must not appear in the file. The recording test checks this by
                        // comparing the loaded ordinates and pressures to the inputs exactly.
                        if (i == 3)
                        {
                            uc.Stop();
                            uc.AddSignals(0, 999f, "mAU", 3);
                            uc.AddPressSignals(0, 999f, "Psi");
                            uc.Continue();
                        }
                    }
                    // DetectorName and SampleAmount are read back and checked by the recording
                    // test.
                    var items = new CDFInfoItem { DetectorName = "UV-1", DetectorUnit = "mAU", OperatorName = "analyst",
                        DatasetOwner = "analyst", DatasetOrigin = "test", DetectionMethodName = "", SampleIdComments = "7",
                        InjectionDateTimeStamp = "20240102030405", SampleInjectionVolume = 20, SampleAmount = 2 };
                    // currFile is optional; when given, SaveFile also writes a current-data text
                    // file there. The result lists the relative names of the saved files.
                    List<string> saved = uc.SaveFile(Path.Combine(dir, "run1.CDF"), false, false, "analyst", null, null,
                        "cond", null, false, currFile, items);
                    // Exactly one file is expected, named by the override above.
                    Assert.Equal(new[] { "run\\run1.CDF" }, saved);
                }
            }
            finally
            {
                // Restored even when an assertion fails, so later tests see the original values.
                g.TEST_ORIGINAL_FREQ = origFreq;
                images.dir = origImages;
            }
            // The full path the override built for run1.
            return Path.Combine(dir, "run1.CDF");
        }

        [Fact]
        public void CDFDataUC_RecordsRunAndSavesCdfWithPressureCurve()
        {
            string dir = NewDir();
            try
            {
                // A 50-point Gaussian peak of height 100 centred on index 25: i=25 gives 100, and
                // i=29 gives 100·e^-1 ≈ 36.8.
                float[] signals = Enumerable.Range(0, 50).Select(i => (float)(100 * Math.Exp(-Math.Pow((i - 25) / 4.0, 2)))).ToArray();
                // Ten pressures, 1500 to 1509, sent with the first ten signals.
                float[] pressures = Enumerable.Range(0, 10).Select(i => 1500f + i).ToArray();
                // The current-data file is written without a text-file folder.
                string curr = Path.Combine(dir, "curr", "data.txt");
                string file = RecordRun(dir, signals, pressures, curr);
                // The text file is expected to have one line more than the number of signals: 51
                // lines for 50.
                Assert.Equal(signals.Length + 1, File.ReadAllLines(curr).Length);

                var back = new mycdf();
                Assert.True(back.Load(file, true));
                // The value sent while stopped is not recorded.
                Assert.Equal(signals, back.ordinate_values.Cast<float>().ToArray());
                // The channel frequency of 5 must survive the round trip, to three decimals.
                Assert.Equal(5f, back.analyse.argu.freq, 3);
                ShowCurve aux = Assert.Single(back.auxs);
                Assert.Equal(AuxStyle.Pressure, aux.style);
                Assert.Equal("Pump A", aux.name);
                Assert.Equal("Psi", aux.unit);
                // All ten pressures are expected in order, with none of the 999 sent during the
                // pause.
                Assert.Equal(pressures, aux.dots.Cast<float>().ToArray());
                Assert.Equal("UV-1", back.detector_name);
                Assert.Equal(2f, back.sample_amount);
                // The stored instrument info begins with a fixed tag, followed by the "cond" text
                // passed to SaveFile.
                Assert.StartsWith("SOLMETEC001\r\ncond", back.zalsanor_ic_info);
            }
            finally
            {
                // A recursive delete also removes the curr folder created by the save.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CDFDataUC_LiveDisplaySamplesOnABackgroundThread()
        {
            // Same image-folder redirection as RecordRun, restored in finally.
            string origImages = images.dir;
            images.dir = "/" + FromStartup(Constant.DIR_APP + "/prinolioImages/");
            try
            {
                // No Dir is set because this test never saves.
                using (var uc = new DataUC())
                {
                    uc.Init();
                    // The live display between runs: nothing ends its sampling loop, so the loop must
                    // not keep the program running once its windows have closed.
                    uc.Start(new[] { new ChnlCdf { Id = "0", Name = "UV", Freq = 5, Visible = true } }, new AuxCdf[0], false, null, null, 250, null);
                    // One channel was started, so exactly one MyCDF is expected.
                    General.MyCDF cdf = uc.Cdfs.Single();
                    const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
                    // Reaches the private fields sample and thread by name; renaming either field
                    // breaks this test.
                    object sample = typeof(mycdf).GetField("sample", f).GetValue(cdf);
                    var thread = (System.Threading.Thread)sample.GetType().GetField("thread", f).GetValue(sample);
                    Assert.True(thread.IsAlive);
                    // A background thread does not keep the process alive once the foreground
                    // threads end.
                    Assert.True(thread.IsBackground);
                    cdf.state = 0;
                }
            }
            finally
            {
                images.dir = origImages;
            }
        }

        [Fact]
        public void CDFUtil_ChromOutput_PrintsReportOfSavedFile()
        {
            string dir = NewDir();
            // prtDoc is a shared static document, so the handler added below is removed in finally
            // or it would outlive the test.
            PrintDocument doc = prinolio.g.Rpt.prtDoc;
            bool began = false;
            PrintEventHandler onBegin = (s, e) => began = true;
            try
            {
                // 100 sine points with no pressures, so the pressure branch in RecordRun never
                // runs.
                string file = RecordRun(dir, Enumerable.Range(0, 100).Select(i => (float)Math.Sin(i / 10.0)).ToArray(), new float[0]);
                // ChromOutput reads the layout ChromWin saves per user, StartupPath/Config/<user>.ui1:
                // the user name given leads from there to this folder.
                var ui = new win_info { fbPath = "", chrom_ofd_ini = "", chrom_sfd_ini = "", itg_ofd_ini = "", itg_sfd_ini = "",
                    sst_ofd_ini = "", sst_sfd_ini = "", spec_ofd_ini = "" };
                // The chained assignment gives all seven column lists the same empty array.
                ui.cisItgGlobal = ui.cisItgTimePP = ui.cisItgManuals = ui.cisResult = ui.cisPerform = ui.cisSmyCommon = ui.cisSmyResult = new gvColumnItem[0];
                // Writes the layout file as analyst.ui1 in the temp folder; the user argument
                // below climbs to it from StartupPath/Config.
                Assert.True(prinolio.g.Save(new WriteB(ui.Write), Path.Combine(dir, "analyst.ui1")));

                // Subscribed before ChromOutput so that an early BeginPrint is not missed.
                doc.BeginPrint += onBegin;
                new CDFUtil().ChromOutput(new CdfChromFile(null, false, null, null, "run\\run1.CDF", file, 0),
                    FromStartup(dir + "/analyst"), null, null);
                // The method is applied in the background; printing starts when it finishes.
                for (int t = 0; t < 300 && !began; t++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                Assert.True(began);

                // Mono has no printer, so Print() stops after BeginPrint: run the job's pages on a bitmap.
                Func<string, object[], object> raise = (name, args) =>
                    typeof(PrintDocument).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(doc, args);
                raise("OnBeginPrint", new object[] { new PrintEventArgs() });
                int pages = 0;
                PrintPageEventArgs pe;
                // 827 × 1169 pixels is an A4 page at 100 dpi. The margin bounds are inset 60 on
                // each side: 827 − 120 = 707 and 1169 − 120 = 1049.
                using (var bmp = new Bitmap(827, 1169))
                using (var gr = Graphics.FromImage(bmp))
                    do
                    {
                        pe = new PrintPageEventArgs(gr, new Rectangle(60, 60, 707, 1049), new Rectangle(0, 0, 827, 1169), doc.DefaultPageSettings);
                        raise("OnPrintPage", new object[] { pe });
                        pages++;
                    } while (pe.HasMorePages && pages < 20);
                raise("OnEndPrint", new object[] { new PrintEventArgs() });
                Assert.InRange(pages, 1, 19);
            }
            finally
            {
                // Unhooked from the shared document before the folder is removed.
                doc.BeginPrint -= onBegin;
                Directory.Delete(dir, true);
            }
        }
    }
}
