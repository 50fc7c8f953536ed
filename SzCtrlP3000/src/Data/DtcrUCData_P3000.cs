/*
 * Holds the settings of a two-wavelength detector with an output range and renders them as
 * information-panel text. The constructor sets fixed choice lists for response time, output range
 * and frequency; Default picks starting values; Load copies another instance, rebuilding the
 * program as new DtcrProgData_P3000 entries. LoadUCData converts stored tables through
 * ctrlService, loads the result and refreshes infoStr. UpdateInfoStr reads WavesShow and
 * ProgWavesShow at indexes 0 and 1, so both arrays need at least two flags.
 */
using log4net;

using SzIDataService.Data;
using SzIDataService.Service;

using SzUtil;

using System.Collections.Generic;
using System.Reflection;

namespace SzCtrlP3000.Data
{
    /// <summary>
    /// 检测器数据 - P3000
    /// </summary>
    public class DtcrUCData_P3000 : DtcrUCData
    {
        /// <summary>
        /// One logger for the class, created from the declaring type of the code that runs this
        /// initializer.
        /// </summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 检测器数据 - P3000
        /// </summary>
        /// <param name="ctrlService">控件集合服务</param>
        /// <param name="name">名称</param>
        public DtcrUCData_P3000(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // Fixed choice lists: nine response times from 0.1 to 10, sixteen output ranges from
            // 0.0001 to 4, and frequencies 0 or 20.
            this.RistTimes = new float[] { 0.1f, 0.2f, 0.5f, 1f, 2f, 3f, 4f, 5f, 10f };
            this.OutputRanges = new float[] { 0.0001f, 0.0002f, 0.0005f, 0.001f, 0.002f, 0.005f, 0.01f, 0.02f, 0.05f, 0.1f, 0.2f, 0.5f, 1f, 2f, 3f, 4f };
            this.Freqs = new int[] { 0, 20 };
            this.ProgWavesShow = new bool[] { true, true };
            // Both wavelengths start shown here, though Default later hides the second one in the
            // panel lines.
            this.WavesShow = new bool[] { true, true };
        }

        /// <summary>
        /// 波长2
        /// </summary>
        public float? Wave1 { get; set; }

        /// <summary>
        /// 输出范围
        /// </summary>
        public float? OutputRange { get; set; }

        /// <summary>
        /// 输出范围集合
        /// </summary>
        public float[] OutputRanges { get; set; }

        /// <summary>
        /// 检测器波长显示隐藏
        /// </summary>
        public bool[] WavesShow { get; set; }

