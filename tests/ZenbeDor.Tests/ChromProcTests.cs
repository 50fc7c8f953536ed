/*
 * Tests the chromatogram processing code through its public calls, each in a temporary folder that
 * the constructor creates and Dispose deletes. Signal builds a two-peak curve that serves as input
 * for import, for applying a method with no key, and for printing a report. The method-file and
 * wave-scan tests write and read under a decimal-comma culture to check that files are
 * culture-independent. The report test drives the print document's protected event methods by
 * reflection, drawing every page on a bitmap instead of a printer.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using General;
using prinolio;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// Jobs of the chromatogram processing part (General): import, method application without a key,
    /// method files and printed reports.
    /// </summary>
    public class ChromProcTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "zbp" + Guid.NewGuid().ToString("N"));

        public ChromProcTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Two Gaussian peaks: height 100 at i=150 with width 8, and height 60 at i=400 with width
        /// 10. Signal(150) is about 100, and Signal(158) is 100·e⁻¹ ≈ 36.8.
        /// </summary>
        static float Signal(int i) =>
            (float)(100 * Math.Exp(-Math.Pow((i - 150) / 8.0, 2)) + 60 * Math.Exp(-Math.Pow((i - 400) / 10.0, 2)));

        [Fact]
        public void Import_TxtAndN2000Dat()
        {
            string txt = Path.Combine(dir, "a.txt");
            // time [min], value: 61 points over one minute.
            File.WriteAllLines(txt, new[] { "time,value" }.Concat(Enumerable.Range(0, 61).Select(i => i / 60.0 + "," + Signal(i * 5))));
            var t = new MyCDF();
            Assert.True(t.Load(txt, true));
            Assert.Equal(61, t.ordinate_values.Count);
            Assert.Equal(Signal(150), (float)t.ordinate_values[30], 3);
            // The loader's frequency is expected to be 61/60 ≈ 1.017 for 61 points over this
            // one-minute span.
            Assert.Equal(61 / 60.0, t.analyse.argu.freq, 3);

            string dat = Path.Combine(dir, "b.dat");
            // Each record is two Int32 values, i·1500 and then 0, which gives 20 records.
            using (var bw = new BinaryWriter(File.Create(dat)))
                for (int i = 0; i < 20; i++) { bw.Write(i * 1500); bw.Write(0); }
            var d = new MyCDF();
            Assert.True(d.Load(dat, true));
            // The loader scales each raw value down by 1000: record 3 holds 4500 and reads back as
            // 4.5.
            Assert.Equal(Enumerable.Range(0, 20).Select(i => (object)(i * 1.5f)), d.ordinate_values.ToArray());
            Assert.Equal("mV", d.detector_unit);
        }

        [Fact]
        public void ApplyMethod_WithoutKey_SmoothsOnlyAndFindsNoPeaks()
        {
            var cdf = new MyCDF();
            // 600 samples at frequency 10 cover 60 seconds and contain both peaks.
            cdf.analyse.argu.freq = 10;
            for (int i = 0; i < 600; i++) cdf.ordinate_values.Add(Signal(i));
            // No key. Touching g first makes its dialogs on this thread, not on the worker (Mono's
            // WinForms context posts through the first control made); the loop pumps that context.
            Assert.False(g.General);
            var done = new ManualResetEventSlim();
            // The callback runs when the method has been applied and signals the event. The loop
            // below waits for it.
            cdf.ApplyChromMethod(c => done.Set());
            // This waits at most 1000 rounds of 10 ms. If the work has not finished by then, the
            // next assert fails.
            for (int n = 0; n < 1000 && !done.IsSet; n++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.True(done.IsSet);

            Assert.True(cdf.good);
            // The smoothed curve has as many points as the input. At index 150 it still matches
            // the raw peak top to 3 decimals.
            Assert.Equal(600, cdf.analyse.smooth.Count);
            Assert.Equal(Signal(150), (float)cdf.analyse.smooth[150], 3);
            // With no key, peak finding yields nothing, both in the detected list and in the
            // result list.
            Assert.Empty(cdf.analyse.mpeaks);
            Assert.Empty(cdf.RltPeaks);
        }

        [Fact]
        public void MethodFile_SaveAndReload()
        {
            var m = new ChromMethod();
            m.integral.Slope = 3.5f;
            m.integral.MinArea = 42;
            m.calibFile0 = "std.CAL";
            m.caliStyle = CaliStyle.ISTD;
            m.upRespStyle = RespStyle.Height;
            m.rsShowPeak = (int)ChromMethod.ShowPeak.Identify;
            // There is one manual command and one programmed parameter set, so the reload must
            // keep one element of each.
            m.integral.mcs = new[] { new prinolio.analysis.ManuCommand(prinolio.analysis.ManualStyle.Del, 1.5f, 2.5f) };
            m.integral.pps = new[] { new prinolio.analysis.ProgPara { TimeA = 0.5f, TimeB = 1.5f, Slope = 2.5f } };
            m.upFactor = 1.5f; m.useScaleF = true; m.sfScaleF = 2.5f; m.pfmClmUT = 0.25f;
            string file = Path.Combine(dir, "m.mtd");
            var r = new ChromMethod();
            // A decimal-comma culture writes and reads the same file.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // Save and Load take the method's own Write and Read as delegates and return true
                // when the file operation succeeds.
                Assert.True(g.Save(new WriteB(m.Write), file));
                Assert.True(g.Load(new ReadB(r.Read), file));
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(new object[] { 3.5f, 42f, "std.CAL", CaliStyle.ISTD, RespStyle.Height, 1 },
                new object[] { r.integral.Slope, r.integral.MinArea, r.calibFile0, r.caliStyle, r.upRespStyle, r.rsShowPeak });
            // Assert.Single fails unless the array has exactly one element, then returns that
            // element.
            var mc = Assert.Single(r.integral.mcs);
            Assert.Equal(new object[] { prinolio.analysis.ManualStyle.Del, 1.5f, 2.5f }, new object[] { mc.style, mc.time1, mc.time2 });
            var pp = Assert.Single(r.integral.pps);
            Assert.Equal(new[] { 0.5f, 1.5f, 2.5f }, new[] { pp.TimeA, pp.TimeB, pp.Slope });
            Assert.Equal(new object[] { 1.5f, true, 2.5f, 0.25f }, new object[] { r.upFactor, r.useScaleF, r.sfScaleF, r.pfmClmUT });
        }

        [Fact]
        public void WaveScan_SaveAndReload_InDecimalCommaCulture()
        {
            var ws = new prinolio.cdf.myws();
            // The scan starts at 200.5 with step 0.5. The loop adds 21 points, up to 200.5 +
            // 20·0.5 = 210.5.
            ws.Clear_Start(200.5f, 0.5f);
            for (int i = 0; i <= 20; i++) ws.AddValue(200.5f + i * 0.5f, i);
            string file = Path.Combine(dir, "s");
            var back = new prinolio.cdf.myws();
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(ws.Save(ref file));
                Assert.True(back.Load(file, true));
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            // After the reload, the smoothed scan's x range must still start at 200.5 and end at
            // 210.5.
            Assert.Equal(new[] { 200.5f, 210.5f }, new[] { back.scSmooth.xOffset, back.scSmooth.xResvr });
        }

        [Fact]
        public void Report_PrintsPagesOnBitmap()
        {
            var cdf = new MyCDF();
            cdf.analyse.argu.freq = 10;
            for (int i = 0; i < 600; i++) cdf.ordinate_values.Add(Signal(i));
            string file = Path.Combine(dir, "r");
            // The report is printed from a reloaded copy, so it uses data that went through a save
            // and a load.
            Assert.True(cdf.Save(ref file));
            var back = new MyCDF();
            Assert.True(back.Load(file, true));

            var wi = new General.ChromProc.win_info();
            var ci = new gvColumnItem { clm_name = "crltRetainT", header = "RT", width = 80, visible = true };
            // Every column set except the results is empty. The results have a single
            // retention-time column.
            wi.cisItgGlobal = wi.cisItgTimePP = wi.cisItgManuals = wi.cisPerform = new gvColumnItem[0];
            wi.cisResult = new[] { ci };
            var rpt = new prinolio.print.report();
            // Print sets up the job; PrintDocument.Print has no printer under Mono, so the pages are
            // then driven on a bitmap through the document's own events.
            rpt.Print(null, wi.printset.prt_ps, (s, e) => back.BeginPrint(wi, null, rpt,
                new[] { "chmAttrib", "chmGraph", "chmMethod", "chmResult" }), null, back.PrintPage);
            // This raises the document's BeginPrint event, which runs the lambda above and sets up
            // the four sections.
            Invoke(rpt.prtDoc, "OnBeginPrint", new PrintEventArgs());
            int pages = 0;
            using (var bmp = new Bitmap(850, 1100))
            using (var gr = Graphics.FromImage(bmp))
            {
                PrintPageEventArgs e;
                do
                {
                    // New arguments are made for every page, so HasMorePages starts out false and
                    // only the page handler can set it. The margins are 50 on an 850×1100 page.
                    e = new PrintPageEventArgs(gr, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                    Invoke(rpt.prtDoc, "OnPrintPage", e);
                    pages++;
                } while (e.HasMorePages && pages < 20);
            }
            Assert.InRange(pages, 1, 19);
            // The report's own page counter must agree with the number of pages driven here.
            Assert.Equal(pages, rpt.pgnum);
        }

        /// <summary>
        /// OnBeginPrint and OnPrintPage are protected, so they are reached by reflection. They
        /// raise the matching events.
        /// </summary>
        static void Invoke(PrintDocument doc, string method, EventArgs e) =>
            typeof(PrintDocument).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(doc, new object[] { e });
    }
}
