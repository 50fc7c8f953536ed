/*
 * Exercises SzDataService's configuration storage: writing, reading and deleting INI keys, reading
 * the shipped INI through ConfigDbService, writing table files and reading them back with and
 * without encryption, converting sequence data to tables and back, keeping several devices' panels
 * in one IC/SS method file, and how Publish changes the config values. The constructor makes a
 * fresh temp folder for each test instance and Dispose deletes it. xUnit builds one instance per
 * test, so tests never share a folder. The Publish test instead edits the shipped INI and CONFIG
 * table in place, so it copies them back in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using SzDataService.Base;
using SzDataService.Base.DB;
using SzDataService.Util;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    /// <summary>
    /// INI, table files, the IC/SS files and the instrument-settings conversion of SzDataService;
    /// each test works in its own temp folder or puts back the shipped files it changes.
    /// </summary>
    public class DataConfigTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own GUID-named folder. The trailing separator lets tests build
        /// file paths by plain concatenation, as in dir + "a.ini".
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "dsa_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public DataConfigTests()
        {
            // Created before any test writes into it, because FileIO and WriteTB are given paths
            // inside this folder.
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete removes every file a test left behind, whatever its name.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Ini_WritesReadsAndDeletesKeys()
        {
            // This INI file starts out missing. It exists only inside this test's temp folder.
            FileIO ini = new FileIO(dir + "a.ini");
            // The log_num value is text that is not a number. It is read again at the end to show
            // that deleting a different key in the same section leaves it in place.
            ini.WriteValue("System", "log_num", "x7");
            // An int is written and the test expects it back as the string "1".
            ini.WriteValue("System", "language", 1);
            Assert.Equal("1", ini.ReadValue("System", "language", null));
            // A key that was never written returns the default passed in, here null.
            Assert.Null(ini.ReadValue("System", "edition", null));
            // A value that does not parse gives the caller's default.
            Assert.Equal(7, SzUtil.Util.ConvertParseValue(ini.ReadValue("System", "log_num", null), 7, typeof(int)));
            // Writing null removes the key. The next read gives the null default, while log_num in
            // the same section keeps "x7".
            ini.WriteValue("System", "language", null);
            Assert.Null(ini.ReadValue("System", "language", null));
            Assert.Equal("x7", ini.ReadValue("System", "log_num", null));
        }

        [Fact]
        public void ShippedIni_IsReadThroughConfigDbService()
        {
            ConfigDbService service = new ConfigDbService();
            // These values come from the INI file shipped beside the tests. The test expects
            // from_db to be "0", log_num to parse to 7 (so the default 3 goes unused), and no
            // edition key at all.
            Assert.Equal("0", service.QueryINIConfigValue("from_db"));
            Assert.Equal(7, SzUtil.Util.ConvertParseValue(service.QueryINIConfigValue("log_num"), 3, typeof(int)));
            Assert.Null(service.QueryINIConfigValue("edition"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Table_RoundTrips(bool encrypted)
        {
            TableXmlService service = new TableXmlService();
            DataTable table = service.GetTBInstru(false);
            // The values follow GetTBInstru's column order. "0" is the key that Rows.Find looks up
            // below, and the null goes into the image column.
            table.Rows.Add("0", "仪器1", 1, null, "a.ss");
            service.WriteTB(table, dir, encrypted);

            // The raw bytes are decoded as UTF-8. The instrument name shows up as plain text only
            // when the table was written unencrypted, which is how the check tells the two modes
            // apart.
            string text = Encoding.UTF8.GetString(File.ReadAllBytes(dir + "INSTRU.tb"));
            Assert.Equal(!encrypted, text.Contains("仪器1"));
            // ReadXML is passed the same encrypted flag that WriteTB used, so the file can be read
            // back in either mode.
            DataTable read = service.ReadXML(service.GetTBInstru(false), dir, ".tb", encrypted);
            Assert.Equal(1, read.Rows.Count);
            // style comes back as the int 1, not a string, because the read goes through the typed
            // schema from GetTBInstru.
            Assert.Equal(1, read.Rows.Find("0")["style"]);
            // The null that was written comes back as DBNull.Value, as it does for any missing
            // DataRow field.
            Assert.Equal(DBNull.Value, read.Rows[0]["image"]);
            // A table given without columns takes the file's schema (MainTest's decrypt tool).
            Assert.Equal("a.ss", service.ReadXML(new DataTable("INSTRU"), dir, ".tb", encrypted).Rows[0]["ssfile"]);
            // No CTRL table was written to dir. The test expects an empty table rather than an
            // exception.
            Assert.Equal(0, service.ReadXML(service.GetTBCtrl(false), dir).Rows.Count);
        }

        [Fact]
        public void SeqService_KeepsModeAndRows()
        {
            SeqXmlService service = new SeqXmlService();
            SeqUCData data = new SeqUCData(service, "ASeq");
            // Default() fills SeqList. Its first row is then copied by SeqData's copy constructor
            // into a second row with VialNo 5 and Weight 1.5.
            data.Default();
            data.Mode = 1;
            data.SeqList.Add(new SeqData(data.SeqList[0]) { VialNo = 5, Weight = 1.5f });
            DataSet ds = new DataSet();
            // ConvertUCDataToDataTable returns several tables. The test expects one of them to be
            // named from the data name plus " Seqs".
            ds.Tables.AddRange(service.ConvertUCDataToDataTable(data));

            // The tables are read back under the same name, "ASeq", that the data was created
            // with.
            SeqUCData read = (SeqUCData)service.ConvertDataTableToUCData(ds.Tables, "ASeq");
            Assert.NotNull(ds.Tables["ASeq Seqs"]);
            Assert.Equal(1, read.Mode);
            Assert.Equal(2, read.SeqList.Count);
            Assert.Equal(5, read.SeqList[1].VialNo);
            Assert.Equal(1.5f, read.SeqList[1].Weight);
            // The default row's Weight is still null after the round trip, so an unset weight does
            // not turn into 0.
            Assert.Null(read.SeqList[0].Weight);
        }

        [Fact]
        public void IcSsFile_KeepsIdsAndPanelData()
        {
            PumpXmlService pumpService = new PumpXmlService();
            PumpUCData pump = new PumpUCData(pumpService, "Pump");
            pump.Default();
            // GPEnd 2 and the added gradient row, whose last constructor argument is the flow 1.5,
            // are the values checked after reading.
            pump.GPEnd = 2;
            pump.PumpGrads.Add(new PumpGradData(1, 50, 50, 0, 0, 0, 0, 1.5f));
            ColumnUCData column = new ColumnUCData(new ColumnXmlService(), "Column");
            column.Default();
            column.Column.Name = "C18";
            // One id per device, one data per panel: the two arrays differ in length.
            new ConfigXmlService().SaveIcSsFile(dir + "a.ic", new[] { "P1", "P2", "C" }, new BaseUCData[] { pump, column });

            // QueryDataFile gives back the three device ids, the two panel names taken from the
            // UCData names, and one DataSet, DsData. Each new panel built with a matching name
            // loads its own values from that DataSet.
            MethodData method = new ConfigXmlService().QueryDataFile(dir + "a.ic");
            Assert.Equal(new List<string> { "P1", "P2", "C" }, method.CtrlIds);
            Assert.Equal(new List<string> { "Pump", "Column" }, method.CtrlUcIds);
            PumpUCData readPump = new PumpUCData(pumpService, "Pump");
            readPump.LoadUCData(method.DsData);
            Assert.Equal(2, readPump.GPEnd);
            Assert.Equal(1.5f, readPump.PumpGrads[0].Flow);
            ColumnUCData readColumn = new ColumnUCData(new ColumnXmlService(), "Column");
            readColumn.LoadUCData(method.DsData);
            Assert.Equal("C18", readColumn.Column.Name);
        }

        [Fact]
        public void Publish_IsSeenByConfigDbService()
        {
            // FILE_INI and DIR_TABLE are written with backslashes. They are converted so the same
            // paths work on a host that uses '/'.
            string ini = ConfigXmlService.FILE_INI.Replace('\\', Path.DirectorySeparatorChar);
            string config = (TableXmlService.DIR_TABLE + "CONFIG.tb").Replace('\\', Path.DirectorySeparatorChar);
            // The shipped INI and, if it exists, the CONFIG table are saved in the temp folder
            // before Publish overwrites them.
            File.Copy(ini, dir + "ini");
            bool hadConfig = File.Exists(config);
            if (hadConfig) File.Copy(config, dir + "config");
            try
            {
                // The check that no publish_time exists yet depends on the finally block deleting
                // a CONFIG table that was not there before.
                Assert.Null(new ConfigDbService().QueryConfigValue("publish_time"));
                // After Publish("2", "9.9", 1), the test expects edition "2" and language "1" in
                // the INI, and version_no "9.9" plus a publish_time in the config table.
                new ConfigXmlService().Publish("2", "9.9", 1);
                // A new service is made after publishing, so the values are read from the files
                // Publish just wrote.
                ConfigDbService service = new ConfigDbService();
                Assert.NotNull(service.QueryConfigValue("publish_time"));
                Assert.Equal("9.9", service.QueryConfigValue("version_no"));
                Assert.Equal("2", service.QueryINIConfigValue("edition"));
                Assert.Equal("1", service.QueryINIConfigValue("language"));
            }
            finally
            {
                // The originals are put back. A CONFIG table that did not exist before is deleted,
                // so the next run starts without publish_time.
                File.Copy(dir + "ini", ini, true);
                if (hadConfig) File.Copy(dir + "config", config, true);
                else File.Delete(config);
            }
        }
    }
}
