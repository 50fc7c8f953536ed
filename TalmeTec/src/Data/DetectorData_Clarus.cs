/*
 * Describes the two detector slots of the gas chromatograph and renders them as text. DetectorData
 * holds slots A and B as DetectorBaseData, and either can be null for no detector.
 * DetectorBaseData gives empty virtual members. DetectorFIDData and DetectorECDData override them
 * with their own fields, defaults and summary lines. The summary calls each slot's virtual
 * UpdateInfoStr, so the detector type decides what is printed.
 */
using SzIDataService.Data;
using SzUtil;

/*
 * 驱    动: DataService/Clarus
 * 控 件 号: Clarus/GCClarus
 * 创建日期: 20190606
 * 功能描述: 气相模块检测器参数界面数据处理
 */

namespace TalmeTec.Data
{
    /// <summary>
    /// 检测器数据类
    /// </summary>
    public class DetectorData
    {
        /// <summary>
        /// 检测器A
        /// </summary>
        public DetectorBaseData DetectorA { get; set; }

        /// <summary>
        /// 检测器B
        /// </summary>
        public DetectorBaseData DetectorB { get; set; }

        public void Default()
        {
            // Both slots start empty. A caller fills a slot with a concrete detector object and
            // calls that object's Default.
            this.DetectorA = null;
            this.DetectorB = null;
        }

        /// <summary>
        /// A null slot prints the "none" label. A slot holding a plain DetectorBaseData adds only
        /// the "【...】" heading, because the base UpdateInfoStr returns an empty string.
        /// </summary>
        public string UpdateInfoStr()
        {
            var info = "【" + Lang.PS("检测器") + "A】\r\n";
            if (DetectorA == null) info += Lang.PS("无") + "\r\n";
            else info += DetectorA.UpdateInfoStr();
            info += "【" + Lang.PS("检测器") + "B】\r\n";
            if (DetectorB == null) info += Lang.PS("无") + "\r\n";
            else info += DetectorB.UpdateInfoStr();
            return info;
        }
    }

    /// <summary>
    /// 检测器 基本数据类
    /// </summary>
    public class DetectorBaseData
    {
        /// <summary>
        /// The short type code printed on the first summary line. The base returns null, and string
        /// concatenation prints it as empty.
        /// </summary>
        public virtual string TypeStr
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Does nothing here. Each subclass sets its own fields.
        /// </summary>
        public virtual void Default()
        {
        }

        public virtual string UpdateInfoStr()
        {
            return "";
        }
    }

    /// <summary>
    /// 检测器 FID数据类
    /// </summary>
    public class DetectorFIDData : DetectorBaseData
    {
        /// <summary>
        /// 温度
        /// </summary>
        public float Temp { get; set; }

        /// <summary>
        /// Allowed values for Range. The property holds the value itself, such as 20, not an index.
        /// </summary>
        public float[] Ranges = new float[] { 1f, 20f };
        /// <summary>
        /// 量程
        /// </summary>
        public float Range { get; set; }

        /// <summary>
        /// Allowed values for TimeConstant, one entry here. Default uses it.
        /// </summary>
        public float[] TimeConstants = new float[] { 200f };
        /// <summary>
        /// 时间常数
        /// </summary>
        public float TimeConstant { get; set; }

        /// <summary>
        /// 自动归零
        /// </summary>
        public bool Autozero { get; set; }

        /// <summary>
        /// 氢气
        /// </summary>
        public float GasesH2 { get; set; }

        /// <summary>
        /// 空气
        /// </summary>
        public float GasesAir { get; set; }

        /// <summary>
        /// Allowed values for Attenuation, in powers of two from 1 to 64. The property holds the
        /// value, and Default picks 1.
        /// </summary>
        public int[] Attenuations = new int[] { 1, 2, 4, 8, 16, 32, 64 };
        /// <summary>
        /// 衰减
        /// </summary>
        public int Attenuation { get; set; }

        /// <summary>
        /// 偏移
        /// </summary>
        public float Offset { get; set; }

        /// <summary>
        /// Not set by Default, so after Default alone it is null, and the summary's heading line
        /// for it prints as "&lt;&gt;".
        /// </summary>
        public string AnalogOutput { get; set; }

        public override string TypeStr
        {
            get
            {
                return "FID";
            }
        }

