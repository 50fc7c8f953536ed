using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DAD;
using DAD.Data;
using DAD.Display;
using Xunit;

namespace ZenbeDor.Tests
{
    public class DadTests
    {
        /// <summary>
        /// A DAD export file of 4 scans at 1 Hz over 200..220 nm (5 points); the value at scan t,
        /// wavelength index w is t + w/10 AU, stored as thousandths. Written in GB2312 like the export.
        /// </summary>
        static string WriteExport()
        {
            var sb = new StringBuilder();
            sb.Append("Sample ID: S1\r\nMethod: M1\r\nUser Name: admin\r\nAcquisition Time: 2024-05-06 下午 2:30:00\r\n");
            sb.Append("Sample Rate (Hz): 1\r\nNumber of Points: 4\r\nWavelength Start (nm): 200\r\nWavelength End (nm): 220\r\n");
            sb.Append("Wavelength Step (nm): 5\r\nPoints per Spectrum: 5\r\nAbsorbance Units: AU\r\nAbsorbance Multiplier: 0.001\r\n\r\n");
            for (int t = 0; t < 4; t++)
                sb.Append(string.Join("\t", Enumerable.Range(0, 5).Select(w => (t * 1000 + w * 100).ToString()))).Append("\r\n");
            string file = Path.Combine(Path.GetTempPath(), "dad" + Guid.NewGuid().ToString("N") + ".asc");
            File.WriteAllBytes(file, Encoding.GetEncoding("GB2312").GetBytes(sb.ToString()));
            return file;
        }

        static float[] Values(System.Collections.ArrayList a) { return a.Cast<float>().ToArray(); }

        [Fact]
        public void DadForm_ImportsExportFile_GivesChromatogramAndSpectrum()
        {
            string file = WriteExport();
            try
            {
                using (var form = new DadForm())
                {
                    Assert.True(form.Import(file));
                    MyDad dad = DadForm.mydad;
                    Assert.Equal(4, dad.TimePtsNum);
                    Assert.Equal(5, dad.SpecPtsNum);
                    Assert.Equal(new DateTime(2024, 5, 6, 14, 30, 0), dad.acquisition);

                    // Chromatogram at 210 nm (index 2) and spectrum at scan 2 (2 s = 1/30 min).
                    Assert.Equal(new[] { 0.2f, 1.2f, 2.2f, 3.2f }, Values(dad.RetChrom(210).smooth));
                    Assert.Equal(new[] { 2.0f, 2.1f, 2.2f, 2.3f, 2.4f }, Values(dad.RetSpec(1 / 30f).smooth));

                    // The host places one cut line of each kind at the centre, showing those curves.
                    Assert.Equal("210 nm", IsoplotDis.chroms.Single().data.name);
                    Assert.Equal(new[] { 0.2f, 1.2f, 2.2f, 3.2f }, Values(IsoplotDis.chroms[0].data.analyse.smooth));
                    Assert.Equal(new[] { 2.0f, 2.1f, 2.2f, 2.3f, 2.4f }, Values(IsoplotDis.specs.Single().data.analyse.smooth));

                    // 5 points over 200..220 nm span 4 steps: the spectrum's last point is drawn at 220 nm.
                    General.MyCDF spec = IsoplotDis.specs.Single().data;
                    Assert.Equal(220f, spec.scSmooth.xOffset + (spec.analyse.smooth.Count - 1) / spec.analyse.Freq60, 3);
                    Assert.Equal(new[] { 0.4f, 1.4f, 2.4f, 3.4f }, Values(dad.RetChrom(220).smooth));
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void MyDad_NewColourTable_RecoloursIsoplotImage()
        {
            string file = WriteExport();
            try
            {
                var dad = new MyDad(new Option().dds);
                Assert.True(dad.ImportClarityASC(file, false));
                // Rows given out of order: SetDDS sorts them; 2.0 AU lies halfway from black (0) to white (4).
                dad.SetDDS(new[] { new DadClrRow(0, Color.Black), new DadClrRow(4, Color.White) });
                Color c = dad.ImgIsoplot.GetPixel(2, 4);
                Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), c.ToArgb());
            }
            finally { File.Delete(file); }
        }
    }
}
