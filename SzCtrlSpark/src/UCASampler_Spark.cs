/*
 * Declares callback types that turn raw autosampler values into text, the injection-mode codes,
 * and the interface of the Spark autosampler control. Each delegate takes the raw fields of one
 * status or setting item and returns a string. The interface exposes SysInfo and SysParam
 * read-only, offers two view methods that take a DelegateUpdateUC callback, and replaces settings
 * only through SetSysParam.
 */
using log4net;
using SzCtrlSpark.Data;
using SzIDataService.Service;
using SelbeRo.CtrlUC;
using System;
using System.Windows.Forms;

namespace SzCtrlSpark
{
    public delegate String DelegateASmplResolveASActualSampleNumber(Int32 plateNo, Int32 columnNo, Int32 rowNo, Int32 vialNo);
    /// <summary>
    /// The analysis time arrives as separate hour, minute and second integers.
    /// </summary>
    public delegate String DelegateASmplResolveASAnalysisTime(Int32 h, Int32 m, Int32 s);
    public delegate String DelegateASmplResolveASErrorCode(String code);
    public delegate String DelegateASmplResolveASNumberOfInjections(Int32 num);
    public delegate String DelegateASmplResolveASStatus(String status);
    public delegate String DelegateASmplResolveASTrayTemperature(Int32 temp);
    public delegate String DelegateASmplResolveAirSegment(Boolean on);
    /// <summary>
    /// Six availability flags, each given as a separate bool in this order.
    /// </summary>
    public delegate String DelegateASmplResolveConfiguration(Boolean valveAvail, Boolean issAvail, Boolean syringValveWashPortAvail, Boolean ssvAvail, Boolean trayCoolingHeatingAvail, Boolean trayCoolingAvail);
    public delegate String DelegateASmplResolveHeadSpacePressure(Boolean on);
    public delegate String DelegateASmplResolveInjectionMode(Int32 mode);
    public delegate String DelegateASmplResolveLoopVolume(Int32 volume);
    public delegate String DelegateASmplResolveSampleNeedleHeight(Single height);
    public delegate String DelegateASmplResolveSyringeSpeed(Int32 speed);
    public delegate String DelegateASmplResolveSyringeVolume(Int32 volume);
    public delegate String DelegateASmplResolveTrayCoolingHeaterOnOff(Boolean on);
    /// <summary>
    /// The first two chars are the tray types set for the left and right sides, and the last two
    /// are the left and right tray types.
    /// </summary>
    public delegate String DelegateASmplResolveTraySegmentSettings(Char trayTypeSetLeft, Char trayTypeSetRight, Char leftTrayType, Char rightTrayType);
    public delegate String DelegateASmplResolveUsePrepMode(Boolean use);

    /// <summary>
    /// Injection mode codes of PFC 0124 (0=None, 1=Partial, 2=Full, 3=µL pick-up).
    /// </summary>
    public enum InjectionModeEnum
    {
        /// <summary>
        /// These numbers match SysParam.InjectionMode. UpdateInfoStr labels 1–3 and shows none for
        /// 0 or any other value.
        /// </summary>
        Undef = 0,
        Part = 1,
        Full = 2,
        NoLoss = 3
    }
}

namespace SzCtrlSpark.Win
{
    /// <summary>
    /// Both properties have only getters, so settings are changed only by passing a whole SysParam
    /// to SetSysParam.
    /// </summary>
    public interface IUCASampler_Spark
    {
        SysInfo SysInfo
        {
            get;
        }

        SysParam SysParam
        {
            get;
        }

        /// <summary>
        /// 查看系统信息
        /// </summary>
        void ViewSysInfo(DelegateUpdateUC onUpdateUC);
        /// <summary>
        /// 查看系统参数
        /// </summary>
        void ViewSysParam(DelegateUpdateUC onUpdateUC);

        void SetSysParam(SysParam sysParam);
    }
}
