using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace SzUtil
{
    public static class Util
    {
        /// <summary>
        /// Name of the running system configuration (set at start-up).
        /// </summary>
        public static string SysCofigName { get; set; }

        // Units per MPa.
        private static readonly Dictionary<PressUnit, double> perMpa = new Dictionary<PressUnit, double>
        {
            { PressUnit.Mpa, 1 },
            { PressUnit.Bar, 10 },
            { PressUnit.Psi, 145.0377 },
            { PressUnit.Kpsi, 0.1450377 },
            { PressUnit.Kpa, 1000 },
            { PressUnit.Kgf, 10.19716 },
            { PressUnit.Mmhg, 7500.62 },
            { PressUnit.Atm, 9.86923 }
        };

        /// <summary>
        /// The cell's value as type: null for an empty cell; a value that does not convert throws
        /// an exception naming the column.
        /// </summary>
        public static object ConvertCellValue(DataGridViewCell cell, Type type)
        {
            object value = cell.Value;
            if (value == null || value == DBNull.Value)
                return null;
            if (type == typeof(string))
                return value.ToString();
            if (value.ToString().Trim() == "")
                return null;
            try
            {
                return Convert.ChangeType(value, type);
            }
            catch (Exception)
            {
                string header = cell.OwningColumn == null ? "" : cell.OwningColumn.HeaderText;
                throw new Exception(Lang.PS("格式错误[{0}]", header + ":" + value));
            }
        }

        /// <summary>
        /// str parsed as type (int,long,float,double,short,byte,DateTime,bool,string); def, converted
        /// to type, when str is null or empty or does not parse.
        /// </summary>
        public static object ConvertParseValue(string str, object def, Type type)
        {
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    if (type == typeof(int))
                        return int.Parse(str);
                    else if (type == typeof(long))
                        return long.Parse(str);
                    else if (type == typeof(float))
                        return float.Parse(str);
                    else if (type == typeof(double))
                        return double.Parse(str);
                    else if (type == typeof(short))
                        return short.Parse(str);
                    else if (type == typeof(byte))
                        return byte.Parse(str);
                    else if (type == typeof(bool))
                        return str.ToUpper().Equals("TRUE");
                    else if (type == typeof(DateTime))
                        return DateTime.Parse(str);
                    return str;
                }
                catch (Exception)
                {
                }
            }
            return def == null ? null : Convert.ChangeType(def, type);
        }

        public static byte[] Append(byte[] a, byte[] b)
        {
            byte[] result = new byte[a.Length + b.Length];
            Array.Copy(a, result, a.Length);
            Array.Copy(b, 0, result, a.Length, b.Length);
            return result;
        }

        public static byte[] Sub(byte[] data, int start, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(data, start, result, 0, length);
            return result;
        }

        public static float ConvertPressUnit(float value, PressUnit from, PressUnit to)
        {
            if (from == to)
                return value;
            return (float)(value / perMpa[from] * perMpa[to]);
        }

        /// <summary>
        /// Hex dump, e.g. "010AFF", or "01 0A FF" with space.
        /// </summary>
        public static string GetBytesToX2Str(this byte[] data, bool space = false)
        {
            if (data == null)
                return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                if (space && i > 0) sb.Append(' ');
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Absorbance in mAU from the reference and sample intensities.
        /// </summary>
        public static float GetUV(float r, float s)
        {
            return (float)(1000 * Math.Log10(r / s));
        }

        /// <summary>
        /// Y at x on the polyline through pts (ascending X); null when pts is empty or x lies outside it.
        /// </summary>
        public static float? GetYByX(List<PointF> pts, float x)
        {
            if (pts == null || pts.Count == 0)
                return null;
            for (int i = 0; i < pts.Count - 1; i++)
            {
                if (x >= pts[i].X && x < pts[i + 1].X)
                    return pts[i].Y + (pts[i + 1].Y - pts[i].Y) * (x - pts[i].X) / (pts[i + 1].X - pts[i].X);
            }
            if (x == pts[pts.Count - 1].X)
                return pts[pts.Count - 1].Y;
            return null;
        }

        /// <summary>
        /// One-way password encoding: MD5 of the UTF-8 text, lower-case hex.
        /// </summary>
        public static string Encode(string pwd)
        {
            using (MD5 md5 = MD5.Create())
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(pwd)));
        }

        /// <summary>
        /// MD5 of the file's bytes, lower-case hex.
        /// </summary>
        public static string GetFileMD5(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(path))
                return ToHex(md5.ComputeHash(fs));
        }

        private static string ToHex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
