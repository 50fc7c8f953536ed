/*
 * Holds settings for two injectors, suffixed 0 and 1, plus a mode selector, and writes them as a
 * text block. The block has a heading and the mode label, then a volume line and a four-row wash
 * table for each injector. Default sets both volumes to "1" and all wash fields to empty. The two
 * blocks are built by identical code that differs only in which suffix's properties it reads.
 */
using SzUtil;

namespace SzCtrlTest.Data
{
    public class InjData
    {
        /// <summary>
        /// Selects the mode label: 0 and 1 each pick their own label, and every other value, e.g. 2
        /// or -1, gets the third.
        /// </summary>
        public int UseMode { get; set; }
        /// <summary>
        /// Injection volume text. ' ul' is appended when it is written, so the default prints as '1
        /// ul'.
        /// </summary>
        public string Volumn0 { get; set; }
        public string WashBeforeSample0 { get; set; }
        public string WashBeforeSolventA0 { get; set; }
        public string WashAfterSolventA0 { get; set; }
        public string WashBeforeSolventB0 { get; set; }
        public string WashAfterSolventB0 { get; set; }
        /// <summary>
        /// This count goes in the 'before' column only; its 'after' cell is left empty.
        /// </summary>
        public string WashBeforePushCount0 { get; set; }
        public string Volumn1 { get; set; }
        public string WashBeforeSample1 { get; set; }
        public string WashBeforeSolventA1 { get; set; }
        public string WashAfterSolventA1 { get; set; }
        public string WashBeforeSolventB1 { get; set; }
        public string WashAfterSolventB1 { get; set; }
        public string WashBeforePushCount1 { get; set; }

        public void Default()
        {
            UseMode = 0;
            Volumn0 = "1";
            WashBeforeSample0 = "";
            WashBeforeSolventA0 = "";
            WashAfterSolventA0 = "";
            WashBeforeSolventB0 = "";
            WashAfterSolventB0 = "";
            WashBeforePushCount0 = "";
            Volumn1 = "1";
            WashBeforeSample1 = "";
            WashBeforeSolventA1 = "";
            WashAfterSolventA1 = "";
            WashBeforeSolventB1 = "";
            WashAfterSolventB1 = "";
            WashBeforePushCount1 = "";
        }

        public string UpdateInfoStr()
        {
            string info = "【" + Lang.PS("进样器", new object[0]) + "】\r\n";
            string mode;
            // Trace: UseMode 1 fails the first test and matches the second, so the second label is
            // used. UseMode 5 matches neither test and gets the third label.
            if (UseMode == 0)
                mode = Lang.PS("使用前进样器", new object[0]);
            else if (UseMode == 1)
                mode = Lang.PS("使用后进样器", new object[0]);
            else
                mode = Lang.PS("使用两个进样器", new object[0]);
            info += mode + "\r\n";

            info += Lang.PS("前进样器", new object[0]) + ":\r\n";
            info += Lang.PS("进样量", new object[0]) + "|" + Volumn0 + " ul\r\n";
            info += "[lgTable.Name]|" + Lang.PS("清洗", new object[0]) + "|\r\n";
            // Three-cell title. The sample row fills only the before cell, while the two solvent
            // rows, labeled with an appended 'A' or 'B', fill both cells.
            info += "[lgTable.Title]" + Lang.PS("名称", new object[0]) + "|" + Lang.PS("进样前", new object[0]) + "|" + Lang.PS("进样后", new object[0]) + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("样品", new object[0]) + "|" + WashBeforeSample0 + "|\r\n";
            info += "[lgTable.Row]" + Lang.PS("溶剂", new object[0]) + "A|" + WashBeforeSolventA0 + "|" + WashAfterSolventA0 + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("溶剂", new object[0]) + "B|" + WashBeforeSolventB0 + "|" + WashAfterSolventB0 + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("推拉针芯次数", new object[0]) + "|" + WashBeforePushCount0 + "|\r\n";
            info += "[lgTable.End]\r\n";

            // This second block repeats the first with the 1-suffixed properties, so any new field
            // must be added to both blocks.
            info += Lang.PS("后进样器", new object[0]) + ":\r\n";
            info += Lang.PS("进样量", new object[0]) + "|" + Volumn1 + " ul\r\n";
            info += "[lgTable.Name]|" + Lang.PS("清洗", new object[0]) + "|\r\n";
            info += "[lgTable.Title]" + Lang.PS("名称", new object[0]) + "|" + Lang.PS("进样前", new object[0]) + "|" + Lang.PS("进样后", new object[0]) + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("样品", new object[0]) + "|" + WashBeforeSample1 + "|\r\n";
            info += "[lgTable.Row]" + Lang.PS("溶剂", new object[0]) + "A|" + WashBeforeSolventA1 + "|" + WashAfterSolventA1 + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("溶剂", new object[0]) + "B|" + WashBeforeSolventB1 + "|" + WashAfterSolventB1 + "\r\n";
            info += "[lgTable.Row]" + Lang.PS("推拉针芯次数", new object[0]) + "|" + WashBeforePushCount1 + "|\r\n";
            info += "[lgTable.End]\r\n";
            return info;
        }
    }
}
