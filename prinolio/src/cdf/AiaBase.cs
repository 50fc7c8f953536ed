using System.IO;

namespace prinolio.cdf
{
    /// <summary>
    /// Common parts of the NetCDF classic blocks: names and 4-byte padding. Padding follows the
    /// stream position, so a file must be read and written from its start (offset 0).
    /// </summary>
    public class AiaBase
    {
        // list tags of the header (ABSENT is tag 0 with count 0)
        protected const int NC_DIMENSION = 0x0A;
        protected const int NC_VARIABLE = 0x0B;
        protected const int NC_ATTRIBUTE = 0x0C;

        protected void read_mod4(BinaryReader br)
        {
            long m = br.BaseStream.Position % 4;
            if (m != 0) br.BaseStream.Seek(4 - m, SeekOrigin.Current);
        }
        protected void write_mod4(BinaryWriter bw)
        {
            long m = bw.BaseStream.Position % 4;
            if (m != 0) bw.Write(new byte[4 - m]);
        }
        protected byte[] read_name(BinaryReader br)
        {
            byte[] name = br.ReadBytes(reverseRW.ReadInt(br));
            read_mod4(br);
            return name;
        }
        protected void write_name(BinaryWriter bw, byte[] name)
        {
            reverseRW.WriteInt(bw, name.Length);
            bw.Write(name);
            write_mod4(bw);
        }
        /// <summary>
        /// Reads a list head and returns its element count.
        /// </summary>
        protected int read_list(BinaryReader br, int tag)
        {
            int t = reverseRW.ReadInt(br);
            int n = reverseRW.ReadInt(br);
            if (n != 0 && t != tag) throw new InvalidDataException(myTxt.Prinolio.ParseFail + t);
            return n;
        }
        protected void write_list(BinaryWriter bw, int tag, int n)
        {
            reverseRW.WriteInt(bw, n == 0 ? 0 : tag);
            reverseRW.WriteInt(bw, n);
        }
    }

    /// <summary>
    /// Big-endian numbers, as NetCDF stores them.
    /// </summary>
    public static class reverseRW
    {
        static byte[] rd(BinaryReader br, int n)
        {
            byte[] b = br.ReadBytes(n);
            if (b.Length != n) throw new EndOfStreamException();
            if (System.BitConverter.IsLittleEndian) System.Array.Reverse(b);
            return b;
        }
        static void wr(BinaryWriter bw, byte[] b)
        {
            if (System.BitConverter.IsLittleEndian) System.Array.Reverse(b);
            bw.Write(b);
        }
        public static short ReadShort(BinaryReader br) { return System.BitConverter.ToInt16(rd(br, 2), 0); }
        public static int ReadInt(BinaryReader br) { return System.BitConverter.ToInt32(rd(br, 4), 0); }
        public static float ReadFloat(BinaryReader br) { return System.BitConverter.ToSingle(rd(br, 4), 0); }
        public static double ReadDouble(BinaryReader br) { return System.BitConverter.ToDouble(rd(br, 8), 0); }
        public static void WriteShort(BinaryWriter bw, short v) { wr(bw, System.BitConverter.GetBytes(v)); }
        public static void WriteInt(BinaryWriter bw, int v) { wr(bw, System.BitConverter.GetBytes(v)); }
        public static void WriteFloat(BinaryWriter bw, float v) { wr(bw, System.BitConverter.GetBytes(v)); }
        public static void WriteDouble(BinaryWriter bw, double v) { wr(bw, System.BitConverter.GetBytes(v)); }
    }
}
