/*
 * Holds one typed value block. nc_type selects which of the five arrays is live, and every
 * property, Read, Write and ToString switches on it. SetValue picks the type from the .NET value
 * it is given. Before Read, nc_type must be set and ElemsNum sized, because Read fills only the
 * existing length. Multi-byte values go through reverseRW, and both Read and Write end with the
 * base class's mod4 step.
 */
using System;
using System.IO;

namespace prinolio.cdf
{
    public class DataArr : AiaBase // 数据块
    {
        #region 属性
        /// <summary>
        /// Element size in bytes, with unknown types counted as 1. For example, NC_SHORT with 10
        /// elements spans 20 bytes.
        /// </summary>
        public int TypeBytes
        {
            get
            {
                switch (nc_type)
                {
                    case NC_Type.NC_BYTE:
                    case NC_Type.NC_CHAR: return 1;
                    case NC_Type.NC_SHORT: return 2;
                    case NC_Type.NC_INT: return 4;
                    case NC_Type.NC_FLOAT: return 4;
                    case NC_Type.NC_DOUBLE: return 8;
                    default: return 1;
                }
            }
        }
        /// <summary>
        /// An unknown type yields -1, so loops over ElemsNum run zero times. The setter resizes
        /// only the live array and keeps its existing values.
        /// </summary>
        public int ElemsNum
        {
            get
            {
                switch (nc_type)
                {
                    case NC_Type.NC_BYTE:
                    case NC_Type.NC_CHAR: return bytes.Length;
                    case NC_Type.NC_SHORT: return shorts.Length;
                    case NC_Type.NC_INT: return ints.Length;
                    case NC_Type.NC_FLOAT: return floats.Length;
                    case NC_Type.NC_DOUBLE: return doubles.Length;
                    default: return -1;
                }
            }
            set
            {
                switch (nc_type)
                {
                    case NC_Type.NC_BYTE:
                    case NC_Type.NC_CHAR: Array.Resize(ref bytes, value); break;
                    case NC_Type.NC_SHORT: Array.Resize(ref shorts, value); break;
                    case NC_Type.NC_INT: Array.Resize(ref ints, value); break;
                    case NC_Type.NC_FLOAT: Array.Resize(ref floats, value); break;
                    case NC_Type.NC_DOUBLE: Array.Resize(ref doubles, value); break;
                }
            }
        }
        /// <summary>
        /// Decodes bytes whatever nc_type is, and keeps any trailing NUL.
        /// </summary>
        public string str { get { return g.Str(bytes); } }
        /// <summary>
        /// Returns the first element boxed; it throws on an empty array.
        /// </summary>
        public object Value1
        {
            get
            {
                switch (nc_type)
                {
                    case NC_Type.NC_BYTE:
                    case NC_Type.NC_CHAR: return bytes[0];
                    case NC_Type.NC_SHORT: return shorts[0];
                    case NC_Type.NC_INT: return ints[0];
                    case NC_Type.NC_FLOAT: return floats[0];
                    case NC_Type.NC_DOUBLE: return doubles[0];
                    default: return bytes[0];
                }
            }
        }
        /// <summary>
        /// Returns the array field itself, so changes to it change this block.
        /// </summary>
        public object Values
        {
            get
            {
                switch (nc_type)
                {
                    case NC_Type.NC_BYTE:
                    case NC_Type.NC_CHAR: return bytes;
                    case NC_Type.NC_SHORT: return shorts;
                    case NC_Type.NC_INT: return ints;
                    case NC_Type.NC_FLOAT: return floats;
                    case NC_Type.NC_DOUBLE: return doubles;
                    default: return bytes;
                }
            }
        }
        #endregion

        public void SetValue(string name, object value)
        {
            // Only string (or null, stored as an empty text), float, float[] and byte[] are
            // accepted. Anything else throws with the name and value in the message.
            if (value is string || value == null) SetValue(value as string);
            else if (value is float) SetValue((float)value);
            else if (value is float[]) SetValue((float[])value);
            else if (value is byte[]) SetValue((byte[])value);
            else { throw new Exception(myTxt.Prinolio.NoImplValue + "\n[Name]" + name + ": " + value.ToString()); }
        }
        private void SetValue(string str)
        {
            nc_type = NC_Type.NC_CHAR;
            // Text always ends with one NUL, so ElemsNum counts it: "abc" is stored as "abc\0",
            // and an empty string as a single "\0".
            if (string.IsNullOrEmpty(str)) str = "\0";
            else if (!str.EndsWith("\0")) str += "\0";
            bytes = g.Bytes(str);
        }
        private void SetValue(float value)
        {
            nc_type = NC_Type.NC_FLOAT;
            floats = new float[] { value };
        }
        private void SetValue(float[] values)
        {
            nc_type = NC_Type.NC_FLOAT;
            // Stores the caller's array reference, so later edits to that array show here.
            floats = values;
        }
        private void SetValue(byte[] values)
        {
            nc_type = NC_Type.NC_BYTE;
            bytes = values;
        }

