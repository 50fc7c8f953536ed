/*
 * Converts the settings in a GCUCData_Clarus object to a set of named DataTables and back, with
 * one table per section: oven, inlet, carrier, detector, event and channel. Every table name
 * starts with the settings object's Name. The inlet and detector header tables hold a type string
 * for slot A and slot B, and that string sets both the name and the columns of a second table for
 * the slot. Reading runs through the ConvertTo* helpers, which start from each object's Default()
 * values and overwrite them from the first row. Writing runs through the Create*Table helpers,
 * whose column order must match the positional Rows.Add calls. Temperature programs, defined
 * events and valves are flattened into strings: '|' separates entries and ',' separates fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SzIDataService.Service;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using log4net;
using SzIDataService.Data;
using SzDataService.Util;


namespace TalmeTec.Data
{
    /// <summary>
    /// Holds no instance state, only the static logger, so one instance can convert any number of
    /// settings objects. The instance is passed into each GCUCData_Clarus it creates.
    /// </summary>
    public class GCXmlService_Clarus :ICtrlService
    {

        /// <summary>
        /// The logger is resolved through reflection from the declaring type. Only
        /// ConvertDataTableToUCData uses it, to record exceptions that it catches and does not
        /// rethrow.
        /// </summary>
        private static log4net.ILog log
        = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public GCXmlService_Clarus()
        {
        }

        /// <summary>
        /// Builds a settings object by looking up tables whose names join ucdata.Name and a suffix,
        /// such as "GC1 Oven" and "GC1 Carrier" for Name "GC1". A missing section table leaves that
        /// section at its Default() values. An exception inside a section is logged and the partly
        /// filled object is still returned. Null is returned only when something fails before or
        /// after section parsing, such as a null dts collection.
        /// </summary>
        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                // The object is created before any table is read. Every lookup below uses its Name
                // property rather than the name argument.
                GCUCData_Clarus ucdata = new GCUCData_Clarus(this, name);

                // Default() fills every section first. Sections whose tables are absent, and
                // sections never reached after an exception, keep these values.
                ucdata.Default();


                // DataTableCollection's string indexer returns null for an unknown table name. The
                // null checks below rely on this, so a missing section is skipped instead of
                // throwing.
                DataTable tableOven = dts[ucdata.Name + " Oven"];
                DataTable tableInlet = dts[ucdata.Name + " Inlet"];
                DataTable tableCarrier = dts[ucdata.Name + " Carrier"];
                DataTable tableDetector = dts[ucdata.Name + " Detector"];
                DataTable tableEvent = dts[ucdata.Name + " Event"];
                DataTable tableChannel = dts[ucdata.Name + " Channel"];

                // A failure in any section stops the sections after it, for example an empty table
                // (Rows[0] throws) or a non-numeric field in a program string. The object built so
                // far is still returned below.
                try
                {
                    if (tableOven != null)
                        ucdata.OvenData = ConvertToOvenData(tableOven);

                    if (tableInlet != null)
                    {
                        // The header row names the inlet type for each slot, and a null type
                        // leaves that slot at its default. The type builds the sub-table name, so
                        // Name "GC1" with type "CAP" looks up "GC1 Inlet_CAP_A". It also chooses
                        // the fields that ConvertToInletSingleData reads.
                        string typeA = CommUtil.ConvertRowToData(tableInlet.Rows[0], "inletatype", typeof(string), null) as string;
                        string typeB = CommUtil.ConvertRowToData(tableInlet.Rows[0], "inletbtype", typeof(string), null) as string;

                        if (typeA != null)
                        {
                            DataTable tableInletA = dts[ucdata.Name + " Inlet_" + typeA + "_A"];
                            ucdata.InletData.InletA = ConvertToInletSingleData(tableInletA, typeA);
                        }

                        if (typeB != null)
                        {
                            DataTable tableInletB = dts[ucdata.Name + " Inlet_" + typeB + "_B"];

                            ucdata.InletData.InletB = ConvertToInletSingleData(tableInletB, typeB);
                        }
                    }

                    if (tableCarrier != null)
                    {
                        // The header row holds only the PPC flag. The two carrier set tables have
                        // fixed names, "<Name> CarrierA" and "<Name> CarrierB", that do not depend
                        // on any type string. A missing set table sets its slot to null rather
                        // than keeping the default.
                        bool isPPCInstalled = (bool)CommUtil.ConvertRowToData(tableCarrier.Rows[0], "isppcinstalled", typeof(bool), null);
                        ucdata.CarrierData.IsPPCInstalled = isPPCInstalled;
                        DataTable tableCarrierA = dts[ucdata.Name + " CarrierA"];
                        ucdata.CarrierData.CarrierA = tableCarrierA == null ? null : ConvertToCarrierSetData(tableCarrierA);
                        DataTable tableCarrierB = dts[ucdata.Name + " CarrierB"];
                        ucdata.CarrierData.CarrierB = tableCarrierB == null ? null : ConvertToCarrierSetData(tableCarrierB);
                    }

                    if (tableDetector != null)
                    {
                        // Works like the inlet section, using the "dtcratype" and "dtcrbtype"
                        // header columns. For Name "GC1" and slot B type "FID", the sub-table name
                        // is "GC1 Detector_FID_B".
                        string typeA = CommUtil.ConvertRowToData(tableDetector.Rows[0], "dtcratype", typeof(string), null) as string;
                        string typeB = CommUtil.ConvertRowToData(tableDetector.Rows[0], "dtcrbtype", typeof(string), null) as string;


                        if (typeA != null)
                        {
                            DataTable tableDetectorA = dts[ucdata.Name + " Detector_" + typeA + "_A"];
                            ucdata.DetectorData.DetectorA = ConvertToDetectorSingleData(tableDetectorA, typeA);
                        }

                        if (typeB != null)
                        {
                            DataTable tableDetectorB = dts[ucdata.Name + " Detector_" + typeB + "_B"];

                            ucdata.DetectorData.DetectorB = ConvertToDetectorSingleData(tableDetectorB, typeB);
                        }
                    }

                    // Event and channel sections have no A/B slots, so each is read from its
                    // single table.
                    if (tableEvent != null)
                        ucdata.EventData = ConvertToEventData(tableEvent);

                    if (tableChannel != null)
                        ucdata.ChannelData = ConvertToChannelData(tableChannel);
                }

                catch (Exception e)
                {
                    // The message and stack trace are logged as separate entries. The exception is
                    // swallowed, and execution continues to the return of the partly filled
                    // object.
                    log.Error(e.Message);
                    log.Error(e.StackTrace);
                }


                // Reached both after every section succeeds and after the inner catch has run.
                return ucdata;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                log.Error(e.StackTrace);
            }

            // Reached only through the outer catch.
            return null;
        }

        /// <summary>
        /// Reverses ConvertDataTableToUCData. It returns twelve entries in a fixed order: oven,
        /// inlet header, inlet A, inlet B, carrier header, carrier A, carrier B, detector header,
        /// detector A, detector B, event, channel. Slot entries are null when that slot is empty.
        /// The tables carry the same names and column names that the reading side looks up. Any
        /// object that is not a GCUCData_Clarus gives null.
        /// </summary>
        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            GCUCData_Clarus data = ucdata as GCUCData_Clarus;

            if (data == null)
                return null;

            DataTable tableOven = CreateOvenTable(ucdata.Name + " Oven");
            // ConvertToOvenData always stores an OvenData_Clarus in this property. The cryo fields
            // written below are read from it through this cast.
            OvenData_Clarus od = data.OvenData as OvenData_Clarus;

            string progList_O = ConvertProgListToStr(od.ProgList);
            // DataRowCollection.Add assigns values by position. The order must follow
            // CreateOvenTable's columns: cryocoolant, cryocutintemp, cryotimeout, iscryotimeout,
            // maxtemp, equiltime, proglist.
            tableOven.Rows.Add(od.CryoCoolant,od.CryoCutInTemp,od.CryoTimeout,od.IsCryoTimeout,od.MaxTemp,od.EquilTime,progList_O);


            DataTable tableInlet = CreateInletTable(ucdata.Name + " Inlet");
            InletBaseData inA = data.InletData.InletA;
            InletBaseData inB = data.InletData.InletB;
            // An empty slot writes a null type into the header. The reading side treats a null
            // type as no slot, and no sub-table is built for it here.
            string atype = inA == null ? null : inA.TypeStr;
            string btype = inB == null ? null : inB.TypeStr;
            tableInlet.Rows.Add(atype, btype);
            // The sub-table name is built from TypeStr in the same "<Name> Inlet_<type>_A" pattern
            // that the reading side rebuilds from the header, so the two must stay in step.
            DataTable tableInletA = atype == null ? null : GetInletSingleTable(ucdata.Name + " Inlet_" + atype + "_A", inA);
            DataTable tableInletB = btype == null ? null : GetInletSingleTable(ucdata.Name + " Inlet_" + btype + "_B", inB);


            DataTable tableCarrier = CreateCarrierTable(ucdata.Name + " Carrier");
            CarrierData carrier = data.CarrierData;
            CarrierSetData carrierA = carrier.CarrierA;
            CarrierSetData carrierB = carrier.CarrierB;
            // The carrier header stores only the PPC flag. Whether a set table exists depends only
            // on whether CarrierA or CarrierB is null.
            tableCarrier.Rows.Add(carrier.IsPPCInstalled);


            DataTable tableCarrierA = null;
            if (carrierA != null)
            {
                tableCarrierA = CreateCarrierSetTable(ucdata.Name + " CarrierA");
                string progList_CarrierA = ConvertProgListToStr(carrierA.ProgList);

                // The ratio comes before the flow here, matching CreateCarrierSetTable's column
                // order. ConvertToCarrierSetData reads these columns by name, so its own order
                // does not matter.
                tableCarrierA.Rows.Add(carrierA.ColumnDiameter, carrierA.ColumnLength, carrierA.ColumnVacuumComp, carrierA.ModeControl, carrierA.SplitControlRatio, carrierA.SplitControlFlow,
                    carrierA.SplitControlMode, progList_CarrierA);
            }

            DataTable tableCarrierB = null;
            if (carrierB != null)
            {
                tableCarrierB = CreateCarrierSetTable(ucdata.Name + " CarrierB");
                // Same layout as carrier A, under the name "<Name> CarrierB".
                string progList_CarrierB = ConvertProgListToStr( carrierB.ProgList);

                tableCarrierB.Rows.Add(carrierB.ColumnDiameter, carrierB.ColumnLength, carrierB.ColumnVacuumComp, carrierB.ModeControl, carrierB.SplitControlRatio, carrierB.SplitControlFlow,
                    carrierB.SplitControlMode, progList_CarrierB);
            }


            DataTable tableDetector = CreateDetectorTable(ucdata.Name + " Detector");

            DetectorBaseData dtA = data.DetectorData.DetectorA;
            DetectorBaseData dtB = data.DetectorData.DetectorB;
            string dtAtype = dtA == null ? null : dtA.TypeStr;
            string dtBtype = dtB == null ? null : dtB.TypeStr;
            // Detector types are written into the header and into the sub-table names in the same
            // way as the inlet types above.
            tableDetector.Rows.Add(dtAtype, dtBtype);
            DataTable tableDetectorA = dtAtype == null ? null : GetDetectorSingleTable(ucdata.Name + " Detector_" + dtAtype + "_A", dtA);
            DataTable tableDetectorB = dtBtype == null ? null : GetDetectorSingleTable(ucdata.Name + " Detector_" + dtBtype + "_B", dtB);

            DataTable tableEvent = CreateEventTable(ucdata.Name + " Event");
            EventData ed = data.EventData;
            // Defined events become "Event,Value,Time" triples joined by '|', which
            // ConvertEventStrToList parses back.
            string defindEvent_E = ConvertDefinedEventListToStr(ed.DefindEvents);

            // Valves are encoded as "Valve,On" pairs joined by '|'. A null entry leaves its
            // segment empty but keeps its separator, so positions survive. For example, [("V1",
            // true), null] gives "V1,True|", and ConvertToEventData reads that back as a valve
            // followed by null.
            string valves_E="";

            for (int i = 0; i < ed.Valves.Length; i++)
            {
                if (ed.Valves[i] != null)
                    valves_E += ed.Valves[i].Valve + "," + ed.Valves[i].On;

                // A separator follows every entry except the last, so n valves always give n-1
                // separators.
                if (i < ed.Valves.Length-1)
                    valves_E += "|";
            }
            tableEvent.Rows.Add(defindEvent_E,valves_E);


            DataTable tableChannel = CreateChannelTable(ucdata.Name + " Channel");
            ChannelData cd = data.ChannelData;
            // The channel table holds one row with the data rate mode and the rate, in the column
            // order of CreateChannelTable.
            tableChannel.Rows.Add(cd.DataRateMode, cd.DataRate);

            // Callers must expect nulls at the inlet, carrier and detector slot positions when a
            // slot is empty.
            return new DataTable[] { tableOven, tableInlet, tableInletA, tableInletB, tableCarrier, tableCarrierA, tableCarrierB, tableDetector, tableDetectorA, tableDetectorB, tableEvent, tableChannel };
        }


        /// <summary>
        /// Chooses the schema from the runtime type. InletPSSData gets tempoff plus a program
        /// string, and InletCAPData gets tempoff plus a single temperature. Any other subclass
        /// gives a null table.
        /// </summary>
        private DataTable GetInletSingleTable(string tableName, InletBaseData inlet)
        {
            DataTable tableInlet = null;

            if (inlet is InletPSSData)
            {
                InletPSSData inletData = inlet as InletPSSData;
                tableInlet = CreateInletPSSTable(tableName);
                string progList = ConvertProgListToStr(inletData.ProgList);

                tableInlet.Rows.Add(inletData.TempOff, progList);
            }

            else if (inlet is InletCAPData)
            {
                InletCAPData inletData = inlet as InletCAPData;
                tableInlet = CreateInletCAPTable(tableName);

                tableInlet.Rows.Add(inletData.TempOff, inletData.Temp);
            }


            return tableInlet;
        }

        /// <summary>
        /// Chooses the schema from the runtime detector type. Each Rows.Add argument list follows
        /// its own Create*Table column order. FPD places pmt between timeconstant and autozero, and
        /// ECD has gasesmakeup where FID has gasesh2 and gasesair. Any other subclass gives null.
        /// </summary>
        private DataTable GetDetectorSingleTable(string tableName, DetectorBaseData detector)
        {
            DataTable tableDetector = null;

            if (detector is DetectorFIDData)
            {
                DetectorFIDData detectorData = detector as DetectorFIDData;
                tableDetector = CreateDetectorFIDTable(tableName);

                tableDetector.Rows.Add(detectorData.Temp, detectorData.Range, detectorData.TimeConstant, detectorData.Autozero, detectorData.GasesH2, detectorData.GasesAir,
                    detectorData.Attenuation, detectorData.Offset, detectorData.AnalogOutput);
            }

            else if (detector is DetectorECDData)
            {
                DetectorECDData detectorData = detector as DetectorECDData;
                tableDetector = CreateDetectorECDTable(tableName);

                tableDetector.Rows.Add(detectorData.Temp, detectorData.Range, detectorData.TimeConstant, detectorData.Autozero, detectorData.GasesMakeUp,
                    detectorData.Attenuation, detectorData.Offset, detectorData.AnalogOutput);
            }

            else if (detector is DetectorFPDData)
            {
                DetectorFPDData detectorData = detector as DetectorFPDData;
                tableDetector = CreateDetectorFPDTable(tableName);

                tableDetector.Rows.Add(detectorData.Temp, detectorData.Range, detectorData.TimeConstant, detectorData.PMT,detectorData.Autozero, detectorData.GasesH2,
                    detectorData.GasesAir,detectorData.Attenuation, detectorData.Offset, detectorData.AnalogOutput);
            }


            return tableDetector;
        }



        /// <summary>
        /// Encodes temperature steps as "rate,temp,hold" joined by '|'. Steps (10,150,2) and
        /// (5,250,0) give "10,150,2|5,250,0", and an empty list gives "". The numbers are formatted
        /// with the invariant culture, so the decimal separator is always '.'.
        /// </summary>
        private string ConvertProgListToStr(List<ProgTemp> list)
        {

            string strList = "";

            for (int i = 0; i < list.Count; i++)
            {
                string strItem = list[i].Rate.ToString(CultureInfo.InvariantCulture) + "," + list[i].Temp.ToString(CultureInfo.InvariantCulture) + "," + list[i].Hold.ToString(CultureInfo.InvariantCulture);

                strList += strItem;

                if (i < list.Count - 1)
                    strList += "|";
            }


            return strList;
        }

        /// <summary>
        /// Reverses ConvertProgListToStr. Segments without exactly three comma fields are skipped,
        /// so "" yields an empty list and "10,150,2|x" yields one step. A three-field segment with
        /// a non-numeric field makes float.Parse throw, and the exception reaches the caller.
        /// </summary>
        private List<ProgTemp> ConvertProgStrToList(string str)
        {
            List<ProgTemp> list = new List<ProgTemp>();

            string[] temps = str.Split(new char[] { '|' });

            for (int i = 0; i < temps.Length; i++)
            {
                ProgTemp pt = new ProgTemp();
                string[] strs = temps[i].Split(new char[] { ',' });

                if (strs.Length == 3)
                {
                    pt.Rate = float.Parse(strs[0], CultureInfo.InvariantCulture);
                    pt.Temp = float.Parse(strs[1], CultureInfo.InvariantCulture);
                    pt.Hold = float.Parse(strs[2], CultureInfo.InvariantCulture);

                    list.Add(pt);
                }
            }

            return list;
        }

        /// <summary>
        /// Joins defined events as "Event,Value,Time" with '|'. Only Time is formatted with the
        /// invariant culture. Event and Value are written as they are, so they must contain no ','
        /// or '|' for ConvertEventStrToList to find exactly three fields again.
        /// </summary>
        private string ConvertDefinedEventListToStr(List<EventItem> list)
        {

            string strList = "";

            for (int i = 0; i < list.Count; i++)
            {
                string strItem = list[i].Event + "," + list[i].Value + "," + list[i].Time.ToString(CultureInfo.InvariantCulture);

                strList += strItem;

                if (i < list.Count - 1)
                    strList += "|";
            }


            return strList;
        }

        /// <summary>
        /// Reverses ConvertDefinedEventListToStr. "A,B,0.5|C,D,1" gives two items, and any segment
        /// without exactly three fields is dropped. Time is parsed with the invariant culture, and
        /// a non-numeric time throws to the caller.
        /// </summary>
        private List<EventItem> ConvertEventStrToList(string str)
        {
            List<EventItem> list = new List<EventItem>();

            string[] temps = str.Split(new char[] { '|' });

            for (int i = 0; i < temps.Length; i++)
            {
                EventItem et = new EventItem();
                string[] strs = temps[i].Split(new char[] { ',' });

                if (strs.Length  == 3)
                {
                    et.Event = strs[0];
                    et.Value = strs[1];
                    et.Time = float.Parse(strs[2], CultureInfo.InvariantCulture);

                    list.Add(et);
                }
            }
            return list;
        }


        /// <summary>
        /// Reads the oven settings from the first row. For each column, the field's current
        /// Default() value is passed as the last argument of ConvertRowToData. The program string
        /// is split inline with the same rules as ConvertProgStrToList.
        /// </summary>
        private OvenData ConvertToOvenData(DataTable table)
        {
            OvenData_Clarus data = new OvenData_Clarus();
            data.Default();

            data.CryoCoolant = (int)CommUtil.ConvertRowToData(table.Rows[0], "cryocoolant", typeof(int), data.CryoCoolant);
            data.CryoCutInTemp = (float)CommUtil.ConvertRowToData(table.Rows[0], "cryocutintemp", typeof(float), data.CryoCutInTemp);
            data.CryoTimeout = (float)CommUtil.ConvertRowToData(table.Rows[0], "cryotimeout", typeof(float), data.CryoTimeout);
            data.IsCryoTimeout = (bool)CommUtil.ConvertRowToData(table.Rows[0], "iscryotimeout", typeof(bool), data.IsCryoTimeout);
            data.MaxTemp = (float)CommUtil.ConvertRowToData(table.Rows[0], "maxtemp", typeof(float), data.MaxTemp);
            data.EquilTime = (float)CommUtil.ConvertRowToData(table.Rows[0], "equiltime", typeof(float), data.EquilTime);

            string progList = (string)CommUtil.ConvertRowToData(table.Rows[0], "proglist", typeof(string), "");

            // For an empty or absent program string, Split returns one empty segment. That segment
            // has one field, not three, so the list stays empty.
            string[] strs_progList = progList.Split(new char[] { '|' });
            data.ProgList = new List<ProgTemp>();

            for (int i = 0; i < strs_progList.Length; i++)
            {
                ProgTemp pt = new ProgTemp();
                string[] strsPL = strs_progList[i].Split(new char[] { ',' });

                if (strsPL.Length == 3)
                {
                    pt.Rate = float.Parse(strsPL[0], CultureInfo.InvariantCulture);
                    pt.Temp = float.Parse(strsPL[1], CultureInfo.InvariantCulture);
                    pt.Hold = float.Parse(strsPL[2], CultureInfo.InvariantCulture);

                    data.ProgList.Add(pt);
                }
            }
            return data;
        }

        /// <summary>
        /// Matches the type string exactly and case-sensitively against "PSSI" and "CAP". Any other
        /// type returns null, and the caller stores that null in the slot. A missing sub-table
        /// throws when Rows is read, which ends the caller's remaining sections.
        /// </summary>
        private InletBaseData ConvertToInletSingleData(DataTable table, string inletType)
        {
            InletBaseData inlet = null;

            if (inletType == "PSSI")
            {
                InletPSSData data = new InletPSSData();
                data.Default();

                data.TempOff = (bool)CommUtil.ConvertRowToData(table.Rows[0], "tempoff", typeof(bool), data.TempOff);

                string progList = (string)CommUtil.ConvertRowToData(table.Rows[0], "proglist", typeof(string), "");
                data.ProgList = ConvertProgStrToList(progList);
                inlet = data;
            }

            else if (inletType == "CAP")
            {
                InletCAPData data = new InletCAPData();
                data.Default();

                data.TempOff = (bool)CommUtil.ConvertRowToData(table.Rows[0], "tempoff", typeof(bool), data.TempOff);

                data.Temp = (float)CommUtil.ConvertRowToData(table.Rows[0], "temp", typeof(float), data.Temp);
                inlet = data;
            }


            return inlet;
        }

        /// <summary>
        /// Reads one carrier set from the first row, passing each field's Default() value to
        /// ConvertRowToData. The program string is parsed inline, keeping only three-field
        /// segments.
        /// </summary>
        private CarrierSetData ConvertToCarrierSetData(DataTable table)
        {
            CarrierSetData data = new CarrierSetData();
            data.Default();

            data.ColumnDiameter = (float)CommUtil.ConvertRowToData(table.Rows[0], "columndiameter", typeof(float), data.ColumnDiameter);
            data.ColumnLength = (float)CommUtil.ConvertRowToData(table.Rows[0], "columnlength", typeof(float), data.ColumnLength);
            data.ColumnVacuumComp = (bool)CommUtil.ConvertRowToData(table.Rows[0], "columnvacuumcomp", typeof(bool), data.ColumnVacuumComp);
            data.ModeControl = (int)CommUtil.ConvertRowToData(table.Rows[0], "modecontrol", typeof(int), data.ModeControl);
            data.SplitControlFlow = (float)CommUtil.ConvertRowToData(table.Rows[0], "splitcontrolflow", typeof(float), data.SplitControlFlow);
            data.SplitControlMode = (int)CommUtil.ConvertRowToData(table.Rows[0], "splitcontrolmode", typeof(int), data.SplitControlMode);
            data.SplitControlRatio = (float)CommUtil.ConvertRowToData(table.Rows[0], "splitcontrolratio", typeof(float), data.SplitControlRatio);

            string progList = (string)CommUtil.ConvertRowToData(table.Rows[0], "proglist", typeof(string), "");

            string[] strs_progList = progList.Split(new char[] { '|' });
            data.ProgList = new List<ProgTemp>();

            for (int i = 0; i < strs_progList.Length; i++)
            {
                ProgTemp pt = new ProgTemp();
                string[] strsPL = strs_progList[i].Split(new char[] { ',' });

                if (strsPL.Length == 3)
                {
                    pt.Rate = float.Parse(strsPL[0], CultureInfo.InvariantCulture);
                    pt.Temp = float.Parse(strsPL[1], CultureInfo.InvariantCulture);
                    pt.Hold = float.Parse(strsPL[2], CultureInfo.InvariantCulture);

                    data.ProgList.Add(pt);
                }
            }

            return data;

        }


        /// <summary>
        /// The three checks are separate ifs. The type strings differ, so at most one branch runs,
        /// and an unrecognised type returns null. ECD reads gasesmakeup in place of gasesair and
        /// gasesh2, and FPD additionally reads pmt.
        /// </summary>
        private DetectorBaseData ConvertToDetectorSingleData(DataTable table, string detectorType)
        {
            DetectorBaseData detector = null;

            if (detectorType == "FID")
            {
                DetectorFIDData data = new DetectorFIDData();
                data.Default();

                data.Temp = (float)CommUtil.ConvertRowToData(table.Rows[0], "temp", typeof(float), data.Temp);
                data.Range = (float)CommUtil.ConvertRowToData(table.Rows[0], "range", typeof(float), data.Range);
                data.TimeConstant = (float)CommUtil.ConvertRowToData(table.Rows[0], "timeconstant", typeof(float), data.TimeConstant);
                data.Autozero = (bool)CommUtil.ConvertRowToData(table.Rows[0], "autozero", typeof(bool), data.Autozero);
                data.GasesAir = (float)CommUtil.ConvertRowToData(table.Rows[0], "gasesair", typeof(float), data.GasesAir);
                data.GasesH2 = (float)CommUtil.ConvertRowToData(table.Rows[0], "gasesh2", typeof(float), data.GasesH2);
                data.Attenuation = (int)CommUtil.ConvertRowToData(table.Rows[0], "attenuation", typeof(int), data.Attenuation);
                data.Offset = (float)CommUtil.ConvertRowToData(table.Rows[0], "offset", typeof(float), data.Offset);
                data.AnalogOutput = (string)CommUtil.ConvertRowToData(table.Rows[0], "analogoutput", typeof(string), data.AnalogOutput);

                detector = data;
            }

            if (detectorType == "ECD")
            {
                DetectorECDData data = new DetectorECDData();
                data.Default();

                data.Temp = (float)CommUtil.ConvertRowToData(table.Rows[0], "temp", typeof(float), data.Temp);
                data.Range = (float)CommUtil.ConvertRowToData(table.Rows[0], "range", typeof(float), data.Range);
                data.TimeConstant = (float)CommUtil.ConvertRowToData(table.Rows[0], "timeconstant", typeof(float), data.TimeConstant);
                data.Autozero = (bool)CommUtil.ConvertRowToData(table.Rows[0], "autozero", typeof(bool), data.Autozero);
                data.GasesMakeUp = (float)CommUtil.ConvertRowToData(table.Rows[0], "gasesmakeup", typeof(float), data.GasesMakeUp);
                data.Attenuation = (int)CommUtil.ConvertRowToData(table.Rows[0], "attenuation", typeof(int), data.Attenuation);
                data.Offset = (float)CommUtil.ConvertRowToData(table.Rows[0], "offset", typeof(float), data.Offset);
                data.AnalogOutput = (string)CommUtil.ConvertRowToData(table.Rows[0], "analogoutput", typeof(string), data.AnalogOutput);

                detector = data;
            }

            if (detectorType == "FPD")
            {
                DetectorFPDData data = new DetectorFPDData();
                data.Default();

                data.Temp = (float)CommUtil.ConvertRowToData(table.Rows[0], "temp", typeof(float), data.Temp);
                data.Range = (float)CommUtil.ConvertRowToData(table.Rows[0], "range", typeof(float), data.Range);
                data.TimeConstant = (float)CommUtil.ConvertRowToData(table.Rows[0], "timeconstant", typeof(float), data.TimeConstant);
                data.Autozero = (bool)CommUtil.ConvertRowToData(table.Rows[0], "autozero", typeof(bool), data.Autozero);
                data.GasesAir = (float)CommUtil.ConvertRowToData(table.Rows[0], "gasesair", typeof(float), data.GasesAir);
                data.GasesH2 = (float)CommUtil.ConvertRowToData(table.Rows[0], "gasesh2", typeof(float), data.GasesH2);
                data.Attenuation = (int)CommUtil.ConvertRowToData(table.Rows[0], "attenuation", typeof(int), data.Attenuation);
                data.Offset = (float)CommUtil.ConvertRowToData(table.Rows[0], "offset", typeof(float), data.Offset);
                data.PMT = (float)CommUtil.ConvertRowToData(table.Rows[0], "pmt", typeof(float), data.PMT);
                data.AnalogOutput = (string)CommUtil.ConvertRowToData(table.Rows[0], "analogoutput", typeof(string), data.AnalogOutput);

                detector = data;
            }

            return detector;
        }



        /// <summary>
        /// Reads the defined events and valve strings from the first row. The events are parsed by
        /// ConvertEventStrToList. The valve array gets one slot per '|' segment, so positions match
        /// what ConvertUCDataToDataTable wrote. An empty valve string gives a one-element array
        /// holding null.
        /// </summary>
        private EventData ConvertToEventData(DataTable table)
        {
            EventData data = new EventData();

            data.Default();

            string defindEvents = (string)CommUtil.ConvertRowToData(table.Rows[0], "defindevents", typeof(string), data.DefindEvents);
            string valvesStr = (string)CommUtil.ConvertRowToData(table.Rows[0], "valves", typeof(string), data.Valves);
            string[] strs = defindEvents.Split(new char[] { '|' });
            data.DefindEvents = ConvertEventStrToList(defindEvents);
            string[] valves = valvesStr.Split(new char[] { '|' });
            data.Valves = new EventValve[valves.Length];

            for (int i = 0; i < valves.Length; i++)
            {
                EventValve valve = null;
                string[] valStr=valves[i].Split(new char[]{','});

                // A segment without exactly two fields becomes a null entry. bool.Parse accepts
                // "True" or "False" in any letter case and throws on anything else.
                if (valStr.Length == 2)
                {
                    valve = new EventValve();
                    valve.Valve = valStr[0];
                    valve.On = bool.Parse(valStr[1]);
                }
                
                data.Valves[i] = valve;
            }

            return data;
        }


        /// <summary>
        /// Reads the data rate mode and rate from the first row, passing each Default() value to
        /// ConvertRowToData.
        /// </summary>
        private ChannelData ConvertToChannelData(DataTable table)
        {
            ChannelData data = new ChannelData();
            data.Default();

            data.DataRateMode = (int)CommUtil.ConvertRowToData(table.Rows[0], "dataratemode", typeof(int), data.DataRateMode);
            data.DataRate = (float)CommUtil.ConvertRowToData(table.Rows[0], "datarate", typeof(float), data.DataRate);

            return data;
        }




        /// <summary>
        /// The column names are the keys the ConvertTo* readers look up. The column order is the
        /// positional order of the matching Rows.Add call, so renaming or reordering a column means
        /// changing both sides.
        /// </summary>
        private DataTable CreateOvenTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("cryocoolant",typeof(int)),
                                                                                        new DataColumn("cryocutintemp",typeof(float)),
                                                                                        new DataColumn("cryotimeout",typeof(float)),
                                                                                        new DataColumn("iscryotimeout",typeof(bool)),
                                                                                        new DataColumn("maxtemp",typeof(float)),
                                                                                        new DataColumn("equiltime",typeof(float)),
                                                                                        new DataColumn("proglist",typeof(string))
                                                                                    });

            return table;
        }

        /// <summary>
        /// Holds the type strings for inlet slots A and B. A null value marks an empty slot.
        /// </summary>
        private DataTable CreateInletTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("inletatype",typeof(string)),
                                                                                        new DataColumn("inletbtype",typeof(string))
                                                                                    });

            return table;
        }


        /// <summary>
        /// CAP inlet schema, filled by GetInletSingleTable in the order tempoff, temp.
        /// </summary>
        private DataTable CreateInletCAPTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("tempoff",typeof(bool)),
                                                                                        new DataColumn("temp",typeof(float))
                                                                                    });

            return table;
        }

        /// <summary>
        /// PSS inlet schema. proglist holds the '|'-joined "rate,temp,hold" program string.
        /// </summary>
        private DataTable CreateInletPSSTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("tempoff",typeof(bool)),
                                                                                        new DataColumn("proglist",typeof(string))
                                                                                    });

            return table;
        }

        /// <summary>
        /// A single bool column. ConvertDataTableToUCData reads it with no fallback value.
        /// </summary>
        private DataTable CreateCarrierTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("isppcinstalled",typeof(bool))
                                                                                    });

            return table;
        }


        /// <summary>
        /// The eight columns follow the positional order of both Rows.Add calls for carriers A and
        /// B.
        /// </summary>
        private DataTable CreateCarrierSetTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("columndiameter",typeof(float)),
                                                                                        new DataColumn("columnlength",typeof(float)),
                                                                                        new DataColumn("columnvacuumcomp",typeof(bool)),
                                                                                        new DataColumn("modecontrol",typeof(int)),
                                                                                        new DataColumn("splitcontrolratio",typeof(float)),
                                                                                        new DataColumn("splitcontrolflow",typeof(float)),
                                                                                        new DataColumn("splitcontrolmode",typeof(int)),
                                                                                        new DataColumn("proglist",typeof(string))
                                                                                    });

            return table;
        }

        /// <summary>
        /// Holds the type strings for detector slots A and B, which set the names of the detector
        /// sub-tables.
        /// </summary>
        private DataTable CreateDetectorTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("dtcratype",typeof(string)),
                                                                                        new DataColumn("dtcrbtype",typeof(string))
                                                                                    });

            return table;
        }


        /// <summary>
        /// The analogoutput column is given no type, so DataColumn makes it a string column, which
        /// matches the string read back.
        /// </summary>
        private DataTable CreateDetectorFIDTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("temp",typeof(float)),
                                                                                        new DataColumn("range",typeof(float)),
                                                                                        new DataColumn("timeconstant",typeof(float)),
                                                                                        new DataColumn("autozero",typeof(bool)),
                                                                                        new DataColumn("gasesh2",typeof(float)),
                                                                                        new DataColumn("gasesair",typeof(float)),
                                                                                        new DataColumn("attenuation",typeof(int)),
                                                                                        new DataColumn("offset",typeof(float)),
                                                                                        new DataColumn("analogoutput")
                                                                                    });

            return table;
        }

        /// <summary>
        /// ECD schema, in the order used by GetDetectorSingleTable's ECD branch.
        /// </summary>
        private DataTable CreateDetectorECDTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("temp",typeof(float)),
                                                                                        new DataColumn("range",typeof(float)),
                                                                                        new DataColumn("timeconstant",typeof(float)),
                                                                                        new DataColumn("autozero",typeof(bool)),
                                                                                        new DataColumn("gasesmakeup",typeof(float)),
                                                                                        new DataColumn("attenuation",typeof(float)),
                                                                                        new DataColumn("offset",typeof(float)),
                                                                                        new DataColumn("analogoutput")
                                                                                    });

            return table;
        }

        /// <summary>
        /// FPD schema. pmt sits fourth, matching the argument order in GetDetectorSingleTable.
        /// </summary>
        private DataTable CreateDetectorFPDTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("temp",typeof(float)),
                                                                                        new DataColumn("range",typeof(float)),
                                                                                        new DataColumn("timeconstant",typeof(float)),
                                                                                        new DataColumn("pmt",typeof(float)),
                                                                                        new DataColumn("autozero",typeof(bool)),
                                                                                        new DataColumn("gasesh2",typeof(float)),
                                                                                        new DataColumn("gasesair",typeof(float)),
                                                                                        new DataColumn("attenuation",typeof(float)),
                                                                                        new DataColumn("offset",typeof(float)),
                                                                                        new DataColumn("analogoutput")
                                                                                    });

            return table;
        }


        /// <summary>
        /// Both columns hold the flattened strings built in ConvertUCDataToDataTable: the event
        /// triples and the valve pairs.
        /// </summary>
        private DataTable CreateEventTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("defindevents",typeof(string)),
                                                                                        new DataColumn("valves",typeof(string))
                                                                                    });

            return table;
        }

        /// <summary>
        /// The channel schema: an int mode and a float rate, added in that order.
        /// </summary>
        private DataTable CreateChannelTable(string name)
        {
            DataTable table = new DataTable(name);

            table.Columns.AddRange(new DataColumn[] {
                                                                                        new DataColumn("dataratemode",typeof(int)),
                                                                                        new DataColumn("datarate",typeof(float))
                                                                                    });

            return table;
        }
    }
}
