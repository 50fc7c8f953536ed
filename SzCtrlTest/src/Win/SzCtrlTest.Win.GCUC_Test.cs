/*
 * Copies settings between this control's WinForms widgets and the sections of the GCUCData_Test
 * object held in ucData, in both directions. The ConvertTo…Data methods read the widgets and
 * replace one section with a new object built from them. The ConvertTo…Page methods write one
 * section back into the widgets, emptying each grid and refilling it from the section's list of
 * string arrays. Each method needs ucData to hold a GCUCData_Test: with any other type the as cast
 * yields null and the first member access throws NullReferenceException. The run-event buttons
 * change dgvRunEvents directly, and those changes reach RunData only on the next ConvertToRunData
 * call.
 */
using System.Windows.Forms;
using SzCtrlTest.Data;

namespace SzCtrlTest.Win
{
    public partial class GCUC_Test : SelbeRo.CtrlUC.MyBaseUC
    {

        #region 各阀PAGE
        /// <summary>
        /// Builds a new OvenData from the oven widgets. Any OvenData member not set below keeps
        /// whatever the OvenData constructor gives it, because the previous object is discarded.
        /// </summary>
        private void ConvertToOvenData()
        {
            GCUCData_Test data = this.ucData as GCUCData_Test;

            data.OvenData = new OvenData();
            data.OvenData.BoxIsOpen = this.cboxOvenBoxIsOpen.Checked;
            data.OvenData.BoxTempSet = this.tbOvenBoxTempSet.Text;
            data.OvenData.ConfigBalanceTime = this.tbOvenConfigBalanceTime.Text;
            data.OvenData.ConfigMaxTemp = this.tbOvenConfigMaxTemp.Text;
            data.OvenData.CoolIsErrorTest = this.cboxOvenCoolIsErrorTest.Checked;
            data.OvenData.CoolIsFastStart = this.cboxOvenCoolIsFastStart.Checked;
            data.OvenData.CoolIsStart = this.cboxOvenCoolIsStart.Checked;
            data.OvenData.CoolIsTimeTest = this.cboxOvenCoolIsTimeTest.Checked;
            data.OvenData.CoolTemp = this.tbOvenCoolTemp.Text;
            data.OvenData.CoolTime = this.tbOvenCoolTime.Text;
            // A new list is created on every call, so calling this twice never duplicates rows.
            data.OvenData.Temps = new System.Collections.Generic.List<string[]>();
            // Rows.Count includes the blank entry row that the grid shows when users may add rows.
            // The IsNewRow test keeps that placeholder out of the list.
            for (int i = 0; i < this.dgvOvenTemps.Rows.Count; i++)
            {
                if (!this.dgvOvenTemps.Rows[i].IsNewRow)
                {
                    // string.Concat(object) returns an empty string for a null cell value, so an
                    // empty cell is stored as "" and not as null. For example, a row holding 1,
                    // 100, null, 5, null becomes {"1","100","","5",""}.
                    string sTempID = string.Concat(this.dgvOvenTemps.Rows[i].Cells[0].Value);
                    string sTempSet = string.Concat(this.dgvOvenTemps.Rows[i].Cells[1].Value);
                    string sTempTime = string.Concat(this.dgvOvenTemps.Rows[i].Cells[2].Value);
                    string sTempRate = string.Concat(this.dgvOvenTemps.Rows[i].Cells[3].Value);
                    string sTempMayHold = string.Concat(this.dgvOvenTemps.Rows[i].Cells[4].Value);
                    // Only the first five cells are read, so extra columns are dropped. The grid
                    // needs at least five columns, or Cells[4] throws ArgumentOutOfRangeException.
                    // ConvertToOvenPage adds these arrays back as rows in the same column order.
                    string[] temp = new string[] { sTempID, sTempSet, sTempTime, sTempRate, sTempMayHold };
                    data.OvenData.Temps.Add(temp);
                }
            }
        }

