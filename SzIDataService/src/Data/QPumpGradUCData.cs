/*
 * Holds a quaternary pump gradient: a timetable of QPumpGradData rows giving the percentage of
 * solvents A to D at each time, the four solvent names and an end-of-gradient mode. LoadUCData
 * takes a converted copy from the control service and adopts its lists. UpdateInfoStr then renders
 * the mode, the solvent names and the timetable as report text.
 */
using System.Collections.Generic;

using SzIDataService.Service;

using SzUtil;

namespace SzIDataService.Data {
    #region QPumpGradUCData

    public class QPumpGradUCData : BaseUCData {
        public QPumpGradUCData(ICtrlService ctrlService, string name)
            : base(ctrlService, name) {
            infoTitle = Lang.PS("四元梯度模块");
        }

        /// <summary>
        /// 梯度列表
        /// </summary>
        public List<QPumpGradData> PumpGrads { get; set; }

        /// <summary>
        /// 溶剂列表
        /// </summary>
        public string[] Solvents { get; set; }

        /// <summary>
        /// 分析结束状态
        /// </summary>
        public int End { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public override void Default() {
            // Creates an empty timetable and four null solvent slots, one for each channel A to D.
            // The inherited Default is not called.
            PumpGrads = new List<QPumpGradData>();
            Solvents = new string[4];
            End = 0;
        }

        public override void LoadUCData(System.Data.DataSet ds) {
            // The converted object's lists are adopted by reference, not copied. If the conversion
            // gives another type, the cast yields null and the first property read throws.
            QPumpGradUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as QPumpGradUCData;
            PumpGrads = ucData.PumpGrads;
            Solvents = ucData.Solvents;
            End = ucData.End;
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr() {
            string ret = "【" + infoTitle + "】\r\n";
            // End 0 prints the hold label, 1 prints the initial label, and any other value prints
            // the unknown label.
            ret += Lang.PS("梯度结束") + "|" + (End == 0 ? Lang.PS("保持") : (End == 1 ? Lang.PS("初始") : Lang.PS("未知"))) + "\r\n";
            ret += Lang.PS("溶剂") + "|";
            for (int i = 0; i < Solvents.Length; i++) {
                // 65 + i is the character code of 'A', so slots 0 to 3 print as A: to D:, and a
                // null name prints empty. For example, {"Water", null, "MeOH", null} gives A:Water
                // B: C:MeOH D: with a trailing space.
                ret += ((char)(65 + i)).ToString() + ":" + (Solvents[i] == null ? "" : Solvents[i]) + " ";
            }
            ret += "\r\n";
            ret += "[lgTable.Name]None|" + Lang.PS("梯度") + "|\r\n";
            ret += "[lgTable.Title]" + Lang.PS("时间") + "[min]|A[%]|B[%]|C[%]|D[%]\r\n";
            for (int i = 0; i < PumpGrads.Count; i++) {
                // Each row is the time, then the four percentages in A to D order, matching the
                // title columns above. Rows appear in list order and are not sorted by time.
                ret += "[lgTable.Row]" + PumpGrads[i].Time;
                ret += "| " + PumpGrads[i].Sv0;
                ret += "| " + PumpGrads[i].Sv1;
                ret += "| " + PumpGrads[i].Sv2;
                ret += "| " + PumpGrads[i].Sv3;
                ret += "\r\n";
            }
            ret += "[lgTable.End]\r\n";
            return ret;
        }
    }

    public class QPumpGradData {
        public QPumpGradData() {
        }

        public QPumpGradData(float time, float sv0, float sv1, float sv2, float sv3) {
            Time = time;
            Sv0 = sv0;
            Sv1 = sv1;
            Sv2 = sv2;
            Sv3 = sv3;
        }

        /// <summary>
        /// 时间
        /// </summary>
        public float Time { get; set; }

        /// <summary>
        /// 溶剂A比例
        /// </summary>
        public float Sv0 { get; set; }

        /// <summary>
        /// 溶剂B比例
        /// </summary>
        public float Sv1 { get; set; }

        /// <summary>
        /// 溶剂C比例
        /// </summary>
        public float Sv2 { get; set; }

        /// <summary>
        /// 溶剂D比例
        /// </summary>
        public float Sv3 { get; set; }


        /// <summary>
        /// The single default row at time 0 runs 100% of solvent A and none of B, C or D.
        /// </summary>
        public virtual void Default() {
            Time = 0;
            Sv0 = 100;
            Sv1 = 0;
            Sv2 = 0;
            Sv3 = 0;
        }
    }

    #endregion
}
