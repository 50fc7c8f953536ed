/*
 * Edits the settings of an instrument with an oven temperature program, two inlets, two carriers,
 * two detectors, timed events with six valves and a data-rate channel, keeping them in one
 * settings object in ucData. ConvertToPage and the private ConvertTo*Page methods copy that object
 * into the tab controls, while ConvertToData and the ConvertTo*Data methods build fresh section
 * objects from the controls and store them back. Every instrument call goes through Ctrls[0] cast
 * to the instrument interface: Sample and the Set buttons send settings to it, and the View button
 * asks it to read back and reply through OnGCView, which reuses the page methods with invoke set
 * so control changes go through Invoke. The inlet, carrier and detector pages follow the types the
 * instrument interface reports rather than the stored data, swapping in default data and panels
 * when they differ. Grid and number-box handlers check entries, mostly through the same interface,
 * and cancel the focus change on bad input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TalmeTec.Data;
using SzIDataService.Data;
using SzIDataService.Service;
using CyroDor;
using SelbeRo.CtrlUC;
using SelbeRo.UserCtrls;
using SzUtil;

namespace TalmeTec.Win
{
    public partial class GCUC_Clarus : MyBaseUC
    {
        /// <summary>
        /// Shared by every instance. Catch blocks write message and stack trace at Error in the
        /// run-stage methods, the read-back callback, the grid menu and the validation handlers,
        /// and at Debug in the Set, View, event-list and row-added handlers.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Editor for carrier A. ConvertToCarrierPage loads it and ConvertToCarrierData reads it
        /// through this field rather than through tpCarrA, and CurrentEnabled toggles it directly.
        /// </summary>
        private CarrierUC carrAUC;
        /// <summary>
        /// Editor for carrier B, used the same way as carrAUC but with tpCarrB and the CarrierB
        /// member of the carrier data.
        /// </summary>
        private CarrierUC carrBUC;

        /// <summary>
        /// Builds the designer controls, the settings object and the two carrier editors, then sets
        /// every visible caption through Lang.PS; the constructor loads no settings into the
        /// controls.
        /// </summary>
        public GCUC_Clarus(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
            : base(id, ctrlsForm, ctrlService)
        {
            // Must come first, because every control field used below, such as tpCarrA and the
            // labels, is created by the designer code.
            InitializeComponent();

            #region Lang
            // ucName is the source name on the message-log entries written by PreAnaly and Analy.
            ucName = Lang.PS("气相");
            // The settings object is created once here and every page conversion reads or writes
            // it.
            ucData = new GCUCData_Clarus(ctrlService, Name);

            // The carrier controls replace the designer contents of the two tab pages; they are
            // kept in fields because the carrier tabs are removed and re-added later.
            carrAUC = new CarrierUC(Ctrls);
            carrAUC.Location = tpCarrA.Location;
            carrAUC.Dock = DockStyle.Fill;
            tpCarrA.Controls.Clear();
            tpCarrA.Controls.Add(carrAUC);

            carrBUC = new CarrierUC(Ctrls);
            carrBUC.Location = tpCarrB.Location;
            carrBUC.Dock = DockStyle.Fill;
            tpCarrB.Controls.Clear();
            tpCarrB.Controls.Add(carrBUC);

            #region
            // These captions are set in code after the designer has run, so they replace the
            // designer text.
            tpOven.Text = Lang.PS("柱箱");
            tpInlets.Text = Lang.PS("进样口");
            tpCarrier.Text = Lang.PS("载气");
            tpDetectors.Text = Lang.PS("检测器");
            tpEvent.Text = Lang.PS("仪器时间事件");
            tpChannel.Text = Lang.PS("通道");

            gbOvenCryo.Text = Lang.PS("降温");
            gbOvenOven.Text = Lang.PS("柱箱");
            lbOvenCoolant.Text = Lang.PS("降温");
            // Unit suffixes are appended after the Lang.PS text, so only the word part goes
            // through it; the other captions with units below follow the same pattern.
            lbOvenCutInTemp.Text = Lang.PS("介入温度") + "[℃]";
            cbOvenTimeout.Text = Lang.PS("时间延迟") + "[min]";
            lbOvenEquilTime.Text = Lang.PS("平衡时间") + "[min]";
            lbOvenMaxTemp.Text = Lang.PS("最高温度") + "[℃]";
            clmOvenRampHold.HeaderText = Lang.PS("保持") + "[min]";
            clmOvenRampRate.HeaderText = Lang.PS("速率") + "[℃/min]";
            clmOvenRampTemp.HeaderText = Lang.PS("温度") + "[℃]";

            // Both carrier tabs share one Lang.PS key and differ only by the letter appended to
            // it.
            tpCarrA.Text = Lang.PS("载气") + " A";
            tpCarrB.Text = Lang.PS("载气") + " B";

            gbChannelRate.Text = Lang.PS("采样速率");
            rbChannelByPeak.Text = Lang.PS("基线峰宽") + "[W]";
            rbChannelBySample.Text = Lang.PS("采样速率") + "[Hz]";

            gbEventDefinedEvent.Text = Lang.PS("已定义事件");
            gbEventValves.Text = Lang.PS("阀门");
            lbEventEvent.Text = Lang.PS("事件");
            lbEventTime.Text = Lang.PS("时间") + "[min]";
            lbEventValue.Text = Lang.PS("值");
            btnEventAdd.Text = Lang.PS("添加");
            btnEventDelete.Text = Lang.PS("删除");
            btnEventReplace.Text = Lang.PS("替换");
            btnEventClearList.Text = Lang.PS("清空列表");
            clmEventNo.HeaderText = Lang.PS("序号");
            clmEventEvent.HeaderText = Lang.PS("事件");
            clmEventTime.HeaderText = Lang.PS("时间");
            clmEventValue.HeaderText = Lang.PS("值");
            lbEventInitialSetting.Text = Lang.PS("初始设置");

            cbEventValue.Text = Lang.PS("开");
            // All six valve boxes share one caption; the valve names themselves go to the
            // lbEventValve labels when ConvertToEventPage runs.
            cbEventValve1.Text = cbEventValve2.Text = cbEventValve3.Text = cbEventValve4.Text = cbEventValve5.Text = cbEventValve6.Text = Lang.PS("开");

            // btnView and btnSet act only on the selected tab of tabControl1, while btnSetAll
            // sends every section at once.
            btnView.Text = Lang.PS("查看");
            btnSet.Text = Lang.PS("设置");
            btnSetAll.Text = Lang.PS("设置全部");
            #endregion

            #endregion
        }

        /// <summary>
        /// Called at both the start and the stop of a run. The full settings are sent only when
        /// start is true, and StartStopGC is called in both cases.
        /// </summary>
        public override void Sample(bool start)
        {
            try
            {
                // The base step runs first, so if it throws, nothing reaches the instrument and
                // the catch below logs and re-throws.
                base.Sample(start);
                if (start)
                {
                    // On start, all page values are gathered and sent to the instrument before the
                    // run is started; on stop only StartStopGC is called.
                    ConvertToData();
                    // The cast relies on ucData still being the settings object made in the
                    // constructor.
                    GCUCData_Clarus gcucData = this.ucData as GCUCData_Clarus;
                    (Ctrls[0] as IUCGC_Clarus).SetAllGC(ctrlsForm.InsManage, gcucData);
                }

                (Ctrls[0] as IUCGC_Clarus).StartStopGC(ctrlsForm.InsManage, start);
            }
            catch (Exception ex)
            {
                // These log lines are the only place where the original stack trace is kept.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // The error is re-thrown with its message only, so the caller sees the failure but
                // not the original exception type or stack.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs before each analysis. After the base step it calls RunGC, without sending or
        /// reading any page values.
        /// </summary>
        public override void PreAnaly()
        {
            try
            {
                base.PreAnaly();
                (Ctrls[0] as IUCGC_Clarus).RunGC(ctrlsForm.InsManage);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                // Errors before analysis are logged and posted to the message log instead of
                // thrown, so the sequence keeps going.
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        /// <summary>
        /// Adds only error handling to the base step; a failure becomes an ERROR entry in the
        /// message log under ucName, as in PreAnaly.
        /// </summary>
        public override void Analy(bool start)
        {
            try
            {
                base.Analy(start);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                ctrlsForm.InsManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.ERROR, ucName, ex.Message));
            }
        }

        /// <summary>
        /// Each section is replaced by a new object built from the controls, so values are not
        /// merged with earlier ones. A section whose panel or tab is absent ends up with that
        /// member null.
        /// </summary>
        public override void ConvertToData()
        {
            GCUCData_Clarus gcucData = this.ucData as GCUCData_Clarus;
            gcucData.OvenData = ConvertToOvenData();
            gcucData.InletData = ConvertToInletData();
            gcucData.CarrierData = ConvertToCarrierData();
            gcucData.DetectorData = ConvertToDetectorData();
            gcucData.EventData = ConvertToEventData();
            gcucData.ChannelData = ConvertToChannelData();
        }

        /// <summary>
        /// Turns editing of every settings group on or off together; btnView, btnSet and btnSetAll
        /// are not touched here.
        /// </summary>
        public override void CurrentEnabled(bool canUse)
        {
            // The first group's Enabled state stands for all groups; if it already matches, the
            // call does nothing.
            if (gbOvenCryo.Enabled == canUse)
                return;

            gbOvenCryo.Enabled = gbOvenOven.Enabled = dgvOvenRamp.Enabled = canUse;

            gbInletsInjA.Enabled = gbInletsInjB.Enabled = canUse;

            // The carrier editors are toggled rather than their tab pages, whose Enabled follows
            // IsPPCInstalled in ConvertToCarrierPage; a carrier is editable only when both are
            // enabled.
            carrAUC.Enabled = carrBUC.Enabled = canUse;

            gbDetA.Enabled = gbDetB.Enabled = canUse;

            gbEventDefinedEvent.Enabled = gbEventValves.Enabled = canUse;

            gbChannelRate.Enabled = canUse;
        }
        #region Convert To Page
        /// <summary>
        /// Loads the stored settings into all tabs on the calling thread. The inlet, carrier and
        /// detector steps may replace members of the stored data with defaults, so loading the page
        /// can change ucData.
        /// </summary>
        protected override void ConvertToPage()
        {
            GCUCData_Clarus gcucData = this.ucData as GCUCData_Clarus;
            OvenData ovenData = gcucData.OvenData;
            InletData inletData = gcucData.InletData;
            CarrierData carrierData = gcucData.CarrierData;
            DetectorData detData = gcucData.DetectorData;
            EventData eventData = gcucData.EventData;
            ChannelData channelData = gcucData.ChannelData;

            // The stored oven section must be of the subtype that ConvertToOvenData builds,
            // because otherwise the as-cast passes null.
            ConvertToOvenPage(ovenData as OvenData_Clarus, false);

            ConvertToInletPage(inletData, false);

            // The carrier step reads the inlet types from the instrument interface again, so it
            // does not depend on the inlet step running before it.
            ConvertToCarrierPage(carrierData, false);

            ConvertToDetectorPage(detData, false);

            ConvertToEventPage(eventData, false);

            ConvertToChannelPage(channelData, false);
        }
        #endregion

        #region Convert To Page
        /// <summary>
        /// Both branches do the same steps in the same order. The invoke branch wraps each
        /// control's update in its own Invoke call, and Control.Invoke waits for the UI thread, so
        /// the steps still run in sequence.
        /// </summary>
        private void ConvertToOvenPage(OvenData_Clarus data, bool invoke)
        {
            if (invoke)
            {
                // With invoke set, the call comes from the instrument's view callback off the UI
                // thread, so every control change is marshalled through Invoke.
                cbOvenCoolant.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    // The list is cleared before refilling so that a repeated load does not add
                    // the coolant names twice. It is filled before SelectedIndex is set so that
                    // the index has entries to point at.
                    cbOvenCoolant.Items.Clear();
                    for (int i = 0; i < data.CryoCoolants.Length; i++)
                        cbOvenCoolant.Items.Add(data.CryoCoolants[i]);
                    // CryoCoolant is an index into CryoCoolants; a value outside that list's range
                    // makes SelectedIndex throw.
                    cbOvenCoolant.SelectedIndex = data.CryoCoolant;
                }));
                nudOvenCutInTemp.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    // Values pass through their string form into decimal; a value outside the
                    // NumericUpDown range, 0 to 999 here, throws.
                    nudOvenCutInTemp.Value = decimal.Parse("" + data.CryoCutInTemp);
                }));

                // cbOvenTimeout_CheckedChanged keeps nudOvenTimeout enabled only while this box is
                // checked.
                cbOvenTimeout.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    cbOvenTimeout.Checked = data.IsCryoTimeout;
                }));
                // The timeout value is loaded only when the timeout is on; otherwise the control
                // keeps its previous number.
                if (data.IsCryoTimeout)
                    nudOvenTimeout.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                    {
                        nudOvenTimeout.Value = decimal.Parse("" + data.CryoTimeout);
                    }));

                nudOvenMaxTemp.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    nudOvenMaxTemp.Value = decimal.Parse("" + data.MaxTemp);
                }));

                nudOvenEquilTime.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    nudOvenEquilTime.Value = decimal.Parse("" + data.EquilTime);
                }));

                // The ramp grid is rebuilt from ProgList. The number column gets 1-based text, so
                // three steps read "1", "2" and "3", and Rate, Temp and Hold each go into their
                // own column.
                dgvOvenRamp.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    dgvOvenRamp.Rows.Clear();
                    List<ProgTemp> templs = data.ProgList;
                    for (int i = 0; i < templs.Count; i++)
                    {
                        int k = dgvOvenRamp.Rows.Add();
                        dgvOvenRamp.Rows[k].Cells[clmOvenRampNo.Index].Value = "" + (i + 1);
                        dgvOvenRamp.Rows[k].Cells[clmOvenRampRate.Index].Value = templs[i].Rate;
                        dgvOvenRamp.Rows[k].Cells[clmOvenRampTemp.Index].Value = templs[i].Temp;
                        dgvOvenRamp.Rows[k].Cells[clmOvenRampHold.Index].Value = templs[i].Hold;
                    }
                }));
            }
            else
            {
                // Does the same steps as the invoke branch, but directly on the calling thread,
                // which must be the thread that owns the controls.
                cbOvenCoolant.Items.Clear();
                for (int i = 0; i < data.CryoCoolants.Length; i++)
                    cbOvenCoolant.Items.Add(data.CryoCoolants[i]);
                cbOvenCoolant.SelectedIndex = data.CryoCoolant;

                nudOvenCutInTemp.Value = decimal.Parse("" + data.CryoCutInTemp);

                cbOvenTimeout.Checked = data.IsCryoTimeout;
                if (data.IsCryoTimeout)
                    nudOvenTimeout.Value = decimal.Parse("" + data.CryoTimeout);

                nudOvenMaxTemp.Value = decimal.Parse("" + data.MaxTemp);

                nudOvenEquilTime.Value = decimal.Parse("" + data.EquilTime);

                // Rows.Clear keeps the grid's new-row template, so the added rows come before it,
                // and UpdateDgvRowNo and the converters skip it by IsNewRow.
                dgvOvenRamp.Rows.Clear();
                List<ProgTemp> templs = data.ProgList;
                for (int i = 0; i < templs.Count; i++)
                {
                    int k = dgvOvenRamp.Rows.Add();
                    dgvOvenRamp.Rows[k].Cells[clmOvenRampNo.Index].Value = "" + (i + 1);
                    dgvOvenRamp.Rows[k].Cells[clmOvenRampRate.Index].Value = templs[i].Rate;
                    dgvOvenRamp.Rows[k].Cells[clmOvenRampTemp.Index].Value = templs[i].Temp;
                    dgvOvenRamp.Rows[k].Cells[clmOvenRampHold.Index].Value = templs[i].Hold;
                }
            }
        }

        /// <summary>
        /// Shows each inlet with the panel and data that match the type the instrument interface
        /// reports. The caption is set even when the type is null; concatenating null adds nothing,
        /// so the A caption then ends in "A ".
        /// </summary>
        private void ConvertToInletPage(InletData data, bool invoke)
        {
            // Both types are read once, before any Invoke, so the delegates below use the same
            // strings as the checks.
            string typeAStr = (Ctrls[0] as IUCGC_Clarus).InletAType;
            string typeBStr = (Ctrls[0] as IUCGC_Clarus).InletBType;
            if (invoke)
            {
                gbInletsInjA.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    gbInletsInjA.Text = Lang.PS("进样口") + "A " + typeAStr;
                }));
                gbInletsInjB.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    gbInletsInjB.Text = Lang.PS("进样口") + "B " + typeBStr;
                }));
            }
            else
            {
                gbInletsInjA.Text = Lang.PS("进样口") + "A " + typeAStr;
                gbInletsInjB.Text = Lang.PS("进样口") + "B " + typeBStr;
            }

            // A null type leaves the panel and data untouched; an unknown type string yields null
            // data and no panel.
            if (typeAStr != null)
            {
                #region Inlet A
                // An inlet record is replaced by a fresh default when the installed type differs,
                // so settings of a different inlet type are never shown or sent.
                if (data.InletA == null || data.InletA.TypeStr != typeAStr)
                {
                    // Example: stored data for a CAP inlet while the instrument reports PSSI gives
                    // a new InletPSSData filled by Default, and the CAP values are dropped from
                    // this data object.
                    data.InletA = NewInletBaseDataByType(typeAStr);
                    if (data.InletA != null)
                        data.InletA.Default();
                }

                // When the type has no data class, InletA stays null and the panel is left as it
                // was, so ConvertToInletData reads whatever InletUC the panel already holds.
                if (data.InletA != null)
                {
                    InletUC p = null;
                    // An existing InletUC in the panel is reused whatever inlet type it last
                    // displayed.
                    if (plInletA.Controls.Count > 0 && plInletA.Controls[0] is InletUC)
                        p = plInletA.Controls[0] as InletUC;
                    else
                    {
                        p = new InletUC(Ctrls);
                        p.Location = plInletA.Location;
                        p.Dock = DockStyle.Fill;
                        // Clearing first leaves the new control at Controls[0], the slot
                        // ConvertToInletData reads.
                        if (invoke)
                            plInletA.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                            {
                                plInletA.Controls.Clear();
                                plInletA.Controls.Add(p);
                            }));
                        else
                        {
                            plInletA.Controls.Clear();
                            plInletA.Controls.Add(p);
                        }
                    }
                    // The invoke flag is passed on, so the panel's own update follows the same
                    // threading choice as this page.
                    p.ConvertToPage(data.InletA, invoke);
                }
                #endregion
            }

            // Inlet B repeats the inlet A steps with plInletB and the InletB member;
            // ConvertToInletData later passes "B" for it.
            if (typeBStr != null)
            {
                #region Inlet B
                if (data.InletB == null || data.InletB.TypeStr != typeBStr)
                {
                    data.InletB = NewInletBaseDataByType(typeBStr);
                    if (data.InletB != null)
                        data.InletB.Default();
                }

                if (data.InletB != null)
                {
                    InletUC p = null;
                    if (plInletB.Controls.Count > 0 && plInletB.Controls[0] is InletUC)
                        p= plInletB.Controls[0] as InletUC;
                    else
                    {
                        p = new InletUC(Ctrls);
                        p.Location = plInletB.Location;
                        p.Dock = DockStyle.Fill;
                        if (invoke)
                            plInletB.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                            {
                                plInletB.Controls.Clear();
                                plInletB.Controls.Add(p);
                            }));
                        else
                        {
                            plInletB.Controls.Clear();
                            plInletB.Controls.Add(p);
                        }
                    }
                    p.ConvertToPage(data.InletB, invoke);
                }
                #endregion
            }
        }

        /// <summary>
        /// Decides which carrier tabs exist from the two inlet types, then loads carrier data only
        /// into the tabs that are present; the CarrierData members of hidden tabs are left as they
        /// are.
        /// </summary>
        private void ConvertToCarrierPage(CarrierData data, bool invoke)
        {
            string typeAStr = (Ctrls[0] as IUCGC_Clarus).InletAType;
            string typeBStr = (Ctrls[0] as IUCGC_Clarus).InletBType;

            // Carrier tabs are rebuilt on each load: a tab is shown only when its matching inlet
            // type is neither null nor "NONE".
            if (invoke)
                tabControl2.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    // Clearing and then re-adding keeps the A tab before the B tab, whatever was
                    // shown before.
                    tabControl2.TabPages.Clear();
                }));
            else
                tabControl2.TabPages.Clear();
            // Example: inlet A "CAP" and inlet B "NONE" adds only tpCarrA, so only CarrierA is
            // loaded here, and ConvertToCarrierData later leaves CarrierB null.
            if (typeAStr != null && typeAStr != "NONE")
                if (invoke)
                    tabControl2.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                    {
                        tabControl2.TabPages.Add(tpCarrA);
                    }));
                else
                    tabControl2.TabPages.Add(tpCarrA);

            if (typeBStr != null && typeBStr != "NONE")
                if (invoke)
                    tabControl2.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                    {
                        tabControl2.TabPages.Add(tpCarrB);
                    }));
                else
                    tabControl2.TabPages.Add(tpCarrB);

            // Carrier data is filled with defaults when missing, and each tab is editable only if
            // PPC is installed.
            if (tabControl2.TabPages.Contains(tpCarrA))
            {
                // The TabPages check above sees the tab just added in both paths, because Invoke
                // waits for the UI thread to finish the add.
                if (data.CarrierA == null)
                {
                    data.CarrierA = new CarrierSetData();
                    data.CarrierA.Default();
                }

                // carrAUC survives tab removal, so while its tab is hidden it keeps the last
                // values it showed until the next load.
                carrAUC.ConvertToPage(data.CarrierA, invoke);
                // A disabled tab page also disables carrAUC inside it, even when CurrentEnabled
                // has enabled the editor.
                tpCarrA.Enabled = (Ctrls[0] as IUCGC_Clarus).IsPPCInstalled;
            }
            if (tabControl2.TabPages.Contains(tpCarrB))
            {
                if (data.CarrierB == null)
                {
                    data.CarrierB = new CarrierSetData();
                    data.CarrierB.Default();
                }

                carrBUC.ConvertToPage(data.CarrierB, invoke);
                tpCarrB.Enabled = (Ctrls[0] as IUCGC_Clarus).IsPPCInstalled;
            }
        }

        /// <summary>
        /// Shows each detector with the data and panel that match the type the instrument interface
        /// reports. Unlike the inlets, a panel is reused only when it was built for the same type.
        /// </summary>
        private void ConvertToDetectorPage(DetectorData data, bool invoke)
        {
            string typeAStr = (Ctrls[0] as IUCGC_Clarus).DetectorAType;
            string typeBStr = (Ctrls[0] as IUCGC_Clarus).DetectorBType;
            if (invoke)
            {
                gbDetA.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    gbDetA.Text = Lang.PS("检测器") + "A " + typeAStr;
                }));
                gbDetB.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    gbDetB.Text = Lang.PS("检测器") + "B " + typeBStr;
                }));
            }
            else
            {
                gbDetA.Text = Lang.PS("检测器") + "A " + typeAStr;
                gbDetB.Text = Lang.PS("检测器") + "B " + typeBStr;
            }

            if (typeAStr != null)
            {
                #region Detector A
                // Example: stored FID data while the instrument reports ECD gives new
                // DetectorECDData filled by Default. Since the panel's DetType is FID, a new ECD
                // control replaces the panel below.
                if (data.DetectorA == null || data.DetectorA.TypeStr != typeAStr)
                {
                    data.DetectorA = NewDetectorBaseDataByType(typeAStr);
                    if (data.DetectorA != null)
                        data.DetectorA.Default();
                }

                if (data.DetectorA != null)
                {
                    DetectorUC p = null;
                    // A detector panel is reused only when its DetType equals the installed type;
                    // otherwise a new one is made for that type.
                    if (plDetectorA.Controls.Count > 0 && plDetectorA.Controls[0] is DetectorUC && (plDetectorA.Controls[0] as DetectorUC).DetType == typeAStr)
                        p = plDetectorA.Controls[0] as DetectorUC;
                    else
                    {
                        // NewDetectorUCByType returns null for types other than FID, ECD and FPD,
                        // and the next line then fails.
                        p = NewDetectorUCByType(typeAStr);
                        p.Location = plDetectorA.Location;
                        p.Dock = DockStyle.Fill;
                        // The old panel is removed before the new detector control is added, so
                        // ConvertToDetectorData reads the new one at Controls[0].
                        if (invoke)
                            plDetectorA.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                            {
                                plDetectorA.Controls.Clear();
                                plDetectorA.Controls.Add(p);
                            }));
                        else
                        {
                            plDetectorA.Controls.Clear();
                            plDetectorA.Controls.Add(p);
                        }
                    }
                    // Loads the data into the reused or new control and passes the invoke flag on.
                    p.ConvertToPage(data.DetectorA, invoke);
                }
                #endregion
            }

            // Detector B repeats the detector A steps with plDetectorB and the DetectorB member.
            if (typeBStr != null)
            {
                #region Detector B
                if (data.DetectorB == null || data.DetectorB.TypeStr != typeBStr)
                {
                    data.DetectorB = NewDetectorBaseDataByType(typeBStr);
                    if (data.DetectorB != null)
                        data.DetectorB.Default();
                }

                if (data.DetectorB != null)
                {
                    DetectorUC p = null;
                    if (plDetectorB.Controls.Count > 0 && plDetectorB.Controls[0] is DetectorUC && (plDetectorB.Controls[0] as DetectorUC).DetType == typeBStr)
                        p = plDetectorB.Controls[0] as DetectorUC;
                    else
                    {
                        p = NewDetectorUCByType(typeBStr);
                        p.Location = plDetectorB.Location;
                        p.Dock = DockStyle.Fill;
                        if (invoke)
                            plDetectorB.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                            {
                                plDetectorB.Controls.Clear();
                                plDetectorB.Controls.Add(p);
                            }));
                        else
                        {
                            plDetectorB.Controls.Clear();
                            plDetectorB.Controls.Add(p);
                        }
                    }
                    p.ConvertToPage(data.DetectorB, invoke);
                }
                #endregion
            }
        }

        /// <summary>
        /// Fills the six valve slots from the instrument's valve names and the stored on states. It
        /// then resets the entry fields to EventItem defaults and rebuilds the event list from the
        /// data.
        /// </summary>
        private void ConvertToEventPage(EventData data, bool invoke)
        {
            // Index i in both arrays is valve slot i + 1, matching the index of the stored and
            // reported valve arrays.
            Label[] lbValves = new Label[] { lbEventValve1, lbEventValve2, lbEventValve3, lbEventValve4, lbEventValve5, lbEventValve6 };
            CheckBox[] cbValves = new CheckBox[] { cbEventValve1, cbEventValve2, cbEventValve3, cbEventValve4, cbEventValve5, cbEventValve6 };
            // This may be null or of any length; in either case each slot falls back to "NONE"
            // below.
            string[] valveStrs = (Ctrls[0] as IUCGC_Clarus).EventValves;
            // data.Valves must not be null, because its Length is read below.
            EventValve[] valves = data.Valves;
            // Valves are shown only when the data holds exactly 6 entries, one for each label and
            // check box pair.
            EventHandler showValves = delegate(Object o, EventArgs a)
            {
            if (valves.Length == 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    // Example: with valveStrs null, every label reads "NONE", every box is cleared
                    // and every slot is disabled.
                    lbValves[i].Text = (valveStrs != null && valveStrs.Length == 6 && valveStrs[i] != null) ? valveStrs[i] : "NONE";

                    // A stored On state is kept only when the stored valve name matches the
                    // instrument's name for that slot; a mismatch or missing value clears the box.
                    if (valves[i] != null && valveStrs != null && valveStrs.Length == 6 && valveStrs[i] == valves[i].Valve)
                        cbValves[i].Checked = (valves[i] != null && valves[i].On.HasValue && valves[i].On.Value) ? true : false;
                    else
                        cbValves[i].Checked = false;

                    // A slot labelled "NONE" is disabled, and ConvertToEventData stores null for
                    // it.
                    lbValves[i].Enabled = cbValves[i].Enabled = (lbValves[i].Text != "NONE");
                }
            }
            };
            // Writing the valve code as an EventHandler lets the same delegate run through Invoke
            // or be called directly.
            if (invoke)
                gbEventValves.Invoke(showValves);
            else
                showValves(this, EventArgs.Empty);

            if (invoke)
            {
                // The entry fields are reset to EventItem defaults rather than loaded from data;
                // only the event list and event names come from the data.
                EventItem eventItem = new EventItem();
                // A fresh default item is used, so any values typed into the entry fields before
                // this load are overwritten.
                eventItem.Default();
                cbEventEvent.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    cbEventEvent.Items.Clear();
                    cbEventEvent.Items.AddRange(data.EventNames);
                    // SelectedIndex 0 needs at least one event name, because the setter throws on
                    // an empty list. The new selection drives cbEventEvent_SelectedIndexChanged,
                    // which picks the live value input.
                    if (eventItem.Event == null)
                        cbEventEvent.SelectedIndex = 0;
                    else
                        cbEventEvent.SelectedItem = eventItem.Event;
                }));
                nudEventTime.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    nudEventTime.Value = decimal.Parse("" + eventItem.Time);
                }));
                nudEventValue.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    // A null default value sets the number to 0; ON or OFF values go to the check
                    // box instead of the number box.
                    if (eventItem.Value == null)
                        nudEventValue.Value = decimal.Parse("" + 0);
                    else
                        if (eventItem.Value != "OFF" && eventItem.Value != "ON")
                            nudEventValue.Value = decimal.Parse("" + eventItem.Value);
                }));
                cbEventValue.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    if (eventItem.Value != null && (eventItem.Value == "OFF" || eventItem.Value == "ON"))
                        cbEventValue.Checked = (eventItem.Value == "ON");
                }));

                dgvEvent.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    dgvEvent.Rows.Clear();
                    // Rows are added in stored order and numbered from their position, so the
                    // stored order is the display order.
                    for (int i = 0; i < data.DefindEvents.Count; i++)
                    {
                        int k = dgvEvent.Rows.Add();
                        ConvertEventItemToDataGridViewRow(data.DefindEvents[i], dgvEvent.Rows[k]);
                    }
                }));
            }
            else
            {
                // Gives the same result as the invoke branch but runs on the calling thread, with
                // no separate Invoke call for each control.
                cbEventEvent.Items.Clear();
                cbEventEvent.Items.AddRange(data.EventNames);
                EventItem eventItem = new EventItem();
                eventItem.Default();
                nudEventTime.Value = decimal.Parse("" + eventItem.Time);
                if (eventItem.Event == null)
                    cbEventEvent.SelectedIndex = 0;
                else
                    cbEventEvent.SelectedItem = eventItem.Event;
                if (eventItem.Value == null)
                    nudEventValue.Value = decimal.Parse("" + 0);
                else
                    if (eventItem.Value == "OFF" || eventItem.Value == "ON")
                        cbEventValue.Checked = (eventItem.Value == "ON");
                    else
                        nudEventValue.Value = decimal.Parse("" + eventItem.Value);

                dgvEvent.Rows.Clear();
                for (int i = 0; i < data.DefindEvents.Count; i++)
                {
                    int k = dgvEvent.Rows.Add();
                    ConvertEventItemToDataGridViewRow(data.DefindEvents[i], dgvEvent.Rows[k]);
                }
            }
        }

        /// <summary>
        /// Mode 0 shows rates by peak width and mode 1 shows rates by sample. Any other mode leaves
        /// both radio buttons unchecked and both combos disabled, and ConvertToChannelData would
        /// then read it back as mode 1.
        /// </summary>
        private void ConvertToChannelPage(ChannelData data, bool invoke)
        {
            if (invoke)
            {
                cbChannelByPeak.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    // Both lists are always refilled, including the one for the inactive mode, so
                    // switching radio buttons later has entries to choose from.
                    cbChannelByPeak.Items.Clear();
                    for (int i = 0; i < data.DataRatesByPeak.Length; i++)
                        cbChannelByPeak.Items.Add(data.DataRatesByPeak[i]);
                    // In the invoke path Enabled is updated from data.DataRateMode before the
                    // Enabled check, so SelectedItem goes to the combo for the active mode.
                    cbChannelByPeak.Enabled = (data.DataRateMode == 0);
                    if (cbChannelByPeak.Enabled)
                    {
                        // Selects the list entry equal to DataRate; the other combo's selection is
                        // left unchanged.
                        cbChannelByPeak.SelectedItem = data.DataRate;
                    }
                }));
                cbChannelBySample.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    cbChannelBySample.Items.Clear();
                    for (int i = 0; i < data.DataRatesBySample.Length; i++)
                        cbChannelBySample.Items.Add(data.DataRatesBySample[i]);
                    cbChannelBySample.Enabled = (data.DataRateMode == 1);
                    if (cbChannelBySample.Enabled)
                    {
                        cbChannelBySample.SelectedItem = data.DataRate;
                    }
                }));
                // In this path the radio buttons are set after the combos, while the else branch
                // sets each radio together with its combo's Enabled.
                rbChannelByPeak.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    rbChannelByPeak.Checked = (data.DataRateMode == 0);
                }));
                rbChannelBySample.Invoke(new EventHandler(delegate(Object o, EventArgs a)
                {
                    rbChannelBySample.Checked = (data.DataRateMode == 1);
                }));
            }
            else
            {
                cbChannelByPeak.Items.Clear();
                for (int i = 0; i < data.DataRatesByPeak.Length; i++)
                    cbChannelByPeak.Items.Add(data.DataRatesByPeak[i]);
                cbChannelBySample.Items.Clear();
                for (int i = 0; i < data.DataRatesBySample.Length; i++)
                    cbChannelBySample.Items.Add(data.DataRatesBySample[i]);

                // Enabled is set before SelectedItem, because SelectedItem is applied only to the
                // combo for the active mode; the inactive combo keeps whatever selection it had.
                rbChannelByPeak.Checked = cbChannelByPeak.Enabled = (data.DataRateMode == 0);
                rbChannelBySample.Checked = cbChannelBySample.Enabled = (data.DataRateMode == 1);

                if (cbChannelByPeak.Enabled)
                    cbChannelByPeak.SelectedItem = data.DataRate;
                if (cbChannelBySample.Enabled)
                    cbChannelBySample.SelectedItem = data.DataRate;
            }
        }

        /// <summary>
        /// The number is taken from the row's position when the row is written, so the third row
        /// gets 3. It is stored as an int, unlike the string numbers in the oven ramp grid.
        /// </summary>
        private void ConvertEventItemToDataGridViewRow(EventItem item, DataGridViewRow row)
        {
            row.Cells[clmEventNo.Index].Value = row.Index+1;
            row.Cells[clmEventEvent.Index].Value = item.Event;
            row.Cells[clmEventValue.Index].Value = item.Value;
            row.Cells[clmEventTime.Index].Value = item.Time;
            // The row keeps the EventItem in Tag; ConvertToEventData rebuilds the list from the
            // tags, not from cell text.
            row.Tag = item;
        }
        #endregion

        #region Convert Page To Data
        /// <summary>
        /// Builds a new item from the entry fields on each call, so an added row never shares its
        /// item with a later entry.
        /// </summary>
        private EventItem ConvertEventPageToEventItem()
        {
            EventItem item = new EventItem();
            // The decimal goes through its text form into float, so 1.5 becomes "1.5" and then
            // 1.5f.
            item.Time = float.Parse("" + nudEventTime.Value);
            // The cast gives null when no event is selected.
            item.Event = (string)cbEventEvent.SelectedItem;
            // cbEventValue is enabled only for V1 and V2 events, which take an ON or OFF value;
            // all other events take the number as text.
            if (cbEventValue.Enabled)
                item.Value = cbEventValue.Checked ? "ON" : "OFF";
            else
                item.Value = "" + nudEventValue.Value;
            return item;
        }

        /// <summary>
        /// Builds a new event section holding only the defined events and the six valves;
        /// EventNames is not set here.
        /// </summary>
        private EventData ConvertToEventData()
        {
            EventData data = new EventData();
            #region Event
            List<EventItem> items = new List<EventItem>();
            // Rows are read in display order, so the list keeps the order shown on screen.
            for (int i = 0; i < dgvEvent.Rows.Count; i++)
            {
                if (dgvEvent.Rows[i].IsNewRow)
                    continue;

                // Each row's Tag must already hold an EventItem, set by
                // ConvertEventItemToDataGridViewRow; a row without one adds null.
                EventItem de = (dgvEvent.Rows[i].Tag as EventItem);
                items.Add(de);
            }
            data.DefindEvents = items;
            #endregion

            #region Valves
            Label[] lbValves = new Label[] { lbEventValve1, lbEventValve2, lbEventValve3, lbEventValve4, lbEventValve5, lbEventValve6 };
            CheckBox[] cbValves = new CheckBox[] { cbEventValve1, cbEventValve2, cbEventValve3, cbEventValve4, cbEventValve5, cbEventValve6 };
            // Example: if slots 5 and 6 show "NONE", they are disabled, so vvs[4] and vvs[5] are
            // null while the first four carry their names and check states.
            EventValve[] vvs = new EventValve[6];
            for (int i = 0; i < vvs.Length; i++)
            {
                // Only enabled slots are saved, so the array always has 6 entries with null for
                // unused slots.
                if (lbValves[i].Enabled)
                    vvs[i] = new EventValve(lbValves[i].Text, cbValves[i].Checked);
                else
                    vvs[i] = null;
            }
            data.Valves = vvs;
            #endregion
            return data;
        }

        /// <summary>
        /// Reads back whichever detector control each panel holds; a panel without one leaves that
        /// detector null.
        /// </summary>
        private DetectorData ConvertToDetectorData()
        {
            DetectorData data = new DetectorData();
            if (plDetectorA.Controls.Count > 0 && plDetectorA.Controls[0] is DetectorUC)
            {
                DetectorUC p = plDetectorA.Controls[0] as DetectorUC;
                data.DetectorA = p.ConvertToDetectorBaseData();
            }

            if (plDetectorB.Controls.Count > 0 && plDetectorB.Controls[0] is DetectorUC)
            {
                DetectorUC p = plDetectorB.Controls[0] as DetectorUC;
                data.DetectorB = p.ConvertToDetectorBaseData();
            }
            return data;
        }

        /// <summary>
        /// IsPPCInstalled is taken from the instrument interface at the moment of conversion, not
        /// from the page.
        /// </summary>
        private CarrierData ConvertToCarrierData()
        {
            CarrierData data = new CarrierData();
            data.IsPPCInstalled = (Ctrls[0] as IUCGC_Clarus).IsPPCInstalled;
            data.CarrierA = null;
            data.CarrierB = null;
            // Only carriers whose tab is present are sent; a hidden carrier stays null.
            if (tabControl2.Contains(tpCarrA))
                data.CarrierA = carrAUC.ConvertToCarrierSetData();

            if (tabControl2.Contains(tpCarrB))
                data.CarrierB = carrBUC.ConvertToCarrierSetData();
            return data;
        }

        /// <summary>
        /// Each inlet panel converts its own data, and the letter passed, "A" or "B", matches the
        /// panel being read.
        /// </summary>
        private InletData ConvertToInletData()
        {
            InletData data = new InletData();
            if (plInletA.Controls.Count > 0 && plInletA.Controls[0] is InletUC)
            {
                InletUC p = plInletA.Controls[0] as InletUC;
                data.InletA = p.ConvertToInletBaseData("A");
            }

            if (plInletB.Controls.Count > 0 && plInletB.Controls[0] is InletUC)
            {
                InletUC p = plInletB.Controls[0] as InletUC;
                data.InletB = p.ConvertToInletBaseData("B");
            }
            return data;
        }

        /// <summary>
        /// Builds a new oven section from the controls. CryoCoolant is the coolant list index,
        /// which is -1 when nothing is selected.
        /// </summary>
        private OvenData ConvertToOvenData()
        {
            OvenData_Clarus data = new OvenData_Clarus();
            data.CryoCoolant = cbOvenCoolant.SelectedIndex;
            // The decimal values are cast to float, so digits beyond float precision are lost.
            data.CryoCutInTemp = (float)nudOvenCutInTemp.Value;
            data.IsCryoTimeout = cbOvenTimeout.Checked;
            // CryoTimeout is filled only when the box is checked; otherwise it keeps the data
            // object's default.
            if (data.IsCryoTimeout)
                data.CryoTimeout = (float)nudOvenTimeout.Value;
            data.MaxTemp = (float)nudOvenMaxTemp.Value;
            data.EquilTime = (float)nudOvenEquilTime.Value;

            // Rows become ramp steps in display order; row 0 is the step whose rate CellValidating
            // holds at 0.
            List<ProgTemp> progList = new List<ProgTemp>();
            for (int i = 0; i < dgvOvenRamp.Rows.Count; i++)
            {
                if (dgvOvenRamp.Rows[i].IsNewRow)
                    continue;

                ProgTemp pt = new ProgTemp();
                // ConvertCellValue converts each cell to float; rows left empty are stopped
                // earlier by RowValidating.
                pt.Rate = (float)Util.ConvertCellValue(dgvOvenRamp.Rows[i].Cells[clmOvenRampRate.Index], typeof(float));
                pt.Temp = (float)Util.ConvertCellValue(dgvOvenRamp.Rows[i].Cells[clmOvenRampTemp.Index], typeof(float));
                pt.Hold = (float)Util.ConvertCellValue(dgvOvenRamp.Rows[i].Cells[clmOvenRampHold.Index], typeof(float));
                progList.Add(pt);
            }
            data.ProgList = progList;
            return data;
        }

        private ChannelData ConvertToChannelData()
        {
            ChannelData data = new ChannelData();
            // Mode 0 means rate by peak width and 1 means rate by sample; ConvertToChannelPage
            // reads the same numbering back.
            data.DataRateMode = rbChannelByPeak.Checked ? 0 : 1;
            // The selected item is cast straight to float, so the rate lists must hold boxed
            // floats and the active combo must have a selection; otherwise the cast throws.
            data.DataRate = rbChannelByPeak.Checked ? (float)cbChannelByPeak.SelectedItem : (float)cbChannelBySample.SelectedItem;
            return data;
        }

        #region Create InletBaseData, DetectorBaseData ...
        /// <summary>
        /// Only "CAP" and "PSSI" map to inlet data classes; any other type string gives null.
        /// </summary>
        private InletBaseData NewInletBaseDataByType(string type)
        {
            // The comparison is exact and case-sensitive, so "cap" gives null.
            if (type == "CAP")
            {
                return new InletCAPData();
            }
            else if (type == "PSSI")
            {
                return new InletPSSData();
            }
            return null;
        }

        /// <summary>
        /// Only FID, ECD and FPD have data classes; other types give null, and the page then skips
        /// that detector.
        /// </summary>
        private DetectorBaseData NewDetectorBaseDataByType(string type)
        {
            // Uses the same exact, case-sensitive match as NewInletBaseDataByType.
            if (type == "FID")
            {
                return new DetectorFIDData();
            }
            else if (type == "ECD")
            {
                return new DetectorECDData();
            }
            else if (type == "FPD")
            {
                return new DetectorFPDData();
            }
            return null;
        }
        /// <summary>
        /// Must recognise the same type strings as NewDetectorBaseDataByType, because
        /// ConvertToDetectorPage builds a control whenever it holds data for the installed type.
        /// </summary>
        private DetectorUC NewDetectorUCByType(string type)
        {
            if (type == "FID")
            {
                return new DetectorUC_FID(Ctrls);
            }
            else if (type == "ECD")
            {
                return new DetectorUC_ECD(Ctrls);
            }
            else if (type == "FPD")
            {
                return new DetectorUC_FPD(Ctrls);
            }
            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// Read-back callback: the type of the returned object picks the page to refresh, and
        /// failures are shown to the user instead of thrown.
        /// </summary>
        private void OnGCView(Object viewData)
        {
            // The type checks run in this order and the first match wins; an object of none of
            // these types is ignored.
            try
            {
                // Oven data is cast to OvenData_Clarus; any other OvenData subtype arrives as
                // null.
                if (viewData is OvenData)
                    ConvertToOvenPage(viewData as OvenData_Clarus, true);
                else if (viewData is InletData)
                    ConvertToInletPage(viewData as InletData, true);
                else if (viewData is CarrierData)
                    ConvertToCarrierPage(viewData as CarrierData, true);
                else if (viewData is DetectorData)
                    ConvertToDetectorPage(viewData as DetectorData, true);
                else if (viewData is EventData)
                    ConvertToEventPage(viewData as EventData, true);
                else if (viewData is ChannelData)
                    ConvertToChannelPage(viewData as ChannelData, true);
            }
            catch (Exception ex)
            {
                // A failure part way through a page update leaves the earlier control changes in
                // place.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(Lang.PS("查看失败") + ":" + ex.Message);
            }
        }

        #region UCEvent
        /// <summary>
        /// Converts, stores and sends only the section on the selected tab. If the send throws,
        /// ucData still holds the values from the page, since they were stored before the call.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings object from the constructor is updated in place, one section at a
                // time.
                GCUCData_Clarus gcucData = this.ucData as GCUCData_Clarus;
                // Only the selected tab's settings are sent, and the stored copy is updated first.
                if (tabControl1.SelectedTab == tpOven)
                {
                    OvenData od = ConvertToOvenData();
                    gcucData.OvenData = od;
                    (Ctrls[0] as IUCGC_Clarus).SetOven(ctrlsForm.InsManage, gcucData.OvenData);
                }
                else if (tabControl1.SelectedTab == tpInlets)
                {
                    InletData id = ConvertToInletData();
                    gcucData.InletData = id;
                    (Ctrls[0] as IUCGC_Clarus).SetInlets(ctrlsForm.InsManage, gcucData.InletData);
                }
                else if (tabControl1.SelectedTab == tpCarrier)
                {
                    // The carrier check runs before the data is stored, so here refused values
                    // never reach ucData, unlike in btnSetAll_Click.
                    CarrierData cd = ConvertToCarrierData();
                    // Split control mode 0 is refused for each carrier being sent; btnSetAll_Click
                    // checks the same rule.
                    if (cd.CarrierA != null && cd.CarrierA.SplitControlMode == 0)
                        throw new Exception(Lang.PS("载气{0}模式不能为无", "A"));
                    if (cd.CarrierB != null && cd.CarrierB.SplitControlMode == 0)
                        throw new Exception(Lang.PS("载气{0}模式不能为无", "B"));
                    gcucData.CarrierData = cd;
                    (Ctrls[0] as IUCGC_Clarus).SetCarrier(ctrlsForm.InsManage, gcucData.CarrierData);
                }
                else if (tabControl1.SelectedTab == tpDetectors)
                {
                    DetectorData dd = ConvertToDetectorData();
                    gcucData.DetectorData = dd;
                    (Ctrls[0] as IUCGC_Clarus).SetDetectors(ctrlsForm.InsManage, gcucData.DetectorData);
                }
                else if (tabControl1.SelectedTab == tpEvent)
                {
                    EventData ed = ConvertToEventData();
                    gcucData.EventData = ed;
                    (Ctrls[0] as IUCGC_Clarus).SetEvent(ctrlsForm.InsManage, gcucData.EventData);
                }
                else if (tabControl1.SelectedTab == tpChannel)
                {
                    ChannelData chd = ConvertToChannelData();
                    gcucData.ChannelData = chd;
                    (Ctrls[0] as IUCGC_Clarus).SetChannel(ctrlsForm.InsManage, gcucData.ChannelData);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a refused carrier mode, is shown to the user and logged
                // only at Debug.
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends every section at once, after rebuilding the whole stored settings from the page.
        /// </summary>
        private void btnSetAll_Click(object sender, EventArgs e)
        {
            try
            {
                // ConvertToData overwrites ucData before the carrier check, so a refused split
                // mode still stays in the stored settings.
                ConvertToData();
                GCUCData_Clarus gcucData = this.ucData as GCUCData_Clarus;
                // ConvertToData runs first so the check sees the values now on screen.
                if (gcucData.CarrierData.CarrierA != null && gcucData.CarrierData.CarrierA.SplitControlMode == 0)
                    throw new Exception(Lang.PS("载气{0}模式不能为无", "A"));
                if (gcucData.CarrierData.CarrierB != null && gcucData.CarrierData.CarrierB.SplitControlMode == 0)
                    throw new Exception(Lang.PS("载气{0}模式不能为无", "B"));
                (Ctrls[0] as IUCGC_Clarus).SetAllGC(ctrlsForm.InsManage, gcucData);

            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Asks the instrument for the selected tab's section only. The answer comes back through
        /// OnGCView, which refreshes the matching page with invoke set.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedTab == tpOven)
                {
                    (Ctrls[0] as IUCGC_Clarus).ViewOven(ctrlsForm.InsManage, new DelegateGCView(this.OnGCView));
                }
                else if (tabControl1.SelectedTab == tpInlets)
                {
                    (Ctrls[0] as IUCGC_Clarus).ViewInlets(ctrlsForm.InsManage, new DelegateGCView(this.OnGCView));
                }
                else if (tabControl1.SelectedTab == tpCarrier)
                {
                    (Ctrls[0] as IUCGC_Clarus).ViewCarrier(ctrlsForm.InsManage, new DelegateGCView(this.OnGCView));
                }
                else if (tabControl1.SelectedTab == tpDetectors)
                {
                    (Ctrls[0] as IUCGC_Clarus).ViewDetectors(ctrlsForm.InsManage, new DelegateGCView(this.OnGCView));
                }
                else if (tabControl1.SelectedTab == tpEvent)
                {
                    (Ctrls[0] as IUCGC_Clarus).ViewEvent(ctrlsForm.InsManage, new DelegateGCView(this.OnGCView));
                }
                else if (tabControl1.SelectedTab == tpChannel)
                {
                    (Ctrls[0] as IUCGC_Clarus).ViewChannel(ctrlsForm.InsManage, new DelegateGCView(this.OnGCView));
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Context-menu insert for the grids; only the oven ramp grid is handled.
        /// </summary>
        private void insertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = null;
                DataGridViewTextBoxColumn noClm = null;
                // The grid is chosen by the selected tab; on any other tab dgv stays null and the
                // method returns without change.
                if (tabControl1.SelectedTab == tpOven)
                {
                    dgv = dgvOvenRamp;
                    noClm = clmOvenRampNo;
                }

                // Insertion applies to the oven ramp grid only, above the first selected row,
                // after which the rows are renumbered.
                if (dgv == null || dgv.ReadOnly)
                    return;
                if (dgv.SelectedRows.Count > 0)
                {
                    // When several rows are selected, only the first selected row counts.
                    int index = dgv.SelectedRows[0].Index;
                    // Example: with row 2 selected, an empty row goes in at index 2, the old rows
                    // shift down and all numbers are rewritten from 1 to n. The empty row's value
                    // cells must then be filled before RowValidating lets focus leave it.
                    dgv.Rows.Insert(index, 1);
                    UpdateDgvRowNo(dgv, noClm);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Context-menu delete for the oven ramp grid; every selected row is removed except the
        /// new-row template and read-only rows.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = null;
                DataGridViewTextBoxColumn noClm = null;
                if (tabControl1.SelectedTab == tpOven)
                {
                    dgv = dgvOvenRamp;
                    noClm = clmOvenRampNo;
                }
                // No null check here, so on any tab but Oven this line throws and the catch shows
                // the message.
                if (dgv.ReadOnly)
                    return;
                // Rows are renumbered after each removal so numbering stays in order.
                foreach (DataGridViewRow dgvr in dgv.SelectedRows)
                {
                    // The grid does not allow the new-row template to be removed, so it is skipped
                    // along with read-only rows.
                    if (dgvr.IsNewRow || dgvr.ReadOnly)
                        continue;
                    dgv.Rows.Remove(dgvr);
                    UpdateDgvRowNo(dgv, noClm);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the timeout number editable only while the timeout is on, which matches
        /// ConvertToOvenData reading the number only then.
        /// </summary>
        private void cbOvenTimeout_CheckedChanged(object sender, EventArgs e)
        {
            nudOvenTimeout.Enabled = cbOvenTimeout.Checked;
        }

        /// <summary>
        /// Runs after the user starts a new row in the ramp grid. Rows past the limit are removed,
        /// and then every row is renumbered.
        /// </summary>
        private void dgvOvenRamp_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The oven ramp is limited to 4 rows, the check running after the user commits a
                // new row.
                UserAddedRow(dgvOvenRamp, 4);
                UpdateDgvRowNo(dgvOvenRamp, clmOvenRampNo);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks each edited ramp cell before focus leaves it. s names the column for the error
        /// message, with "No" for any other column.
        /// </summary>
        private void dgvOvenRamp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The template new row is skipped so that moving across it does not raise validation
            // errors for empty cells.
            if (dgvOvenRamp.Rows[e.RowIndex].IsNewRow)
                return;
            string s = e.ColumnIndex == clmOvenRampRate.Index ? Lang.PS("速率") :
                         (e.ColumnIndex == clmOvenRampTemp.Index ? Lang.PS("温度") :
                         (e.ColumnIndex == clmOvenRampHold.Index ? Lang.PS("保持") : "No"));
            try
            {
                // An empty or non-numeric entry makes float.Parse throw, so the catch shows the
                // message and the cell cannot be left until the entry is fixed.
                string svalue = (string)e.FormattedValue;
                float value = float.Parse(svalue);
                if (e.ColumnIndex == clmOvenRampRate.Index)
                {
                    // The first ramp row is the initial step and must have rate 0; rate limits for
                    // later rows come from the instrument interface.
                    if (e.RowIndex == 0 && value != 0)
                        throw new Exception(Lang.PS("当前速率必须为{0}", 0));
                    if (e.RowIndex > 0)
                        (Ctrls[0] as IUCGC_Clarus).ValidateOvenRate(value);
                }
                else if (e.ColumnIndex == clmOvenRampTemp.Index)
                {
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenTemp(value, (float)nudOvenMaxTemp.Value);
                }
                else if (e.ColumnIndex == clmOvenRampHold.Index)
                {
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenHold(value);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(s + Lang.PS("错误") + ":" + ex.Message);
                // Cancel keeps focus in the invalid cell.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs when focus leaves a ramp row; the new-row template is exempt so that an untouched
        /// template does not block leaving.
        /// </summary>
        private void dgvOvenRamp_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dgvOvenRamp.Rows[e.RowIndex].IsNewRow)
                return;
            try
            {
                // Every cell, including the row number column, must hold a value before a row can
                // be left.
                for (int i = 0; i < dgvOvenRamp.Rows[e.RowIndex].Cells.Count; i++)
                {
                    object value = dgvOvenRamp.Rows[e.RowIndex].Cells[i].Value;
                    if (value == null)
                        throw new Exception(Lang.PS("该行不能有空"));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
                // Cancelling keeps focus in the incomplete row.
                e.Cancel = true;
            }
        }

        private void cbEventEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event name decides which value input is live; these two are mutually exclusive.
            cbEventValue.Enabled = (string)cbEventEvent.SelectedItem == "V1" || (string)cbEventEvent.SelectedItem == "V2";
            nudEventValue.Enabled = !cbEventValue.Enabled;
        }

        /// <summary>
        /// Appends a row built from the entry fields at the end of the list; rows are not sorted by
        /// time.
        /// </summary>
        private void btnEventAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The event grid has AllowUserToAddRows off, so Count is the real number of
                // events; adding stops at 21.
                if (dgvEvent.Rows.Count >= 21)
                    throw new Exception(Lang.PS("不能超过{0}行", 21));
                EventItem item = ConvertEventPageToEventItem();
                int index = dgvEvent.Rows.Add();
                ConvertEventItemToDataGridViewRow(item, dgvEvent.Rows[index]);
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnEventDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Selected rows are copied to an array first, because removing a row changes
                // SelectedRows while it is being walked.
                DataGridViewRow[] dgrvs = new DataGridViewRow[dgvEvent.SelectedRows.Count];
                for (int i = 0; i < dgvEvent.SelectedRows.Count; i++)
                {
                    dgrvs[i] = dgvEvent.SelectedRows[i];
                }
                for (int i = 0; i < dgrvs.Length; i++)
                {
                    dgvEvent.Rows.Remove(dgrvs[i]);
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Overwrites every selected row with the values in the entry fields, and recomputes each
        /// row's number from its position.
        /// </summary>
        private void btnEventReplace_Click(object sender, EventArgs e)
        {
            try
            {
                EventItem item = ConvertEventPageToEventItem();
                // Every selected row is given the same EventItem instance as its Tag, so those
                // rows share one object afterwards.
                for (int i = 0; i < dgvEvent.SelectedRows.Count; i++)
                {
                    ConvertEventItemToDataGridViewRow(item, dgvEvent.SelectedRows[i]);
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnEventClearList_Click(object sender, EventArgs e)
        {
            try
            {
                // MessageBox.Show with only text has just an OK button, so closing the box clears
                // the list.
                if (MessageBox.Show(Lang.PS("确认清空") + "?") == DialogResult.OK)
                {
                    dgvEvent.Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shared by both radio buttons: each combo is enabled only while its own radio button is
        /// checked.
        /// </summary>
        private void rbChannelByPeakSample_CheckedChanged(object sender, EventArgs e)
        {
            cbChannelByPeak.Enabled = rbChannelByPeak.Checked;
            cbChannelBySample.Enabled = rbChannelBySample.Checked;
            // If the combo has no selection when its mode becomes active, the first entry is
            // picked, so ConvertToChannelData can cast SelectedItem to float without meeting null.
            if (cbChannelByPeak.SelectedIndex == -1)//CheckedChanged先于ConvertToChannelPage
                cbChannelByPeak.SelectedIndex = 0;
            if (cbChannelBySample.SelectedIndex == -1)//CheckedChanged先于ConvertToChannelPage
                cbChannelBySample.SelectedIndex = 0;
        }

        private void UserAddedRow(DataGridView dgv, int maxRowNum)
        {
            // The grid's trailing new row is counted, so Count exceeding maxRowNum + 1 means one
            // real row too many; the row at index maxRowNum is removed. With maxRowNum 4, a fifth
            // entered row leaves Count at 6 and index 4 is dropped.
            if (dgv.Rows.Count > maxRowNum + 1)
            {
                dgv.Rows.RemoveAt(maxRowNum);
                // The message names the limit, which is 4 for the oven grid.
                MessageBox.Show(Lang.PS("不能超过{0}行", maxRowNum));
            }
        }

        /// <summary>
        /// Writes the numbers as strings, the same form ConvertToOvenPage uses. This also fills the
        /// number cell of an inserted row, so RowValidating waits only on the value cells.
        /// </summary>
        private void UpdateDgvRowNo(DataGridView dgv, DataGridViewTextBoxColumn clm)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].IsNewRow)
                    continue;
                // Numbers follow grid position and start at 1, skipping the new row.
                dgv.Rows[i].Cells[clm.Index].Value = "" + (i + 1);
            }
        }

        /// <summary>
        /// Shared Validating handler for the oven number boxes. The sender picks the rule, all
        /// limits come from the instrument interface, and a failure cancels so that focus stays in
        /// the box.
        /// </summary>
        private void nudOven_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (sender == nudOvenCutInTemp)
                {
                    float value = (float)nudOvenCutInTemp.Value;
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenCutInTemp(value);
                }
                else if (sender == nudOvenTimeout)
                {
                    float value = (float)nudOvenTimeout.Value;
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenCryoTimeout(value);
                }
                else if (sender == nudOvenMaxTemp)
                {
                    float value = (float)nudOvenMaxTemp.Value;
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenMaxTemp(value);
                    #region 多个Oven协调
                    // Lowering max temp pulls any ramp temperature above it down to the new
                    // maximum. With max 200 and a row at 250, the row becomes 200.
                    for (int i = 0; i < dgvOvenRamp.Rows.Count; i++)
                    {
                        // The loop stops at the new row, which is the last row.
                        if (dgvOvenRamp.Rows[i].IsNewRow)
                            break;

                        float temp = (float)Util.ConvertCellValue(dgvOvenRamp.Rows[i].Cells[clmOvenRampTemp.Index], typeof(float));
                        if (temp > value)
                        {
                            // The new value is stored as a float, which ConvertToOvenData reads
                            // back through ConvertCellValue with typeof(float).
                            dgvOvenRamp.Rows[i].Cells[clmOvenRampTemp.Index].Value = value;
                        }
                    }
                    #endregion
                }
                else if (sender == nudOvenEquilTime)
                {
                    float value = (float)nudOvenEquilTime.Value;
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenEquilTime(value);
                }

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Validating handler for the event entry fields. The time and value rules come from the
        /// instrument interface, and a failure cancels so that focus stays in the box.
        /// </summary>
        private void nudEvent_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (sender == nudEventTime)
                {
                    float value = (float)nudEventTime.Value;
                    (Ctrls[0] as IUCGC_Clarus).ValidateEventTime(value);
                }
                else if (sender == nudEventValue)
                {
                    float value = (float)nudEventValue.Value;
                    // The selected event is passed as text, so the allowed value range can depend
                    // on which event is chosen.
                    string evt = "" + cbEventEvent.SelectedItem;
                    (Ctrls[0] as IUCGC_Clarus).ValidateEventValue(evt, value);
                }
                else if (sender == nudOvenMaxTemp)
                {
                    // Runs the same max-temperature check and ramp clamp as nudOven_Validating.
                    float value = (float)nudOvenMaxTemp.Value;
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenMaxTemp(value);
                    #region 多个Oven协调
                    for (int i = 0; i < dgvOvenRamp.Rows.Count; i++)
                    {
                        if (dgvOvenRamp.Rows[i].IsNewRow)
                            break;

                        float temp = (float)Util.ConvertCellValue(dgvOvenRamp.Rows[i].Cells[clmOvenRampTemp.Index], typeof(float));
                        if (temp > value)
                        {
                            dgvOvenRamp.Rows[i].Cells[clmOvenRampTemp.Index].Value = value;
                        }
                    }
                    #endregion
                }
                else if (sender == nudOvenEquilTime)
                {
                    float value = (float)nudOvenEquilTime.Value;
                    (Ctrls[0] as IUCGC_Clarus).ValidateOvenEquilTime(value);
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