        /// <summary>
        /// 检测器程序波长显示隐藏
        /// </summary>
        public bool[] ProgWavesShow { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default()
        {
            base.Default();

            this.Prog = new List<DtcrProgData>();
            this.Wave1 = 254;
            // OutputRange 0.0001 and Freq 20 are entries of the OutputRanges and Freqs lists set
            // by the constructor.
            this.OutputRange = 0.0001f;
            this.Freq = 20;
            this.ProgWavesShow = new bool[] { true, true };
            // After Default only wavelength 1 appears in the panel lines, while both program
            // wavelength columns remain visible.
            this.WavesShow = new bool[] { true, false };
        }

        /// <summary>
        /// 更新信息栏字符串
        /// </summary>
        /// <returns>原始字符串集</returns>
        public override string UpdateInfoStr()
        {
            string result = "";

            result += "【" + this.infoTitle + "】\r\n";

            // A wavelength line needs both a value and its WavesShow flag; Wave1 = 254 with
            // WavesShow = {true, false} writes nothing for wavelength 2.
            if (this.Wave != null && this.WavesShow[0])
                result += Lang.PS("波长") + "1|" + this.Wave + " nm\r\n";

            if (this.Wave1 != null && this.WavesShow[1])
                result += Lang.PS("波长") + "2|" + this.Wave1 + " nm\r\n";

            if (this.RistTime != null)
                result += Lang.PS("响应时间") + "|" + this.RistTime + "\r\n";

            if (this.OutputRange != null)
                result += Lang.PS("输出范围") + "|" + this.OutputRange + "\r\n";

            if (this.Freq != null)
                result += Lang.PS("频率") + "|" + this.Freq + " Hz\r\n";

            if (this.IsEndOffLamp != null)
                result += Lang.PS("结束后关灯") + "|" + (((bool)IsEndOffLamp) ? Lang.PS("是") : Lang.PS("否")) + "\r\n";

            if (this.IsSampleZero != null)
                result += Lang.PS("进样时调零") + "|" + (((bool)this.IsSampleZero) ? Lang.PS("是") : Lang.PS("否")) + "\r\n";

            if (this.Prog != null && Prog.Count > 0)
            {
                result += "<" + Lang.PS("程序波长") + ">\r\n";
                // ProgEnd 0 shows as hold and any other value as initial.
                result += Lang.PS("程序结束") + "|" + ((ProgEnd == 0) ? Lang.PS("保持") : Lang.PS("初始")) + "\r\n";

                result += "[lgTable.Name]icProgWave|" + Lang.PS("程序波长") + "|\r\n";     //表格
                result += "[lgTable.Title]" + Lang.PS("时长") + "[min]";     //表格列头

                if (this.ProgWavesShow[0])
                    result += "|" + Lang.PS("波长") + "1[nm]";

                if (this.ProgWavesShow[1])
                    result += "|" + Lang.PS("波长") + "2[nm]";

                result += "\r\n";

                for (int n = 0; n < Prog.Count; n++)
                {
                    // Row cells follow the same ProgWavesShow flags as the header, so columns stay
                    // aligned; with {true, false}, an entry at time 0 with Wave 254 gives
                    // "[lgTable.Row]0|254".
                    result += "[lgTable.Row]" + Prog[n].Time;        //表格行

                    if (ProgWavesShow[0])
                        result += "|" + Prog[n].Wave;

                    // The cast to DtcrProgData_P3000 runs only when the second column is shown; a
                    // Prog item of another type then makes the member access throw.
                    if (ProgWavesShow[1])
                        result += "|" + (Prog[n] as DtcrProgData_P3000).Wave1;

                    result += "\r\n";
                }

                result += "[lgTable.End]\r\n";   //结束表格
            }

            return result;
        }

        /// <summary>
        /// 载入 XML 配置数据
        /// </summary>
        /// <param name="ds">数据集</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            // A converted object of another type becomes null through "as". infoStr is recomputed
            // after Load so it reflects the loaded values.
            DtcrUCData_P3000 dtcr = this.ctrlService.ConvertDataTableToUCData(ds.Tables, this.name) as DtcrUCData_P3000;
            this.Load(dtcr);

            this.infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 载入控件数据
        /// </summary>
        /// <param name="ucData">控件数据对象</param>
        public override void Load(BaseUCData ucData)
        {
            base.Load(ucData);
            DtcrUCData_P3000 dtcr = ucData as DtcrUCData_P3000;

            if (dtcr != null)
            {
                this.Wave1 = dtcr.Wave1;
                this.OutputRange = dtcr.OutputRange;
                // Flag arrays are shared with the source by reference; Wave1 and OutputRange are
                // nullable values copied as they are, null included.
                this.WavesShow = dtcr.WavesShow;
                this.ProgWavesShow = dtcr.ProgWavesShow;

                // The program is rebuilt as new DtcrProgData_P3000 entries, so this instance's
                // list and items are separate from the source's.
                this.Prog = new List<DtcrProgData>();
                if (dtcr.Prog.Count > 0)
                {
                    for (int i = 0; i < dtcr.Prog.Count; i++)
                        this.Prog.Add(new DtcrProgData_P3000(dtcr.Prog[i].Time, dtcr.Prog[i].Wave, (dtcr.Prog[i] as DtcrProgData_P3000).Wave1));
                }
            }
        }
    }
}
