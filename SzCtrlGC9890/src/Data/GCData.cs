/*
 * Converts GC9890 instrument settings and GS24 sequence settings between their data objects and
 * DataTables. GCXmlService_GC9890 writes four one-row tables named after the data's Name plus "
 * Column", " Injector", " Detector" or " Config", and reads them back by the same names, starting
 * each part from its Default() values. SeqXmlService_GS24 builds on SeqXmlService: it adds GS24
 * columns to the base " Seqs" table and writes a " Param" table, and on reading it loads the base
 * part first and then adds the extra columns row by row. Both classes log conversion errors and
 * return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using SzDataService.Util;
using SzDataService.Base;
using System.Reflection;
using System.Globalization;
using SelbeRo;
using SzUtil;

namespace SzCtrlGC9890.Data
{
    /// <summary>
    /// Stateless apart from the shared logger; the table names and column names here must stay the
    /// same on both the write and read paths, or saved data no longer loads.
    /// </summary>
    public class GCXmlService_GC9890 : ICtrlService
    {
        /// <summary>
        /// Each class gets its own logger, named after the type that declares this field.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region ICtrlService 成员

        /// <summary>
        /// Returns null for any data that is not a GCUCData_GC9890, otherwise four tables with one
        /// row each.
        /// </summary>
        public System.Data.DataTable[] ConvertUCDataToDataTable(SzIDataService.Data.BaseUCData ucdata)
        {
            GCUCData_GC9890 gcUcdata = ucdata as GCUCData_GC9890;
            if (gcUcdata == null)
                return null;

            // These names are the keys ConvertDataTableToUCData uses to find the tables again, so
            // they must change together.
            System.Data.DataTable column = CreateColumnTable(ucdata.Name + " Column");
            System.Data.DataTable inj = CreateInjTable(ucdata.Name + " Injector");
            System.Data.DataTable dtcr = CreateDtcrTable(ucdata.Name + " Detector");
            System.Data.DataTable config = CreateConfigTable(ucdata.Name + " Config");

            // These lines assume all four settings objects are set, as Default() leaves them; a
            // null one throws a NullReferenceException below.
            ColumnData columnData = gcUcdata.ColumnData;
            InjData injData = gcUcdata.InjData;
            DtcrData dtcrData = gcUcdata.DtcrData;
            ConfigData configData = gcUcdata.ConfigData;

            // Each oven program step is stored as one "Rate,EndTemp,EndTime" string, for example
            // 10, 180 and 2 become "10,180,2". ConvertToColumnData splits it on commas, so the
            // values are written with the invariant culture, which uses a decimal point.
            List<string> progtemp = new List<string>();
            // The count is fixed at three, so a ProgList with fewer entries throws
            // ArgumentOutOfRangeException, and entries past the third are not saved.
            for (int i = 0; i < 3; i++)
            {
                string str = columnData.ProgList[i].Rate.ToString(CultureInfo.InvariantCulture) + "," +
                    columnData.ProgList[i].EndTemp.ToString(CultureInfo.InvariantCulture) + "," +
                    columnData.ProgList[i].EndTime.ToString(CultureInfo.InvariantCulture);
                progtemp.Add(str);
            }
            // Rows.Add fills the columns by position, so the order of these values must match the
            // column order in CreateColumnTable.
            column.Rows.Add(columnData.Temp, columnData.MaxTemp, columnData.BalanceTime, columnData.IsTempOpen,
                            columnData.IsProgTemp, columnData.ProgInitTemp, columnData.ProgInitTime, progtemp[0], progtemp[1], progtemp[2]);

            // Positional as well; the order follows CreateInjTable, which has the wash on-time
            // before the off-time for each side.
            inj.Rows.Add(injData.InjTempA, injData.InjTempB, injData.IsInjTempAOpen, injData.IsInjTempBOpen,
                        injData.InjWashOnTimeA, injData.InjWashOffTimeA, injData.InjWashOnTimeB, injData.InjWashOffTimeB,
                        injData.IsInjWashAOpen, injData.IsInjWashBOpen);

            // Positional; twelve values in the order set by CreateDtcrTable.
            dtcr.Rows.Add(dtcrData.IsSampleZero, dtcrData.DtcrTempA, dtcrData.DtcrTempB, dtcrData.IsDtcrTempAOpen, dtcrData.IsDtcrTempBOpen,
                         dtcrData.DtcrSignal1, dtcrData.DtcrSignal2, dtcrData.IsDtcrComp, dtcrData.DtcrComp1, dtcrData.DtcrComp2, dtcrData.DtcrCompMode,
                         dtcrData.DtcrSignalUnit);

            // Positional; ten values in the order set by CreateConfigTable.
            config.Rows.Add(configData.Model, configData.No, configData.ColumnType, configData.ColumnSpec, configData.GasType, configData.GasFlow, configData.Sensitivity,
                            configData.Attenuation, configData.Hydrogen, configData.Air);

            // Callers get the tables in the order column, injector, detector, config.
            return new System.Data.DataTable[] { column, inj, dtcr, config };
        }

        /// <summary>
        /// Builds a new data object and fills each part whose table is found; a part whose table is
        /// missing keeps whatever the new object already has.
        /// </summary>
        public SzIDataService.Data.BaseUCData ConvertDataTableToUCData(System.Data.DataTableCollection dts, string name)
        {
            GCUCData_GC9890 ucData = null;
            try
            {
                // The constructor here does not call Default(), so the four parts stay unset
                // unless their tables are found and converted.
                ucData = new GCUCData_GC9890(this, name);
                System.Data.DataTable column = dts[ucData.Name + " Column"];
                System.Data.DataTable inj = dts[ucData.Name + " Injector"];
                System.Data.DataTable dtcr = dts[ucData.Name + " Detector"];
                System.Data.DataTable config = dts[ucData.Name + " Config"];
                // A failure here keeps the parts already converted; for example, if the detector
                // table has no rows, ColumnData and InjData are set, DtcrData and ConfigData are
                // not, and the object is still returned.
                try
                {
                    if (column != null)
                        ucData.ColumnData = ConvertToColumnData(column);
                    if (inj != null)
                        ucData.InjData = ConvertToInjData(inj);
                    if (dtcr != null)
                        ucData.DtcrData = ConvertToDtcrData(dtcr);
                    if (config != null)
                        ucData.ConfigData = ConvertToConfigData(config);
                }
                catch (System.Exception ex)
                {
                    log.Error(ex.Message);
                    log.Error(ex.StackTrace);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Only a failure outside the inner block, such as in the constructor, gives a null
                // result.
                ucData = null;
            }

            return ucData;
        }

        /// <summary>
        /// Starts from Default() and passes each current value as the fallback argument; only the
        /// first row is read, and an empty table throws IndexOutOfRangeException.
        /// </summary>
        private ColumnData ConvertToColumnData(System.Data.DataTable table)
        {
            ColumnData data = new ColumnData();
            data.Default();
            data.Temp = (float)CommUtil.ConvertRowToData(table.Rows[0], "temp", typeof(float), data.Temp);
            data.MaxTemp = (float)CommUtil.ConvertRowToData(table.Rows[0], "maxtemp", typeof(float), data.MaxTemp);
            data.BalanceTime = (float)CommUtil.ConvertRowToData(table.Rows[0], "balancetime", typeof(float), data.BalanceTime);
            data.IsTempOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "istempopen", typeof(bool), data.IsTempOpen);
            data.IsProgTemp = (bool)CommUtil.ConvertRowToData(table.Rows[0], "isprogtemp", typeof(bool), data.IsProgTemp);
            data.ProgInitTemp = (float)CommUtil.ConvertRowToData(table.Rows[0], "proginittemp", typeof(float), data.ProgInitTemp);
            data.ProgInitTime = (float)CommUtil.ConvertRowToData(table.Rows[0], "proginittime", typeof(float), data.ProgInitTime);

            // An empty fallback splits into a single element, so a missing step column fails the
            // three-part check below and leaves that step at its defaults.
            string temp1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "progtemp0", typeof(string), "");
            string temp2 = (string)CommUtil.ConvertRowToData(table.Rows[0], "progtemp1", typeof(string), "");
            string temp3 = (string)CommUtil.ConvertRowToData(table.Rows[0], "progtemp2", typeof(string), "");

            string[] progtemp = new string[3] { temp1, temp2, temp3 };

            // The list always ends up with exactly three steps, whether or not the stored text is
            // valid.
            data.ProgList = new List<ColumnProgTemp>();
            for (int i = 0; i < progtemp.Length; i++ )
            {
                ColumnProgTemp progData = new ColumnProgTemp();
                string[] temp = progtemp[i].Split(',');
                float rate, endTemp, endTime;
                // Example: "10,180,2" gives Rate 10, EndTemp 180 and EndTime 2, while "10,180" has
                // two parts and "10,a,2" fails to parse, so both keep the defaults.
                if (temp.Length == 3 &&
                    float.TryParse(temp[0], NumberStyles.Float, CultureInfo.InvariantCulture, out rate) &&
                    float.TryParse(temp[1], NumberStyles.Float, CultureInfo.InvariantCulture, out endTemp) &&
                    float.TryParse(temp[2], NumberStyles.Float, CultureInfo.InvariantCulture, out endTime))
                {
                    // Values are parsed with the invariant culture; bad text leaves the step at
                    // its ColumnProgTemp defaults.
                    progData.Rate = rate;
                    progData.EndTemp = endTemp;
                    progData.EndTime = endTime;
                }
                data.ProgList.Add(progData);
            }

            return data;
        }

        /// <summary>
        /// Reads the injector row by column name, so the order of the reads does not matter; the
        /// names must match CreateInjTable.
        /// </summary>
        private InjData ConvertToInjData(System.Data.DataTable table)
        {
            InjData data = new InjData();
            data.Default();
            data.InjTempA = (float)CommUtil.ConvertRowToData(table.Rows[0], "tempa", typeof(float), data.InjTempA);
            data.InjTempB = (float)CommUtil.ConvertRowToData(table.Rows[0], "tempb", typeof(float), data.InjTempB);
            data.IsInjTempAOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "istempaopen", typeof(bool), data.IsInjTempAOpen);
            data.IsInjTempBOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "istempbopen", typeof(bool), data.IsInjTempBOpen);
            data.InjWashOffTimeA = (float)CommUtil.ConvertRowToData(table.Rows[0], "washofftimea", typeof(float), data.InjWashOffTimeA);
            data.InjWashOffTimeB = (float)CommUtil.ConvertRowToData(table.Rows[0], "washofftimeb", typeof(float), data.InjWashOffTimeB);
            data.InjWashOnTimeA = (float)CommUtil.ConvertRowToData(table.Rows[0], "washontimea", typeof(float), data.InjWashOnTimeA);
            data.InjWashOnTimeB = (float)CommUtil.ConvertRowToData(table.Rows[0], "washontimeb", typeof(float), data.InjWashOnTimeB);
            data.IsInjWashAOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "iswashaopen", typeof(bool), data.IsInjWashAOpen);
            data.IsInjWashBOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "iswashbopen", typeof(bool), data.IsInjWashBOpen);

            return data;
        }

        /// <summary>
        /// The names tempa, tempb, istempaopen and istempbopen also appear in the injector table,
        /// but each table is read on its own, so they do not clash.
        /// </summary>
        private DtcrData ConvertToDtcrData(System.Data.DataTable table)
        {
            DtcrData data = new DtcrData();
            data.Default();
            data.IsSampleZero = (bool)CommUtil.ConvertRowToData(table.Rows[0], "issamplezero", typeof(bool), data.IsSampleZero);
            data.DtcrTempA = (float)CommUtil.ConvertRowToData(table.Rows[0], "tempa", typeof(float), data.DtcrTempA);
            data.DtcrTempB = (float)CommUtil.ConvertRowToData(table.Rows[0], "tempb", typeof(float), data.DtcrTempB);
            data.IsDtcrTempAOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "istempaopen", typeof(bool), data.IsDtcrTempAOpen);
            data.IsDtcrTempBOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "istempbopen", typeof(bool), data.IsDtcrTempBOpen);
            data.DtcrSignal1 = (byte)CommUtil.ConvertRowToData(table.Rows[0], "signal1", typeof(byte), data.DtcrSignal1);
            data.DtcrSignal2 = (byte)CommUtil.ConvertRowToData(table.Rows[0], "signal2", typeof(byte), data.DtcrSignal2);
            data.IsDtcrComp = (bool)CommUtil.ConvertRowToData(table.Rows[0], "iscomp", typeof(bool), data.IsDtcrComp);
            data.DtcrComp1 = (byte)CommUtil.ConvertRowToData(table.Rows[0], "comp1", typeof(byte), data.DtcrComp1);
            data.DtcrComp2 = (byte)CommUtil.ConvertRowToData(table.Rows[0], "comp2", typeof(byte), data.DtcrComp2);
            data.DtcrCompMode = (byte)CommUtil.ConvertRowToData(table.Rows[0], "compmode", typeof(byte), data.DtcrCompMode);
            data.DtcrSignalUnit = (string)CommUtil.ConvertRowToData(table.Rows[0], "unit", typeof(string), data.DtcrSignalUnit);


            return data;
        }

        /// <summary>
        /// All ten values are strings, so nothing here is parsed as a number.
        /// </summary>
        private ConfigData ConvertToConfigData(System.Data.DataTable table)
        {
            ConfigData data = new ConfigData();
            data.Default();
            data.Air = (string)CommUtil.ConvertRowToData(table.Rows[0], "air", typeof(string), data.Air);
            data.Attenuation = (string)CommUtil.ConvertRowToData(table.Rows[0], "attenuation", typeof(string), data.Attenuation);
            data.Model = (string)CommUtil.ConvertRowToData(table.Rows[0], "model", typeof(string), data.Model);
            data.No = (string)CommUtil.ConvertRowToData(table.Rows[0], "no", typeof(string), data.No);
            data.ColumnSpec = (string)CommUtil.ConvertRowToData(table.Rows[0], "columnspec", typeof(string), data.ColumnSpec);
            data.ColumnType = (string)CommUtil.ConvertRowToData(table.Rows[0], "columntype", typeof(string), data.ColumnType);
            data.GasFlow = (string)CommUtil.ConvertRowToData(table.Rows[0], "gasflow", typeof(string), data.GasFlow);
            data.GasType = (string)CommUtil.ConvertRowToData(table.Rows[0], "gastype", typeof(string), data.GasType);
            data.Sensitivity = (string)CommUtil.ConvertRowToData(table.Rows[0], "sensitivity", typeof(string), data.Sensitivity);
            data.Hydrogen = (string)CommUtil.ConvertRowToData(table.Rows[0], "hydrogen", typeof(string), data.Hydrogen);
            return data;
        }

        /// <summary>
        /// The three step columns are created without a type, which makes them string columns that
        /// hold the comma-joined step text.
        /// </summary>
        private System.Data.DataTable CreateColumnTable(string name)
        {
            System.Data.DataTable newtable = new System.Data.DataTable(name);
            newtable.Columns.AddRange(new DataColumn[]{
                 new DataColumn("temp", typeof(float)),
                 new DataColumn("maxtemp", typeof(float)),
                 new DataColumn("balancetime", typeof(float)),
                 new DataColumn("istempopen", typeof(bool)),
                 new DataColumn("isprogtemp", typeof(bool)),
                 new DataColumn("proginittemp", typeof(float)),
                 new DataColumn("proginittime", typeof(float)),
                 new DataColumn("progtemp0"),
                 new DataColumn("progtemp1"),
                 new DataColumn("progtemp2")
            });

            return newtable;
        }

        /// <summary>
        /// Injector schema: temperature and on/off switch per side, then wash on/off times and wash
        /// switches per side.
        /// </summary>
        private System.Data.DataTable CreateInjTable(string name)
        {
            System.Data.DataTable newtable = new System.Data.DataTable(name);
            newtable.Columns.AddRange(new DataColumn[]{
                 //汽化温度
                 new DataColumn("tempa", typeof(float)),
                 new DataColumn("tempb", typeof(float)),
                 new DataColumn("istempaopen", typeof(bool)),
                 new DataColumn("istempbopen", typeof(bool)),

                 //压力吹扫
                 new DataColumn("washontimea", typeof(float)),
                 new DataColumn("washofftimea", typeof(float)),
                 new DataColumn("washontimeb", typeof(float)),
                 new DataColumn("washofftimeb", typeof(float)),

                 new DataColumn("iswashaopen", typeof(bool)),
                 new DataColumn("iswashbopen", typeof(bool))
            });

            return newtable;
        }

        /// <summary>
        /// Detector schema; signal, compensation and mode values are stored as byte columns.
        /// </summary>
        private System.Data.DataTable CreateDtcrTable(string name)
        {
            System.Data.DataTable newtable = new System.Data.DataTable(name);
            newtable.Columns.AddRange(new DataColumn[]{
                 new DataColumn("issamplezero", typeof(bool)),
                 new DataColumn("tempa", typeof(float)),
                 new DataColumn("tempb", typeof(float)),
                 new DataColumn("istempaopen", typeof(bool)),
                 new DataColumn("istempbopen", typeof(bool)),
                 new DataColumn("signal1", typeof(byte)),
                 new DataColumn("signal2", typeof(byte)),
                 new DataColumn("iscomp", typeof(bool)),
                 new DataColumn("comp1", typeof(byte)),
                 new DataColumn("comp2", typeof(byte)),
                 new DataColumn("compmode", typeof(byte)),
                 new DataColumn("unit", typeof(string))
            });

            return newtable;
        }

        /// <summary>
        /// Instrument configuration schema, made up of ten string columns.
        /// </summary>
        private System.Data.DataTable CreateConfigTable(string name)
        {
            System.Data.DataTable newtable = new System.Data.DataTable(name);
            newtable.Columns.AddRange(new DataColumn[]{
                 new DataColumn("model", typeof(string)),
                 new DataColumn("no", typeof(string)),
                 new DataColumn("columntype", typeof(string)),
                 new DataColumn("columnspec", typeof(string)),
                 new DataColumn("gastype", typeof(string)),
                 new DataColumn("gasflow", typeof(string)),
                 new DataColumn("sensitivity", typeof(string)),
                 new DataColumn("attenuation", typeof(string)),
                 new DataColumn("hydrogen", typeof(string)),
                 new DataColumn("air", typeof(string))
            });

            return newtable;
        }
        #endregion
    }

    /// <summary>
    /// Adds the GS24-specific sequence fields and run parameters to the tables that SeqXmlService
    /// writes and reads.
    /// </summary>
    public class SeqXmlService_GS24 : SeqXmlService
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null for any data that is not a SeqUCData_GS24.
        /// </summary>
        public override System.Data.DataTable[] ConvertUCDataToDataTable(SzIDataService.Data.BaseUCData ucdata)
        {
            SeqUCData_GS24 gcUcdata = ucdata as SeqUCData_GS24;
            if (gcUcdata == null)
                return null;

            // The base must produce a table named Name + " Seqs", or First throws
            // InvalidOperationException; the GS24 columns are added after the base has filled its
            // rows, so they start out empty and are filled by the loop below.
            System.Data.DataTable[] tables = base.ConvertUCDataToDataTable(ucdata);
            //参数表
            System.Data.DataTable SeqTable = tables.First(u => u.TableName == ucdata.Name + " Seqs");
            //控制参数表
            System.Data.DataTable param = CreateColumnTable(ucdata.Name + " Param");
            //创建附加的列
            SeqTable.Columns.AddRange(new DataColumn[]{
                 //事件A
                 new DataColumn("eventstarta", typeof(float)),
                 new DataColumn("eventenda", typeof(float)),
                 //事件B
                 new DataColumn("eventstartb", typeof(float)),
                 new DataColumn("eventendb", typeof(float)),
                 //事件C
                 new DataColumn("eventstartc", typeof(float)),
                 new DataColumn("eventendc", typeof(float)),
                 //加液时间
                 new DataColumn("filltime", typeof(int)),
                 //平衡时间
                 new DataColumn("balancetime", typeof(int)),
                 //采样时间
                 new DataColumn("sampletime", typeof(int)),
                 //延时采样时间
                 new DataColumn("delaysampletime", typeof(float)),
                 //采样循环时间
                 new DataColumn("samplecycletime", typeof(float)),
            });

            //添加表格数据
            for (int i = 0; i < gcUcdata.SeqList.Count; i++)
            {
                // Row i is taken to hold sequence entry i, so the base must write one row per
                // entry in list order; an entry that is not a SeqData_GS24 makes the cast null and
                // throws NullReferenceException.
                SeqTable.Rows[i]["eventstarta"] = (gcUcdata.SeqList[i] as SeqData_GS24).EventStartA;
                SeqTable.Rows[i]["eventenda"] = (gcUcdata.SeqList[i] as SeqData_GS24).EventEndA;
                SeqTable.Rows[i]["eventstartb"] = (gcUcdata.SeqList[i] as SeqData_GS24).EventStartB;
                SeqTable.Rows[i]["eventendb"] = (gcUcdata.SeqList[i] as SeqData_GS24).EventEndB;
                SeqTable.Rows[i]["eventstartc"] = (gcUcdata.SeqList[i] as SeqData_GS24).EventStartC;
                SeqTable.Rows[i]["eventendc"] = (gcUcdata.SeqList[i] as SeqData_GS24).EventEndC;
                SeqTable.Rows[i]["filltime"] = (gcUcdata.SeqList[i] as SeqData_GS24).FillTime;
                SeqTable.Rows[i]["balancetime"] = (gcUcdata.SeqList[i] as SeqData_GS24).BalanceTime;
                SeqTable.Rows[i]["sampletime"] = (gcUcdata.SeqList[i] as SeqData_GS24).SampleTime;
                SeqTable.Rows[i]["delaysampletime"] = (gcUcdata.SeqList[i] as SeqData_GS24).DelaySampleTime;
                SeqTable.Rows[i]["samplecycletime"] = (gcUcdata.SeqList[i] as SeqData_GS24).SampleCycleTime;
            }


            //添加控制参数表数据
            param.Rows.Add(gcUcdata.IcFile, gcUcdata.CycleNum);

            // Only the sequence table and the param table are returned, whatever else the base
            // produced.
            return new System.Data.DataTable[] { SeqTable, param };
        }

        /// <summary>
        /// Reads the base sequence fields first, then overlays the GS24 columns and the run
        /// parameters.
        /// </summary>
        public override SzIDataService.Data.BaseUCData ConvertDataTableToUCData(System.Data.DataTableCollection dts, string name)
        {
            SeqUCData_GS24 ucData = null;
            try
            {
                ucData = new SeqUCData_GS24(this, name);
                // Default() sets CycleNum to 1 and IcFile to null, which stay in place if the
                // param table is missing.
                ucData.Default();

                // If the base cannot convert, seqData is null, and using it below throws into the
                // outer catch, which returns null.
                SeqUCData seqData = base.ConvertDataTableToUCData(dts, name) as SeqUCData;
                ucData.Load(seqData);
                // The list is cleared after Load, so if the " Seqs" table is missing the result
                // has no entries, including the one Default() added.
                ucData.SeqList = new List<SeqData>();

                System.Data.DataTable SeqTable = dts[ucData.Name + " Seqs"];
                System.Data.DataTable param = dts[ucData.Name + " Param"];

                if (SeqTable != null)
                {
                    // The count comes from the base list while the rows come from SeqTable, so the
                    // two are matched by index.
                    for (int i = 0; i < seqData.SeqList.Count; i++)
                    {
                        try
                        {
                            SeqData_GS24 tmpData = new SeqData_GS24();
                            tmpData.Default();
                            // Copies the common fields from the base entry; the GS24 columns below
                            // start from the defaults and are then replaced by the stored values.
                            tmpData.LoadFrom(seqData.SeqList[i]);
                            tmpData.EventStartA = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "eventstarta", typeof(float), tmpData.EventStartA);
                            tmpData.EventEndA = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "eventenda", typeof(float), tmpData.EventEndA);
                            tmpData.EventStartB = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "eventstartb", typeof(float), tmpData.EventStartB);
                            tmpData.EventEndB = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "eventendb", typeof(float), tmpData.EventEndB);
                            tmpData.EventStartC = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "eventstartc", typeof(float), tmpData.EventStartC);
                            tmpData.EventEndC = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "eventendc", typeof(float), tmpData.EventEndC);
                            tmpData.FillTime = (int)CommUtil.ConvertRowToData(SeqTable.Rows[i], "filltime", typeof(int), tmpData.FillTime);
                            tmpData.BalanceTime = (int)CommUtil.ConvertRowToData(SeqTable.Rows[i], "balancetime", typeof(int), tmpData.BalanceTime);
                            tmpData.SampleTime = (int)CommUtil.ConvertRowToData(SeqTable.Rows[i], "sampletime", typeof(int), tmpData.SampleTime);
                            tmpData.DelaySampleTime = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "delaysampletime", typeof(float), tmpData.DelaySampleTime);
                            tmpData.SampleCycleTime = (float)CommUtil.ConvertRowToData(SeqTable.Rows[i], "samplecycletime", typeof(float), tmpData.SampleCycleTime);

                            ucData.SeqList.Add(tmpData);
                        }
                        catch (System.Exception ex)
                        {
                            // A failing row is logged and skipped, so the list can be shorter than
                            // the stored table and later entries move up.
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }
                    }
                }

                if (param != null)
                {
                    // Only the first param row is read; an empty param table throws, and the outer
                    // catch then turns the whole result into null.
                    ucData.IcFile = (string)CommUtil.ConvertRowToData(param.Rows[0], "icfile", typeof(string), ucData.IcFile);
                    ucData.CycleNum = (int)CommUtil.ConvertRowToData(param.Rows[0], "cyclenum", typeof(int), ucData.CycleNum);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ucData = null;
            }

            return ucData;
        }

        /// <summary>
        /// Builds the param table, not an oven table; its two columns are filled by position in the
        /// order icfile, cyclenum.
        /// </summary>
        private System.Data.DataTable CreateColumnTable(string name)
        {
            System.Data.DataTable newtable = new System.Data.DataTable(name);
            newtable.Columns.AddRange(new DataColumn[]{
                 //分析方法名
                 new DataColumn("icfile", typeof(string)),
                 new DataColumn("cyclenum", typeof(int))
            });
            return newtable;
        }
    }
}
