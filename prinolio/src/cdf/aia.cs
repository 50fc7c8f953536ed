using System;
using System.IO;
using System.Windows.Forms;

namespace prinolio.cdf
{
    /// <summary>
    /// AIA (ANDI) file in the NetCDF classic format ("CDF\x01", big-endian): the header's
    /// dimensions, global attributes and variables, each variable with its data.
    /// </summary>
    public class aia : AiaBase
    {
        /// <summary>
        /// Major AIA template revision written into new files.
        /// </summary>
        public static int version = 1;
        public string fext = ".CDF";
        public DimArr gDimArr = new DimArr();
        public AttrArr gAttrArr = new AttrArr();
        public VarArr gVarArr = new VarArr();
        /// <summary>
        /// One entry per global attribute: "index.name:type|value".
        /// </summary>
        public string[] ssGAttr = new string[0];

        static readonly byte[] magic = { (byte)'C', (byte)'D', (byte)'F', 1 };

        public void ToStringArr()
        {
            ssGAttr = new string[gAttrArr.attrs.Length];
            for (int i = 0; i < ssGAttr.Length; i++)
            {
                AttrArr.Attr a = gAttrArr.attrs[i];
                ssGAttr[i] = i + "." + a.Name + ":" + a.data.nc_type + "|" + a.data.ToString();
            }
        }

        // A variable whose first dimension has length 0 is a record variable.
        bool is_record(VarArr.Var v)
        {
            return v.dimids.Length > 0 && gDimArr.dims[v.dimids[0]].dimLength == 0;
        }
        // Elements of a variable from dimension 'from' on.
        int elems(VarArr.Var v, int from)
        {
            int n = 1;
            for (int i = from; i < v.dimids.Length; i++) n *= (int)gDimArr.dims[v.dimids[i]].dimLength;
            return n;
        }

        public virtual bool Load(string file, bool silence)
        {
            try
            {
                using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
                {
                    byte[] m = br.ReadBytes(4);
                    if (m.Length != 4 || m[0] != magic[0] || m[1] != magic[1] || m[2] != magic[2] || m[3] != magic[3])
                        throw new InvalidDataException(myTxt.Prinolio.ParseFail + file);
                    int numrecs = reverseRW.ReadInt(br);
                    DimArr dims = new DimArr(); dims.Read(br);
                    AttrArr attrs = new AttrArr(); attrs.Read(br);
                    VarArr vars = new VarArr(); vars.Read(br);
                    gDimArr = dims; gAttrArr = attrs; gVarArr = vars;

                    int recsize = 0;
                    foreach (VarArr.Var v in gVarArr.vars) if (is_record(v)) recsize += v.vsize;
                    foreach (VarArr.Var v in gVarArr.vars)
                    {
                        if (!is_record(v))
                        {
                            // Data without dimensions is sized from vsize, so a block of many
                            // bytes (UserSignBytes) is read whole.
                            v.data.ElemsNum = v.dimids.Length == 0 ? v.vsize / v.data.TypeBytes : elems(v, 0);
                            br.BaseStream.Position = v.begin;
                            v.data.Read(br);
                            continue;
                        }
                        // Records interleave all record variables, recsize bytes apart.
                        int n = elems(v, 1);
                        v.data.ElemsNum = numrecs * n;
                        DataArr one = new DataArr();
                        one.nc_type = v.data.nc_type; one.ElemsNum = n;
                        for (int r = 0; r < numrecs; r++)
                        {
                            br.BaseStream.Position = v.begin + (long)r * recsize;
                            one.Read(br);
                            Array.Copy((Array)one.Values, 0, (Array)v.data.Values, r * n, n);
                        }
                    }
                    // The record dimension becomes a fixed one of numrecs, as Save writes it.
                    foreach (DimArr.Dim d in gDimArr.dims) if (d.dimLength == 0) d.dimLength = (uint)numrecs;
                }
                return true;
            }
            catch (Exception e)
            {
                if (!silence) MessageBox.Show(e.Message, myTxt.Prinolio.CdfLoad + ": " + file, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Writes the arrays to file with its extension set to fext; the name used is returned
        /// through file. Data sits after the header in variable order; variables with a dimension
        /// of length 0 are record variables with no records and come last.
        /// </summary>
        public virtual bool Save(ref string file)
        {
            file = Path.ChangeExtension(file, fext);
            try
            {
                foreach (VarArr.Var v in gVarArr.vars)
                {
                    bool rec = is_record(v);
                    // Data with dimensions is cut or zero-filled to their size.
                    if (v.dimids.Length > 0) v.data.ElemsNum = rec ? 0 : elems(v, 0);
                    int n = rec ? elems(v, 1) : v.data.ElemsNum;
                    v.vsize = (n * v.data.TypeBytes + 3) / 4 * 4;
                }
                int offset;
                using (MemoryStream ms = new MemoryStream())
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    write_header(bw);
                    offset = (int)ms.Length;
                }
                for (int pass = 0; pass < 2; pass++)
                    foreach (VarArr.Var v in gVarArr.vars)
                    {
                        if (is_record(v) != (pass == 1)) continue;
                        v.begin = offset;
                        offset += v.vsize;
                    }
                using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
                {
                    write_header(bw);
                    foreach (VarArr.Var v in gVarArr.vars) if (!is_record(v)) v.data.Write(bw);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, myTxt.Prinolio.Save + ": " + file, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        void write_header(BinaryWriter bw)
        {
            bw.Write(magic);
            reverseRW.WriteInt(bw, 0);  // numrecs
            gDimArr.Write(bw);
            gAttrArr.Write(bw);
            gVarArr.Write(bw);
        }
    }
}
