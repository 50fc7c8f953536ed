/*
 * Checks that mycdf writes standard NetCDF classic files and reads them back. The first test fills
 * a chromatogram with a peak, a peak table, manual names, method text and a signature. It saves
 * the file, parses the start of the header by hand to confirm the format, then compares every
 * field after Load. The second test loads a foreign file that uses a record dimension, volts and
 * minutes, and checks the conversions Load applies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using prinolio.cdf;
using Xunit;

namespace ZenbeDor.Tests
{
    public class NetCdfTests
    {
        [Fact]
        public void MyCdf_SaveLoad_RoundTripsAsStandardNetCdf()
        {
            var cdf = new mycdf();
            cdf.analyse.argu.freq = 10;
            // 600 points at frequency 10 give the point_number dimension of 600 checked below.
            for (int i = 0; i < 600; i++) cdf.ordinate_values.Add((float)(100 * Math.Exp(-Math.Pow((i - 300) / 20.0, 2))));
            cdf.peak_retention_time = new[] { 0.5f, 1.25f };
            cdf.peak_area = new[] { 1234.5f, 99f };
            // The first name is padded with NULs to 32 bytes to fill one _32_byte_string slot, and
            // the second name fills the next.
            cdf.peak_name = "Caffeine".PadRight(32, '\0') + "Theobromine";
            cdf.AddManualName("0.50:Caffeine");
            cdf.zalsanor_method = "mcs:1";
            // The signature bytes include 255, so the full byte range has to survive.
            var sign = new UserSign { name = "analyst", role = "QA", sign = new byte[] { 1, 2, 3, 255 }, date = new DateTime(2024, 1, 2, 3, 4, 5) };
            cdf.UserSigns.Add(sign);
            // No extension is given; Save adds .CDF through the ref parameter.
            string file = Path.Combine(Path.GetTempPath(), "nc" + Guid.NewGuid().ToString("N"));
            try
            {
                Assert.True(cdf.Save(ref file));
                Assert.Equal(".CDF", Path.GetExtension(file));

                // NetCDF classic header: magic, numrecs, then dim_list with names padded to 4 bytes.
                byte[] b = File.ReadAllBytes(file);
                // The bytes 'C', 'D', 'F' followed by version byte 1 mark the classic NetCDF
                // format.
                Assert.Equal(new byte[] { (byte)'C', (byte)'D', (byte)'F', 1 }, b.Take(4).ToArray());
                int p = 4;
                // Reads a big-endian 32-bit integer at p and advances p by 4.
                Func<int> be = () => { int v = b[p] << 24 | b[p + 1] << 16 | b[p + 2] << 8 | b[p + 3]; p += 4; return v; };
                // numrecs 0, meaning nothing was written as a record variable.
                Assert.Equal(0, be());
                // The dimension-list tag, followed by the dimension count that the loop reads.
                Assert.Equal(0x0A, be());
                var dims = new Dictionary<string, int>();
                for (int n = be(); n > 0; n--)
                {
                    int len = be();
                    string name = Encoding.ASCII.GetString(b, p, len);
                    // Names are padded to a multiple of 4: length 12 stays 12, and length 11
                    // becomes 12.
                    p += (len + 3) / 4 * 4;
                    dims[name] = be();
                }
                Assert.Equal(600, dims["point_number"]);
                Assert.Equal(2, dims["peak_number"]);
                Assert.Equal(32, dims["_32_byte_string"]);
                // The global-attribute list tag follows the dimensions.
                Assert.Equal(0x0C, be());

                var back = new mycdf();
                Assert.True(back.Load(file, true));
                Assert.Equal(cdf.ordinate_values.ToArray(), back.ordinate_values.ToArray());
                Assert.Equal(10f, back.analyse.argu.freq, 3);
                Assert.Equal(cdf.peak_retention_time, back.peak_retention_time);
                Assert.Equal(cdf.peak_area, back.peak_area);
                Assert.Equal(cdf.peak_name, back.peak_name);
                Assert.Equal(new[] { "0.50:Caffeine" }, back.ManualNames);
                Assert.Equal("mcs:1", back.zalsanor_method);
                // IsMy is true for files written by mycdf itself.
                Assert.True(back.IsMy);
                UserSign us = Assert.Single(back.UserSigns);
                Assert.Equal(new object[] { sign.name, sign.role, sign.date }, new object[] { us.name, us.role, us.date });
                Assert.Equal(sign.sign, us.sign);
                // The manual names are also stored as a global attribute wrapped in '|'
                // separators.
                Assert.Contains(back.ssGAttr, s => s.Contains(".zalsanor_manual_names:") && s.EndsWith("|0.50:Caffeine|"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MyCdf_Load_ReadsForeignFileWithRecordsMinutesAndVolts()
        {
            // Made by ncgen: point_number UNLIMITED (3 records) holding ordinate_values = 1,2,3
            // interleaved with x = 9,9,9; actual_run_time_length = 0.1; units "Volts"/"minutes".
            string file = Path.Combine(Path.GetTempPath(), "nc" + Guid.NewGuid().ToString("N") + ".cdf");
            File.WriteAllBytes(file, Convert.FromBase64String(
                "Q0RGAQAAAAMAAAAKAAAAAQAAAAxwb2ludF9udW1iZXIAAAAAAAAADAAAAAIAAAANZGV0ZWN0b3JfdW5pdAAAAAAAAAIAAAAFVm9sdHMAAAAAAAAO" +
                "cmV0ZW50aW9uX3VuaXQAAAAAAAIAAAAHbWludXRlcwAAAAALAAAAAwAAAA9vcmRpbmF0ZV92YWx1ZXMAAAAAAQAAAAAAAAAAAAAAAAAAAAUAAAAE" +
                "AAABCAAAAAF4AAAAAAAAAQAAAAAAAAAAAAAAAAAAAAUAAAAEAAABDAAAABZhY3R1YWxfcnVuX3RpbWVfbGVuZ3RoAAAAAAAAAAAAAAAAAAAAAAAF" +
                "AAAABAAAAQQ9zMzNP4AAAEEQAABAAAAAQRAAAEBAAABBEAAA"));
            try
            {
                var cdf = new mycdf();
                Assert.True(cdf.Load(file, true));
                // Values in volts come back scaled by 1000 as millivolts.
                Assert.Equal(new object[] { 1000f, 2000f, 3000f }, cdf.ordinate_values.ToArray());
                Assert.Equal("mV", cdf.detector_unit);
                // Consistent with 3 points over 0.1 minutes: 3 / 6 s = 0.5.
                Assert.Equal(0.5, cdf.analyse.argu.freq, 4);
                // A file not written by mycdf loads with IsMy false.
                Assert.False(cdf.IsMy);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
