using SelbeRo.Manage;
using TalmeTec.Data;
using SzIDataService.Data;

namespace TalmeTec.Win
{
    /// <summary>
    /// GC界面View操作回调函数
    /// </summary>
    /// <param name="data"></param>
    public delegate void DelegateGCView(object data);

    /// <summary>
    /// Clarus气相GC界面
    /// </summary>
    public interface IUCGC_Clarus
    {
        /// <summary>
        /// 进样口A类型
        /// </summary>
        string InletAType { get; }

        /// <summary>
        /// 进样口B类型
        /// </summary>
        string InletBType { get; }

        /// <summary>
        /// 检测器A类型
        /// </summary>
        string DetectorAType { get; }

        /// <summary>
        /// 检测器B类型
        /// </summary>
        string DetectorBType { get; }

        /// <summary>
        /// 安装情况
        /// </summary>
        bool IsPPCInstalled { get; }

        /// <summary>
        /// 事件阀门
        /// </summary>
        string[] EventValves { get; }

        /// <summary>
        /// 检验柱箱温度cryo Cutin Temp
        /// </summary>
        /// <param name="value"></param>
        void ValidateOvenCutInTemp(float value);

        /// <summary>
        /// 检验柱箱温度cryo Timeout
        /// </summary>
        /// <param name="value"></param>
        void ValidateOvenCryoTimeout(float value);

        /// <summary>
        /// 检验柱箱温度过程max
        /// </summary>
        /// <param name="value"></param>
        void ValidateOvenMaxTemp(float value);

        /// <summary>
        /// 检验柱箱温度平衡时间
        /// </summary>
        /// <param name="value"></param>
        void ValidateOvenEquilTime(float value);

        /// <summary>
        /// 检验柱箱过程时间
        /// </summary>
        /// <param name="hold"></param>
        void ValidateOvenHold(float hold);

        /// <summary>
        /// 检验柱箱过程速率
        /// </summary>
        /// <param name="rate"></param>
        void ValidateOvenRate(float rate);

        /// <summary>
        /// 检验柱箱过程温度
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="max"></param>
        void ValidateOvenTemp(float temp, float max);

        /// <summary>
        /// 检验进样口温度
        /// </summary>
        /// <param name="value"></param>
        void ValidateInletsTemp(float value);

        /// <summary>
        /// 检验程序进样口好暖时间
        /// </summary>
        /// <param name="hold"></param>
        void ValidateInjHold(float hold);

        /// <summary>
        /// 检验程序进样口速率
        /// </summary>
        /// <param name="rate"></param>
        void ValidateInjRate(float rate);

        /// <summary>
        /// 检验程序进样口温度
        /// </summary>
        /// <param name="temp"></param>
        void ValidateInjTemp(float temp);

        /// <summary>
        /// 检验色谱柱直径
        /// </summary>
        /// <param name="temp"></param>
        void ValidateCarrDiameter(float temp);

        /// <summary>
        /// 检验色谱柱长度
        /// </summary>
        /// <param name="temp"></param>
        void ValidateCarrLength(float temp);

        /// <summary>
        /// 检验色谱柱分流比
        /// </summary>
        /// <param name="value"></param>
        void ValidateCarrRatio(float value);

        /// <summary>
        /// 检验色谱柱分流比
        /// </summary>
        /// <param name="value"></param>
        void ValidateCarrFlow(float value);

        /// <summary>
        /// 检验载气程序保留时间
        /// </summary>
        /// <param name="hold"></param>
        void ValidateCarrHold(float hold);

        /// <summary>
        /// 检验程序载气速率
        /// </summary>
        /// <param name="rate"></param>
        void ValidateCarrRate(float rate);

        /// <summary>
        /// 检验载气程序温度（压力）
        /// </summary>
        /// <param name="temp"></param>
        void ValidateCarrTemp(float temp);

        /// <summary>
        /// 检验ECD检测器的温度
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetECDTemp(float value);

        /// <summary>
        /// 检验ECD检测器的MakUp流速
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetECDMakUp(float value);

        /// <summary>
        /// 检验ECD检测器的Offset
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetECDOffset(float value);

        /// <summary>
        /// 检验FID检测器的温度
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFIDTemp(float value);

        /// <summary>
        /// 检验FID检测器的Air流速
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFIDAir(float value);

        /// <summary>
        /// 检验FID检测器的H2流速
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFIDH2(float value);

        /// <summary>
        /// 检验FID检测器的Offset
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFIDOffset(float value);

        /// <summary>
        /// 检验FPD检测器的温度
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFPDTemp(float value);

        /// <summary>
        /// 检验FPD检测器的Air流速
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFPDAir(float value);

        /// <summary>
        /// 检验FPD检测器的H2流速
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFPDH2(float value);

        /// <summary>
        /// 检验FPD检测器的Offset
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFPDOffset(float value);

        /// <summary>
        /// 检验FPD检测器的PMT
        /// </summary>
        /// <param name="value"></param>
        void ValidateDetFPDPMT(float value);

        /// <summary>
        /// 检验事件定义时间
        /// </summary>
        /// <param name="value"></param>
        void ValidateEventTime(float value);

        /// <summary>
        /// 检验事件定义数值
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        void ValidateEventValue(string item, float value);

        /// <summary>
        /// 查看柱箱
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        void ViewOven(InstruManage instruManage, DelegateGCView onGCView);

        /// <summary>
        /// 查看进样口
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        void ViewInlets(InstruManage instruManage, DelegateGCView onGCView);

        /// <summary>
        /// 查看载气
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        void ViewCarrier(InstruManage instruManage, DelegateGCView onGCView);

        /// <summary>
        /// 查看检测器
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        void ViewDetectors(InstruManage instruManage, DelegateGCView onGCView);

        /// <summary>
        /// 查看事件
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        void ViewEvent(InstruManage instruManage, DelegateGCView onGCView);

        /// <summary>
        /// 查看仪器设置
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="onGCView"></param>
        void ViewChannel(InstruManage instruManage, DelegateGCView onGCView);


        /// <summary>
        /// 设置柱箱
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="ovenData"></param>
        void SetOven(InstruManage instruManage, OvenData ovenData);

        /// <summary>
        /// 设置进样口
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="inletData"></param>
        void SetInlets(InstruManage instruManage, InletData inletData);

        /// <summary>
        /// 设置载气
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="carrierData"></param>
        void SetCarrier(InstruManage instruManage, CarrierData carrierData);

        /// <summary>
        /// 设置检测器
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="detectorData"></param>
        void SetDetectors(InstruManage instruManage, DetectorData detectorData);

        /// <summary>
        /// 设置事件
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="eventData"></param>
        void SetEvent(InstruManage instruManage, EventData eventData);

        /// <summary>
        /// 设置通道
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="channelData"></param>
        void SetChannel(InstruManage instruManage, ChannelData channelData);

        /// <summary>
        /// 设置所有气相
        /// </summary>
        /// <param name="instruManage"></param>
        /// <param name="gcData"></param>
        void SetAllGC(InstruManage instruManage, GCUCData_Clarus gcData);


        /// <summary>
        /// 停止开始GC气相的运行
        /// </summary>
        /// <param name="instruManage">仪器管理</param>
        /// <param name="start">开始true或false</param>
        void StartStopGC(InstruManage instruManage, bool start);

        /// <summary>
        /// 运行GC气相
        /// </summary>
        /// <param name="instruManage"></param>
        void RunGC(InstruManage instruManage);
    }//end interface
}//end namespace