        /// <summary>
        /// Builds a new DetectorData from the detector widgets, storing checkbox states as bools
        /// and text boxes as raw strings. No value is parsed or range-checked here.
        /// </summary>
        private void ConvertToDetectorData()
        {
            GCUCData_Test data = this.ucData as GCUCData_Test;
            data.DetectorData = new DetectorData();
            data.DetectorData.Posi = this.cbDtcrPosi.Text;
            data.DetectorData.IsHeaterOpen = this.cboxDtcrIsHeaterOpen.Checked;
            data.DetectorData.IsH2Open = this.cboxDtcrIsH2Open.Checked;
            data.DetectorData.IsAirOpen = this.cboxDtcrIsAirOpen.Checked;
            data.DetectorData.IsBlowOpen = this.cboxDtcrIsBlowOpen.Checked;
            data.DetectorData.IsColBlowOpen = this.cboxDtcrIsColBlowOpen.Checked;
            data.DetectorData.HeaterSet = this.tbDtcrHeaterSet.Text;
            data.DetectorData.H2Set = this.tbDtcrH2Set.Text;
            data.DetectorData.AirSet = this.tbDtcrAirSet.Text;
            data.DetectorData.BlowSet = this.tbDtcrBlowSet.Text;
            data.DetectorData.ColBlowSet = this.tbDtcrColBlowSet.Text;
            data.DetectorData.HeaterMakupSet = this.tbDtcrHeaterMakupSet.Text;
            data.DetectorData.IsFire = this.cboxDtcrIsFire.Checked;
            data.DetectorData.IsNeg = this.cboxDtcrIsNeg.Checked;
            data.DetectorData.IsRuzu = this.cboxDtcrIsRuzu.Checked;
            data.DetectorData.IsElec = this.cboxDtcrIsElec.Checked;
            data.DetectorData.IsLamp = this.cboxDtcrIsLamp.Checked;
        }
        /// <summary>
        /// Fills a new SignalData from two parallel widget sets whose names end in 0 and 1, one per
        /// signal channel, and stores each channel's values independently.
        /// </summary>
        private void ConvertToSignalData()
        {
            GCUCData_Test data = this.ucData as GCUCData_Test;
            data.SignalData = new SignalData();
            data.SignalData.Source0 = this.cbSignalSource0.Text;
            data.SignalData.Freq0 = this.cbSignalFreq0.Text;
            data.SignalData.MinWidth0 = this.cbSignalMinWidth0.Text;
            data.SignalData.IsAutoSave0 = this.cboxSignalIsAutoSave0.Checked;
            data.SignalData.IsChangeToBase0 = this.cboxSignalIsChangeToBase0.Checked;
            // Stores 0 when the "all" radio is checked and 1 otherwise, so a state with neither
            // radio checked is also saved as 1. ConvertToSignalPage turns 0 and 1 back into the
            // matching radio.
            data.SignalData.AllPart0 = this.rbSignalAll0.Checked ? 0 : 1;
            data.SignalData.Deduct0 = this.cbSignalDeduct0.Text;

            data.SignalData.Source1 = this.cbSignalSource1.Text;
            data.SignalData.Freq1 = this.cbSignalFreq1.Text;
            data.SignalData.MinWidth1 = this.cbSignalMinWidth1.Text;
            data.SignalData.IsAutoSave1 = this.cboxSignalIsAutoSave1.Checked;
            data.SignalData.IsChangeToBase1 = this.cboxSignalIsChangeToBase1.Checked;
            data.SignalData.AllPart1 = this.rbSignalAll1.Checked ? 0 : 1;
            data.SignalData.Deduct1 = this.cbSignalDeduct1.Text;
        }
        /// <summary>
        /// Same grid-to-list conversion as the oven temperatures: the heater checkbox and setpoint,
        /// then five string cells per committed row of dgvAuxTemps.
        /// </summary>
        private void ConvertToAuxData()
        {
            GCUCData_Test data = this.ucData as GCUCData_Test;
            data.AuxData = new AuxData();
            data.AuxData.HeaterIsStart = this.cboxAuxHeaterIsStart.Checked;
            data.AuxData.HeaterSet = this.tbAuxHeaterSet.Text;
            data.AuxData.Temps = new System.Collections.Generic.List<string[]>();
            for (int i = 0; i < this.dgvAuxTemps.Rows.Count; i++)
            {
                if (!this.dgvAuxTemps.Rows[i].IsNewRow)
                {
                    string sTempID = string.Concat(this.dgvAuxTemps.Rows[i].Cells[0].Value);
                    string sTempSet = string.Concat(this.dgvAuxTemps.Rows[i].Cells[1].Value);
                    string sTempTime = string.Concat(this.dgvAuxTemps.Rows[i].Cells[2].Value);
                    string sTempRate = string.Concat(this.dgvAuxTemps.Rows[i].Cells[3].Value);
                    string sTempMayHold = string.Concat(this.dgvAuxTemps.Rows[i].Cells[4].Value);
                    string[] temp = new string[] { sTempID, sTempSet, sTempTime, sTempRate, sTempMayHold };
                    data.AuxData.Temps.Add(temp);
                }
            }
        }
        /// <summary>
        /// Run events are saved only as rows of dgvRunEvents. Rows blanked by the Clear buttons are
        /// still saved, each as five empty strings, while rows removed by Delete disappear.
        /// </summary>
        private void ConvertToRunData()
        {
            GCUCData_Test data = this.ucData as GCUCData_Test;
            data.RunData = new RunData();
            data.RunData.Events = new System.Collections.Generic.List<string[]>();
            for (int i = 0; i < this.dgvRunEvents.Rows.Count; i++)
            {
                if (!this.dgvRunEvents.Rows[i].IsNewRow)
                {
                    string colTime = string.Concat(this.dgvRunEvents.Rows[i].Cells[0].Value);
                    string colOK = string.Concat(this.dgvRunEvents.Rows[i].Cells[1].Value);
                    string col2 = string.Concat(this.dgvRunEvents.Rows[i].Cells[2].Value);
                    string col3 = string.Concat(this.dgvRunEvents.Rows[i].Cells[3].Value);
                    string col4 = string.Concat(this.dgvRunEvents.Rows[i].Cells[4].Value);
                    string[] row = new string[] { colTime, colOK, col2, col3, col4 };
                    data.RunData.Events.Add(row);
                }
            }
        }
        /// <summary>
        /// Stores radio groups as small integer codes and checkbox states as bools.
        /// </summary>
        private void ConvertToGCItemData()
        {
            GCUCData_Test data = this.ucData as GCUCData_Test;

            data.GCItemData = new GCItemData();
            // Reads the radios as a cascade: 0 if Unit0 is checked, else 1 if Unit1 is checked,
            // else 2. So 2 is saved both when Unit2 is checked and when no radio in the group is
            // checked.
            data.GCItemData.Unit = this.rbGCItemUnit0.Checked ? 0 : (this.rbGCItemUnit1.Checked ? 1 : 2);
            // Only the Y radio is read, so UseLock is false whenever Y is unchecked, including
            // when neither Y nor N is checked.
            data.GCItemData.UseLock = this.rbGCItemUseLockY.Checked;
            // Makeup0 and Makeup1 use the same 0/1/2 cascade as Unit, so each falls back to 2 when
            // nothing in its group is checked.
            data.GCItemData.Makeup0 = this.rbGCItemMakeup00.Checked ? 0 : (this.rbGCItemMakeup01.Checked ? 1 : 2);
            data.GCItemData.Makeup1 = this.rbGCItemMakeup10.Checked ? 0 : (this.rbGCItemMakeup11.Checked ? 1 : 2);
            data.GCItemData.LockKeyboard = this.cboxGCItemLockKeyboard.Checked;
            data.GCItemData.LockParams = this.cboxGCItemLockParams.Checked;
        }
        #endregion

