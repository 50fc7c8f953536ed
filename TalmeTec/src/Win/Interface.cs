/*
 * Declares the contracts for a UI control: a sequence check on the number of washes, and the main
 * IUCGC_Clarus surface. IUCGC_Clarus exposes read-only type strings, valve names and a PPC flag.
 * It has Validate methods that each take one candidate value. Its View methods report through a
 * DelegateGCView with an object payload. Its Set methods apply a data class through an
 * InstruManage, and it ends with start, stop and run commands.
 */
using SelbeRo.Manage;
using TalmeTec.Data;
using SzIDataService.Data;

namespace TalmeTec.Win {
    /// <summary>
    /// viewData is typed as object, so a handler has to cast it to whatever data class the View
    /// method it was given supplies.
    /// </summary>
    public delegate void DelegateGCView(object viewData);

    public interface IUCSequen_Clarus {
        void ValidateWashs(int num);
    }

    public interface IUCGC_Clarus {
        //---InletData---
        string InletAType { get; }
        string InletBType { get; }

        //---DetectorData---
        string DetectorAType { get; }
        string DetectorBType { get; }

        //---EventData---
        string[] EventValves { get; }

        bool IsPPCInstalled { get; }

        //---InletData---
        void ValidateInletsTemp(float value);

        void ValidateInjTemp(float temp);

        void ValidateInjHold(float hold);

        void ValidateInjRate(float rate);


        //---OvenData---
        void ValidateOvenCutInTemp(float value);

        void ValidateOvenCryoTimeout(float value);

        void ValidateOvenMaxTemp(float value);

        void ValidateOvenEquilTime(float value);

        /// <summary>
        /// Unlike the other oven checks, this one takes a second value, max, along with the
        /// temperature being checked.
        /// </summary>
        void ValidateOvenTemp(float temp, float max);

        void ValidateOvenHold(float hold);

        void ValidateOvenRate(float rate);

        //---CarrierData---
        void ValidateCarrDiameter(float value);
        void ValidateCarrLength(float value);
        void ValidateCarrFlow(float value);
        void ValidateCarrRatio(float value);

        void ValidateCarrTemp(float temp);
        void ValidateCarrHold(float hold);
        void ValidateCarrRate(float rate);

        //---DetectorData---
        void ValidateDetECDTemp(float value);
        void ValidateDetECDMakUp(float value);
        void ValidateDetECDOffset(float value);

        void ValidateDetFIDTemp(float value);
        void ValidateDetFIDAir(float value);
        void ValidateDetFIDH2(float value);
        void ValidateDetFIDOffset(float value);

        void ValidateDetFPDTemp(float value);
        void ValidateDetFPDAir(float value);
        void ValidateDetFPDH2(float value);
        void ValidateDetFPDOffset(float value);
        void ValidateDetFPDPMT(float value);

        //---EventData---
        void ValidateEventTime(float value);

        /// <summary>
        /// The item string picks the event kind, so one method covers every event. The value comes
        /// in as a float, while EventItem stores Value as a string.
        /// </summary>
        void ValidateEventValue(string item, float value);

        void ViewOven(InstruManage instruManage, DelegateGCView onGCView);
        void ViewInlets(InstruManage instruManage, DelegateGCView onGCView);
        void ViewCarrier(InstruManage instruManage, DelegateGCView onGCView);
        void ViewDetectors(InstruManage instruManage, DelegateGCView onGCView);
        void ViewEvent(InstruManage instruManage, DelegateGCView onGCView);
        void ViewChannel(InstruManage instruManage, DelegateGCView onGCView);

        //------------------视图，设置GC数据------------------
        void SetOven(InstruManage instruManage, OvenData ovenData);
        void SetInlets(InstruManage instruManage, InletData inletData);
        void SetCarrier(InstruManage instruManage, CarrierData carrierData);
        void SetDetectors(InstruManage instruManage, DetectorData detectorData);
        void SetEvent(InstruManage instruManage, EventData eventData);
        void SetChannel(InstruManage instruManage, ChannelData channelData);
        /// <summary>
        /// Takes one GCUCData_Clarus object, whereas each of the six Set methods above takes its
        /// own data class.
        /// </summary>
        void SetAllGC(InstruManage instruManage, GCUCData_Clarus gcData);

        //------------------GC执行-------------------------
        void StartStopGC(InstruManage instruManage, bool start);
        void RunGC(InstruManage instruManage);
    }
}
