/*
 * Extends the base oven settings with cryogenic cooling, maximum temperature and equilibration
 * time, and renders them along with the base temperature program. Default runs the base defaults
 * first and then sets the extra fields. UpdateInfoStr writes a cooling group, an oven group, and a
 * program table built from the inherited ProgList.
 */
using SzIDataService.Data;
using SzUtil;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/GCClarus/OvenData_Clarus
 * 创建日期: 20190606
 * 功能描述: 气相模块柱箱温度参数界面数据处理
 */

namespace TalmeTec.Data
{
    /// <summary>
    /// 柱箱数据类
    /// </summary>
    public class OvenData_Clarus : OvenData
    {
        /// <summary>
        /// Display codes for CryoCoolant, which is an index: 0 is "OFF", 1 is "LN2", 2 is "CO2".
        /// </summary>
        public string[] CryoCoolants = new string[] { "OFF", "LN2", "CO2" };

        /// <summary>
        /// 降温方式
        /// 关,液氮,二氧化碳
        /// </summary>
        public int CryoCoolant { get; set; }

        /// <summary>
        /// 介入温度
        /// </summary>
        public float CryoCutInTemp { get; set; }

        /// <summary>
        /// 时间设置
        /// </summary>
        public float CryoTimeout { get; set; }

        /// <summary>
        /// 时间设置是否开启
        /// </summary>
        public bool IsCryoTimeout { get; set; }

        /// <summary>
        /// 最高温度
        /// </summary>
        public float MaxTemp { get; set; }

        /// <summary>
        /// 平衡时间
        /// </summary>
        public float EquilTime { get; set; }

        public override void Default()
        {
            // Base defaults are applied first so the cryo values set after them are final.
            base.Default();
            CryoCoolant = 0;
            CryoCutInTemp = 60f;
            // The timeout is 999 and enabled, so the summary shows "999 min" and not "OFF".
            CryoTimeout = 999f;
            MaxTemp = 50f;
            EquilTime = 1f;
            IsCryoTimeout = true;
        }

        public override string UpdateInfoStr()
        {
            var info = "【" + Lang.PS("柱箱") + "】\r\n";
            info += "<" + Lang.PS("降温") + ">\r\n";
            // CryoCoolant must stay within 0..2, or the lookup throws IndexOutOfRangeException.
            info += Lang.PS("降温") + "|" + this.CryoCoolants[this.CryoCoolant] + "\r\n";
            info += Lang.PS("介入温度") + "|" + this.CryoCutInTemp + " ℃\r\n";
            // IsCryoTimeout decides whether the value or the word "OFF" is shown. CryoTimeout
            // itself is kept either way.
            info += Lang.PS("时间延迟") + "|" + (this.IsCryoTimeout ? this.CryoTimeout + " min" : "OFF") + "\r\n";
            info += "<" + Lang.PS("柱箱") + ">\r\n";
            info += Lang.PS("最高温度") + "|" + this.MaxTemp + " ℃\r\n";
            info += Lang.PS("平衡时间") + "|" + this.EquilTime + " min\r\n";
            info += "<" + Lang.PS("程升参数") + ">\r\n";
            info += "[lgTable.Name]|" + Lang.PS("程序升温") + "|\r\n";
            info += "[lgTable.Title]" + Lang.PS("速率") + "[℃/min]|"
                + Lang.PS("温度") + "[℃]|"
                + Lang.PS("保持") + "[min]\r\n";
            // Reads the inherited ProgList without a null check, so it must be set before this
            // runs. Each entry becomes one "rate|temp|hold" row.
            for (int i = 0; i < this.ProgList.Count; ++i)
                info += "[lgTable.Row]" + ProgList[i].Rate + "|" + ProgList[i].Temp + "|" + ProgList[i].Hold + "\r\n";
            info += "[lgTable.End]\r\n";
            return info;
        }
    }
}
