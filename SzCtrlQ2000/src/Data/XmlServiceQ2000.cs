/*
 * Keeps injection records in an XML-backed DataTable named INJECT under the application's
 * Table\User\Q2000 folder. Every operation first rebuilds the schema through GetTBInject and loads
 * the saved rows through TableXmlService. It then adds a row, counts rows or clears them, and
 * writes the whole table back after each change. No rows are cached between calls, so each query
 * rereads the saved table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using SzDataService.Base;
using log4net;
using SzCtrlQ2000.Data;

namespace SzCtrlQ2000.Data
{
    internal class XmlServiceQ2000 : IServiceQ2000
    {
        private static ILog log =
           LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Ends with a backslash and is passed as the folder to every read and write.
        /// </summary>
        public static readonly string DIR_TABLE_Q2000 = Application.StartupPath + @"\Table\User\Q2000\";

        private TableXmlService tableService = null;

        public XmlServiceQ2000() 
        {
            tableService = new TableXmlService();
        }

        #region IServiceQ2000 成员

        #region Inject

        public void InsertInjectData(InjectData data)
        {
            // Existing rows are loaded first, so the table written back holds them along with the
            // new row.
            DataTable table = GetTBInject(true);
            // A new GUID string is the primary key, so two records with the same time and operator
            // never collide.
            string id = Guid.NewGuid().ToString();
            // Values follow the column order id, time, oper set in GetTBInject.
            table.Rows.Add(new object[] {id, data.Time, data.Oper});

            tableService.WriteTB(table, DIR_TABLE_Q2000);
        }

        public int QueryInjectCount(DateTime startTime, DateTime endTime, string oper)
        {
            DataTable ta = GetTBInject(true);
            // Both time bounds are inclusive, and a null or empty oper turns the operator test
            // into true, e.g. oper "" counts every operator inside the range.
            var expr = from l in ta.AsEnumerable()
                       where l.Field<DateTime>("time").CompareTo(startTime) >= 0
                       && l.Field<DateTime>("time").CompareTo(endTime) <= 0
                       && (((oper == null || oper == string.Empty) ? true : l.Field<string>("oper") == oper))
                       select l;

             return expr.Count();
       }

        public int QueryInjectCount()
        {
            DataTable ta = GetTBInject(true);
            var expr = from l in ta.AsEnumerable()
                    select l;

             return expr.Count();
        }

        public void Delete()
        {
           DataTable ta = GetTBInject(true);
           // Clear drops all rows but keeps the schema, so writing it back leaves an empty saved
           // table.
           ta.Clear();
           tableService.WriteTB(ta, DIR_TABLE_Q2000);
        }
        #endregion

        /// <summary>
        /// 请求INJECT表（注射记录表）
        /// </summary>
        public DataTable GetTBInject(bool read)
        {
            DataTable table = new DataTable("INJECT");
            table.Columns.AddRange(new DataColumn[]{
                new DataColumn("id"),
                new DataColumn("time", typeof(System.DateTime)),
                new DataColumn("oper")
            });

            // The key is set before ReadXML so that loaded rows are keyed by id.
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };//先设

            // With read false, only the empty schema is returned and the saved table is not
            // touched.
            if (!read) return table;

            // ReadXML returns the table to use, and it replaces the local reference.
            table = tableService.ReadXML(table, DIR_TABLE_Q2000);

            return table;
        }

        #endregion
    }
}