        /// <summary>
        /// Fills every field except AnalogOutput. Temperature is in ℃, and the two gas flows are
        /// printed in mL/min.
        /// </summary>
        public override void Default()
        {
            this.Temp = 150f;
            this.Range = 20f;
            this.TimeConstant = 200f;
            this.Autozero = true;

            this.GasesH2 = 45f;
            this.GasesAir = 450f;

            this.Attenuation = 1;
            this.Offset = 5f;
        }

        /// <summary>
        /// Prints the type, then the "&lt;...&gt;" gases group with hydrogen and air flows, then a
        /// heading made from AnalogOutput over the attenuation and offset lines.
        /// </summary>
        public override string UpdateInfoStr()
        {
            var info = Lang.PS("类型") + "|" + this.TypeStr + "\r\n";
            info += Lang.PS("温度") + "|" + this.Temp + " ℃\r\n";
            info += Lang.PS("量程") + "|" + this.Range + "\r\n";
            info += Lang.PS("时间常数") + "|" + this.TimeConstant + "\r\n";
            info += Lang.PS("自动归零") + "|" + (this.Autozero ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            info += "<" + Lang.PS("气体") + ">\r\n";
            info += Lang.PS("氢气") + "|" + this.GasesH2 + " mL/min\r\n";
            info += Lang.PS("空气") + "|" + this.GasesAir + " mL/min\r\n";
            info += "<" + this.AnalogOutput + ">\r\n";
            info += Lang.PS("衰减") + "|" + this.Attenuation + "\r\n";
            info += Lang.PS("偏移") + "|" + this.Offset + "\r\n";
            return info;
        }
    }

    /// <summary>
    /// 检测器 ECD数据类
    /// </summary>
    public class DetectorECDData : DetectorBaseData
    {
        /// <summary>
        /// 温度
        /// </summary>
        public float Temp { get; set; }

        /// <summary>
        /// ECD has a single range, 1, which Default uses.
        /// </summary>
        public float[] Ranges = new float[] { 1f};
        /// <summary>
        /// 量程
        /// </summary>
        public float Range { get; set; }

        public float[] TimeConstants = new float[] { 200f };
        /// <summary>
        /// 时间常数
        /// </summary>
        public float TimeConstant { get; set; }

        /// <summary>
        /// 自动归零
        /// </summary>
        public bool Autozero { get; set; }

        /// <summary>
        /// 补偿
        /// </summary>
        public float GasesMakeUp { get; set; }

        /// <summary>
        /// ECD attenuations run from -6 to 0. Default picks 0, the last entry.
        /// </summary>
        public int[] Attenuations = new int[] { -6, -5, -4, -3, -2, -1, 0 };
        /// <summary>
        /// 衰减
        /// </summary>
        public int Attenuation { get; set; }

        /// <summary>
        /// 偏移
        /// </summary>
        public float Offset { get; set; }

        /// <summary>
        /// Like the FID field, this stays null until set, which gives an empty "&lt;&gt;" heading.
        /// </summary>
        public string AnalogOutput { get; set; }

        public override string TypeStr
        {
            get
            {
                return "ECD";
            }
        }

        /// <summary>
        /// Same pattern as the FID defaults, with one make-up gas flow of 30 in place of the
        /// hydrogen and air flows.
        /// </summary>
        public override void Default()
        {
            this.Temp = 150f;
            this.Range = 1f;
            this.TimeConstant = 200f;
            this.Autozero = true;

            this.GasesMakeUp = 30f;

            this.Attenuation = 0;
            this.Offset = 5f;
        }

        /// <summary>
        /// Same layout as the FID summary, except the gases group holds only the make-up flow line.
        /// </summary>
        public override string UpdateInfoStr()
        {
            var info = Lang.PS("类型") + "|" + this.TypeStr + "\r\n";
            info += Lang.PS("温度") + "|" + this.Temp + " ℃\r\n";
            info += Lang.PS("量程") + "|" + this.Range + "\r\n";
            info += Lang.PS("时间常数") + "|" + this.TimeConstant + "\r\n";
            info += Lang.PS("自动归零") + "|" + (this.Autozero ? Lang.PS("是") : Lang.PS("否")) + "\r\n";
            info += "<" + Lang.PS("气体") + ">\r\n";
            info += Lang.PS("补偿") + "|" + this.GasesMakeUp + " mL/min\r\n";
            info += "<" + this.AnalogOutput + ">\r\n";
            info += Lang.PS("衰减") + "|" + this.Attenuation + "\r\n";
            info += Lang.PS("偏移") + "|" + this.Offset + "\r\n";
            return info;
        }
    }
}
