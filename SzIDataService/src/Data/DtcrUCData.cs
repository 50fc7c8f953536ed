/*
 * Detector data block layered on SignalCtrlUCData. It holds a nullable wavelength, response time
 * and frequency, a list of timed wavelength steps, and lamp-off and zero flags. Values arrive
 * through Default or through Load from the object the control service builds out of a DataSet.
 * UpdateInfoStr appends a detector section after the base class's text, and it prints only the
 * values that are set.
 */
using System.Collections.Generic;
using SzIDataService.Service;
using SzIDataService.Data.CtrlDatas;
using SzUtil;
using System.Reflection;


namespace SzIDataService.Data
{
    /// <summary>
    /// 检测器信号控制
    /// </summary>
    public class DtcrUCData : SignalCtrlUCData
    {
        #region 属性

        /// <summary>
        /// 波长
        /// </summary>
        public float? Wave { get; set; }
        /// <summary>
        /// 响应时间
        /// </summary>
        public float? RistTime { get; set; }
        /// <summary>
        /// 频率
        /// </summary>
        public int? Freq { get; set; }
        /// <summary>
        /// 程序波长
        /// </summary>
        public List<DtcrProgData> Prog { get; set; }

        /// <summary>
        /// 响应时间种类
        /// </summary>
        public float[] RistTimes { get; set; }

        /// <summary>
        /// 频率种类
        /// </summary>
        public int[] Freqs { get; set; }
        /// <summary>
        ///液晶指定时间关灯  信号中不包含此属性    
        /// </summary>
        public bool? IsEndOffLamp { get; set; }

        /// <summary>
        ///进样时调零暗电流  信号中不包含此属性   	
        /// </summary>
        public bool? IsSampleZero { get; set; }
        /// <summary>
        ///程序波长时间结束方式   0 保持 1 初始 信号中不包含此属性   
        /// </summary>
        public int ProgEnd { get; set; }

        #region 程序空白文件

        /// <summary>
        /// Printed unchanged inside the program section, and only when Prog has steps.
        /// </summary>
        public string ProgBlankFiles { get; set; }
        #endregion


        #endregion
        #region 构造函数

        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="ctrlService">仪器控制服务</param>
        /// <param name="name">对应控制器名称</param>
        public DtcrUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            infoTitle = Lang.PS("检测器");

            // Choice lists for RistTime and Freq. Default picks the first entry of each (1 and
            // 20).
            RistTimes = new float[] { 1, 2, 3, 4 };
            Freqs = new int[] { 20, 25, 30 };

        }
        #endregion

        #region  重载方法
 
        /// <summary>
        /// Runs the base defaults first, then gives every nullable property a value so each one
        /// shows in UpdateInfoStr. Prog starts empty, so the program section is hidden.
        /// </summary>
        public override void Default()
        {
            base.Default();
            Wave = 254;
            RistTime = 1;
            Freq = 20;
            Prog = new List<DtcrProgData>();
            IsEndOffLamp = false;
            IsSampleZero = false;
            ProgEnd = 0;
        }

        public override string UpdateInfoStr()
        {
            // Starts from the base class's text and then adds the detector section. A null
            // property is skipped, so loaded data with unset fields prints only the lines that are
            // present.
            string infoStr = base.UpdateInfoStr();
            infoStr += "【" + infoTitle + "】\r\n";
            if (Wave != null)
                infoStr += Lang.PS("波长") + "|" + Wave + " nm\r\n";
            if (RistTime != null)
                infoStr += Lang.PS("响应时间") + "|" + RistTime + "\r\n";
            if (Freq != null)
                infoStr += Lang.PS("频率") + "|" + Freq + " Hz\r\n";
            // The bool? flags print as yes/no labels from Lang.PS.
            if (IsEndOffLamp != null)
                infoStr += Lang.PS("结束后关灯") + "|" + ((bool)IsEndOffLamp ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            if (IsSampleZero != null)
                infoStr += Lang.PS("进样时调零") + "|" + ((bool)IsSampleZero ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            // ProgEnd 0 prints the hold label, and any other value prints the initial label.
            if (Prog != null && Prog.Count > 0)
            {
                infoStr += "<" + Lang.PS("程序波长") + ">\r\n";
                infoStr += Lang.PS("程序结束") + "|" + (ProgEnd == 0 ? Lang.PS("保持") : Lang.PS("初始")) + "\r\n";
                infoStr += Lang.PS("程序空白文件") + "|" + this.ProgBlankFiles + "\r\n";
                // Table markers follow a fixed order: Name (with the icProgWave id), Title, one
                // Row per step, End. For example, steps (0,254) and (5,280) give
                // "[lgTable.Row]0|254" and "[lgTable.Row]5|280".
                infoStr += "[lgTable.Name]icProgWave|" + Lang.PS("程序波长") + "|\r\n";
                infoStr += "[lgTable.Title]" + Lang.PS("时长") + "[min]|" + Lang.PS("波长") + "[nm]\r\n";
                for (int i = 0; i < Prog.Count; i++)
                    infoStr += "[lgTable.Row]" + Prog[i].Time + "|" + Prog[i].Wave + "\r\n";
                infoStr += "[lgTable.End]\r\n";
            }

            return infoStr;
        }
        /// <summary>
        /// 将DataTable赋值后转换成数据
        /// </summary>
        /// <param name="ds">DataSet</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            // If the result is not a DtcrUCData, Load copies nothing, but infoStr is still rebuilt
            // from the current values.
            DtcrUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as DtcrUCData;

            Load(ucData);
            infoStr = UpdateInfoStr();
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="ucData">BaseUCData</param>
        public override void Load(BaseUCData ucData)
        {
            // Base fields are copied first, then detector fields. The Prog list is shared by
            // reference.
            base.Load(ucData);
            DtcrUCData data = ucData as DtcrUCData;
            if (data != null)
            {
                this.Wave = data.Wave;
                this.RistTime = data.RistTime;
                this.Freq = data.Freq;
                this.Prog = data.Prog;
                this.IsEndOffLamp = data.IsEndOffLamp;
                this.IsSampleZero = data.IsSampleZero;
                this.ProgEnd = data.ProgEnd;
                this.ProgBlankFiles = data.ProgBlankFiles;
            }
        }
        /// <summary>
        /// log4net logger named after DtcrUCData.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion


    }
}
