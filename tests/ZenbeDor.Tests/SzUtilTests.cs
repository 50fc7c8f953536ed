using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SzUtil;
using Xunit;

namespace ZenbeDor.Tests
{
    public class SzUtilTests
    {
        [Fact]
        public void PS_FormatsOnlyWithArgsAndKeepsTextOnBadFormat()
        {
            // With no arguments the text comes back as is, so a literal {0} survives.
            Assert.Equal("时间必须小于{0} min", Lang.PS("时间必须小于{0} min"));
            Assert.Equal("时间必须小于2.5 min", Lang.PS("时间必须小于{0} min", 2.5));
            // A format string with a placeholder the arguments can't fill gives back the text
            // unchanged instead of throwing.
            Assert.Equal("A{1}", "A{1}".PS(1));
        }

        [Fact]
        public void PS_TranslatesThroughTheShippedLanguageFiles()
        {
            try
            {
                Lang.LangID = 1;
                Assert.Equal("New project [P1]", Lang.PS("新建项目[{0}]", "P1"));
                Lang.LangID = 2;
                Assert.Equal("開始", Lang.PS("开始"));
            }
            finally
            {
                // LangID is static, so it is reset to 0 even on failure; otherwise later tests
                // would see translated text.
                Lang.LangID = 0;
            }
            Assert.Equal("开始", Lang.PS("开始"));
        }

        [Fact]
        public void ConvertParseValue_ReturnsDefaultAsRequestedType()
        {
            Assert.Equal(12.5f, Util.ConvertParseValue("12.5", 0f, typeof(float)));
            // The default 800 is an int, yet a double comes back: the default is also converted to
            // the requested type.
            Assert.Equal(800d, Util.ConvertParseValue(null, 800, typeof(double)));
            Assert.Equal(7, Util.ConvertParseValue("x", 7, typeof(int)));
            Assert.Equal(Constant.FILE_DIR_SIGNALTXT, Util.ConvertParseValue("", Constant.FILE_DIR_SIGNALTXT, typeof(string)));
        }

        [Fact]
        public void ConvertCellValue_NullForEmptyAndThrowsNamingColumn()
        {
            var dgv = new DataGridView();
            dgv.Columns.Add("t", "Time");
            dgv.Rows.Add();
            var cell = dgv.Rows[0].Cells[0];
            Assert.Null(Util.ConvertCellValue(cell, typeof(float)));
            cell.Value = 0.1d;
            Assert.Equal(0.1f, Util.ConvertCellValue(cell, typeof(float)));
            cell.Value = "abc";
            // Assert.Throws needs exactly System.Exception; a derived exception type fails the
            // test.
            Assert.Contains("Time", Assert.Throws<Exception>(() => Util.ConvertCellValue(cell, typeof(float))).Message);
        }

        [Fact]
        public void ConvertPressUnit_GoesThroughMpa()
        {
            Assert.Equal(10f, Util.ConvertPressUnit(1f, PressUnit.Mpa, PressUnit.Bar));
            // Both sides pass through MPa: 10 bar is 1 MPa, which is about 145.0377 psi, compared
            // to 3 decimals.
            Assert.Equal(145.0377f, Util.ConvertPressUnit(10f, PressUnit.Bar, PressUnit.Psi), 3);
            Assert.Equal(0.5f, Util.ConvertPressUnit(500f, PressUnit.Kpa, PressUnit.Mpa), 5);
        }

        [Fact]
        public void Bytes_HexDumpSubAndAppend()
        {
            byte[] data = Util.Append(new byte[] { 0x01 }, new byte[] { 0x0A, 0xFF });
            Assert.Equal("01 0A FF", data.GetBytesToX2Str(true));
            Assert.Equal("010AFF", Util.GetBytesToX2Str(data));
            Assert.Equal(new byte[] { 0x0A, 0xFF }, Util.Sub(data, 1, 2));
        }

        [Fact]
        public void GetYByX_InterpolatesInsideAndIsNullOutside()
        {
            var pts = new List<PointF> { new PointF(0, 10), new PointF(10, 30), new PointF(20, 30) };
            // Linear between (0,10) and (10,30): 10 + 5/10 * 20 = 20.
            Assert.Equal(20f, Util.GetYByX(pts, 5));
            Assert.Equal(30f, Util.GetYByX(pts, 20));
            // The last point's x counts as inside; anything past it, or an empty list, gives null.
            Assert.Null(Util.GetYByX(pts, 20.5f));
            Assert.Null(Util.GetYByX(new List<PointF>(), 0));
        }

        [Fact]
        public void Encode_IsMd5Hex()
        {
            Assert.Equal("21232f297a57a5a743894a0e4a801fc3", Util.Encode("admin"));
        }
    }
}
