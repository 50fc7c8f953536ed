/*
 * Holds a pump and detector setup plus a lab comment for a signal control, and renders them as
 * tagged info text. LoadUCData asks the control service to rebuild an instance from the DataSet
 * tables, copies its values in through Load, then regenerates infoStr from them. UpdateInfoStr
 * writes the pump and detector sections only when HasPumps and HasDetector are set, so after
 * Default only the comment section follows the base text.
 */
using System.Collections.Generic;
using System.Data;

using SzUtil;
using SzIDataService.Service;
using SzIDataService.Data;

namespace SzIDataService.Data.CtrlDatas {
    public class SignalCtrlUCData : BaseUCData {
        public SignalCtrlUCData(ICtrlService ctrlService, string name) : base(ctrlService, name) { }

        public bool HasPumps { get; set; }
        public bool HasDetector { get; set; }

        /// <summary>
        /// Each PumpSets row is read at indexes 0 to 4 and each PumpGrads row at 0 to 3, in the
        /// order of their header columns, so shorter arrays throw while the info text is built.
        /// </summary>
        public List<string[]> PumpSets { get; set; }
        public List<string[]> PumpGrads { get; set; }

        public string DtcrModel { get; set; }
        public string DtcrType { get; set; }
        public string DtcrWave { get; set; }

        public string LabComment { get; set; }

        public override void Default() {
            HasPumps = false;
            HasDetector = false;

            // Two rows of five null cells. Null concatenates as an empty string, so with HasPumps
            // set each row renders as "[lgTable.Row]||||".
            PumpSets = new List<string[]>();
            for(int i = 0; i < 2; i++) {
                PumpSets.Add(new string[5]);
            }
            PumpGrads = new List<string[]>();

            DtcrModel = null;
            DtcrType = null;
            DtcrWave = null;

            LabComment = null;
        }

        public override void LoadUCData(DataSet ds) {
            SignalCtrlUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as SignalCtrlUCData;
            Load(ucData);
            // Regenerated after Load so the cached text matches the newly loaded values.
            infoStr = UpdateInfoStr();
        }

        public override string UpdateInfoStr() {
            string info = base.UpdateInfoStr();

            info += "【" + Lang.PS("实验备注") + "】\r\n";
            info += Lang.PS("实验备注") + "|" + LabComment + "\r\n";

            // Each enabled block adds a 【】 heading. Tables inside it are framed by the lgTable
            // Name, Title, Row and End markers with '|' between cells, and a table is skipped when
            // its list is empty.
            if(HasPumps) {
                info += "【" + Lang.PS("泵") + "】\r\n";
                if(PumpSets.Count > 0) {
                    info += "<" + Lang.PS("设置信息") + ">\r\n";
                    info += "[lgTable.Name]None|" + Lang.PS("设置") + "\r\n";
                    info += "[lgTable.Title]" + Lang.PS("类型") + "|" + Lang.PS("型号") + "|" + Lang.PS("流动相") + "|" 
                        + Lang.PS("流速") + "[ml/min]|" + Lang.PS("压力") + "\r\n";
                    for(int i = 0; i < PumpSets.Count; i++) {
                        info += "[lgTable.Row]" + PumpSets[i][0] + "|" + PumpSets[i][1] + "|" + PumpSets[i][2] + "|" + PumpSets[i][3]
                            + "|" + PumpSets[i][4] + "\r\n";
                    }
                    info += "[lgTable.End]\r\n";
                }
                if(PumpGrads.Count > 0) {
                    info += "<" + Lang.PS("梯度信息") + ">\r\n";
                    info += "[lgTable.Name]None|" + Lang.PS("梯度") + "\r\n";
                    info += "[lgTable.Title]" + Lang.PS("时间") + "[min]|" + Lang.PS("泵") + "1[%]|"
                        + Lang.PS("泵") + "2[%]|" + Lang.PS("流速") + "[ml/min]\r\n";
                    for(int i = 0; i < PumpGrads.Count; i++) {
                        info += "[lgTable.Row]" + PumpGrads[i][0] + "|" + PumpGrads[i][1] + "|" +
                            PumpGrads[i][2] + "|" + PumpGrads[i][3] + "\r\n";
                    }
                    info += "[lgTable.End]\r\n";
                }
            }
            // Null detector fields print as empty values after the '|'.
            if(HasDetector) {
                info += "【" + Lang.PS("检测器") + "】\r\n";
                info += Lang.PS("类型") + "|" + DtcrType + "\r\n";
                info += Lang.PS("型号") + "|" + DtcrModel + "\r\n";
                info += Lang.PS("波长") + "|" + DtcrWave + "\r\n";
            }
            return info;
        }

        public override void Load(BaseUCData ucData) {
            SignalCtrlUCData ctrUCData = ucData as SignalCtrlUCData;

            HasPumps = ctrUCData.HasPumps;
            HasDetector = ctrUCData.HasDetector;

            // The lists are assigned by reference, so this instance and the source share the same
            // PumpSets and PumpGrads.
            PumpSets = ctrUCData.PumpSets;
            PumpGrads = ctrUCData.PumpGrads;

            DtcrModel = ctrUCData.DtcrModel;
            DtcrType = ctrUCData.DtcrType;
            DtcrWave = ctrUCData.DtcrWave;

            LabComment = ctrUCData.LabComment;
        }
    }
}
