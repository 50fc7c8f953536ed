/*
 * Holds one column's settings (name, model, length, inner diameter, filler, temperature, particle
 * size and pore size) and gives them defaults. It renders them as label|value lines with units,
 * and ColumnUCData appends that text to its info string.
 */
using System;
using SzUtil;

namespace SzIDataService.Data
{
    /// <summary>
    /// 柱信息
    /// </summary>
    public class ColumnData
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// 柱长
        /// </summary>
        public int Length { get; set; }
        /// <summary>
        /// 柱内径		
        /// </summary>
        public float Inradium { get; set; }
        /// <summary>
        /// 柱填充物	
        /// </summary>
        public string Filler { get; set; }
        /// <summary>
        /// 柱温度  
        /// </summary>
        public float Temp { get; set; }       
        /// <summary>
        /// 填料粒径 um
        /// </summary>
        public float ParticalSize { get; set; }
        /// <summary>
        /// 填料孔径 A
        /// </summary>
        public float Aperture { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public virtual void Default()
        {
            Name = "";
            Model = "";
            // Default numbers are in the units ToString prints: 250 mm length, 4.6 mm inner
            // diameter, 25 ℃, 5 um particles and 120 A pores.
            Length = 250;
            Inradium = (float)4.6;
            Filler = "";
            Temp = 25;
            ParticalSize = 5;
            Aperture = 120;
        }
        /// <summary>
        /// 获取String内容
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Each line is "label|value unit" ended by CRLF, and labels pass through Lang.PS. For
            // example, the default length gives "…|250 mm". Temp is printed last. Floats use the
            // current culture, so 4.6 may print as "4,6".
            string str = "";
            str += Lang.PS("名称") + "|" + this.Name + " \r\n";
            str += Lang.PS("型号") + "|" + this.Model + " \r\n";
            str += Lang.PS("长度") + "|" + this.Length + " mm\r\n";
            str += Lang.PS("内径") + "|" + this.Inradium + " mm\r\n";
            str += Lang.PS("填充物") + "|" + this.Filler + " \r\n";
            str += Lang.PS("填料粒径") + "|" + this.ParticalSize + " um\r\n";
            str += Lang.PS("填料孔径") + "|" + this.Aperture + " A\r\n";
            str += Lang.PS("温度") + "|" + this.Temp + " ℃\r\n";
            return str;
        }
    }
}
