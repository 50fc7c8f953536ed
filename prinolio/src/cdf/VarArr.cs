/*
 * Holds the header's variable list: each variable's name, the dimension ids that shape it, its own
 * attribute list, type code, padded byte size and data offset. Read and Write handle these header
 * fields in one fixed order. The values are placed by aia, which sets vsize and begin before a
 * save and seeks with them when loading.
 */
using System.IO;

namespace prinolio.cdf
{
    /// <summary>
    /// var_list of the header. The data itself is read and written by aia, which knows the
    /// dimensions and the offsets.
    /// </summary>
    public class VarArr : AiaBase
    {
        public class Var
        {
            public byte[] name;
            public int[] dimids = new int[0];
            /// <summary>
            /// Per-variable attributes, which sit in the stream between the dimension ids and the
            /// type code.
            /// </summary>
            public AttrArr spAttrArr = new AttrArr();
            public DataArr data = new DataArr();
            public int vsize;   // bytes in the file (one record for a record variable), padded
            public int begin;   // file offset of the data
            public string Name { get { return g.Str(name); } }
        }
        public Var[] vars = new Var[0];

        public Var AddVar(string name, DimArr dims, string[] dimNames)
        {
            Var v = new Var();
            v.name = g.Bytes(name);
            v.dimids = new int[dimNames.Length];
            // Dimension ids are positions in dims found by name, so the dimensions have to be
            // added before the variable for the ids to point at them.
            for (int i = 0; i < dimNames.Length; i++) v.dimids[i] = dims.IndexOf(dimNames[i]);
            g.Append(ref vars, v);
            return v;
        }

        public void Read(BinaryReader br)
        {
            vars = new Var[read_list(br, NC_VARIABLE)];
            for (int i = 0; i < vars.Length; i++)
            {
                Var v = vars[i] = new Var();
                v.name = read_name(br);
                v.dimids = new int[reverseRW.ReadInt(br)];
                for (int j = 0; j < v.dimids.Length; j++) v.dimids[j] = reverseRW.ReadInt(br);
                v.spAttrArr.Read(br);
                // Only the type is set on data here; its element count is left for aia to work out
                // from the dimensions or from vsize.
                v.data.nc_type = (NC_Type)reverseRW.ReadInt(br);
                v.vsize = reverseRW.ReadInt(br);
                v.begin = reverseRW.ReadInt(br);
            }
        }
        public void Write(BinaryWriter bw)
        {
            write_list(bw, NC_VARIABLE, vars.Length);
            foreach (Var v in vars)
            {
                write_name(bw, v.name);
                reverseRW.WriteInt(bw, v.dimids.Length);
                foreach (int id in v.dimids) reverseRW.WriteInt(bw, id);
                v.spAttrArr.Write(bw);
                reverseRW.WriteInt(bw, (int)v.data.nc_type);
                reverseRW.WriteInt(bw, v.vsize);
                reverseRW.WriteInt(bw, v.begin);
            }
        }
    }
}
