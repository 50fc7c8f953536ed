/*
 * Keeps the program's configuration in three stores: the System section of the INI file through
 * FileIO, the configuration tables through TableXmlService, and IC/SS method files written as one
 * DataSet through SetXmlService. Update methods fill or edit a DataTable and write it back with
 * WriteTB. Query methods read the loaded table and map rows to data objects with ConvertRowToData,
 * whose last argument is the fallback for a missing value. SaveIcSsFile defines the IC/SS file
 * layout and QueryDataFile reads it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzDataService.Base
{
    /// <summary>
    /// 配置Xml: the INI file, the configuration tables and the IC/SS method files
    /// </summary>
    public class ConfigXmlService : IConfigService
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 系统INI文件
        /// </summary>
        public static readonly string FILE_INI = SzUtil.Constant.DIR_APP + "\\Config\\System.ini";
        /// <summary>
        /// Every INI read and write in this class uses this one section.
        /// </summary>
        public const string INI_SECTION = "System";

        // Id tables of the IC/SS files.
        private const string TB_CTRL_IDS = "CTRL_IDS";
        /// <summary>
        /// SaveIcSsFile writes these two tables and QueryDataFile finds them again by name.
        /// </summary>
        private const string TB_CTRLUC_IDS = "CTRLUC_IDS";

        protected TableXmlService tableService = new TableXmlService();
        /// <summary>
        /// Bound to FILE_INI, so every INI method here acts on that file.
        /// </summary>
        protected FileIO fileIO = new FileIO(FILE_INI);

        #region IConfigService 成员

        /// <summary>
        /// 初始化配置(INSTRU表)是否存在
        /// </summary>
        public bool InitConfigFileExist
        {
            // Only the INSTRU table's file is checked; no other table file is looked at.
            get { return File.Exists(TableXmlService.FullPath(TableXmlService.DIR_TABLE + "INSTRU" + TableXmlService.EXT_TB)); }
        }

        public void UpdateInstruData(List<InstruData> instrus)
        {
            // Uses GetTBInstru(false), like the other whole-list Update methods, while the Query
            // methods read GetTBInstru(true). Null items are skipped, and the table is then
            // written back.
            DataTable table = tableService.GetTBInstru(false);
            foreach (InstruData data in instrus)
            {
                if (data != null)
                    table.Rows.Add(new object[] { data.Id, data.Name, data.Style, data.Image, data.SsFile });
            }
            tableService.WriteTB(table, TableXmlService.DIR_TABLE);
        }

        public List<InstruData> QueryInstruData()
        {
            List<InstruData> list = new List<InstruData>();
            foreach (DataRow row in tableService.GetTBInstru(true).Rows)
            {
                InstruData data = new InstruData();
                // Missing values fall back to null, and style falls back to 0.
                data.Id = (string)CommUtil.ConvertRowToData(row, "id", typeof(string), null);
                data.Name = (string)CommUtil.ConvertRowToData(row, "name", typeof(string), null);
                data.Style = (int)CommUtil.ConvertRowToData(row, "style", typeof(int), 0);
                data.Image = (string)CommUtil.ConvertRowToData(row, "image", typeof(string), null);
                data.SsFile = (string)CommUtil.ConvertRowToData(row, "ssfile", typeof(string), null);
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// Channel ids are stored comma separated, an unassigned channel as an empty text.
        /// </summary>
        public void UpdateCtrlData(List<CtrlData> ctrls)
        {
            DataTable table = tableService.GetTBCtrl(false);
            foreach (CtrlData data in ctrls)
            {
                if (data == null) continue;
                // Rows.Add is positional, so the value order must match the CTRL table's columns.
                // Channel arrays are joined, so {"1", "", "3"} becomes "1,,3", with the empty
                // middle item standing for an unassigned channel.
                table.Rows.Add(new object[] { data.Id, data.ComType, data.IsComOpen, data.Com, data.InstruId, data.HasChannels,
                    data.ChannelIds == null ? null : string.Join(",", data.ChannelIds),
                    data.ChannelInstruIds == null ? null : string.Join(",", data.ChannelInstruIds) });
            }
            tableService.WriteTB(table, TableXmlService.DIR_TABLE);
        }

        public List<CtrlData> QueryCtrlData()
        {
            List<CtrlData> list = new List<CtrlData>();
            foreach (DataRow row in tableService.GetTBCtrl(true).Rows)
            {
                CtrlData data = new CtrlData();
                data.Id = (string)CommUtil.ConvertRowToData(row, "id", typeof(string), null);
                // A missing com type reads as -1, and missing booleans read as false.
                data.ComType = (int)CommUtil.ConvertRowToData(row, "comtype", typeof(int), -1);
                data.IsComOpen = (bool)CommUtil.ConvertRowToData(row, "iscomopen", typeof(bool), false);
                data.Com = (string)CommUtil.ConvertRowToData(row, "com", typeof(string), null);
                data.InstruId = (string)CommUtil.ConvertRowToData(row, "instru_id", typeof(string), null);
                data.HasChannels = (bool)CommUtil.ConvertRowToData(row, "haschannels", typeof(bool), false);
                string ids = (string)CommUtil.ConvertRowToData(row, "channelids", typeof(string), null);
                string instruIds = (string)CommUtil.ConvertRowToData(row, "channelinstruids", typeof(string), null);
                // Split reverses the join in UpdateCtrlData, so "1,,3" gives {"1", "", "3"}; a
                // stored null stays null.
                data.ChannelIds = ids == null ? null : ids.Split(',');
                data.ChannelInstruIds = instruIds == null ? null : instruIds.Split(',');
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// 读取IC/SS文件: the tables of every panel, the device ids and the panel names
        /// </summary>
        public MethodData QueryDataFile(string filePath)
        {
            // The check goes through TableXmlService.FullPath, and the exception message ends with
            // the path as it was given.
            if (!File.Exists(TableXmlService.FullPath(filePath)))
                throw new FileNotFoundException(SzUtil.Lang.PS("文件不存在") + filePath);
            // DsData keeps every table of the file, including per-panel tables such as "[name]
            // Column-Params".
            DataSet ds = new SetXmlService().ReadXML(new DataSet(), filePath, true);
            MethodData data = new MethodData();
            data.DsData = ds;
            // Through ReadIds, a file without the id tables yields empty lists rather than null.
            data.CtrlIds = ReadIds(ds.Tables[TB_CTRL_IDS]);
            data.CtrlUcIds = ReadIds(ds.Tables[TB_CTRLUC_IDS]);
            return data;
        }

        public string QueryVersionName(string id)
        {
            // The id argument is not used; the name comes from the INI key version_name.
            return QueryINIConfigValue("version_name");
        }

        /// <summary>
        /// CONFIG表的值，没有时为null
        /// </summary>
        public string QueryConfigValue(string key)
        {
            // Rows.Find searches the table's primary key, so CONFIG is looked up by its key
            // column.
            DataRow row = tableService.GetTBConfig(true).Rows.Find(key);
            return row == null ? null : (string)CommUtil.ConvertRowToData(row, "value", typeof(string), null);
        }

        /// <summary>
        /// An empty version gives every record.
        /// </summary>
        public List<VersionUpdateData> QueryVersionUpdate(string version)
        {
            List<VersionUpdateData> list = new List<VersionUpdateData>();
            foreach (DataRow row in tableService.GetTBVersionUpdate(true).Rows)
            {
                VersionUpdateData data = new VersionUpdateData();
                data.Version = (string)CommUtil.ConvertRowToData(row, "version", typeof(string), null);
                data.VersionNo = (string)CommUtil.ConvertRowToData(row, "versionno", typeof(string), null);
                data.UpdateInfo = (string)CommUtil.ConvertRowToData(row, "updateinfo", typeof(string), null);
                data.UpdateInfo1 = (string)CommUtil.ConvertRowToData(row, "updateinfo1", typeof(string), null);
                // Matching is exact string equality, so "1.2" does not match "1.2.0".
                if (string.IsNullOrEmpty(version) || data.Version == version)
                    list.Add(data);
            }
            return list;
        }

        public void UpdateLanguage(int language)
        {
            // Publish writes the same INI key.
            fileIO.WriteValue(INI_SECTION, "language", language);
        }

        /// <summary>
        /// 保存IC/SS文件. ctrlIds holds one id per device and ucDatas one data per panel, so the
        /// two arrays are stored apart and need not have the same length.
        /// </summary>
        public void SaveIcSsFile(string filePath, string[] ctrlIds, BaseUCData[] ucDatas)
        {
            // File layout: CTRL_IDS comes first, then each panel's tables in panel order, then
            // CTRLUC_IDS.
            DataSet ds = new DataSet("METHOD");
            DataTable ctrlIdsTable = TableXmlService.NewTable(TB_CTRL_IDS, "id", typeof(string));
            DataTable ucIdsTable = TableXmlService.NewTable(TB_CTRLUC_IDS, "id", typeof(string));
            foreach (string id in ctrlIds)
                ctrlIdsTable.Rows.Add(id);
            ds.Tables.Add(ctrlIdsTable);
            // Each panel name goes into CTRLUC_IDS in array order even when the panel returns no
            // tables, so QueryDataFile gets every name back. Two panels with the same name would
            // give tables with the same name, which DataTableCollection.Add rejects.
            foreach (BaseUCData ucData in ucDatas)
            {
                ucIdsTable.Rows.Add(ucData.Name);
                DataTable[] tables = ucData.SaveToDataTables();
                if (tables == null) continue;
                foreach (DataTable table in tables)
                    if (table != null) ds.Tables.Add(table.DataSet == null ? table : table.Copy());
            }
            ds.Tables.Add(ucIdsTable);
            // The true flag matches the one QueryDataFile passes to ReadXML.
            new SetXmlService().WriteSet(ds, filePath, true);
        }

        public string QueryInstruSet(string instruId, string key)
        {
            // This table is searched by the pair (instrument id, key), its two-column primary key.
            DataRow row = tableService.GetTBInstruSet(true).Rows.Find(new object[] { instruId, key });
            return row == null ? null : (string)CommUtil.ConvertRowToData(row, "value", typeof(string), null);
        }

        public void UpdateInstruSet(string instruId, string key, string value)
        {
            DataTable table = tableService.GetTBInstruSet(true);
            DataRow row = table.Rows.Find(new object[] { instruId, key });
            // Adds a row when the pair is new and otherwise overwrites its value; a null value is
            // stored as DBNull.
            if (row == null)
                table.Rows.Add(new object[] { instruId, key, value });
            else
                row["value"] = (object)value ?? DBNull.Value;
            tableService.WriteTB(table, TableXmlService.DIR_TABLE);
        }

        /// <summary>
        /// An unknown device gives an empty list.
        /// </summary>
        public List<int> QueryCtrlDisplay(string ctrlId)
        {
            DataRow row = tableService.GetTBCtrlDisplay(true).Rows.Find(ctrlId);
            string nos = row == null ? null : (string)CommUtil.ConvertRowToData(row, "nos", typeof(string), null);
            // Stored as comma-separated numbers, so "3,1,2" gives [3, 1, 2] in that order; a
            // non-numeric item makes int.Parse throw FormatException.
            return string.IsNullOrEmpty(nos) ? new List<int>() : nos.Split(',').Select(int.Parse).ToList();
        }

        public void UpdateCtrlDisplay(string ctrlId, List<int> displayNos)
        {
            DataTable table = tableService.GetTBCtrlDisplay(true);
            DataRow row = table.Rows.Find(ctrlId);
            if (row == null)
                row = table.Rows.Add(ctrlId);
            // An empty list is joined to an empty text, which QueryCtrlDisplay turns back into an
            // empty list through IsNullOrEmpty.
            row["nos"] = string.Join(",", displayNos);
            tableService.WriteTB(table, TableXmlService.DIR_TABLE);
        }

        public List<ColumnData> QueryColumnDatas()
        {
            List<ColumnData> list = new List<ColumnData>();
            foreach (DataRow row in tableService.GetTBColumn(true).Rows)
                list.Add(ConvertColumnData(row));
            return list;
        }

        public void UpdateColumnDatas(List<ColumnData> datas)
        {
            // Follows the same whole-table pattern as UpdateInstruData, and AddColumnRow fixes the
            // column order.
            DataTable table = tableService.GetTBColumn(false);
            foreach (ColumnData data in datas)
                AddColumnRow(table, data);
            tableService.WriteTB(table, TableXmlService.DIR_TABLE);
        }

        /// <summary>
        /// INI的值，没有该键时为null
        /// </summary>
        public string QueryINIConfigValue(string key)
        {
            // A missing key returns the null default passed here.
            return fileIO.ReadValue(INI_SECTION, key, null);
        }

        #endregion

        /// <summary>
        /// 发布系统: INI edition and language, CONFIG version_no and publish_time
        /// </summary>
        public void Publish(string edition, string versionNo, int lang)
        {
            // Both INI values are written first; then the two CONFIG values go into the loaded
            // table, which is written once.
            fileIO.WriteValue(INI_SECTION, "edition", edition);
            fileIO.WriteValue(INI_SECTION, "language", lang);
            DataTable table = tableService.GetTBConfig(true);
            SetConfigValue(table, "version_no", versionNo);
            // Local time in 24-hour form, to the second.
            SetConfigValue(table, "publish_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            tableService.WriteTB(table, TableXmlService.DIR_TABLE);
        }

        /// <summary>
        /// Uses the same add-or-overwrite rule as UpdateInstruSet but does not write; Publish
        /// writes once after both calls.
        /// </summary>
        private static void SetConfigValue(DataTable table, string key, string value)
        {
            DataRow row = table.Rows.Find(key);
            if (row == null)
                table.Rows.Add(new object[] { key, value });
            else
                row["value"] = (object)value ?? DBNull.Value;
        }

        /// <summary>
        /// A missing table gives an empty list, and rows keep their order.
        /// </summary>
        private static List<string> ReadIds(DataTable table)
        {
            List<string> ids = new List<string>();
            if (table != null)
                foreach (DataRow row in table.Rows)
                    ids.Add((string)CommUtil.ConvertRowToData(row, "id", typeof(string), null));
            return ids;
        }

        #region 色谱柱
        /// <summary>
        /// Values are positional, so their order must match the COLUMN table's columns;
        /// ColumnXmlService uses this for its panel table too.
        /// </summary>
        internal static void AddColumnRow(DataTable table, ColumnData data)
        {
            table.Rows.Add(new object[] { data.Name, data.Model, data.Length, data.Inradium, data.Filler, data.Temp, data.ParticalSize, data.Aperture });
        }

        internal static ColumnData ConvertColumnData(DataRow row)
        {
            ColumnData data = new ColumnData();
            // Each field starts at the ColumnData default, so a column missing from the row keeps
            // that default.
            data.Default();
            data.Name = (string)CommUtil.ConvertRowToData(row, "name", typeof(string), data.Name);
            data.Model = (string)CommUtil.ConvertRowToData(row, "model", typeof(string), data.Model);
            data.Length = (int)CommUtil.ConvertRowToData(row, "length", typeof(int), data.Length);
            data.Inradium = (float)CommUtil.ConvertRowToData(row, "inradium", typeof(float), data.Inradium);
            data.Filler = (string)CommUtil.ConvertRowToData(row, "filler", typeof(string), data.Filler);
            data.Temp = (float)CommUtil.ConvertRowToData(row, "temp", typeof(float), data.Temp);
            data.ParticalSize = (float)CommUtil.ConvertRowToData(row, "particalsize", typeof(float), data.ParticalSize);
            data.Aperture = (float)CommUtil.ConvertRowToData(row, "aperture", typeof(float), data.Aperture);
            return data;
        }
        #endregion
    }
}