        /// <summary>
        /// Shows InjData in the injector widgets. UseMode becomes one of three radios, volumes
        /// become combo selections, and the wash counts and solvents are copied as text.
        /// </summary>
        private void ConvertToInjPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            // Each radio is set by its own comparison, so UseMode 1 checks only rbtnInjUseMode1.
            // Any value outside 0–2 leaves all three unchecked.
            this.rbtnInjUseMode0.Checked = (data.InjData.UseMode == 0);
            this.rbtnInjUseMode1.Checked = (data.InjData.UseMode == 1);
            this.rbtnInjUseMode2.Checked = (data.InjData.UseMode == 2);
            this.cbInjVolumn0.SelectedItem = data.InjData.Volumn0;
            this.cbInjVolumn1.SelectedItem = data.InjData.Volumn1;
            this.tbInjWashAfterSolventA0.Text = data.InjData.WashAfterSolventA0;
            this.tbInjWashAfterSolventA1.Text = data.InjData.WashAfterSolventA1;
            this.tbInjWashAfterSolventB0.Text = data.InjData.WashAfterSolventB0;
            this.tbInjWashAfterSolventB1.Text = data.InjData.WashAfterSolventB1;
            this.tbInjWashBeforePushCount0.Text = data.InjData.WashBeforePushCount0;
            this.tbInjWashBeforePushCount1.Text = data.InjData.WashBeforePushCount1;
            this.tbInjWashBeforeSample0.Text = data.InjData.WashBeforeSample0;
            this.tbInjWashBeforeSample1.Text = data.InjData.WashBeforeSample1;
            this.tbInjWashBeforeSolventA0.Text = data.InjData.WashBeforeSolventA0;
            this.tbInjWashBeforeSolventA1.Text = data.InjData.WashBeforeSolventA1;
            this.tbInjWashBeforeSolventB0.Text = data.InjData.WashBeforeSolventB0;
            this.tbInjWashBeforeSolventB1.Text = data.InjData.WashBeforeSolventB1;
        }

