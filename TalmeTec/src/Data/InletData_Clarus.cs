/*
 * Describes the two inlet slots, A and B, and renders them as text. InletData holds each slot as
 * InletBaseData, with null meaning no inlet. InletCAPData stores one fixed temperature.
 * InletPSSData stores a temperature program. Both have a heater-off flag that hides their
 * temperature lines when set. InletData.UpdateInfoStr writes a heading per slot and calls the
 * slot's virtual UpdateInfoStr, so the inlet type decides what follows.
 */
using SzIDataService.Data;
using SzUtil;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/GCClarus
 * 创建日期: 20190606
 * 功能描述: 气相模块进样口参数界面数据处理
 */

namespace TalmeTec.Data
{
    /// <summary>
    /// 进样口数据类
    /// </summary>
    public class InletData
    {
        /// <summary>
        /// 进样口A
        /// </summary>
        public InletBaseData InletA { get; set; }

        /// <summary>
        /// 进样口B
        /// </summary>
        public InletBaseData InletB { get; set; }

        public void Default()
        {
            // Both slots start empty. A concrete inlet object must be assigned and given its own
            // Default before it is shown.
            this.InletA = null;
            this.InletB = null;
        }

        /// <summary>
        /// A null slot prints the "none" label under its heading. Slot B's heading is always
        /// written, whatever slot A holds.
        /// </summary>
        public string UpdateInfoStr()
        {
            var info = "【" + Lang.PS("进样口") + "A】\r\n";
            if (InletA == null) info += Lang.PS("无") + "\r\n";
            else info += InletA.UpdateInfoStr();
            info += "【" + Lang.PS("进样口") + "B】\r\n";
            if (InletB == null) info += Lang.PS("无") + "\r\n";
            else info += InletB.UpdateInfoStr();
            return info;
        }
    }

    /// <summary>
    /// 进样口 基本数据类
    /// </summary>
    public class InletBaseData
    {
        /// <summary>
        /// Type code for the summary's first line. It is null in the base, which prints as empty.
        /// </summary>
        public virtual string TypeStr
        {
            get
            {
                return null;
            }
        }

        public virtual void Default()
        {
        }

        /// <summary>
        /// The base prints nothing, so a plain InletBaseData in a slot shows only the heading.
        /// </summary>
        public virtual string UpdateInfoStr()
        {
            return "";
        }
    }
    /// <summary>
    /// 进样口 CAP数据类
    /// </summary>
    public class InletCAPData : InletBaseData
    {
        /// <summary>
        /// 温度
        /// 值-℃
        /// </summary>
        public float Temp { get; set; }
        /// <summary>
        /// 加热器关闭
        /// </summary>
        public bool TempOff { get; set; }

        public override string TypeStr
        {
            get
            {
                return "CAP";
            }
        }

        /// <summary>
        /// The heater starts on with 240 ℃.
        /// </summary>
        public override void Default()
        {
            this.TempOff = false;
            this.Temp = 240f;
        }

        public override string UpdateInfoStr()
        {
            var info = Lang.PS("类型") + "|" + this.TypeStr + "\r\n";
            info += Lang.PS("加热器关闭") + "|" + (this.TempOff ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            // With TempOff true, only the type and heater-off lines appear. Temp keeps its value
            // but is not printed.
            if (!this.TempOff) info += Lang.PS("温度") + "|" + this.Temp + " ℃\r\n";
            return info;
        }
    }

    /// <summary>
    /// 进样口 PSSI数据类
    /// </summary>
    public class InletPSSData : InletBaseData
    {
        /// <summary>
        /// 加热器关闭
        /// </summary>
        public bool TempOff { get; set; }

        /// <summary>
        /// 程升
        /// </summary>
        public System.Collections.Generic.List<ProgTemp> ProgList { get; set; }

        public override string TypeStr
        {
            get
            {
                return "PSSI";
            }
        }

        /// <summary>
        /// Starts with an empty program and the heater on, so the summary shows a table with no
        /// rows.
        /// </summary>
        public override void Default()
        {
            this.TempOff = false;
            this.ProgList = new System.Collections.Generic.List<ProgTemp>();
        }

        public override string UpdateInfoStr()
        {
            var info = Lang.PS("类型") + "|" + this.TypeStr + "\r\n";
            info += Lang.PS("加热器关闭") + "|" + (this.TempOff ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            // When the heater is off, the program table is left out entirely, however many entries
            // ProgList holds.
            if (!this.TempOff)
            {
                info += "[lgTable.Name]|" + Lang.PS("程序升温") + "|\r\n";
                info += "[lgTable.Title]" + Lang.PS("速率") + "[℃/min]|"
                    + Lang.PS("温度") + "[℃]|"
                    + Lang.PS("保持") + "[min]\r\n";
                // Each ProgTemp becomes one "rate|temp|hold" row, matching the three headings
                // above. ProgList must be non-null here.
                for (int i = 0; i < this.ProgList.Count; ++i)
                    info += "[lgTable.Row]" + ProgList[i].Rate + "|" + ProgList[i].Temp + "|" + ProgList[i].Hold + "\r\n";
                info += "[lgTable.End]\r\n";
            }
            return info;
        }
    }
}
