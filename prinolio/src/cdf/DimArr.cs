/*
 * Holds the header's dimension list, each entry a name and a length, and converts it to and from
 * the stream under the NC_DIMENSION tag. VarArr and aia refer to entries by their position in
 * dims, which IndexOf finds by name.
 */
using System;
using System.IO;

namespace prinolio.cdf
{
    /// <summary>
    /// dim_list of the header. A length of 0 marks the record (unlimited) dimension.
    /// </summary>
    public class DimArr : AiaBase
    {
        public class Dim
        {
            public byte[] name;
            public uint dimLength;
            public string Name { get { return g.Str(name); } }
        }
        public Dim[] dims = new Dim[0];

        public void AddDim(string name, uint length)
        {
            Dim d = new Dim();
            d.name = g.Bytes(name);
            d.dimLength = length;
            g.Append(ref dims, d);
        }
        public int IndexOf(string name)
        {
            // Returns the first dimension whose name matches exactly, or -1 when none does.
            return Array.FindIndex(dims, d => d.Name == name);
        }

        public void Read(BinaryReader br)
        {
            dims = new Dim[read_list(br, NC_DIMENSION)];
            for (int i = 0; i < dims.Length; i++)
            {
                dims[i] = new Dim();
                dims[i].name = read_name(br);
                // The length is stored as a signed 32-bit int, and the cast keeps its bit pattern
                // both ways, so 0 stays 0 and still marks the record dimension.
                dims[i].dimLength = (uint)reverseRW.ReadInt(br);
            }
        }
        public void Write(BinaryWriter bw)
        {
            write_list(bw, NC_DIMENSION, dims.Length);
            foreach (Dim d in dims)
            {
                write_name(bw, d.name);
                reverseRW.WriteInt(bw, (int)d.dimLength);
            }
        }
    }
}
