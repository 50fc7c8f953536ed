/*
 * Holds the autosampler's settings and turns them into the status-bar text. Default fills in
 * starting values. LoadUCData has the control service rebuild a fresh object from a DataSet,
 * copies its eight values onto this instance, then rebuilds the text. UpdateInfoStr formats the
 * values as title, section and "label|value" lines, localised through Lang.PS. The air separation
 * values are stored and loaded but are not shown in the text.
 */
using SzIDataService.Data;
using SzIDataService.Service;
using SzUtil;
using System.Data;

namespace SzCtrlLC10tv4.Data
{
    /// <summary>
    /// 取样器数据类
    /// </summary>
    public class ASmplUCData_LC10tv4 : BaseUCData
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ASmplUCData_LC10tv4(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // The localised title becomes the bracketed first line of every string built by
            // UpdateInfoStr.
            infoTitle = Lang.PS("自动进样器");
        }
        /// <summary>
        /// 是否启用气隔
        /// </summary>
        public bool CheckAirSeparation { get; set; } = false;
        /// <summary>
        /// 是否针插入深度
        /// </summary>
        public bool CheckNeedleDown { get; set; } = false;
        /// <summary>
        /// 气隔体积
        /// </summary>
        public int AirSeparation { get; set; } = 0;
        /// <summary>
        /// 插入深度
        /// </summary>
        public int NeedleDown { get; set; } = 0;
        /// <summary>
        /// 同步信号
        /// </summary>
        public int SynSignal { get; set; }
        /// <summary>
        /// 进样环体积
        /// </summary>
        public int LoopVolume { get; set; }
        /// <summary>
        /// 注射器体积
        /// </summary>
        public int SyringVolume { get; set; }
        /// <summary>
        /// 吸样方式
        /// </summary>
        public int TakeMode { get; set; } = 0;

        /// <summary>
        /// 缺省化
        /// </summary>
        public override void Default()
        {
            // The base defaults run first, then this class's own values. Example: after Default
            // the text reads a loop volume of 20 ul and a syringe volume of 250 ul.
            base.Default();
            CheckAirSeparation = false;
            CheckNeedleDown = false;
            AirSeparation = 0;
            NeedleDown = 0;
            SynSignal = 1;
            LoopVolume = 20;
            SyringVolume = 250;
            TakeMode = 0;
        }

        /// <summary>
        /// 载入数据
        /// </summary>
        /// <param name="ds">数据集</param>
        public override void LoadUCData(DataSet ds)
        {
            // The service builds a new object from the tables that match this control's name, with
            // defaults already applied, and its values are copied field by field into this
            // instance.
            var data = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ASmplUCData_LC10tv4;
            CheckAirSeparation = data.CheckAirSeparation;
            CheckNeedleDown = data.CheckNeedleDown;
            AirSeparation = data.AirSeparation;
            NeedleDown = data.NeedleDown;

            SynSignal = data.SynSignal;
            LoopVolume = data.LoopVolume;
            SyringVolume = data.SyringVolume;
            TakeMode = data.TakeMode;

            // The text is rebuilt only after every field has been copied, so it shows the loaded
            // values.
            infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 更新状态栏信息文字
        /// </summary>
        public override string UpdateInfoStr()
        {
            var infoStr = $"【{infoTitle}】\r\n";
            infoStr += $"<{Lang.PS("系统设置")}>\r\n";
            infoStr += $"{Lang.PS("针插入深度")}|{(CheckNeedleDown ? Lang.PS("是") : Lang.PS("否"))} {NeedleDown} mm\r\n";
            // TakeMode 0 shows as fast and any other value as slow. In the same way, SynSignal 0
            // shows as high-efficiency and any other value as low.
            infoStr += $"{Lang.PS("吸样方式")}|{(TakeMode == 0 ? Lang.PS("快") : Lang.PS("慢"))}\r\n";
            infoStr += $"{Lang.PS("同步信号")}|{(SynSignal == 0 ? Lang.PS("高效") : Lang.PS("低效"))}\r\n";
            infoStr += $"{Lang.PS("进样环体积")}|{LoopVolume} ul\r\n";
            infoStr += $"{Lang.PS("注射器体积")}|{SyringVolume} ul\r\n";

            return infoStr;
        }
    }
}
