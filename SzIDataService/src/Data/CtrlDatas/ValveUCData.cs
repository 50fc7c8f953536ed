/*
 * Holds valve selections and a timed valve program, and renders them as tagged info text. Default
 * creates 18 valves with only the first four in use. LoadUCData rebuilds an instance through the
 * control service, takes over its lists by reference through Load, and regenerates infoStr.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SzUtil;
using SzIDataService.Service;
using SzIDataService.Data;

namespace SzIDataService.Data.CtrlDatas {
    public class ValveUCData : BaseUCData {
        /// <summary>
        /// Opes and OpeStrs are parallel lists: an operation code found at index k in Opes is
        /// printed with the label at index k in OpeStrs.
        /// </summary>
        public List<int> Opes;
        public List<string> OpeStrs;

        public List<ValveSetData> ValveSets;
        public List<ValveProgData> ValveProgs;

        public ValveUCData(ICtrlService ctrlService, string name) : base(ctrlService, name) {
            infoTitle = Lang.PS("阀");
        }

        public override void Default() {
            Opes = new List<int>() { 1, 2 };
            OpeStrs = new List<string>() { Lang.PS("2"), Lang.PS("1") };
            ValveSets = new List<ValveSetData>();
            // Ids run from 1 to 18, and i < 4 marks valves 1 to 4 as used.
            for(int i = 0; i < 18; i++) ValveSets.Add(new ValveSetData(i + 1, i < 4));
            ValveProgs = new List<ValveProgData>();
        }

        public override void LoadUCData(DataSet ds) {
            ValveUCData ucData = ctrlService.ConvertDataTableToUCData(ds.Tables, name) as ValveUCData;
            Load(ucData);
            infoStr = UpdateInfoStr();
        }

        public override void Load(BaseUCData ucData) {
            ValveUCData data = ucData as ValveUCData;
            ValveSets = data.ValveSets;
            ValveProgs = data.ValveProgs;
            Opes = data.Opes;
            OpeStrs = data.OpeStrs;
        }

        public override string UpdateInfoStr() {
            string info = "【" + infoTitle + "】\r\n";

            if(ValveSets.Count > 0) {
                info += "<" + Lang.PS("设置信息") + ">\r\n";
                info += "[lgTable.Name]None|" + Lang.PS("设置") + "\r\n";
                info += "[lgTable.Title]" + Lang.PS("选择") + "|" + Lang.PS("名称") + "\r\n";

                for(int i = 0; i < ValveSets.Count; i++) {
                    // Valve names come from list position (the title plus i + 1), not from
                    // ValveSetData.Id.
                    info += "[lgTable.Row]" + (ValveSets[i].Use ? Lang.PS("是") : Lang.PS("否")) + "|"
                        + infoTitle + (i + 1) + "\r\n";
                }
                info += "[lgTable.End]\r\n";
            }
            if(ValveProgs.Count > 0) {
                info += "<" + Lang.PS("程序信息") + ">\r\n";
                info += "[lgTable.Name]None|" + Lang.PS("程序") + "\r\n";

                info += "[lgTable.Title]" + Lang.PS("时间");
                // The header gets one column per used valve, so the rows line up only if ValveOpes
                // holds an entry for every valve.
                for(int i = 0; i < ValveSets.Count; i++) {
                    if(ValveSets[i].Use) info += "|" + infoTitle + (i + 1);
                }
                info += "\r\n";

                for(int i = 0; i < ValveProgs.Count; i++) {
                    info += "[lgTable.Row]" + ValveProgs[i].Time;
                    // ValveOpes is indexed in step with ValveSets, so it must not be longer than
                    // ValveSets. For example, code 2 is found at index 1 and prints OpeStrs[1],
                    // while an unknown code 3 gives -1 and prints None.
                    for(int j = 0; j < ValveProgs[i].ValveOpes.Count; j++) {
                        if(ValveSets[j].Use) {
                            int k = Opes.IndexOf(ValveProgs[i].ValveOpes[j]);
                            info += "|" + (k < 0 ? "None" : OpeStrs[k]);
                        }
                    }
                    info += "\r\n";
                }

                info += "[lgTable.End]\r\n";
            }

            return info;
        }
    }

    public class ValveSetData {
        public ValveSetData() { }
        public ValveSetData(int id, bool use) {
            Id = id;
            Use = use;
        }
        public bool Use { get; set; }
        public int Id { get; set; }
    }
    /// <summary>
    /// This is a struct, but its copies still share the same ValveOpes list.
    /// </summary>
    public struct ValveProgData {
        public float Time { get; set; }
        public List<int> ValveOpes { get; set; }
    }
}
