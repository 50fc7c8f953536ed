/*
 * Models timed events and the starting states of valves, and renders both as tagged table text.
 * EventData.Default has to run before UpdateInfoStr, because it creates the empty event list and
 * the six-slot valve array; with DefindEvents still null, reading Count throws a
 * NullReferenceException. UpdateInfoStr writes two tables. Each opens with [lgTable.Name] and
 * [lgTable.Title] lines, has one [lgTable.Row] per item, and closes with [lgTable.End]. Cells are
 * split by '|'.
 */
using System.Collections.Generic;

namespace TalmeTec.Data {
    public class EventData {
        public List<EventItem> DefindEvents { get; set; }
        public string[] EventNames = new string[] { "ATT1", "ATT2", "V1", "V2", "SPL1", "SPL2", "CAR1", "CAR2", "RNG1" };
        public EventValve[] Valves { get; set; }

        public void Default() {
            this.DefindEvents = new List<EventItem>();
            this.Valves = new EventValve[6];
        }

        public string UpdateInfoStr() {
            string info;
            info = "【" + SzUtil.Lang.PS("时间事件") + "】\r\n";
            info = info + "[lgTable.Name]|" + SzUtil.Lang.PS("已定义事件") + "|\r\n";
            info = info + "[lgTable.Title]" + SzUtil.Lang.PS("事件") + "|" + SzUtil.Lang.PS("值") + "|" + SzUtil.Lang.PS("时间") + "[min]\r\n";
            for (int i = 0; i < this.DefindEvents.Count; i++)
                info = info + "[lgTable.Row]" + this.DefindEvents[i].Event + "|" + this.DefindEvents[i].Value + "|" + this.DefindEvents[i].Time + "\r\n";

            info = info + "[lgTable.End]\r\n";
            info = info + "[lgTable.Name]|" + SzUtil.Lang.PS("阀门") + "|\r\n";
            info = info + "[lgTable.Title]" + SzUtil.Lang.PS("名称") + "|" + SzUtil.Lang.PS("初始设置") + "\r\n";
            for (int i = 0; i < this.Valves.Length; i++) {
                // A new array's slots start null and are skipped here, so after Default alone the
                // valve table has only its name and title lines.
                if (this.Valves[i] == null) continue;
                // A null On leaves the setting cell empty, while true and false print the open and
                // closed words.
                info = info + "[lgTable.Row]" + this.Valves[i].Valve + "|" + (this.Valves[i].On == null ? "" : ((bool)this.Valves[i].On ? SzUtil.Lang.PS("开") : SzUtil.Lang.PS("关"))) + "\r\n";
            }

            info = info + "[lgTable.End]\r\n";
            return info;
        }
    }


    public class EventItem {
        public string Event { get; set; }
        public string Value { get; set; }
        public float Time { get; set; }

        public void Default() {
            this.Event = null;
            this.Value = null;
            this.Time = 0;
        }

        public override string ToString() {
            return "Event=" + this.Event + " Value=" + this.Value + " Time=" + this.Time;
        }
    }

    public class EventValve {
        public EventValve() { }
        public EventValve(string valve, bool? on) {
            this.Valve = valve;
            this.On = on;
        }
        public string Valve { get; set; }
        public bool? On { get; set; }
        public void Default() {
            this.Valve = "NONE";
            // Default sets On to false rather than null, so a defaulted valve is listed as closed
            // instead of showing an empty cell.
            this.On = false;
        }
    }
}
