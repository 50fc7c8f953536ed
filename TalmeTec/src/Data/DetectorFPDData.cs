/*
 * Holds the settings of an FPD-type detector built on DetectorBaseData and writes them out as
 * lines of label|value, each ending in CRLF, with lines in angle brackets opening each group.
 * Ranges, TimeConstants and Attenuations list the choices for their properties, and each value
 * that Default sets is one of those entries. Default sets every property but AnalogOutput. If
 * AnalogOutput is null, its group header comes out as "<>", because concatenating a null string
 * adds nothing.
 */
using System;
using SzIDataService;

namespace TalmeTec.Data {
    public class DetectorFPDData : DetectorBaseData {
        public float Temp { get; set; }

        public float Range { get; set; }
        public float[] Ranges = new float[] { 1 };

        public float TimeConstant { get; set; }
        public float[] TimeConstants = new float[] { 200 };

        public float PMT { get; set; }

        public bool Autozero { get; set; }

        public float GasesH2 { get; set; }

        public float GasesAir { get; set; }

        public int Attenuation { get; set; }
        /// <summary>
        /// The attenuation choices run from -6 up to 0 in steps of one, seven entries in all. The
        /// default of 0 is the last one.
        /// </summary>
        public int[] Attenuations = new int[] { -6, -5, -4, -3, -2, -1, 0 };

        public float Offset { get; set; }

        public string AnalogOutput { get; set; }

        public override string TypeStr {
            get { return "FPD"; }
        }

        public override void Default() {
            this.Temp = 300F;
            this.Range = 1;
            this.TimeConstant = 200;
            this.PMT = 0;
            this.Autozero = true;
            this.GasesH2 = 75;
            this.GasesAir = 115;
            this.Attenuation = 0;
            this.Offset = 5.0F;
        }

        public override string UpdateInfoStr() {
            string info;
            info = SzUtil.Lang.PS("类型") + "|" + TypeStr + "\r\n";
            info = info + SzUtil.Lang.PS("温度") + "|" + this.Temp + " ℃\r\n";
            info = info + SzUtil.Lang.PS("量程") + "|" + this.Range + "\r\n";
            info = info + SzUtil.Lang.PS("时间常数") + "|" + this.TimeConstant + "\r\n";
            info = info + "PMT|" + this.PMT + "\r\n";
            // The bool is written as a yes or no word through the same lookup as the labels, not
            // as True or False.
            info = info + SzUtil.Lang.PS("自动归零") + "|" + (this.Autozero ? SzUtil.Lang.PS("是") : SzUtil.Lang.PS("否")) + "\r\n";
            info = info + "<" + SzUtil.Lang.PS("气体") + ">\r\n";
            info = info + SzUtil.Lang.PS("氢气") + "|" + this.GasesH2 + " mL/min\r\n";
            info = info + SzUtil.Lang.PS("空气") + "|" + this.GasesAir + " mL/min\r\n";
            info = info + "<" + this.AnalogOutput + ">\r\n";
            info = info + SzUtil.Lang.PS("衰减") + "|" + this.Attenuation + "\r\n";
            info = info + SzUtil.Lang.PS("偏移") + "|" + this.Offset + "\r\n";
            return info;
        }
    }
}
