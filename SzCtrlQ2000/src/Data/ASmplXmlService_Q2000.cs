/*
 * Turns auto-sampler pretreatment commands into a DataTable and back, so they can be saved and
 * reloaded by table name. Writing builds one table named after the data's Name plus " Cmds", with
 * id, name and pms columns. Reading looks up that same name, so both methods must keep the suffix
 * and the column names in step. Each command's parameters are flattened into its pms cell as
 * comma-separated triples joined by '|', and reading splits them the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using SzUtil;
using SzDataService.Base;
using SzDataService.Util;
using SzIDataService.Data;
using SzIDataService.Service;

namespace SzCtrlQ2000.Data
{
    public class ASmplXmlService_Q2000 : ICtrlService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null if anything outside the per-row loop throws. A row that fails to parse is
        /// logged and left out, so the result can hold fewer commands than the table has rows.
        /// </summary>
        public BaseUCData ConvertDataTableToUCData(DataTableCollection dts, string name)
        {
            try
            {
                ASmplUCData_Q2000 ucdata = new ASmplUCData_Q2000(this, name);
                ucdata.Default();

                DataTable table;

                //预处理命令
                table = dts[ucdata.Name + " Cmds"];
                // The string indexer gives null when no table has that name; PTreatCmds then keeps
                // whatever Default() set.
                if (table != null)
                {
                    ucdata.PTreatCmds = new List<PTreatCmd>();
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        try
                        {
                            PTreatCmd cmd = new PTreatCmd();
                            cmd.Id = (int)CommUtil.ConvertRowToData(table.Rows[i], "id", typeof(int), cmd.Id);
                            cmd.Name = CommUtil.ConvertRowToData(table.Rows[i], "name", typeof(string), cmd.Name) as string;
                            var pmsstr = CommUtil.ConvertRowToData(table.Rows[i], "pms", typeof(string), cmd.Pms) as string;
                            // An empty or missing pms cell leaves Pms as the new command had it.
                            if (pmsstr != null && pmsstr != "")
                            {
                                var pmsstrs = pmsstr.Split('|');
                                cmd.Pms = new PTreatPms[pmsstrs.Length];
                                for (int j = 0; j < pmsstrs.Length; j++)
                                {
                                    var pmStr = pmsstrs[j];
                                    // Each entry needs at least three comma parts; with fewer, the
                                    // indexing below throws and the catch drops the whole command.
                                    // Example: "a,1,|b,2,x" yields (a,1,null) and (b,2,x), because
                                    // an empty third part becomes null.
                                    var pmParts = pmStr.Split(',');
                                    string key = pmParts[0];
                                    string value = pmParts[1];
                                    string valuename = pmParts[2] == "" ? null : pmParts[2];
                                    cmd.Pms[j] = new PTreatPms(key, value, valuename);
                                }
                            }
                            ucdata.PTreatCmds.Add(cmd);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message);
                            log.Error(ex.StackTrace);
                        }
                    }
                }
                return ucdata;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Returns null for data that is not ASmplUCData_Q2000; otherwise returns a one-element
        /// array holding the commands table.
        /// </summary>
        public DataTable[] ConvertUCDataToDataTable(BaseUCData ucdata)
        {
            var data = ucdata as ASmplUCData_Q2000;
            if (data == null)
                return null;

            DataTable table;

            //预处理命令
            table = CreateCmdsTable(ucdata.Name + " Cmds");
            for (int i = 0; i < data.PTreatCmds.Count; i++)
            {
                // The table is new, so the row just added sits at index i.
                table.Rows.Add();
                table.Rows[i].SetField("id", data.PTreatCmds[i].Id);
                table.Rows[i].SetField("name", data.PTreatCmds[i].Name);
                var pmsstr = "";
                if (data.PTreatCmds[i].Pms != null)
                {
                    for (int j = 0; j < data.PTreatCmds[i].Pms.Length; j++)
                    {
                        var pms = data.PTreatCmds[i].Pms[j];
                        // A null ValueName concatenates as an empty string, which reading maps
                        // back to null. Keys, values and names must not contain ',' or '|' if the
                        // split on reading is to give the same parts back.
                        pmsstr += pms.Key + "," + pms.Value + "," + pms.ValueName + "|";
                    }
                }
                // Drops the trailing '|', so two parameters give "a,1,|b,2,x". A command with no
                // parameters gets an empty cell.
                pmsstr = pmsstr == "" ? "" : pmsstr.Substring(0, pmsstr.Length - 1);
                table.Rows[i].SetField("pms", pmsstr);
            }

            return new DataTable[] { table };
        }

        //预处理命令表
        private DataTable CreateCmdsTable(string name)
        {
            DataTable table = new DataTable(name);
            table.Columns.AddRange(new DataColumn[] { 
                        new DataColumn("id", typeof(int)), 
                        new DataColumn("name", typeof(string)), 
                        new DataColumn("pms", typeof(string)) });
            return table;
        }
    }
}