        /// <summary>
        /// Shows ValveData in the valve widgets, copying eight open flags, the reset flag and the
        /// text settings.
        /// </summary>
        private void ConvertToValvePage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            // IsOpen is read at indices 0 through 7, so it must hold at least eight elements or an
            // IndexOutOfRangeException is thrown partway through filling the page.
            this.cbValveIsOpen0.Checked = data.ValveData.IsOpen[0];
            this.cbValveIsOpen1.Checked = data.ValveData.IsOpen[1];
            this.cbValveIsOpen2.Checked = data.ValveData.IsOpen[2];
            this.cbValveIsOpen3.Checked = data.ValveData.IsOpen[3];
            this.cbValveIsOpen4.Checked = data.ValveData.IsOpen[4];
            this.cbValveIsOpen5.Checked = data.ValveData.IsOpen[5];
            this.cbValveIsOpen6.Checked = data.ValveData.IsOpen[6];
            this.cbValveIsOpen7.Checked = data.ValveData.IsOpen[7];
            this.cbValveBackToInitStatus.Checked = data.ValveData.BackToInitStatus;
            this.tbValveDornedorBCD.Text = data.ValveData.DornedorBCD;
            this.cbValveDornedorIsBCDBack.Checked = data.ValveData.DornedorIsBCDBack;
            this.tbValveDornedorPosi.Text = data.ValveData.DornedorPosi;
            this.tbValveDornedorSwitchTime.Text = data.ValveData.DornedorSwitchTime;
            this.tbValveInjFillTime.Text = data.ValveData.InjFillTime;
            this.tbValveInjSamplePort.Text = data.ValveData.InjSamplePort;
            this.tbValveInjSampleTime.Text = data.ValveData.InjSampleTime;
            this.tbValveInjVolumn.Text = data.ValveData.InjVolumn;
            this.tbValveIntroduce.Text = data.ValveData.Introduce;
            this.cbValveNo.SelectedItem = data.ValveData.No;
        }

        /// <summary>
        /// Shows InjPortData, copying flags and text fields one by one, then rebuilding the
        /// temperature grid from Temps.
        /// </summary>
        private void ConvertToInjPortPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.tbInjPortGas.Text = data.InjPortData.Gas;
            this.tbInjPortMode.Text = data.InjPortData.Mode;
            this.cboxInjPortFlowIsOpen.Checked = data.InjPortData.FlowIsOpen;
            this.cboxInjPortHeaterIsOpen.Checked = data.InjPortData.HeaterIsOpen;
            this.cboxInjPortPressIsOpen.Checked = data.InjPortData.PressIsOpen;
            this.tbInjPortHeaterSet.Text = data.InjPortData.HeaterSet;
            this.tbInjPortPressSet.Text = data.InjPortData.PressSet;
            this.tbInjPortFlowSet.Text = data.InjPortData.FlowSet;
            this.tbInjPortPulsePress.Text = data.InjPortData.PulsePress;
            this.tbInjPortDurationTime.Text = data.InjPortData.DurationTime;
            this.tbInjPortBlowFlow.Text = data.InjPortData.BlowFlow;
            this.tbInjPortBlowTime.Text = data.InjPortData.BlowTime;
            this.cboxInjPortIsGasSave.Checked = data.InjPortData.IsGasSave;
            this.tbInjPortGasSave.Text = data.InjPortData.GasSave; ;
            this.tbInjPortGasSaveTime.Text = data.InjPortData.GasSaveTime;
            this.cboxInjPortPosi.Text = data.InjPortData.Posi;

            // Clearing first makes a repeated load replace the grid contents instead of appending
            // a second copy of every row.
            this.dgvInjPortTemps.Rows.Clear();
            for (int i = 0; i < data.InjPortData.Temps.Count; i++)
            {
                string[] temp = data.InjPortData.Temps[i];
                // A string[] binds directly to the params object[] parameter of Rows.Add, so each
                // array element fills the cell at the same column index.
                this.dgvInjPortTemps.Rows.Add(temp);
            }
        }

        /// <summary>
        /// Shows ColumnData and rebuilds the pressure grid from Presses, using the same
        /// clear-then-add pattern as the other grid pages.
        /// </summary>
        private void ConvertToColumnPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.tbColDetector.Text = data.ColumnData.Detector;
            this.tbColInjPort.Text = data.ColumnData.InjPort;
            this.tbColMode.Text = data.ColumnData.Mode;
            this.tbColPress.Text = data.ColumnData.Press;
            // No is shown through two radios. Values other than 0 or 1 leave both unchecked.
            this.rbColNo0.Checked = data.ColumnData.No == 0;
            this.rbColNo1.Checked = data.ColumnData.No == 1;
            this.tbColHeFlow.Text = data.ColumnData.HeFlowSet;
            this.tbColHePressSet.Text = data.ColumnData.HePressSet;
            this.tbColHeRate.Text = data.ColumnData.HeRateSet;

            this.dgvColPresses.Rows.Clear();
            for (int i = 0; i < data.ColumnData.Presses.Count; i++)
            {
                string[] temp = data.ColumnData.Presses[i];
                this.dgvColPresses.Rows.Add(temp);
            }
        }
        /// <summary>
        /// Reverses ConvertToOvenData. A save followed by a load gives back the same grid rows,
        /// except that cells that were null return as "".
        /// </summary>
        private void ConvertToOvenPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.cboxOvenBoxIsOpen.Checked = data.OvenData.BoxIsOpen;
            this.tbOvenBoxTempSet.Text = data.OvenData.BoxTempSet;
            this.tbOvenConfigBalanceTime.Text = data.OvenData.ConfigBalanceTime;
            this.tbOvenConfigMaxTemp.Text = data.OvenData.ConfigMaxTemp;
            this.cboxOvenCoolIsErrorTest.Checked = data.OvenData.CoolIsErrorTest;
            this.cboxOvenCoolIsFastStart.Checked = data.OvenData.CoolIsFastStart;
            this.cboxOvenCoolIsStart.Checked = data.OvenData.CoolIsStart;
            this.cboxOvenCoolIsTimeTest.Checked = data.OvenData.CoolIsTimeTest;
            this.tbOvenCoolTemp.Text = data.OvenData.CoolTemp;
            this.tbOvenCoolTime.Text = data.OvenData.CoolTime;

            // The grid is emptied before refilling so that only the rows in OvenData.Temps remain.
            // The new-row placeholder stays, because Clear does not remove it.
            this.dgvOvenTemps.Rows.Clear();
            for (int i = 0; i < data.OvenData.Temps.Count; i++)
            {
                string[] temp = data.OvenData.Temps[i];
                this.dgvOvenTemps.Rows.Add(temp);
            }
        }
        /// <summary>
        /// Writes both signal channels back to their widgets, the reverse of ConvertToSignalData.
        /// </summary>
        private void ConvertToSignalPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.cbSignalSource0.Text = data.SignalData.Source0;
            this.cbSignalFreq0.Text = data.SignalData.Freq0;
            this.cbSignalMinWidth0.Text = data.SignalData.MinWidth0;
            this.cboxSignalIsAutoSave0.Checked = data.SignalData.IsAutoSave0;
            this.cboxSignalIsChangeToBase0.Checked = data.SignalData.IsChangeToBase0;
            // The two radios are set from separate comparisons. AllPart0 of 0 checks "all" and 1
            // checks "part", and any other value leaves both unchecked.
            this.rbSignalAll0.Checked = data.SignalData.AllPart0 == 0;
            this.rbSignalPart0.Checked = data.SignalData.AllPart0 == 1;
            this.cbSignalDeduct0.Text = data.SignalData.Deduct0;

            this.cbSignalSource1.Text = data.SignalData.Source1;
            this.cbSignalFreq1.Text = data.SignalData.Freq1;
            this.cbSignalMinWidth1.Text = data.SignalData.MinWidth1;
            this.cboxSignalIsAutoSave1.Checked = data.SignalData.IsAutoSave1;
            this.cboxSignalIsChangeToBase1.Checked = data.SignalData.IsChangeToBase1;
            this.rbSignalAll1.Checked = data.SignalData.AllPart1 == 0;
            this.rbSignalPart1.Checked = data.SignalData.AllPart1 == 1;
            this.cbSignalDeduct1.Text = data.SignalData.Deduct1;
        }
        /// <summary>
        /// Copies every DetectorData field back to its widget. The fields and widgets match one to
        /// one with ConvertToDetectorData.
        /// </summary>
        private void ConvertToDetectorPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.cbDtcrPosi.Text = data.DetectorData.Posi;
            this.cboxDtcrIsHeaterOpen.Checked = data.DetectorData.IsHeaterOpen;
            this.cboxDtcrIsH2Open.Checked = data.DetectorData.IsH2Open;
            this.cboxDtcrIsAirOpen.Checked = data.DetectorData.IsAirOpen;
            this.cboxDtcrIsBlowOpen.Checked = data.DetectorData.IsBlowOpen;
            this.cboxDtcrIsColBlowOpen.Checked = data.DetectorData.IsColBlowOpen;
            this.tbDtcrHeaterSet.Text = data.DetectorData.HeaterSet;
            this.tbDtcrH2Set.Text = data.DetectorData.H2Set;
            this.tbDtcrAirSet.Text = data.DetectorData.AirSet;
            this.tbDtcrBlowSet.Text = data.DetectorData.BlowSet;
            this.tbDtcrColBlowSet.Text = data.DetectorData.ColBlowSet;
            this.tbDtcrHeaterMakupSet.Text = data.DetectorData.HeaterMakupSet;
            this.cboxDtcrIsFire.Checked = data.DetectorData.IsFire;
            this.cboxDtcrIsNeg.Checked = data.DetectorData.IsNeg;
            this.cboxDtcrIsRuzu.Checked = data.DetectorData.IsRuzu;
            this.cboxDtcrIsElec.Checked = data.DetectorData.IsElec;
            this.cboxDtcrIsLamp.Checked = data.DetectorData.IsLamp;
        }
        /// <summary>
        /// Restores the aux heater flag and setpoint, then rebuilds dgvAuxTemps from the saved
        /// arrays.
        /// </summary>
        private void ConvertToAuxPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.cboxAuxHeaterIsStart.Checked = data.AuxData.HeaterIsStart;
            this.tbAuxHeaterSet.Text = data.AuxData.HeaterSet;
            this.dgvAuxTemps.Rows.Clear();
            for (int i = 0; i < data.AuxData.Temps.Count; i++)
            {
                string[] temp = data.AuxData.Temps[i];
                this.dgvAuxTemps.Rows.Add(temp);
            }
        }
        /// <summary>
        /// Rebuilds the run-event grid from RunData.Events. The grid is cleared first, so rows
        /// edited since the last save are lost.
        /// </summary>
        private void ConvertToRunPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.dgvRunEvents.Rows.Clear();
            for (int i = 0; i < data.RunData.Events.Count; i++)
            {
                string[] temp = data.RunData.Events[i];
                this.dgvRunEvents.Rows.Add(temp);
            }
        }
        /// <summary>
        /// Turns the integer codes back into radio states. Unlike the cascade used on saving, each
        /// code 0–2 checks exactly one radio, and a code outside that range checks none.
        /// </summary>
        private void ConvertToGCItemPage()
        {
            GCUCData_Test data = (this.ucData as GCUCData_Test);
            this.rbGCItemUnit0.Checked = data.GCItemData.Unit == 0;
            this.rbGCItemUnit1.Checked = data.GCItemData.Unit == 1;
            this.rbGCItemUnit2.Checked = data.GCItemData.Unit == 2;
            // Y and N are set as complements, so exactly one of them is checked after loading,
            // whatever UseLock holds.
            this.rbGCItemUseLockY.Checked = data.GCItemData.UseLock;
            this.rbGCItemUseLockN.Checked = !data.GCItemData.UseLock;
            this.rbGCItemMakeup00.Checked = data.GCItemData.Makeup0 == 0;
            this.rbGCItemMakeup01.Checked = data.GCItemData.Makeup0 == 1;
            this.rbGCItemMakeup02.Checked = data.GCItemData.Makeup0 == 2;
            this.rbGCItemMakeup10.Checked = data.GCItemData.Makeup1 == 0;
            this.rbGCItemMakeup11.Checked = data.GCItemData.Makeup1 == 1;
            this.rbGCItemMakeup12.Checked = data.GCItemData.Makeup1 == 2;
            this.cboxGCItemLockKeyboard.Checked = data.GCItemData.LockKeyboard;
            this.cboxGCItemLockParams.Checked = data.GCItemData.LockParams;
        }

        #region 事件
        /// <summary>
        /// Inserts one blank row at the index of SelectedRows[0], pushing that row and everything
        /// below it down by one. Nothing happens when no row is selected.
        /// </summary>
        private void btnRunEventInsert_Click(object sender, System.EventArgs e)
        {
            if (this.dgvRunEvents.SelectedRows.Count > 0)
            {
                // The second argument of Insert is a row count, not a value. For example, with
                // SelectedRows[0] at index 3, the new empty row becomes index 3 and the old row 3
                // moves to index 4.
                this.dgvRunEvents.Rows.Insert(this.dgvRunEvents.SelectedRows[0].Index, 1);
            }
        }

        /// <summary>
        /// Removes every selected committed row from the grid. RunData itself changes only when
        /// ConvertToRunData runs.
        /// </summary>
        private void btnRunEventDelete_Click(object sender, System.EventArgs e)
        {
            if (this.dgvRunEvents.SelectedRows.Count > 0)
            {
                
                foreach (DataGridViewRow curRow in this.dgvRunEvents.SelectedRows)
                {
                    // The uncommitted new-row placeholder cannot be removed, and trying to would
                    // throw InvalidOperationException, so it is skipped.
                    if (!curRow.IsNewRow)
                    {
                        this.dgvRunEvents.Rows.Remove(curRow);
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the cells of every selected committed row but keeps the rows, so they are still
        /// saved as rows of empty strings.
        /// </summary>
        private void btnRunEventClear_Click(object sender, System.EventArgs e)
        {
            if (this.dgvRunEvents.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in this.dgvRunEvents.SelectedRows)
                {
                    if (!row.IsNewRow)
                    {
                        // Every cell of the row is overwritten, however many columns the grid has,
                        // not only the five that ConvertToRunData reads.
                        for (int i = 0; i < row.Cells.Count; i++)
                            row.Cells[i].Value = "";
                    }
                }
            }
        }
        /// <summary>
        /// Blanks every committed row from the row at SelectedRows[0] down to the end of the grid,
        /// including that starting row.
        /// </summary>
        private void btnRunEventClearBelow_Click(object sender, System.EventArgs e)
        {
            if (this.dgvRunEvents.SelectedRows.Count > 0)
            {
                int iStartRow = this.dgvRunEvents.SelectedRows[0].Index;
                // Worked example: with six rows where index 5 is the new-row placeholder and the
                // selection starting at index 2, rows 2, 3 and 4 are cleared and row 5 is skipped.
                // Rows above the start are left alone.
                for (int iRow = iStartRow; iRow < this.dgvRunEvents.Rows.Count; iRow++)
                {
                    DataGridViewRow row = this.dgvRunEvents.Rows[iRow];
                    if (!row.IsNewRow)
                    {
                        for (int i = 0; i < row.Cells.Count; i++)
                            row.Cells[i].Value = "";
                    }
                }
            }
        }
        #endregion
    }
    #region designer
    public partial class GCUC_Test
    {
        /// <summary>
        /// Follows the designer Dispose pattern. The components container is disposed only when
        /// disposing is true, that is, on an explicit Dispose and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base class is disposed whether or not components is null or disposing is true,
            // so its own cleanup always runs.
            base.Dispose(disposing);
        }
    }
    #endregion
}
