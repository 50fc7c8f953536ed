/*
 * Pump data block with four lists: per-pump settings, gradient steps, solvent definitions and
 * solvent time-program steps. GPEnd sets how a gradient or program ends. The lists come from
 * Default or from Load, and UpdateInfoStr needs all four to be non-null. Solvent columns in the
 * gradient and program tables are chosen by each PumpSvs entry's Use flag and Ope (0 gradient, 1
 * specified solvent). PumpSvs index k maps to field Sv{k} of each step.
 */
using System.Collections.Generic;
using SzIDataService.Service;
using SzUtil;

namespace SzIDataService.Data
{
    /// <summary>
    /// 泵控制块数据
    /// </summary>
    public class PumpUCData : BaseUCData
    {
        #region 属性
        /// <summary>
        /// 梯度或者指定溶剂时间程序结束方式  0保持上次 1恢复初始 2仪器停泵 
        /// </summary>
        public int GPEnd { get; set; }
        /// <summary>
        /// 设置
        /// </summary>
        public List<PumpSetData> PumpSets { get; set; }
        /// <summary>
        /// 梯度
        /// </summary>
        public List<PumpGradData> PumpGrads { get; set; }
        /// <summary>
        ///  溶剂信息
        /// </summary>
        public List<PumpSvData> PumpSvs { get; set; }
        /// <summary>
        /// 指定溶剂时间程序
        /// </summary>
        public List<PumpProgData> PumpProgs { get; set; }
        #endregion

        #region 构造函数

        /// <summary>
        /// 非默认构造函数
        /// </summary>
        /// <param name="ctrlService">仪器控制服务</param>
        /// <param name="name">对应控制器名称</param>
        public PumpUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name)
        {
            // The pump title heads every info string this block builds.
            infoTitle = Lang.PS("泵");

            
        }
        #endregion


        #region 重载函数


