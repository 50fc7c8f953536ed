/*
 * Holds a header's attribute list as an array of name and value pairs and moves it to and from a
 * NetCDF stream. Read sizes the array from the list head, then takes each name, type code, element
 * count and values in that order. Write emits the same fields in the same order, so a list that is
 * read and written back keeps its layout.
 */
using System.IO;

namespace prinolio.cdf
{
    /// <summary>
    /// gatt_list / vatt_list of the header; each value is held in a DataArr.
    /// </summary>
    public class AttrArr : AiaBase
    {
        public class Attr
        {
            public byte[] name;
            public DataArr data = new DataArr();
            public string Name { get { return g.Str(name); } }
        }
        public Attr[] attrs = new Attr[0];

        public void AddAttr(string name, object value)
        {
            Attr a = new Attr();
            a.name = g.Bytes(name);
            a.data.SetValue(name, value);
            g.Append(ref attrs, a);
        }
        public void Clear()
        {
            attrs = new Attr[0];
        }

        public void Read(BinaryReader br)
        {
            // An absent list (tag 0, count 0) gives an empty array, and read_list throws on a
            // nonzero count whose tag is not NC_ATTRIBUTE.
            attrs = new Attr[read_list(br, NC_ATTRIBUTE)];
            for (int i = 0; i < attrs.Length; i++)
            {
                Attr a = attrs[i] = new Attr();
                a.name = read_name(br);
                // The type code and element count come before the values in the stream, so both
                // are stored on the DataArr before its Read is called.
                a.data.nc_type = (NC_Type)reverseRW.ReadInt(br);
                a.data.ElemsNum = reverseRW.ReadInt(br);
                a.data.Read(br);
            }
        }
        public void Write(BinaryWriter bw)
        {
            write_list(bw, NC_ATTRIBUTE, attrs.Length);
            foreach (Attr a in attrs)
            {
                write_name(bw, a.name);
                reverseRW.WriteInt(bw, (int)a.data.nc_type);
                reverseRW.WriteInt(bw, a.data.ElemsNum);
                a.data.Write(bw);
            }
        }
    }
}
