/*
 * Extends PumpUCData with isocratic valve ratios and turns the pump settings and gradient program
 * into one text report. LoadForm brings in the setting, gradient, valve and end-mode members from
 * another PumpUCData. UpdateInfoStr then reads those members, together with Percents, to build the
 * report. Tables in the report are marked with "[lgTable.Name]", "[lgTable.Title]",
 * "[lgTable.Row]" and "[lgTable.End]" lines, and cells are separated by "|". Each line ends with
 * CRLF.
 */
using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.Common;
using SzUtil;
using SzDataService.Base;

namespace SzCtrlWelratra.Data
{
    public class QPumpUCData_Welratra : PumpUCData
    {
        public QPumpUCData_Welratra(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // infoTitle is the inherited field that UpdateInfoStr puts inside the 【】 brackets on
            // the report's first line.
            infoTitle = Lang.PS("四元泵");
        }

        /// <summary>
        /// Percents is not assigned here, so it keeps whatever value this object already had.
        /// </summary>
        public void LoadForm(PumpUCData data)
        {
            base.PumpGrads = data.PumpGrads;
            base.PumpSets = data.PumpSets;
            base.PumpSvs = data.PumpSvs;
            base.GPEnd = data.GPEnd;
        }

        /// <summary>
        /// When this is non-null, UpdateInfoStr reads indices 0 to 3, so the array needs at least
        /// four elements.
        /// </summary>
        public float[] Percents { get; set; }

        public override void Default()
        {
            base.Default();
            // After the base reset, Percents is set to null so that the report prints the "none"
            // label for the valve ratios.
            Percents = null;
        }

        public override string UpdateInfoStr()
        {
            string tmp = "【" + infoTitle + "】\r\n";
            // The whole settings section, including the valve-ratio line, is written only when
            // there is at least one PumpSets entry.
            if (PumpSets.Count > 0)
            {
                tmp += "<" + Lang.PS("设置信息") + ">\r\n";
                tmp += "[lgTable.Name]None|" + Lang.PS("设置") + "\r\n";
                tmp += "[lgTable.Title]" + Lang.PS("名称") + "|" + Lang.PS("最小压力") + "|" + Lang.PS("最大压力")
                    + "|" + Lang.PS("流速") + "[ml/min]|" + Lang.PS("压力单位") + "\r\n";
                for (int i = 0; i < PumpSets.Count; i++)
                {
                    // Pumps are numbered from 1, so PumpSets[0] appears in the table as pump 1.
                    tmp += "[lgTable.Row]" + Lang.PS("泵") + (i + 1) + "|" + PumpSets[i].MinPress + "|"
                        + PumpSets[i].MaxPress + "|" + PumpSets[i].Flow + "|" + PumpSets[i].Unit + "\r\n";
                }
                tmp += "[lgTable.End]\r\n";
                tmp += Lang.PS("等度时阀比例") + "|" + (Percents == null ? Lang.PS("无") :
                    (Percents[0] + " " + Percents[1] + " " + Percents[2] + " " + Percents[3])) + "\r\n";
            }
            if(PumpGrads.Count > 0)
            {
                tmp += "<" + Lang.PS("梯度信息") + ">\r\n";
                // GPEnd 0 and 1 each get their own label, and any other value falls through to the
                // third label.
                tmp += Lang.PS("梯度结束") + "|" + (GPEnd == 0 ? Lang.PS("保持") : (GPEnd == 1 ? 
                    Lang.PS("初始") : Lang.PS("停止"))) + "\r\n";
                //梯度
                tmp += "[lgTable.Name]icGradient|" + Lang.PS("梯度") + "|[%]\r\n";
                tmp += "[lgTable.Title]" + Lang.PS("时间") + "[min]";
                // Column letters come from the index, so valve 0 is A and valve 3 is D. A valve
                // whose Use flag is false gets a bracketed suffix.
                for (int i = 0; i < PumpSvs.Count; i++)
                {
                    tmp += "|" + (char) ('A' + i) + ":" + PumpSvs[i].Comment + 
                        (PumpSvs[i].Use ? "" : "(" + Lang.PS("不用")+")");
                }
                tmp += "\r\n";
                for (int i = 0; i < PumpGrads.Count; i++)
                {
                    tmp += "[lgTable.Row]" + PumpGrads[i].Time;
                    // A gradient row has only the fields Sv0 to Sv3, so each row carries one value
                    // per valve present, up to four.
                    if(PumpSvs.Count > 0)
                        tmp += "| " + PumpGrads[i].Sv0;
                    if (PumpSvs.Count > 1)
                        tmp += "| " + PumpGrads[i].Sv1;
                    if (PumpSvs.Count > 2)
                        tmp += "| " + PumpGrads[i].Sv2;
                    if (PumpSvs.Count > 3)
                        tmp += "| " + PumpGrads[i].Sv3;
                    tmp += "\r\n";
                }
                tmp += "[lgTable.End]\r\n";
                //流速
                tmp += "[lgTable.Name]icFlowRate|" + Lang.PS("流速") + "|[ml/min]\r\n";
                tmp += "[lgTable.Title]" + Lang.PS("时间") + "[min]|" + Lang.PS("流速") + "\r\n";
                // The flow table reuses the same PumpGrads Time values as the gradient table, one
                // row per step.
                for (int i = 0; i < PumpGrads.Count; i++)
                {
                    tmp += "[lgTable.Row]" + PumpGrads[i].Time + "| " + PumpGrads[i].Flow + "\r\n";
                }
                tmp += "[lgTable.End]\r\n";
            }

            return tmp;
        }
    }
}
