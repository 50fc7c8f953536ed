/*
 * Gas chromatograph module data that combines oven, inlet, carrier, detector, event and channel
 * sections under one module name. Default builds every section and then gives each its defaults.
 * LoadUCData asks the control service to build a fresh object from the tables and takes over its
 * section references. UpdateInfoStr appends each section's summary in a fixed order after the base
 * summary, and every section must be non-null when it runs.
 */
using System.Data;
using SzIDataService.Service;
using SzIDataService.Data;
using SzUtil;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/GCClarus
 * 创建日期: 20190606
 * 功能描述: 气相模块功能界面数据处理
 */

namespace TalmeTec.Data
{
    /// <summary>
    /// 主机模块功能界面数据类
    /// </summary>
    public class GCUCData_Clarus : GCUCData
    {
        /// <summary>
        /// 进样口
        /// </summary>
        public InletData InletData { get; set; }

        /// <summary>
        /// 载气
        /// </summary>
        public CarrierData CarrierData { get; set; }

        /// <summary>
        /// 检测器
        /// </summary>
        public DetectorData DetectorData { get; set; }

        /// <summary>
        /// 事件
        /// </summary>
        public EventData EventData { get; set; }

        /// <summary>
        /// 通道
        /// </summary>
        public ChannelData ChannelData { get; set; }

        public GCUCData_Clarus(ICtrlService ctrlService, string name) : base(ctrlService, name)
        {
            // The title is the localized module label followed by "(PE)". UpdateInfoStr puts it in
            // a "【...】" line.
            infoTitle = Lang.PS("气相") + "(PE)";
        }

        /// <summary>
        /// 默认参数
        /// </summary>
        public override void Default()
        {
            // The base defaults run first, so the OvenData set below is not replaced afterwards.
            base.Default();
            // OvenData is declared in the base class. It is given the Clarus subclass, so its
            // overridden Default and UpdateInfoStr include the cryo and equilibration fields.
            OvenData = new OvenData_Clarus();
            InletData = new InletData();
            CarrierData = new CarrierData();
            DetectorData = new DetectorData();
            EventData = new EventData();
            ChannelData = new ChannelData();

            // Every section is created before any Default runs. Inlet, carrier and detector
            // defaults leave their A/B slots null.
            OvenData.Default();
            InletData.Default();
            CarrierData.Default();
            DetectorData.Default();
            EventData.Default();
            ChannelData.Default();
        }

        /// <summary>
        /// 加载参数
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public override void LoadUCData(DataSet ds)
        {
            // A null result, or an object of another type, makes the cast give null, and the next
            // line throws NullReferenceException.
            var baseucdata = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as GCUCData_Clarus;
            // The references are shared with the converted object, not copied.
            OvenData = baseucdata.OvenData;;
            InletData = baseucdata.InletData;
            CarrierData = baseucdata.CarrierData;
            DetectorData = baseucdata.DetectorData;
            EventData = baseucdata.EventData;
            ChannelData = baseucdata.ChannelData;

            // The cached summary is rebuilt after all six sections are replaced, so it matches the
            // loaded data.
            infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 更新描述字符串
        /// </summary>
        public override string UpdateInfoStr()
        {
            // The base summary comes first, then this module's title line, then the six sections
            // in the same order as in Default.
            var info = base.UpdateInfoStr();
            info += "【" + infoTitle + "】\r\n";
            info += OvenData.UpdateInfoStr();
            info += InletData.UpdateInfoStr();
            info += CarrierData.UpdateInfoStr();
            info += DetectorData.UpdateInfoStr();
            info += EventData.UpdateInfoStr();
            info += ChannelData.UpdateInfoStr();
            return info;
        }
    }
}
