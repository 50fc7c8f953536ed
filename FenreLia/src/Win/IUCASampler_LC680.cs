/*
 * Sets the contract for an autosampler control. Each command takes the InstruManage it acts
 * through, and read-only properties expose wash, LED, action and tray state. Calibration positions
 * are moved, read back through CaliPos and saved as a CaliPosData. SetSys, SetAdv and
 * SetMoveMixList take the same bean types that ASmplUCData_LC680 holds.
 */
using System.Collections.Generic;

using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using FenreLia.Data;

namespace FenreLia.Win
{
    /// <summary>
    /// 自动进样器
    /// </summary>
    public interface IUCASampler_LC680 : IUCCtrl
    {
        void SetSys(InstruManage instruManage, SysBean sysBean);
        void SetAdv(InstruManage instruManage, AdvBean advBean);
        void ViewCaliPos(InstruManage instruManage, DelegateUpdateUC onUpdateUC);
        void VialErrorConfirm(InstruManage instruManage, bool conti);

        void MoveCaliPosLeft(InstruManage instruManage, float x, float y, float z);
        void MoveCaliPosRight(InstruManage instruManage, float x, float y, float z);
        /// <summary>
        /// The wash position takes only x and z, while the left and right positions also take y.
        /// </summary>
        void MoveCaliPosWash(InstruManage instruManage, float x, float z);
        void SaveCaliPos(InstruManage instruManage, Protocol_LC680_ASmpl.CaliPosData cp);
        void PlaceTray(InstruManage instruManage);
        FenreLia.Protocol_LC680_ASmpl.CaliPosData CaliPos { get; }

        void IdentifyTray(InstruManage instruManage);

        void WashStart(InstruManage instruManage, int v, int pumpSec);
        void WashStop(InstruManage instruManage);

        void ViewCurrSampleState(InstruManage instruManage);

        bool IsWashing { get; }
        bool IsLEDOn { get; }

        int[] ActionStates { get; }
        int? LTrayType { get; }
        int? RTrayType { get; }

        void LEDOnOff(InstruManage instruManage, bool open);

        void SetMoveMixList(InstruManage instruManage, List<MoveMixBean> moveMixList);

        void StopMoveMix(InstruManage instruManage);
    }
}
