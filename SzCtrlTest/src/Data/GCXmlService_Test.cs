/*
 * Converts gas chromatograph method settings between a set of named DataTables and a GCUCData_Test
 * object, in both directions. ConvertDataTableToUCData looks up fourteen tables by the unit name
 * plus a fixed suffix and passes each one to a private ConvertTo method. Each of those methods
 * starts a section object from its Default() values and then overwrites fields with cells read by
 * column name. ConvertUCDataToDataTable works the other way: it builds empty tables with the
 * Create methods, adds rows from each section and returns them in one array. Single-valued
 * sections use one row, while step lists such as temperature programs and run events use one row
 * per string array. Reading logs exceptions through the shared static logger instead of throwing
 * them, but writing has no such handling.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SzDataService.Util;
using log4net;

namespace SzCtrlTest.Data
{
    #region 气相色谱

    /// <summary>
    /// XML读取器
    /// </summary>
    public class GCXmlService_Test : SzIDataService.Service.ICtrlService
    {
        // Methods
        public GCXmlService_Test()
        {
        }

        /// <summary>
        /// Builds a GCUCData_Test from the tables named after the unit, and returns null only when
        /// the outer try fails. A missing or empty section table does not return null; instead the
        /// result is only partly filled.
        /// </summary>
        public SzIDataService.Data.BaseUCData ConvertDataTableToUCData(System.Data.DataTableCollection dts, string name)
        {
            // The outer try guards the steps outside the inner try, which are the constructor and
            // the fourteen lookups. For example, a null dts throws on its first indexer call, so
            // execution jumps to the catch and then to the final return null.
            try
            {
                // The table names below are built from gcUCData.Name, not directly from the name
                // argument, so they follow what the constructor stores in Name.
                GCUCData_Test gcUCData = new GCUCData_Test(this, name);

                // The string indexer of DataTableCollection returns null when no table has that
                // name. A missing table therefore does not fail here; it fails later, inside the
                // matching ConvertTo call.
                System.Data.DataTable injTable = dts[gcUCData.Name + " Injector"];    //进样器参数-进样口
                System.Data.DataTable valveTable = dts[gcUCData.Name + " Valve"];    //进样器参数-阀箱
                System.Data.DataTable injPortParamsTable = dts[gcUCData.Name + " InjPort-Params"];    //进样口参数
                System.Data.DataTable injPortTempsTable = dts[gcUCData.Name + " InjPort-Temps"];    //进样口参数-温度
                System.Data.DataTable columnParamsTable = dts[gcUCData.Name + " Column-Params"];    //色谱柱参数
                System.Data.DataTable columnPressesTable = dts[gcUCData.Name + " Column-Presses"];   //色谱柱参数-压力
                System.Data.DataTable ovenParamsTable = dts[gcUCData.Name + " Oven-Params"];    //程序箱参数
                System.Data.DataTable ovenTempsTable = dts[gcUCData.Name + " Oven-Temps"];    //程序箱参数-温度
                System.Data.DataTable detctorTable = dts[gcUCData.Name + " Detector"];    //检测器参数
                // The suffix " Siganl" must be spelled exactly as it is in
                // ConvertUCDataToDataTable, because tables are matched only by name.
                System.Data.DataTable signalTable = dts[gcUCData.Name + " Siganl"];    //信号参数
                System.Data.DataTable auxParamsTable = dts[gcUCData.Name + " Aux-Params"];    //辅助温度参数
                System.Data.DataTable auxTempsTable = dts[gcUCData.Name + " Aux-Temps"];    //辅助温度参数-温度
                System.Data.DataTable runEventsTable = dts[gcUCData.Name + " Run-Events"];    //运行参数-事件
                System.Data.DataTable gcItemTable = dts[gcUCData.Name + " GCItem"];    //其他参数

                // Each section is converted in turn inside one try block, so the first section
                // that throws ends the run. For example, if the Valve table is missing, InjData is
                // set, ValveData throws on null.Rows, and every section after it keeps the value
                // the constructor gave it.
                try
                {
                    // A null or row-less table makes table.Rows[0] throw inside ConvertToInjData,
                    // and that exception lands in the catch below.
                    gcUCData.InjData = this.ConvertToInjData(injTable);
                    gcUCData.ValveData = this.ConvertToValveData(valveTable);
                    // Pairs of tables go to one converter: the params table supplies the
                    // single-row fields and the second table supplies the step list. The second
                    // table may be null; the first may not.
                    gcUCData.InjPortData = this.ConvertToInjPortData(injPortParamsTable, injPortTempsTable);
                    gcUCData.ColumnData = this.ConvertToColumnData(columnParamsTable, columnPressesTable);
                    gcUCData.OvenData = this.ConvertToOvenData(ovenParamsTable, ovenTempsTable);
                    gcUCData.DetectorData = this.ConvertToDetectorData(detctorTable);
                    gcUCData.SignalData = this.ConvertToSiganlData(signalTable);
                    gcUCData.AuxData = this.ConvertToAuxData(auxParamsTable, auxTempsTable);
                    gcUCData.RunData = this.ConvertToRunData(runEventsTable);
                    gcUCData.GCItemData = this.ConvertToGCItemData(gcItemTable);
                }
                catch (Exception oe)
                {
                    // Only the message and the stack trace are logged, and gcUCData is still
                    // returned below. Callers cannot tell a full result from a partial one by the
                    // return value alone.
                    log.Error(oe.Message);
                    log.Error(oe.StackTrace);
                }
                // This is reached even after the inner catch has run, so the returned object may
                // hold a mix of converted sections and sections left as the constructor set them.
                return gcUCData;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
            }

            // Reached only after the outer catch, when the object could not be built or the tables
            // could not be looked up.
            return null;
        }

        /// <summary>
        /// Produces fourteen tables, each holding one section of a GCUCData_Test. The method
        /// returns null when ucdata is null or of any other type, because the as cast yields null
        /// in both cases. Nothing here catches exceptions, so any failure while adding rows reaches
        /// the caller.
        /// </summary>
        public System.Data.DataTable[] ConvertUCDataToDataTable(SzIDataService.Data.BaseUCData ucdata)
        {
            GCUCData_Test gcUCData = ucdata as GCUCData_Test;
            if (gcUCData == null)
                return null;

            // Each Create method only defines the columns; rows are added further down. The names
            // match the suffixes that ConvertDataTableToUCData looks up.
            System.Data.DataTable injTable = this.CreateInjDataTable(ucdata.Name + " Injector");    //进样器参数-进样口
            System.Data.DataTable valveTable = this.CreateValveDataTable(ucdata.Name + " Valve");    //进样器参数-阀箱
            System.Data.DataTable injPortParamsTable = this.CreateInjPortParamsDataTable(ucdata.Name + " InjPort-Params");    //进样口参数
            System.Data.DataTable injPortTempsTable = this.CreateInjPortTempsDataTable(ucdata.Name + " InjPort-Temps");    //进样口参数-温度
            System.Data.DataTable columnParamsTable = this.CreateColumnParamsDataTable(ucdata.Name + " Column-Params");    //色谱柱参数
            System.Data.DataTable columnPressesTable = this.CreateColumnPressesDataTable(ucdata.Name + " Column-Presses");   //色谱柱参数-压力
            System.Data.DataTable ovenParamsTable = this.CreateOvenParamsDataTable(ucdata.Name + " Oven-Params");    //程序箱参数
            // The oven and aux step tables are built by the same Create5TempsDataTable, so both
            // get the same five columns in the same order.
            System.Data.DataTable ovenTempsTable = this.Create5TempsDataTable(ucdata.Name + " Oven-Temps");    //程序箱参数-温度
            System.Data.DataTable detctorTable = this.CreateDetectorDataTable(ucdata.Name + " Detector");    //检测器参数
            // This name must match the " Siganl" lookup on the reading side, or the signal section
            // cannot be found again.
            System.Data.DataTable signalTable = this.CreateSignalDataTable(ucdata.Name + " Siganl");    //信号参数
            System.Data.DataTable auxParamsTable = this.CreateAuxDataTable(ucdata.Name + " Aux-Params");    //辅助温度参数
            System.Data.DataTable auxTempsTable = this.Create5TempsDataTable(ucdata.Name + " Aux-Temps");    //辅助温度参数-温度
            System.Data.DataTable runEventsTable = this.CreateRunEventsDataTable(ucdata.Name + " Run-Events");    //运行参数-事件
            System.Data.DataTable gcItemTable = this.CreateGCItemDataTable(ucdata.Name + " GCItem");    //其他参数

            // Every section is read directly from gcUCData with no null checks. A null section
            // makes the first member access on it throw a NullReferenceException, which reaches
            // the caller.
            InjData l_injData = gcUCData.InjData;
            ValveData l_valveData = gcUCData.ValveData;
            InjPortData l_injPortData = gcUCData.InjPortData;
            ColumnData l_columnData = gcUCData.ColumnData;
            OvenData l_ovenData = gcUCData.OvenData;
            DetectorData l_detectorData = gcUCData.DetectorData;
            SignalData l_signalData = gcUCData.SignalData;
            AuxData l_auxData = gcUCData.AuxData;
            RunData l_runData = gcUCData.RunData;
            GCItemData l_gcItemData = gcUCData.GCItemData;

            // DataRowCollection.Add with an object array fills the columns by position. This array
            // must therefore list its values in the same order as the columns in
            // CreateInjDataTable. The reading side looks cells up by name, so it does not depend
            // on this order.
            injTable.Rows.Add(
            new object[]
            {
                l_injData.UseMode,
                l_injData.Volumn0,
                l_injData.WashBeforeSample0,
                l_injData.WashBeforeSolventA0,
                l_injData.WashAfterSolventA0,
                l_injData.WashBeforeSolventB0,
                l_injData.WashAfterSolventB0,
                l_injData.WashBeforePushCount0,                
                l_injData.Volumn1,
                l_injData.WashBeforeSample1,
                l_injData.WashBeforeSolventA1,
                l_injData.WashAfterSolventA1,
                l_injData.WashBeforeSolventB1,
                l_injData.WashAfterSolventB1,
                l_injData.WashBeforePushCount1
            });

            // Stores the valve states as one comma-separated string of bool.ToString values, so
            // {true, false, true} becomes "True,False,True". Element 0 is read before the loop
            // starts, so IsOpen must hold at least one element here.
            string isOpensStr = l_valveData.IsOpen[0].ToString();
            // Starts at 1 because element 0 already opens the string; each later element adds a
            // comma and then its value.
            for (int i = 1; i < l_valveData.IsOpen.Length; i++)
                isOpensStr += "," + l_valveData.IsOpen[i];
            // The joined string goes into the first column, IsOpen, which CreateValveDataTable
            // defines as a string column. ConvertToValveData splits it again on commas.
            valveTable.Rows.Add(new object[]
            { 
                  isOpensStr,
                  l_valveData.BackToInitStatus,             
                  l_valveData.No,
                  l_valveData.Introduce,
                  l_valveData.DornedorSwitchTime,
                  l_valveData.DornedorIsBCDBack,
                  l_valveData.DornedorBCD,
                  l_valveData.DornedorPosi,
                  l_valveData.InjVolumn,
                  l_valveData.InjFillTime,                 
                  l_valveData.InjSampleTime,
                  l_valveData.InjSamplePort
            });

            // The values follow the column order of CreateInjPortParamsDataTable, which has four
            // bool columns and strings for everything else.
            injPortParamsTable.Rows.Add(new object[]
            {
                  l_injPortData.Gas,
                  l_injPortData.Mode,
                  l_injPortData.HeaterIsOpen,
                  l_injPortData.HeaterSet,
                  l_injPortData.PressIsOpen,
                  l_injPortData.PressSet,
                  l_injPortData.FlowIsOpen,
                  l_injPortData.FlowSet,
                  l_injPortData.PulsePress,
                  l_injPortData.DurationTime,
                  l_injPortData.BlowFlow,
                  l_injPortData.BlowTime,
                  l_injPortData.IsGasSave,
                  l_injPortData.GasSave,
                  l_injPortData.GasSaveTime,
                  l_injPortData.Posi
            });
            // Each inlet temperature step becomes one row. Only the first three elements of each
            // array are written, into Temp, Rate and NextTemp, so every array needs at least three
            // elements.
            foreach (string[] temp in l_injPortData.Temps)
            {
                injPortTempsTable.Rows.Add(new object[]
                {
                     temp[0],
                     temp[1],
                     temp[2]
                });
            }

            // No is written into an int column, while the other seven fields go into string
            // columns.
            columnParamsTable.Rows.Add(new object[]
             { 
                l_columnData.No,
                l_columnData.Mode,
                l_columnData.InjPort,
                l_columnData.Detector,
                l_columnData.Press,
                l_columnData.HePressSet,
                l_columnData.HeFlowSet,
                l_columnData.HeRateSet                
            });
            // Each pressure step becomes one row. Its five elements go in order into Press, Rate,
            // NextPress, BalanceTime and RunTime, and ConvertToColumnData reads them back into the
            // same indices.
            foreach (string[] press in l_columnData.Presses)
            {
                columnPressesTable.Rows.Add(new object[]
                {
                     press[0],
                     press[1],
                     press[2],
                     press[3],
                     press[4]
                });
            }

            // The ten values line up by position with the columns of CreateOvenParamsDataTable,
            // from BoxIsOpen through CoolIsErrorTest.
            ovenParamsTable.Rows.Add(new object[]
            {
                l_ovenData.BoxIsOpen,
                l_ovenData.BoxTempSet,
                l_ovenData.ConfigMaxTemp,
                l_ovenData.ConfigBalanceTime,
                l_ovenData.CoolIsStart,
                l_ovenData.CoolIsFastStart,
                l_ovenData.CoolTemp,
                l_ovenData.CoolIsTimeTest,
                l_ovenData.CoolTime,
                l_ovenData.CoolIsErrorTest
            });
            // Each oven step array maps by position onto Temp, RunTime, Rate, NextTemp and
            // BalanceTime. For example, {"100", "2", "10", "200", "1"} is written with Temp =
            // "100" and BalanceTime = "1".
            foreach (string[] temps in l_ovenData.Temps)
            {
                ovenTempsTable.Rows.Add(new object[]
                {
                     temps[0],
                     temps[1],
                     temps[2],
                     temps[3],
                     temps[4],
                });
            }

            ovenParamsTable.Rows.Add(new object[]
            {
                l_ovenData.BoxIsOpen,
                l_ovenData.BoxTempSet,
                l_ovenData.ConfigMaxTemp,
                l_ovenData.ConfigBalanceTime,
                l_ovenData.CoolIsStart,
                l_ovenData.CoolIsFastStart,
                l_ovenData.CoolTemp,
                l_ovenData.CoolIsTimeTest,
                l_ovenData.CoolTime,
                l_ovenData.CoolIsErrorTest
            });           

            // The seventeen values must keep the column order of CreateDetectorDataTable, which
            // has bool flags at the start and the end and set-point strings in the middle.
            detctorTable.Rows.Add(new object[]
            {
                l_detectorData.Posi,
                l_detectorData.IsHeaterOpen,
                l_detectorData.IsH2Open,
                l_detectorData.IsAirOpen,
                l_detectorData.IsBlowOpen,
                l_detectorData.IsColBlowOpen,
                l_detectorData.HeaterSet,
                l_detectorData.H2Set,
                l_detectorData.AirSet,
                l_detectorData.BlowSet,
                l_detectorData.ColBlowSet,
                l_detectorData.HeaterMakupSet,
                l_detectorData.IsFire,
                l_detectorData.IsNeg,
                l_detectorData.IsRuzu,
                l_detectorData.IsElec,
                l_detectorData.IsLamp
            });

            // Channel 0 fields come first, then channel 1 fields, seven of each, in the same order
            // as the columns in CreateSignalDataTable.
            signalTable.Rows.Add(new object[]
            {
                l_signalData.Source0,
                l_signalData.Freq0,
                l_signalData.MinWidth0,
                l_signalData.IsAutoSave0,
                l_signalData.IsChangeToBase0,
                l_signalData.AllPart0,
                l_signalData.Deduct0,
                l_signalData.Source1,
                l_signalData.Freq1,
                l_signalData.MinWidth1,
                l_signalData.IsAutoSave1,
                l_signalData.IsChangeToBase1,
                l_signalData.AllPart1,
                l_signalData.Deduct1
            });

            // The aux params table has only two columns; the aux temperature steps go into a
            // separate table.
            auxParamsTable.Rows.Add(new object[]
            {
                l_auxData.HeaterIsStart,
                l_auxData.HeaterSet
            });
            // Aux steps use the same five-column table as the oven. Their positions map the same
            // way when written here, and ConvertToAuxData fills its array in the same index
            // order.
            foreach (string[] temps in l_auxData.Temps)
            {
                auxTempsTable.Rows.Add(new object[]
                {
                     temps[0],
                     temps[1],
                     temps[2],
                     temps[3],
                     temps[4],
                });
            }

            // Each run event array becomes one row, and its five elements fill No, Time, Event,
            // Param and Value in order. An empty Events list produces a table with columns but no
            // rows.
            foreach (string[] events in l_runData.Events)
            {
                runEventsTable.Rows.Add(new object[]
                {
                     events[0],
                     events[1],
                     events[2],
                     events[3],
                     events[4],
                });
            }

            // Unit, Makeup0 and Makeup1 go into int columns and the three lock flags go into bool
            // columns.
            gcItemTable.Rows.Add(new object[]
            {
                l_gcItemData.Unit,
                l_gcItemData.UseLock,
                l_gcItemData.Makeup0,
                l_gcItemData.Makeup1,
                l_gcItemData.LockKeyboard,
                l_gcItemData.LockParams,
            });

            // The array order is fixed here, but ConvertDataTableToUCData finds tables by name, so
            // only callers that index this array depend on its order.
            return new System.Data.DataTable[] { injTable, valveTable, injPortParamsTable, injPortTempsTable, columnParamsTable, columnPressesTable, ovenParamsTable, ovenTempsTable, detctorTable, signalTable, auxParamsTable, auxTempsTable, runEventsTable, gcItemTable };
        }

        #region Convert Methods

        /// <summary>
        /// Reads the single injector row. Default() runs first, so each property already has a
        /// value to pass as the last argument of CommUtil.ConvertRowToData. A null table throws at
        /// table.Rows, and an empty one throws at Rows[0].
        /// </summary>
        private InjData ConvertToInjData(System.Data.DataTable table)
        {
            InjData injData = new InjData();
            injData.Default();
            // The (int) cast unboxes the returned object, so it must be a boxed int exactly; any
            // other type throws InvalidCastException, which the caller's catch then logs.
            injData.UseMode = (int)CommUtil.ConvertRowToData(table.Rows[0], "UseMode", typeof(int), injData.UseMode);
            // The assignments run in a different order from the columns, but this does not matter
            // because each cell is found by its column name.
            injData.Volumn0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Volumn0", typeof(string), injData.Volumn0);
            injData.WashAfterSolventA0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashAfterSolventA0", typeof(string), injData.WashAfterSolventA0);
            injData.WashAfterSolventB0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashAfterSolventB0", typeof(string), injData.WashAfterSolventB0);
            injData.WashBeforePushCount0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforePushCount0", typeof(string), injData.WashBeforePushCount0);
            injData.WashBeforeSample0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforeSample0", typeof(string), injData.WashBeforeSample0);
            injData.WashBeforeSolventA0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforeSolventA0", typeof(string), injData.WashBeforeSolventA0);
            injData.WashBeforeSolventB0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforeSolventB0", typeof(string), injData.WashBeforeSolventB0);
            injData.Volumn1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Volumn1", typeof(string), injData.Volumn1);
            injData.WashAfterSolventA1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashAfterSolventA1", typeof(string), injData.WashAfterSolventA1);
            injData.WashAfterSolventB1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashAfterSolventB1", typeof(string), injData.WashAfterSolventB1);
            injData.WashBeforePushCount1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforePushCount1", typeof(string), injData.WashBeforePushCount1);
            injData.WashBeforeSample1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforeSample1", typeof(string), injData.WashBeforeSample1);
            injData.WashBeforeSolventA1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforeSolventA1", typeof(string), injData.WashBeforeSolventA1);
            injData.WashBeforeSolventB1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "WashBeforeSolventB1", typeof(string), injData.WashBeforeSolventB1);
            return injData;
        }

        /// <summary>
        /// Reads the single valve row. The IsOpen array is rebuilt from a comma-separated string,
        /// and the other fields are read one cell each.
        /// </summary>
        private ValveData ConvertToValveData(System.Data.DataTable table)
        {
            ValveData valveData = new ValveData();
            valveData.Default();
            // The (bool) cast needs a boxed bool from ConvertRowToData; anything else throws and
            // ends the conversion of the whole section.
            valveData.BackToInitStatus = (bool)CommUtil.ConvertRowToData(table.Rows[0], "BackToInitStatus", typeof(bool), valveData.BackToInitStatus);
            valveData.DornedorBCD = (string)CommUtil.ConvertRowToData(table.Rows[0], "DornedorBCD", typeof(string), valveData.DornedorBCD);
            valveData.DornedorIsBCDBack = (bool)CommUtil.ConvertRowToData(table.Rows[0], "DornedorIsBCDBack", typeof(bool), valveData.DornedorIsBCDBack);
            valveData.DornedorPosi = (string)CommUtil.ConvertRowToData(table.Rows[0], "DornedorPosi", typeof(string), valveData.DornedorPosi);
            valveData.DornedorSwitchTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "DornedorSwitchTime", typeof(string), valveData.DornedorSwitchTime);
            valveData.InjFillTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "InjFillTime", typeof(string), valveData.InjFillTime);
            valveData.InjSamplePort = (string)CommUtil.ConvertRowToData(table.Rows[0], "InjSamplePort", typeof(string), valveData.InjSamplePort);
            valveData.InjSampleTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "InjSampleTime", typeof(string), valveData.InjSampleTime);
            valveData.InjVolumn = (string)CommUtil.ConvertRowToData(table.Rows[0], "InjVolumn", typeof(string), valveData.InjVolumn);
            valveData.Introduce = (string)CommUtil.ConvertRowToData(table.Rows[0], "Introduce", typeof(string), valveData.Introduce);
            // The IsOpen cell is read as a string and cast to string, so the call must return a
            // string object for the split below to run.
            string isOpenStrs = (string)CommUtil.ConvertRowToData(table.Rows[0], "IsOpen", typeof(string), valveData.IsOpen);
            // Splits the stored list on commas, so "True,False,True" gives three parts. An empty
            // string still gives one part, the empty string, which produces a one-element array.
            string[] arrIsOpenStrs = isOpenStrs.Split(',');
            // The array length follows the number of stored parts, not the length set by
            // Default(), so a saved list of any length round-trips unchanged.
            valveData.IsOpen = new bool[arrIsOpenStrs.Length];
            for (int i = 0; i < arrIsOpenStrs.Length; i++ )
                valveData.IsOpen[i] = arrIsOpenStrs[i].ToLower() == "true";
            // No is read after the IsOpen parsing, so if the parsing throws, No keeps its
            // Default() value and the exception leaves this method.
            valveData.No = (string)CommUtil.ConvertRowToData(table.Rows[0], "No", typeof(string), valveData.No);
            return valveData;
        }
        
        /// <summary>
        /// Reads the single-row inlet settings from table and the temperature steps from
        /// tempsTable. tempsTable may be null, but table may not.
        /// </summary>
        private InjPortData ConvertToInjPortData(System.Data.DataTable table, System.Data.DataTable tempsTable)
        {
            InjPortData injPortData = new InjPortData();
            injPortData.Default();
            injPortData.BlowFlow = (string)CommUtil.ConvertRowToData(table.Rows[0], "BlowFlow", typeof(string), injPortData.BlowFlow);
            injPortData.BlowTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "BlowTime", typeof(string), injPortData.BlowTime);
            injPortData.DurationTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "DurationTime", typeof(string), injPortData.DurationTime);
            injPortData.FlowIsOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "FlowIsOpen", typeof(bool), injPortData.FlowIsOpen);
            injPortData.FlowSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "FlowSet", typeof(string), injPortData.FlowSet);
            injPortData.Gas = (string)CommUtil.ConvertRowToData(table.Rows[0], "Gas", typeof(string), injPortData.Gas);
            injPortData.GasSave = (string)CommUtil.ConvertRowToData(table.Rows[0], "GasSave", typeof(string), injPortData.GasSave);
            injPortData.GasSaveTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "GasSaveTime", typeof(string), injPortData.GasSaveTime);
            injPortData.HeaterIsOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "HeaterIsOpen", typeof(bool), injPortData.HeaterIsOpen);
            injPortData.HeaterSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "HeaterSet", typeof(string), injPortData.HeaterSet);
            injPortData.IsGasSave = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsGasSave", typeof(bool), injPortData.IsGasSave);
            injPortData.Mode = (string)CommUtil.ConvertRowToData(table.Rows[0], "Mode", typeof(string), injPortData.Mode);
            injPortData.PressIsOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "PressIsOpen", typeof(bool), injPortData.PressIsOpen);
            injPortData.PressSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "PressSet", typeof(string), injPortData.PressSet);
            injPortData.PulsePress = (string)CommUtil.ConvertRowToData(table.Rows[0], "PulsePress", typeof(string), injPortData.PulsePress);
            injPortData.Posi = (string)CommUtil.ConvertRowToData(table.Rows[0], "Posi", typeof(string), injPortData.Posi);

            // A missing temps table is allowed and leaves Temps as Default() set it. Rows are
            // appended with Add, so Temps must already be a list, and any entries Default() put
            // there stay ahead of the loaded ones.
            if (tempsTable != null)
            {
                for (int i = 0; i < tempsTable.Rows.Count; i++)
                {
                    // Each row has its own try, so a failing row is logged and skipped while later
                    // rows still load. For example, if row 1 of 3 fails, Temps gets rows 0 and 2.
                    try
                    {
                        // A fresh array is made for each row, so the arrays added to the list
                        // never share storage.
                        string[] temps = new string[3];
                        // Step cells pass "" as the last argument instead of a Default() value,
                        // because these arrays have no earlier value to fall back on.
                        temps[0] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "Temp", typeof(string), "");
                        temps[1] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "Rate", typeof(string), "");
                        temps[2] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "NextTemp", typeof(string), "");
                        injPortData.Temps.Add(temps);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }

                }
            }
            return injPortData;
        }

        /// <summary>
        /// Reads the column settings from row zero and the pressure steps from pressesTable, in the
        /// same pattern as the inlet and oven converters.
        /// </summary>
        private ColumnData ConvertToColumnData(System.Data.DataTable table, System.Data.DataTable pressesTable)
        {
            ColumnData columnData = new ColumnData();
            columnData.Default();
            // No is unboxed as an int, matching the int column that CreateColumnParamsDataTable
            // defines.
            columnData.No = (int)CommUtil.ConvertRowToData(table.Rows[0], "No", typeof(int), columnData.No);
            columnData.Mode = (string)CommUtil.ConvertRowToData(table.Rows[0], "Mode", typeof(string), columnData.Mode);
            columnData.InjPort = (string)CommUtil.ConvertRowToData(table.Rows[0], "InjPort", typeof(string), columnData.InjPort);
            columnData.Detector = (string)CommUtil.ConvertRowToData(table.Rows[0], "Detector", typeof(string), columnData.Detector);
            columnData.Press = (string)CommUtil.ConvertRowToData(table.Rows[0], "Press", typeof(string), columnData.Press);
            columnData.HePressSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "HePressSet", typeof(string), columnData.HePressSet);
            columnData.HeFlowSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "HeFlowSet", typeof(string), columnData.HeFlowSet);
            columnData.HeRateSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "HeRateSet", typeof(string), columnData.HeRateSet);

            // A null presses table skips the step list, so Presses keeps only what Default() put
            // in it.
            if (pressesTable != null)
            {
                for (int i = 0; i < pressesTable.Rows.Count; i++)
                {
                    try
                    {
                        // The index order Press, Rate, NextPress, BalanceTime, RunTime matches the
                        // positions that ConvertUCDataToDataTable writes from press[0] to
                        // press[4].
                        string[] presses = new string[5];
                        presses[0] = (string)CommUtil.ConvertRowToData(pressesTable.Rows[i], "Press", typeof(string), "");
                        presses[1] = (string)CommUtil.ConvertRowToData(pressesTable.Rows[i], "Rate", typeof(string), "");
                        presses[2] = (string)CommUtil.ConvertRowToData(pressesTable.Rows[i], "NextPress", typeof(string), "");
                        presses[3] = (string)CommUtil.ConvertRowToData(pressesTable.Rows[i], "BalanceTime", typeof(string), "");
                        presses[4] = (string)CommUtil.ConvertRowToData(pressesTable.Rows[i], "RunTime", typeof(string), "");                       
                        columnData.Presses.Add(presses);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }

                }
            }
            return columnData;
        }

        /// <summary>
        /// Reads the oven settings and its temperature program. Only table.Rows[0] is read, so any
        /// further rows in the params table have no effect here.
        /// </summary>
        private OvenData ConvertToOvenData(System.Data.DataTable table, System.Data.DataTable tempsTable)
        {
            OvenData ovenData = new OvenData();
            ovenData.Default();
            // Five of the ten fields are bools and go through the (bool) unboxing cast; the rest
            // are strings.
            ovenData.BoxIsOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "BoxIsOpen", typeof(bool), ovenData.BoxIsOpen);
            ovenData.BoxTempSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "BoxTempSet", typeof(string), ovenData.BoxTempSet);
            ovenData.ConfigMaxTemp = (string)CommUtil.ConvertRowToData(table.Rows[0], "ConfigMaxTemp", typeof(string), ovenData.ConfigMaxTemp);
            ovenData.ConfigBalanceTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "ConfigBalanceTime", typeof(string), ovenData.ConfigBalanceTime);
            ovenData.CoolIsStart = (bool)CommUtil.ConvertRowToData(table.Rows[0], "CoolIsStart", typeof(bool), ovenData.CoolIsStart);
            ovenData.CoolIsFastStart = (bool)CommUtil.ConvertRowToData(table.Rows[0], "CoolIsFastStart", typeof(bool), ovenData.CoolIsFastStart);
            ovenData.CoolTemp = (string)CommUtil.ConvertRowToData(table.Rows[0], "CoolTemp", typeof(string), ovenData.CoolTemp);
            ovenData.CoolIsTimeTest = (bool)CommUtil.ConvertRowToData(table.Rows[0], "CoolIsTimeTest", typeof(bool), ovenData.CoolIsTimeTest);
            ovenData.CoolTime = (string)CommUtil.ConvertRowToData(table.Rows[0], "CoolTime", typeof(string), ovenData.CoolTime);
            ovenData.CoolIsErrorTest = (bool)CommUtil.ConvertRowToData(table.Rows[0], "CoolIsErrorTest", typeof(bool), ovenData.CoolIsErrorTest);

            // The oven temps table is optional. When it is null, Temps keeps its Default()
            // contents.
            if (tempsTable != null)
            {
                for (int i = 0; i < tempsTable.Rows.Count; i++)
                {
                    try
                    {
                        // Index 1 holds RunTime and index 2 holds Rate, which is the column order
                        // of Create5TempsDataTable. This differs from the inlet steps, where Rate
                        // sits at index 1.
                        string[] temps = new string[5];
                        temps[0] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "Temp", typeof(string), "");
                        temps[1] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "RunTime", typeof(string), "");
                        temps[2] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "Rate", typeof(string), "");
                        temps[3] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "NextTemp", typeof(string), "");
                        temps[4] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "BalanceTime", typeof(string), "");
                        ovenData.Temps.Add(temps);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }

                }
            }

            return ovenData;
        }

        /// <summary>
        /// Reads the single detector row; each bool cell must unbox to bool and each set-point cell
        /// must be a string.
        /// </summary>
        private DetectorData ConvertToDetectorData(System.Data.DataTable table)
        {
            // The local is named detctorData, but it is returned as the DetectorData section.
            DetectorData detctorData = new DetectorData();
            detctorData.Default();
            detctorData.Posi = (string)CommUtil.ConvertRowToData(table.Rows[0], "Posi", typeof(string), detctorData.Posi);
            detctorData.IsHeaterOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsHeaterOpen", typeof(bool), detctorData.IsHeaterOpen);
            detctorData.IsH2Open = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsH2Open", typeof(bool), detctorData.IsH2Open);
            detctorData.IsAirOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsAirOpen", typeof(bool), detctorData.IsAirOpen);
            detctorData.IsBlowOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsBlowOpen", typeof(bool), detctorData.IsBlowOpen);
            detctorData.IsColBlowOpen = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsColBlowOpen", typeof(bool), detctorData.IsColBlowOpen);
            detctorData.HeaterSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "HeaterSet", typeof(string), detctorData.HeaterSet);
            detctorData.H2Set = (string)CommUtil.ConvertRowToData(table.Rows[0], "H2Set", typeof(string), detctorData.H2Set);
            detctorData.AirSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "AirSet", typeof(string), detctorData.AirSet);
            detctorData.BlowSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "BlowSet", typeof(string), detctorData.BlowSet);
            detctorData.ColBlowSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "ColBlowSet", typeof(string), detctorData.ColBlowSet);
            detctorData.HeaterMakupSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "HeaterMakupSet", typeof(string), detctorData.HeaterMakupSet);
            detctorData.IsFire = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsFire", typeof(bool), detctorData.IsFire);
            detctorData.IsNeg = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsNeg", typeof(bool), detctorData.IsNeg);
            detctorData.IsRuzu = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsRuzu", typeof(bool), detctorData.IsRuzu);
            detctorData.IsElec = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsElec", typeof(bool), detctorData.IsElec);
            detctorData.IsLamp = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsLamp", typeof(bool), detctorData.IsLamp);
            return detctorData;
        }

        /// <summary>
        /// Reads both signal channels from row zero. Fields ending in 0 and 1 come from separate
        /// columns of that same row.
        /// </summary>
        private SignalData ConvertToSiganlData(System.Data.DataTable table)
        {
            SignalData signalData = new SignalData();
            signalData.Default();
            signalData.Source0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Source0", typeof(string), signalData.Source0);
            signalData.Freq0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Freq0", typeof(string), signalData.Freq0);
            signalData.MinWidth0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "MinWidth0", typeof(string), signalData.MinWidth0);
            signalData.IsAutoSave0 = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsAutoSave0", typeof(bool), signalData.IsAutoSave0);
            signalData.IsChangeToBase0 = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsChangeToBase0", typeof(bool), signalData.IsChangeToBase0);
            // AllPart0 and AllPart1 are the only int cells in this table, so the returned object
            // must be a boxed int for them.
            signalData.AllPart0 = (int)CommUtil.ConvertRowToData(table.Rows[0], "AllPart0", typeof(int), signalData.AllPart0);
            signalData.Deduct0 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Deduct0", typeof(string), signalData.Deduct0);
            signalData.Source1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Source1", typeof(string), signalData.Source1);
            signalData.Freq1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Freq1", typeof(string), signalData.Freq1);
            signalData.MinWidth1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "MinWidth1", typeof(string), signalData.MinWidth1);
            signalData.IsAutoSave1 = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsAutoSave1", typeof(bool), signalData.IsAutoSave1);
            signalData.IsChangeToBase1 = (bool)CommUtil.ConvertRowToData(table.Rows[0], "IsChangeToBase1", typeof(bool), signalData.IsChangeToBase1);
            signalData.AllPart1 = (int)CommUtil.ConvertRowToData(table.Rows[0], "AllPart1", typeof(int), signalData.AllPart1);
            signalData.Deduct1 = (string)CommUtil.ConvertRowToData(table.Rows[0], "Deduct1", typeof(string), signalData.Deduct1);
            return signalData;
        }

        /// <summary>
        /// Aux steps are filled in the order Temp, RunTime, Rate, NextTemp, BalanceTime. This
        /// matches the oven order, as both tables share the same columns.
        /// </summary>
        private AuxData ConvertToAuxData(System.Data.DataTable table, System.Data.DataTable tempsTable)
        {
            // Reads the aux heater flag and set point from row zero, then appends each aux
            // temperature step. A null temps table leaves Temps as Default() set it.
            AuxData auxData = new AuxData();
            auxData.Default();
            auxData.HeaterIsStart = (bool)CommUtil.ConvertRowToData(table.Rows[0], "HeaterIsStart", typeof(bool), auxData.HeaterIsStart);
            auxData.HeaterSet = (string)CommUtil.ConvertRowToData(table.Rows[0], "HeaterSet", typeof(string), auxData.HeaterSet);

            if (tempsTable != null)
            {
                for (int i = 0; i < tempsTable.Rows.Count; i++)
                {
                    try
                    {
                        // Five slots hold the five step values of each row, which is the same
                        // array shape that ConvertUCDataToDataTable writes back to its
                        // auxTempsTable.
                        string[] temps = new string[5];
                        temps[0] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "Temp", typeof(string), "");
                        temps[1] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "RunTime", typeof(string), "");
                        temps[2] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "Rate", typeof(string), "");
                        temps[3] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "NextTemp", typeof(string), "");
                        temps[4] = (string)CommUtil.ConvertRowToData(tempsTable.Rows[i], "BalanceTime", typeof(string), "");
                        auxData.Temps.Add(temps);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
              
                }
            }

            return auxData;
        }

        /// <summary>
        /// The run section has no single-row params table; it reads only the event list, one string
        /// array per row. A null events table leaves Events as Default() set it.
        /// </summary>
        private RunData ConvertToRunData(System.Data.DataTable eventsTable)
        {
            RunData runData = new RunData();
            runData.Default();
            if (eventsTable != null)
            {
                for (int i = 0; i < eventsTable.Rows.Count; i++)
                {
                    try
                    {
                        string[] events = new string[5];
                        // Every event cell is read as a string, including No and Time, to match
                        // the string columns of CreateRunEventsDataTable.
                        events[0] = (string)CommUtil.ConvertRowToData(eventsTable.Rows[i], "No", typeof(string), "");
                        events[1] = (string)CommUtil.ConvertRowToData(eventsTable.Rows[i], "Time", typeof(string), "");
                        events[2] = (string)CommUtil.ConvertRowToData(eventsTable.Rows[i], "Event", typeof(string), "");
                        events[3] = (string)CommUtil.ConvertRowToData(eventsTable.Rows[i], "Param", typeof(string), "");
                        events[4] = (string)CommUtil.ConvertRowToData(eventsTable.Rows[i], "Value", typeof(string), "");
                        // Events are appended in row order, so their order in the table becomes
                        // their order in the list.
                        runData.Events.Add(events);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        log.Error(ex.StackTrace);
                    }
                }
            }
            return runData;
        }

        /// <summary>
        /// Reads the unit and lock options from row zero. Unit, Makeup0 and Makeup1 must unbox to
        /// int; the other three cells must unbox to bool.
        /// </summary>
        private GCItemData ConvertToGCItemData(System.Data.DataTable table)
        {
            GCItemData gcItemData = new GCItemData();
            gcItemData.Default();
            gcItemData.Unit = (int)CommUtil.ConvertRowToData(table.Rows[0], "Unit", typeof(int), gcItemData.Unit);
            gcItemData.UseLock = (bool)CommUtil.ConvertRowToData(table.Rows[0], "UseLock", typeof(bool), gcItemData.UseLock);
            gcItemData.Makeup0 = (int)CommUtil.ConvertRowToData(table.Rows[0], "Makeup0", typeof(int), gcItemData.Makeup0);
            gcItemData.Makeup1 = (int)CommUtil.ConvertRowToData(table.Rows[0], "Makeup1", typeof(int), gcItemData.Makeup1);
            gcItemData.LockKeyboard = (bool)CommUtil.ConvertRowToData(table.Rows[0], "LockKeyboard", typeof(bool), gcItemData.LockKeyboard);
            gcItemData.LockParams = (bool)CommUtil.ConvertRowToData(table.Rows[0], "LockParams", typeof(bool), gcItemData.LockParams);
            return gcItemData;
        }

        #endregion

        #region Table Create Methods

        /// <summary>
        /// Defines an empty table whose column names must equal the names that ConvertToInjData
        /// reads. Renaming a column on only one side makes the reader fall back or throw.
        /// </summary>
        private System.Data.DataTable CreateInjDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("UseMode", typeof(int)),
                new System.Data.DataColumn("Volumn0", typeof(string)),
                new System.Data.DataColumn("WashBeforeSample0", typeof(string)),
                new System.Data.DataColumn("WashBeforeSolventA0", typeof(string)),
                new System.Data.DataColumn("WashAfterSolventA0", typeof(string)),
                new System.Data.DataColumn("WashBeforeSolventB0", typeof(string)),
                new System.Data.DataColumn("WashAfterSolventB0", typeof(string)),
                new System.Data.DataColumn("WashBeforePushCount0", typeof(string)),
                new System.Data.DataColumn("Volumn1", typeof(string)),
                new System.Data.DataColumn("WashBeforeSample1", typeof(string)),
                new System.Data.DataColumn("WashBeforeSolventA1", typeof(string)),
                new System.Data.DataColumn("WashAfterSolventA1", typeof(string)),
                new System.Data.DataColumn("WashBeforeSolventB1", typeof(string)),
                new System.Data.DataColumn("WashAfterSolventB1", typeof(string)),
                new System.Data.DataColumn("WashBeforePushCount1", typeof(string)),
            });
            
            return table;
        }

        /// <summary>
        /// IsOpen is a string column because it holds the whole comma-joined valve state list, not
        /// a single bool.
        /// </summary>
        private System.Data.DataTable CreateValveDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("IsOpen", typeof(string)),               
                new System.Data.DataColumn("BackToInitStatus", typeof(bool)),
                new System.Data.DataColumn("No", typeof(string)),
                new System.Data.DataColumn("Introduce", typeof(string)),
                new System.Data.DataColumn("DornedorSwitchTime", typeof(string)),
                new System.Data.DataColumn("DornedorIsBCDBack", typeof(bool)),
                new System.Data.DataColumn("DornedorBCD", typeof(string)),
                new System.Data.DataColumn("DornedorPosi", typeof(string)),                
                new System.Data.DataColumn("InjVolumn", typeof(string)),
                new System.Data.DataColumn("InjFillTime", typeof(string)),
                new System.Data.DataColumn("InjSampleTime", typeof(string)),
                new System.Data.DataColumn("InjSamplePort", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// Column order here must match the object array added for injPortParamsTable; the bool
        /// columns sit at positions 2, 4, 6 and 12.
        /// </summary>
        private System.Data.DataTable CreateInjPortParamsDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("Gas", typeof(string)),
                new System.Data.DataColumn("Mode", typeof(string)),
                new System.Data.DataColumn("HeaterIsOpen", typeof(bool)),
                new System.Data.DataColumn("HeaterSet", typeof(string)),
                new System.Data.DataColumn("PressIsOpen", typeof(bool)),
                new System.Data.DataColumn("PressSet", typeof(string)),
                new System.Data.DataColumn("FlowIsOpen", typeof(bool)),
                new System.Data.DataColumn("FlowSet", typeof(string)),
                new System.Data.DataColumn("PulsePress", typeof(string)),
                new System.Data.DataColumn("DurationTime", typeof(string)),
                new System.Data.DataColumn("BlowFlow", typeof(string)),
                new System.Data.DataColumn("BlowTime", typeof(string)),
                new System.Data.DataColumn("IsGasSave", typeof(bool)),
                new System.Data.DataColumn("GasSave", typeof(string)),
                new System.Data.DataColumn("GasSaveTime", typeof(string)),
                new System.Data.DataColumn("Posi", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// Three columns for each inlet temperature step, matching the three array slots that
        /// ConvertToInjPortData fills.
        /// </summary>
        private System.Data.DataTable CreateInjPortTempsDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                 new System.Data.DataColumn("Temp", typeof(string)),
                new System.Data.DataColumn("Rate", typeof(string)),
                new System.Data.DataColumn("NextTemp", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// No is typed int here and read back with an int cast; the remaining seven columns are
        /// strings.
        /// </summary>
        private System.Data.DataTable CreateColumnParamsDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{                
                new System.Data.DataColumn("No", typeof(int)),
                new System.Data.DataColumn("Mode", typeof(string)),
                new System.Data.DataColumn("InjPort", typeof(string)),
                new System.Data.DataColumn("Detector", typeof(string)),
                new System.Data.DataColumn("Press", typeof(string)),
                new System.Data.DataColumn("HePressSet", typeof(string)),
                new System.Data.DataColumn("HeFlowSet", typeof(string)),
                new System.Data.DataColumn("HeRateSet", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// Five string columns for each pressure step, in the same order as the press array indices
        /// 0 to 4.
        /// </summary>
        private System.Data.DataTable CreateColumnPressesDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                 new System.Data.DataColumn("Press", typeof(string)),
                new System.Data.DataColumn("Rate", typeof(string)),
                new System.Data.DataColumn("NextPress", typeof(string)),
                new System.Data.DataColumn("BalanceTime", typeof(string)),
                new System.Data.DataColumn("RunTime", typeof(string))
            });
            return table;
        }

        /// <summary>
        /// Ten columns, one for each oven setting, in the order used for the row that
        /// ConvertUCDataToDataTable adds.
        /// </summary>
        private System.Data.DataTable CreateOvenParamsDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("BoxIsOpen", typeof(bool)),
                new System.Data.DataColumn("BoxTempSet", typeof(string)),
                new System.Data.DataColumn("ConfigMaxTemp", typeof(string)),
                new System.Data.DataColumn("ConfigBalanceTime", typeof(string)),
                new System.Data.DataColumn("CoolIsStart", typeof(bool)),
                new System.Data.DataColumn("CoolIsFastStart", typeof(bool)),
                new System.Data.DataColumn("CoolTemp", typeof(string)),
                new System.Data.DataColumn("CoolIsTimeTest", typeof(bool)),
                new System.Data.DataColumn("CoolTime", typeof(string)),
                new System.Data.DataColumn("CoolIsErrorTest", typeof(bool)),
            });
            return table;
        }

        /// <summary>
        /// Used for both the oven and the aux step tables, so changing these columns changes both
        /// sections and both readers.
        /// </summary>
        private System.Data.DataTable Create5TempsDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("Temp", typeof(string)),
                new System.Data.DataColumn("RunTime", typeof(string)),
                new System.Data.DataColumn("Rate", typeof(string)),
                new System.Data.DataColumn("NextTemp", typeof(string)),
                new System.Data.DataColumn("BalanceTime", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// Seventeen columns, whose names must match the keys used by ConvertToDetectorData and
        /// whose order must match the row array for detctorTable.
        /// </summary>
        private System.Data.DataTable CreateDetectorDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                 new System.Data.DataColumn("Posi", typeof(string)),
                new System.Data.DataColumn("IsHeaterOpen", typeof(bool)),
                new System.Data.DataColumn("IsH2Open", typeof(bool)),
                new System.Data.DataColumn("IsAirOpen", typeof(bool)),
                new System.Data.DataColumn("IsBlowOpen", typeof(bool)),
                new System.Data.DataColumn("IsColBlowOpen", typeof(bool)),
                new System.Data.DataColumn("HeaterSet", typeof(string)),
                new System.Data.DataColumn("H2Set", typeof(string)),
                new System.Data.DataColumn("AirSet", typeof(string)),
                new System.Data.DataColumn("BlowSet", typeof(string)),
                new System.Data.DataColumn("ColBlowSet", typeof(string)),
                new System.Data.DataColumn("HeaterMakupSet", typeof(string)),
                new System.Data.DataColumn("IsFire", typeof(bool)),
                new System.Data.DataColumn("IsNeg", typeof(bool)),
                new System.Data.DataColumn("IsRuzu", typeof(bool)),
                new System.Data.DataColumn("IsElec", typeof(bool)),
                new System.Data.DataColumn("IsLamp", typeof(bool)),
            });
            return table;
        }

        /// <summary>
        /// Channel 0 columns come first and channel 1 columns second; AllPart0 and AllPart1 are the
        /// only int columns.
        /// </summary>
        private System.Data.DataTable CreateSignalDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("Source0", typeof(string)),
                new System.Data.DataColumn("Freq0", typeof(string)),
                new System.Data.DataColumn("MinWidth0", typeof(string)),
                new System.Data.DataColumn("IsAutoSave0", typeof(bool)),
                new System.Data.DataColumn("IsChangeToBase0", typeof(bool)),
                new System.Data.DataColumn("AllPart0", typeof(int)),
                new System.Data.DataColumn("Deduct0", typeof(string)),
                new System.Data.DataColumn("Source1", typeof(string)),
                new System.Data.DataColumn("Freq1", typeof(string)),
                new System.Data.DataColumn("MinWidth1", typeof(string)),
                new System.Data.DataColumn("IsAutoSave1", typeof(bool)),
                new System.Data.DataColumn("IsChangeToBase1", typeof(bool)),
                new System.Data.DataColumn("AllPart1", typeof(int)),
                new System.Data.DataColumn("Deduct1", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// Holds only the two single-valued aux settings; the aux steps go into a table made by
        /// Create5TempsDataTable.
        /// </summary>
        private System.Data.DataTable CreateAuxDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("HeaterIsStart", typeof(bool)),
                new System.Data.DataColumn("HeaterSet", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// Five string columns for each run event, filled by position from the events arrays and
        /// read back by name.
        /// </summary>
        private System.Data.DataTable CreateRunEventsDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                 new System.Data.DataColumn("No", typeof(string)),
                new System.Data.DataColumn("Time", typeof(string)),
                new System.Data.DataColumn("Event", typeof(string)),
                new System.Data.DataColumn("Param", typeof(string)),
                new System.Data.DataColumn("Value", typeof(string)),
            });
            return table;
        }

        /// <summary>
        /// Six columns, whose types must match the unboxing casts in ConvertToGCItemData: int for
        /// Unit and the makeups, bool for the lock flags.
        /// </summary>
        private System.Data.DataTable CreateGCItemDataTable(string name)
        {
            System.Data.DataTable table = new System.Data.DataTable(name);
            table.Columns.AddRange(new System.Data.DataColumn[]{
                new System.Data.DataColumn("Unit", typeof(int)),
                new System.Data.DataColumn("UseLock", typeof(bool)),
                new System.Data.DataColumn("Makeup0", typeof(int)),
                new System.Data.DataColumn("Makeup1", typeof(int)),
                new System.Data.DataColumn("LockKeyboard", typeof(bool)),
                new System.Data.DataColumn("LockParams", typeof(bool)),
            });

            return table;
        }
        #endregion

        // Fields
        private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

    #endregion
}
