/*
 * Holds printing page settings (a page size number, orientation, margins, graph size, three font
 * and colour pairs, header, footer, a pattern path, a watermark and two flags) and saves or loads
 * them as binary data. Write and Read must handle the fields in exactly the same order, because
 * nothing in the stream names them. Fonts go through a BinaryFormatter whose binder admits only
 * Font and its FontStyle and GraphicsUnit enums, so Read throws a SerializationException on any
 * other type.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace prinolio.print
{
    /// <summary>
    /// The fields are public and hold the defaults below until Read replaces them.
    /// </summary>
    public class pageset    
    {
        /// <summary>
        /// Starts at -1 and is stored as a plain int.
        /// </summary>
        public int pageSize = -1;
        public bool landscape = false;
        public Margins pgMargins = new Margins();
        public Size graphSize = new Size(500, 300);
        public Font titleFont = new Font("Tahoma", 16);
        public Color titleColor = Color.Black;
        public Font itemFont = new Font("Tahoma", 8);
        public Color itemColor = Color.Black;
        public Font valueFont = new Font("Tahoma", 8);
        public Color valueColor = Color.Black;
        public string header = "";
        public string footer = "";
        /// <summary>
        /// Defaults to the application's startup folder, taken when the object is constructed.
        /// </summary>
        public string pattern = Application.StartupPath;
        public bool showWatermark = true;
        public string watermark = "";
        public bool userSign = true;
        public bool sysInfo = true;
        /// <summary>
        /// Each instance gets its own formatter, with the restricting binder installed at
        /// construction.
        /// </summary>
        private BinaryFormatter bf = new BinaryFormatter { Binder = new FontOnlyBinder() };

        private sealed class FontOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Requiring the comma after "System.Drawing" matches only that exact assembly's
                // full name, not another assembly whose name merely begins with it. A null name
                // skips the return and reaches the throw.
                if (assemblyName != null && assemblyName.StartsWith("System.Drawing,") &&
                    (typeName == "System.Drawing.Font" || typeName == "System.Drawing.FontStyle" || typeName == "System.Drawing.GraphicsUnit"))
                    return typeof(Font).Assembly.GetType(typeName);
                throw new SerializationException("Unexpected type in page settings: " + typeName);
            }
        }

        public void Read(BinaryReader br)
        {
            pageSize = br.ReadInt32();
            landscape = br.ReadBoolean();
            // Reads four ints as left, right, top and bottom, the same order Write emits them and
            // the order Margins' constructor takes.
            pgMargins = new Margins(
                br.ReadInt32(), br.ReadInt32(), 
                br.ReadInt32(), br.ReadInt32());
            
            graphSize = new Size(br.ReadInt32(), br.ReadInt32());
            // Each font is deserialized straight from the underlying stream between values read
            // through br, so br and the stream must stay at the same position.
            titleFont = (Font)bf.Deserialize(br.BaseStream);
            // Colours are rebuilt from the 32-bit ARGB value that Write stored, so alpha is kept.
            titleColor = Color.FromArgb(br.ReadInt32());
            itemFont = (Font)bf.Deserialize(br.BaseStream);
            itemColor = Color.FromArgb(br.ReadInt32());
            valueFont = (Font)bf.Deserialize(br.BaseStream);
            valueColor = Color.FromArgb(br.ReadInt32());
            // Strings use BinaryWriter's length-prefixed form, so an empty header still takes its
            // length prefix.
            header = br.ReadString();
            footer = br.ReadString();
            pattern = br.ReadString();
            showWatermark = br.ReadBoolean();
            watermark = br.ReadString();
            userSign = br.ReadBoolean();
            sysInfo = br.ReadBoolean();
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(pageSize);
            bw.Write(landscape);
            bw.Write(pgMargins.Left); bw.Write(pgMargins.Right);
            bw.Write(pgMargins.Top); bw.Write(pgMargins.Bottom);
            bw.Write(graphSize.Width); bw.Write(graphSize.Height);
            bf.Serialize(bw.BaseStream, titleFont);
            bw.Write(titleColor.ToArgb());
            bf.Serialize(bw.BaseStream, itemFont);
            bw.Write(itemColor.ToArgb());
            bf.Serialize(bw.BaseStream, valueFont);
            bw.Write(valueColor.ToArgb());
            bw.Write(header); bw.Write(footer);
            bw.Write(pattern);
            bw.Write(showWatermark); bw.Write(watermark);
            bw.Write(userSign); bw.Write(sysInfo);
        }
    }
}
