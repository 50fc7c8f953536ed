/*
 * Maps each configured instrument control to the panel user control that displays it, in a build
 * that bundles many instrument models. The constructor hands the instrument and configuration
 * straight to the base InstruManage. NewCtrlPbUCs overrides a base method. It walks Ctrls in
 * order, tests each control's runtime type against a fixed chain of model types, and creates one
 * panel per match, passing the control and this manager. Unmatched controls get no panel, and any
 * exception is logged and then thrown on.
 */
using System;
using System.Reflection;
using log4net;
using System.Collections.Generic;
using CyroDor;
using SelbeRo;
using SelbeRo.Ctrl;
using SelbeRo.Common;
using SelbeRo.CtrlPbUC;
using SelbeRo.Manage;

namespace ZenbeDorAll
{
    /// <summary>
    /// Adds only the panel mapping to the base class; the logger and constructor are its only other
    /// members.
    /// </summary>
    public class InstruManage_All : InstruManage
    {
        /// <summary>
        /// One logger is shared by all instances. It is named after this class, found through
        /// reflection on the static initializer's declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Passes both arguments unchanged to the base constructor and keeps no state of its own.
        /// </summary>
        public InstruManage_All(MyInstru instru, ConfigManage configManage) : base(instru, configManage) { }

        /// <summary>
        /// Builds a new list on each call, so panels from an earlier call are never reused.
        /// </summary>
        protected override List<BasePbUC> NewCtrlPbUCs()
        {
            // Covers both the type tests and the panel constructors, so an exception from any one
            // panel's constructor ends the whole build.
            try
            {
                List<BasePbUC> ucs = new List<BasePbUC>();
                // An empty Ctrls gives an empty list. Panels keep the order of their controls in
                // Ctrls.
                foreach (WinCtrl ctrl in Ctrls)
                {
                    // Reset on every pass so that a control matching no test cannot inherit the
                    // previous control's panel. Each branch passes ctrl as MyCtrl, which yields
                    // null if the control is not a MyCtrl.
                    BasePbUC uc = null;
                    // The first matching test wins, so a class that derives from another listed
                    // class must be tested before it. The generic HSampler and Column tests come
                    // first, so any model-specific type that derives from them would never reach
                    // its own panel. Several models share one panel class. For example, the
                    // LC10tvp, Brirevex, LC501 and WelnoVel pumps all get PumpPbUC, and the BCT detector
                    // reuses the LC501 detector panel.
                    if (ctrl is HSampler) uc = new NoComPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is Column) uc = new NoComPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlGC9890.GC_GC9890) uc = new SzCtrlGC9890.Win.GCPbUC_GC9890(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlGC9890.ASampler_GS24) uc = new BlankPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is TalmeTec.GC_Clarus) uc = new TalmeTec.Win.GCPbUC_Clarus(ctrl as MyCtrl, this);
                    else if (ctrl is TalmeTec.ASampler_Clarus) uc = new TalmeTec.Win.ASmplPbUC_Clarus(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlTest.Pump_Test) uc = new SzCtrlTest.Win.PumpPbUC_Test(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlTest.Detector_Test) uc = new SzCtrlTest.Win.DtcrPbUC_Test(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tvp.Pump_LC10tvp) uc = new PumpPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tvp.Detector_LC10tvp) uc = new DtcrPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tvp.Worksite_LC10tvp) uc = new WorksitePbUC(ctrl as MyCtrl, this);
                    else if (ctrl is FenreLia.Pump_LC680) uc = new FenreLia.Win.PumpPbUC_LC680(ctrl as MyCtrl, this);
                    else if (ctrl is FenreLia.QPumpGrad_LC680) uc = new QPumpGradPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is FenreLia.Detector_LC680) uc = new FenreLia.Win.DtcrPbUC_LC680(ctrl as MyCtrl, this);
                    else if (ctrl is FenreLia.ASampler_LC680) uc = new FenreLia.Win.ASmplPbUC_LC680(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tv2_10.Pump_LC10tv2_10) uc = new SzCtrlLC10tv2_10.Win.PumpPbUC_LC10tv2_10(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tv2_10.Detector_LC10tv2_10) uc = new SzCtrlLC10tv2_10.Win.DtcrPbUC_LC10tv2_10(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlWelratra.Win.QPump_Welratra) uc = new SzCtrlWelratra.Win.PumpPbUC_Welratra(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlWelratra.Win.ASampler_Welratra) uc = new SzCtrlWelratra.Win.ASmplPbUC_Welratra(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlBrirevex.Pump_Brirevex) uc = new PumpPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlBrirevex.ASampler_Brirevex) uc = new BlankPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC501.Pump_LC501) uc = new PumpPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC501.Detector_LC501) uc = new SzCtrlLC501.Win.DtcrPbUC_LC501(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tv3.Worksite_LC10tv3 || ctrl is SzCtrlNet.Worksite_Net || ctrl is SzCtrlN2000.Worksite_N2000) uc = new WorksitePbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlTest.GC_Test) uc = new SzCtrlTest.Win.GCPbUC_Test(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tv4.ASampler_LC10tv4) uc = new SzCtrlLC10tv4.Win.ASmplPbUC_LC10tv4(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlPle10.Pump_Ple10) uc = new SzCtrlPle10.Win.PumpPbUC_Ple10(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlWelnoVel.Pump_WelnoVel) uc = new PumpPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlWelnoVel.Detector_WelnoVel) uc = new DtcrPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlSpark.ASampler_Spark) uc = new SzCtrlSpark.Win.ASmplPbUC_Spark(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlSkas.ASampler_Skas) uc = new SzCtrlSkas.Win.ASmplPbUC_Skas(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlRKC.Therm_RKC) uc = new SzCtrlRKC.Win.ThermPbUC_RKC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlFCV10.Win.QPumpGrad_FCV10) uc = new QPumpGradPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlP3000.Pump_P3000) uc = new SzCtrlP3000.Win.PumpPbUC_P3000(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlP3000.Detector_P3000) uc = new SzCtrlP3000.Win.DtcrPbUC_P3000(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlP3000.Detector4_P3000) uc = new SzCtrlP3000.Win.DtcrPbUC_P3000(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlP3000.FCollector_P3000) uc = new SzCtrlP3000.Win.FCollectPbUC_P3000(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlMSPV.Valve_MSPV) uc = new ValvePbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlFC.FCollector_FC) uc = new CtrlPbUC(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlLC10tv5.Pump_LC10tv5) uc = new SzCtrlLC10tv2_10.Win.PumpPbUC_LC10tv2_10(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlALS10.ASampler_ALS10) uc = new SzCtrlALS10.Win.ASmplPbUC_ALS10(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlBCT.Detector_BCT) uc = new SzCtrlLC501.Win.DtcrPbUC_LC501(ctrl as MyCtrl, this);
                    else if (ctrl is SzCtrlQ2000.ASampler_Q2000) uc = new SzCtrlQ2000.Win.ASmplPbUC_Q2000(ctrl as MyCtrl, this);
                    // Only this null check decides inclusion. A control of an unlisted type is
                    // skipped without any log entry, so the list can be shorter than Ctrls. For
                    // example, three controls with one unlisted type give two panels.
                    if (uc != null) ucs.Add(uc);
                }
                // The caller receives the list only when every control was handled without an
                // exception.
                return ucs;
            }
            catch (Exception ex)
            {
                // The message and the stack trace are written as two separate error entries before
                // the exception is thrown on. The caller therefore still sees the failure and gets
                // no partial list.
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                throw ex;
            }
        }
    }
}