        /// <summary>
        /// 设置方法默认值
        /// </summary>
        public override void Default()
        {
            // Unlike the other blocks, this does not call base.Default. With all lists empty,
            // UpdateInfoStr prints the title plus an empty isocratic table, because the else
            // branch runs whenever PumpProgs is empty.
            GPEnd = 0;
            PumpSets = new List<PumpSetData>();
            PumpGrads = new List<PumpGradData>();
            PumpSvs = new List<PumpSvData>();
            PumpProgs = new List<PumpProgData>();
        }
        /// <summary>
        /// 将DataTable赋值后转换成数据
        /// </summary>
        /// <param name="ds">DataSet</param>
        public override void LoadUCData(System.Data.DataSet ds)
        {
            // The service builds a new object from the tables selected by name. Its lists are
            // adopted and the text is rebuilt.
            PumpUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as PumpUCData;

            Load(ucData);
            infoStr = UpdateInfoStr();
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="ucData">BaseUCData</param>
        public override void Load(BaseUCData ucData)
        {
            // Expects a PumpUCData. All four lists are shared by reference with the source.
            PumpUCData data = ucData as PumpUCData;
            this.GPEnd = data.GPEnd;
            this.PumpSets = data.PumpSets;
            this.PumpGrads = data.PumpGrads;
            this.PumpSvs = data.PumpSvs;
            this.PumpProgs = data.PumpProgs;
        }
        /// <summary>
        /// 信息字符串UpdateInfoStr
        /// </summary>
        /// <returns>信息字符串</returns>
        public override string UpdateInfoStr()
        {
            string infoStr = "【" + infoTitle + "】\r\n";
            //pump set
            if (PumpSets.Count > 0)
            {
                infoStr += "<" + Lang.PS("设置信息") + ">\r\n";
                infoStr += "[lgTable.Name]None|" + Lang.PS("设置") + "\r\n";
                infoStr += "[lgTable.Title]" + Lang.PS("选择") + "|" + Lang.PS("名称") + "|"
                        + Lang.PS("最小压力") + "|" + Lang.PS("最大压力") + "|"
                        + Lang.PS("流速") + "[ml/min]|" + Lang.PS("压力单位") + "\r\n";
                // Rows are named by position from 1 (pump 1, pump 2, …). Unit prints the PressUnit
                // enum name.
                for (int i = 0; i < PumpSets.Count; i++)
                {
                    infoStr += "[lgTable.Row]" + (PumpSets[i].Check ? Lang.PS("是") : Lang.PS("否")) + "|" + Lang.PS("泵") + (i + 1) + "|"
                        + PumpSets[i].MinPress + "|" + PumpSets[i].MaxPress + "|"
                        + PumpSets[i].Flow + "|" + PumpSets[i].Unit + "\r\n";
                }
                infoStr += "[lgTable.End]\r\n";
            }
            //pump grad
            if (PumpGrads.Count > 0)
            {
                infoStr += "<" + Lang.PS("梯度信息") + ">\r\n";
                // GPEnd 0 prints hold, 1 prints initial, and any other value prints stop.
                infoStr += Lang.PS("梯度结束") + "|" + (GPEnd == 0 ? Lang.PS("保持") : (GPEnd == 1 ? Lang.PS("初始") : Lang.PS("停止"))) + "\r\n";
                infoStr += "[lgTable.Name]icGradient|" + Lang.PS("梯度") + "|[%]\r\n";
                infoStr += "[lgTable.Title]" + Lang.PS("时间") + "[min]";
                // j counts only the gradient solvents that are shown, so letters stay consecutive
                // from 'A' (65). For example, Use flags [true, false, true] with Ope 0 give
                // headers A:comment0 and B:comment2.
                int j = 0;
                for (int i = 0; i < PumpSvs.Count; i++)
                {
                    if (PumpSvs[i].Use && PumpSvs[i].Ope == 0)
                        infoStr += "|" + (char)(65 + (j++)) + ":" + PumpSvs[i].Comment;
                }
                infoStr += "\r\n";
                for (int i = 0; i < PumpGrads.Count; i++)
                {
                    infoStr += "[lgTable.Row]" + PumpGrads[i].Time;
                    // Each cell uses the same Use/Ope test as the header loop. With the flags
                    // above, a row prints Time, Sv0, Sv2, which lines up with A and B.
                    if (PumpSvs.Count > 0 && PumpSvs[0].Ope == 0 && PumpSvs[0].Use) infoStr += "| " + PumpGrads[i].Sv0;
                    if (PumpSvs.Count > 1 && PumpSvs[1].Ope == 0 && PumpSvs[1].Use) infoStr += "| " + PumpGrads[i].Sv1;
                    if (PumpSvs.Count > 2 && PumpSvs[2].Ope == 0 && PumpSvs[2].Use) infoStr += "| " + PumpGrads[i].Sv2;
                    if (PumpSvs.Count > 3 && PumpSvs[3].Ope == 0 && PumpSvs[3].Use) infoStr += "| " + PumpGrads[i].Sv3;
                    if (PumpSvs.Count > 4 && PumpSvs[4].Ope == 0 && PumpSvs[4].Use) infoStr += "| " + PumpGrads[i].Sv4;
                    if (PumpSvs.Count > 5 && PumpSvs[5].Ope == 0 && PumpSvs[5].Use) infoStr += "| " + PumpGrads[i].Sv5;
                    infoStr += "\r\n";
                }
                infoStr += "[lgTable.End]\r\n";
                // A second table is built from the same gradient steps, pairing each time with its
                // flow.
                infoStr += "[lgTable.Name]icFlowRate|" + Lang.PS("流速") + "|[ml/min]\r\n";
                infoStr += "[lgTable.Title]" + Lang.PS("时间") + "[min]|" + Lang.PS("流速") + "\r\n";
                for (int i = 0; i < PumpGrads.Count; i++) infoStr += "[lgTable.Row]" + PumpGrads[i].Time + "| " + PumpGrads[i].Flow + "\r\n";
                infoStr += "[lgTable.End]\r\n";
            }
            //pump prog
            if (PumpProgs.Count > 0)
            {
                // Uses the same GPEnd mapping as the gradient end line.
                infoStr += "<" + Lang.PS("时间程序信息") + ">\r\n";
                infoStr += Lang.PS("程序结束") + "|" + (GPEnd == 0 ? Lang.PS("保持") : (GPEnd == 1 ? Lang.PS("初始") : Lang.PS("停止"))) + "\r\n";
                infoStr += "[lgTable.Name]None|" + Lang.PS("时间程序") + "|[ml/min]\r\n";
                infoStr += "[lgTable.Title]" + Lang.PS("时间") + "[min]";
                // Headers list only used solvents with Ope 1, by comment and without letters.
                for (int i = 0; i < PumpSvs.Count; i++)
                {
                    if (PumpSvs[i].Use && PumpSvs[i].Ope == 1)
                        infoStr += "|" + PumpSvs[i].Comment;
                }
                infoStr += "\r\n";
                for (int i = 0; i < PumpProgs.Count; i++)
                {
                    infoStr += "[lgTable.Row]" + PumpProgs[i].Time;
                    // Like the gradient rows, these cells are filtered by Use, so the row
                    // matches the header columns.
                    if (PumpSvs.Count > 0 && PumpSvs[0].Ope == 1 && PumpSvs[0].Use) infoStr += "| " + PumpProgs[i].Sv0;
                    if (PumpSvs.Count > 1 && PumpSvs[1].Ope == 1 && PumpSvs[1].Use) infoStr += "| " + PumpProgs[i].Sv1;
                    if (PumpSvs.Count > 2 && PumpSvs[2].Ope == 1 && PumpSvs[2].Use) infoStr += "| " + PumpProgs[i].Sv2;
                    if (PumpSvs.Count > 3 && PumpSvs[3].Ope == 1 && PumpSvs[3].Use) infoStr += "| " + PumpProgs[i].Sv3;
                    if (PumpSvs.Count > 4 && PumpSvs[4].Ope == 1 && PumpSvs[4].Use) infoStr += "| " + PumpProgs[i].Sv4;
                    if (PumpSvs.Count > 5 && PumpSvs[5].Ope == 1 && PumpSvs[5].Use) infoStr += "| " + PumpProgs[i].Sv5;
                    infoStr += "\r\n";
                }
                infoStr += "[lgTable.End]\r\n";
            }
            //pump sv
            else
            {
                // The isocratic table depends only on PumpProgs being empty, so it can follow a
                // gradient section in the same text.
                infoStr += "<" + Lang.PS("等度信息") + ">\r\n";
                infoStr += "[lgTable.Name]None|" + Lang.PS("等度") + "\r\n";
                infoStr += "[lgTable.Title]" + Lang.PS("选择") + "|" + Lang.PS("名称") + "|"
                        + Lang.PS("溶剂") + "|" + Lang.PS("百分比") + "\r\n";
                for (int i = 0; i < PumpSvs.Count; i++)
                {
                    // Every solvent is listed whether used or not, with a yes/no mark, its comment
                    // and its percent.
                    infoStr += "[lgTable.Row]" + (PumpSvs[i].Use ? Lang.PS("是") : Lang.PS("否")) + "|" + Lang.PS("泵") + (i + 1) + "|"
                        + PumpSvs[i].Comment + "|" + PumpSvs[i].Percent + "\r\n";
                }
                infoStr += "[lgTable.End]\r\n";
            }


            return infoStr;
        }

        #endregion

    }
}