        #region IO
        public void Read(BinaryReader br)
        {
            for (int i = 0; i < ElemsNum; i++)
            {
                // At end of stream the loop stops early and leaves the remaining elements as they
                // were; read_mod4 still runs.
                if (!(br.BaseStream.Position < br.BaseStream.Length))
                {
                    break;
                }
                switch (nc_type)
                {
                    case NC_Type.NC_BYTE:
                    case NC_Type.NC_CHAR: bytes[i] = br.ReadByte(); break;
                    case NC_Type.NC_SHORT: shorts[i] = reverseRW.ReadShort(br); break;
                    case NC_Type.NC_INT: ints[i] = reverseRW.ReadInt(br); break;
                    case NC_Type.NC_FLOAT: floats[i] = reverseRW.ReadFloat(br); break;
                    case NC_Type.NC_DOUBLE: doubles[i] = reverseRW.ReadDouble(br); break;
                }
            }
            read_mod4(br);
        }
        public void Write(BinaryWriter bw)
        {
            // Writes exactly ElemsNum elements of the live type, then the mod4 step.
            for (int i = 0; i < ElemsNum; i++) switch (nc_type)
                {
                    case NC_Type.NC_BYTE:
                    case NC_Type.NC_CHAR: bw.Write(bytes[i]); break;
                    case NC_Type.NC_SHORT: reverseRW.WriteShort(bw, shorts[i]); break;
                    case NC_Type.NC_INT: reverseRW.WriteInt(bw, ints[i]); break;
                    case NC_Type.NC_FLOAT: reverseRW.WriteFloat(bw, floats[i]); break;
                    case NC_Type.NC_DOUBLE: reverseRW.WriteDouble(bw, doubles[i]); break;
                }
            write_mod4(bw);
        }
        /// <summary>
        /// After Clear the arrays are null, so ElemsNum, Read, Write and ToString throw until a
        /// value is set again.
        /// </summary>
        public void Clear()
        {
            bytes = null;
            shorts = null;
            ints = null;
            floats = null;
            doubles = null;
        }
        #endregion

        public override string ToString()
        {
            string v = "";
            string format = "";
            // More than 100 elements use two decimals; a first float or double above 100000
            // switches all elements to "E2", for example {250000, 3} becomes "2.50E+005
            // 3.00E+000".
            if (ElemsNum > 100) format = "0.00";
            if (ElemsNum != 0)
                if ((nc_type == NC_Type.NC_FLOAT && floats[0] > 100000) ||
                (nc_type == NC_Type.NC_DOUBLE && doubles[0] > 100000)) format = "E2";
            string des = "";
            if (nc_type != NC_Type.NC_CHAR)
            {
                bool first = true;
                for (int i = 0; i < ElemsNum; i++)
                {
                    if (first) { des = ""; first = false; } else des = " ";
                    switch (nc_type)
                    {
                        case NC_Type.NC_BYTE: v += des + bytes[i].ToString(); break;
                        case NC_Type.NC_SHORT: v += des + shorts[i].ToString(); break;
                        case NC_Type.NC_INT: v += des + ints[i].ToString(); break;
                        case NC_Type.NC_FLOAT: v += des + floats[i].ToString(format); break;
                        case NC_Type.NC_DOUBLE: v += des + doubles[i].ToString(format); break;
                    }
                }
            }
            else
            {
                // NC_CHAR is decoded as text with all NULs removed instead of listing numbers.
                v = g.Str(bytes).Replace("\0", "");
            }
            return v;
        }
        /// <summary>
        /// A new block is NC_BYTE with empty arrays, so ElemsNum starts at 0.
        /// </summary>
        public NC_Type nc_type = NC_Type.NC_BYTE;
        public byte[] bytes = new byte[0];
        public short[] shorts = new short[0];
        public int[] ints = new int[0];
        public float[] floats = new float[0];
        public double[] doubles = new double[0];
    }
}
