/*
 * Holds print options for several report kinds: titles, boolean section toggles and two integer
 * settings, together with a pageset. Read and Write serialize them in binary form. The stream
 * starts with a fixed tag string, followed by the pageset and then every field in one fixed order.
 */
using System;
using System.IO;

namespace prinolio.print
{
    public class printset
    {
        public pageset prt_ps = new pageset();

        /// <summary>
        /// Titles default to text taken from myTxt, and every boolean toggle defaults to true.
        /// </summary>
        public string prt_chmTitleEx = myTxt.Prinolio.Project;
        public bool prt_chmIC = true;
        public bool prt_chmAttrib = true;
        public bool prt_chmGraph = true;
        public bool prt_chmMethod = true;
        public bool prt_chmResult = true;
        public bool prt_chmPerform = true;
        public int prt_chmDis = 0;

        public string prt_combTitle = myTxt.Chrom.combRlt;
        public bool prt_combGraph = true;

        public string prt_smyTitle = myTxt.Chrom.Summary;
        public bool prt_smyGraph = true;

        public string prt_sstTitle = myTxt.Chrom.SST;

        public string prt_specTitle = myTxt.Chrom.Spectrum;
        public int prt_specGraph = 0;

        public string prt_title = myTxt.Calib.Calib;
        public bool prt_cmpdList = true;
        public bool prt_caliLevel = true;
        public bool prt_attribute = true;
        public bool prt_equation = true;
        public bool prt_graph = true;

        /// <summary>
        /// The fields must be read in exactly the order Write emits them. A reordered or missing
        /// field shifts every later value and can make the reader fail at a later read.
        /// </summary>
        public void Read(BinaryReader br)
        {
            string st = br.ReadString();
            // Any other leading string makes Read throw before it consumes anything else. In that
            // case prt_ps and the other fields keep their current values.
            if (st == "general:0")
            {
                this.prt_ps.Read(br);

                this.prt_chmTitleEx = br.ReadString();
                this.prt_chmIC = br.ReadBoolean();
                this.prt_chmAttrib = br.ReadBoolean();
                this.prt_chmGraph = br.ReadBoolean();
                this.prt_chmMethod = br.ReadBoolean();
                this.prt_chmResult = br.ReadBoolean();
                this.prt_chmPerform = br.ReadBoolean();
                this.prt_chmDis = br.ReadInt32();

                this.prt_combTitle = br.ReadString();
                this.prt_combGraph = br.ReadBoolean();
                this.prt_smyTitle = br.ReadString();
                this.prt_smyGraph = br.ReadBoolean();
                this.prt_sstTitle = br.ReadString();

                this.prt_specTitle = br.ReadString();
                this.prt_specGraph = br.ReadInt32();

                this.prt_title = br.ReadString();
                this.prt_cmpdList = br.ReadBoolean();
                this.prt_caliLevel = br.ReadBoolean();
                this.prt_attribute = br.ReadBoolean();
                this.prt_equation = br.ReadBoolean();
                this.prt_graph = br.ReadBoolean();
            }
            else throw new Exception();
        }

        /// <summary>
        /// Strings go out through BinaryWriter's length-prefixed form, which
        /// BinaryReader.ReadString expects. Bools take one byte each and the ints take four bytes
        /// each.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            // This tag is the string Read checks for first, so it must stay identical in both
            // methods.
            bw.Write("general:0");
            this.prt_ps.Write(bw);

            bw.Write(this.prt_chmTitleEx);
            bw.Write(this.prt_chmIC);
            bw.Write(this.prt_chmAttrib);
            bw.Write(this.prt_chmGraph);
            bw.Write(this.prt_chmMethod);
            bw.Write(this.prt_chmResult);
            bw.Write(this.prt_chmPerform);
            bw.Write(this.prt_chmDis);

            bw.Write(this.prt_combTitle);
            bw.Write(this.prt_combGraph);
            bw.Write(this.prt_smyTitle);
            bw.Write(this.prt_smyGraph);
            bw.Write(this.prt_sstTitle);

            bw.Write(this.prt_specTitle);
            bw.Write(this.prt_specGraph);

            bw.Write(this.prt_title);
            bw.Write(this.prt_cmpdList);
            bw.Write(this.prt_caliLevel);
            bw.Write(this.prt_attribute);
            bw.Write(this.prt_equation);
            bw.Write(this.prt_graph);
        }
    }
}
