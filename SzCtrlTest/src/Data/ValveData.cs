/*
 * Holds open/closed states for a set of valves, a stop-behavior flag, and configuration,
 * multi-position and gas-sampling values, and writes them as key|value lines under sub-headers.
 * Default sizes the state array to eight entries, all false. UpdateInfoStr writes one line per
 * entry, so Default has to run before it.
 */
using SzUtil;

namespace SzCtrlTest.Data
{
    public class ValveData
    {
        /// <summary>
        /// Open flags, one per valve. The output loop uses the array's Length, so any size works;
        /// an eight-entry array yields valves 1 to 8.
        /// </summary>
        public bool[] IsOpen { get; set; }
        public bool BackToInitStatus { get; set; }
        public string No { get; set; }
        public string Introduce { get; set; }
        public string DornedorSwitchTime { get; set; }
        public bool DornedorIsBCDBack { get; set; }
        public string DornedorBCD { get; set; }
        public string DornedorPosi { get; set; }
        public string InjVolumn { get; set; }
        public string InjFillTime { get; set; }
        public string InjSampleTime { get; set; }
        public string InjSamplePort { get; set; }

        public void Default()
        {
            IsOpen = new bool[8];
            BackToInitStatus = false;
            No = "";
            Introduce = "";
            DornedorSwitchTime = "";
            DornedorIsBCDBack = false;
            DornedorBCD = "";
            DornedorPosi = "";
            InjVolumn = "";
            InjFillTime = "";
            InjSampleTime = "";
            InjSamplePort = "";
        }

        public string UpdateInfoStr()
        {
            string info = "【" + Lang.PS("阀", new object[0]) + "】\r\n";
            // Numbering is one-based: index 0 prints as valve 1 and index 7 as valve 8.
            for (int i = 0; i < IsOpen.Length; i++)
            {
                info += Lang.PS("阀", new object[0]) + (i + 1) + "|" + (IsOpen[i] ? Lang.PS("打开", new object[0]) : Lang.PS("关闭", new object[0])) + "\r\n";
            }
            // Unlike the per-valve lines, the yes/no values from here on go through Lang.PS before
            // being written.
            info += Lang.PS("停止后回到初始状态", new object[0]) + "|" + (BackToInitStatus ? Lang.PS("是", new object[0]) : Lang.PS("否", new object[0])) + "\r\n";
            info += Lang.PS("配置", new object[0]) + ":\r\n";
            info += Lang.PS("阀编号", new object[0]) + "|" + No + "\r\n";
            info += Lang.PS("说明", new object[0]) + "|" + Introduce + "\r\n";
            info += Lang.PS("多位", new object[0]) + ":\r\n";
            // Units (' sec', ' mL', ' min') are literal suffixes, so empty values still print
            // them.
            info += Lang.PS("切换时间", new object[0]) + "|" + DornedorSwitchTime + " sec\r\n";
            info += Lang.PS("BCD反向", new object[0]) + "|" + (DornedorIsBCDBack ? Lang.PS("是", new object[0]) : Lang.PS("否", new object[0])) + "\r\n";
            info += Lang.PS("BCD", new object[0]) + "|" + DornedorBCD + "\r\n";
            info += Lang.PS("位置", new object[0]) + "|" + DornedorPosi + "\r\n";
            info += Lang.PS("气体进样", new object[0]) + ":\r\n";
            info += Lang.PS("定量管体积", new object[0]) + "|" + InjVolumn + " mL\r\n";
            info += Lang.PS("充样时间", new object[0]) + "|" + InjFillTime + " min\r\n";
            info += Lang.PS("进样时间", new object[0]) + "|" + InjSampleTime + " min\r\n";
            info += Lang.PS("进样口", new object[0]) + "|" + InjSamplePort + "\r\n";
            return info;
        }
    }
}
