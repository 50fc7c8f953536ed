/*
 * Builds the empty schemas of the user, role, remembered-login, operation-log and
 * installation/maintenance/performance record tables, and with read set fills each one from its
 * encrypted file. Each getter names the table, adds its columns, sets a primary key and hands the
 * table to ReadXML in the shared file half of this class. Callers change the returned table and
 * pass it back to WriteTB, which writes it to the same file.
 */
using System;
using System.Data;

namespace SzDataService.Base
{
    /// <summary>
    /// User, logger and identify tables
    /// </summary>
    public partial class TableXmlService
    {
        #region 用户表
        /// <summary>
        /// 请求USER表(用户)，密码为编码后的值
        /// </summary>
        public DataTable GetTBUser(bool read)
        {
            // The table name is also the file name, so this table is stored as DIR_TABLE + "USER"
            // + ".tb".
            DataTable table = new DataTable("USER");
            // Columns created without a type hold strings; only valid and createtime are typed
            // here.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("username"),
                new DataColumn("password"),
                new DataColumn("valid", typeof(bool)),
                new DataColumn("createtime", typeof(DateTime)),
                new DataColumn("creator"),
                new DataColumn("role_id"),
                new DataColumn("comment"),
                new DataColumn("signature")
            });
            // A primary key column allows no null and no duplicate, and makes Rows.Find(id)
            // possible; a file row breaking either rule throws when ReadXML ends its load.
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            // With read false, the caller gets the bare schema and no file is touched.
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求ROLE表(角色)，auth为逗号分隔的权限id，"-1"为全部权限
        /// </summary>
        public DataTable GetTBRole(bool read)
        {
            // The auth value is stored as a single string and is not split here.
            DataTable table = new DataTable("ROLE");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("name"),
                new DataColumn("valid", typeof(bool)),
                new DataColumn("auth"),
                new DataColumn("createtime", typeof(DateTime)),
                new DataColumn("creator"),
                new DataColumn("comment")
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求LOGIN_SET表(登录记住的用户)
        /// </summary>
        public DataTable GetTBLoginSet(bool read)
        {
            // Only remembered credentials and the last login time are kept, so one row stands for
            // one user name.
            DataTable table = new DataTable("LOGIN_SET");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("username"),
                new DataColumn("password"),
                new DataColumn("lastlogintime", typeof(DateTime))
            });
            // Keyed by user name, so a second entry for the same name is rejected rather than
            // duplicated.
            table.PrimaryKey = new DataColumn[] { table.Columns["username"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }
        #endregion

        #region 日志表
        /// <summary>
        /// 请求LOGGER表(操作日志)
        /// </summary>
        public DataTable GetTBLogger(bool read)
        {
            // The type column is an int, so a file value that cannot convert to int fails the
            // load.
            DataTable table = new DataTable("LOGGER");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("time", typeof(DateTime)),
                new DataColumn("type", typeof(int)),
                new DataColumn("from"),
                new DataColumn("obj"),
                new DataColumn("message"),
                new DataColumn("oper"),
                new DataColumn("version")
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }
        #endregion

        #region 认证表
        /// <summary>
        /// 请求IQ表(程序文件)，filepath相对于程序目录
        /// </summary>
        public DataTable GetTBIQ(bool read)
        {
            // Holds each program file's name, path, version, size, update time and md5 text, as
            // given by whoever writes the table.
            DataTable table = new DataTable("IQ");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("filename"),
                new DataColumn("filepath"),
                new DataColumn("version"),
                new DataColumn("size", typeof(long)),
                new DataColumn("updatetime", typeof(DateTime)),
                new DataColumn("md5")
            });
            // Keyed by the relative file path, not by the file name, so two files with the same
            // name in different folders each get a row.
            table.PrimaryKey = new DataColumn[] { table.Columns["filepath"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求GLP_INSTALL表(安装确认)
        /// </summary>
        public DataTable GetTBGLPInstall(bool read)
        {
            DataTable table = new DataTable("GLP_INSTALL");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("time", typeof(DateTime)),
                new DataColumn("ctrl_id"),
                new DataColumn("content"),
                new DataColumn("oper")
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求GLP_MAINTAIN表(报修记录)
        /// </summary>
        public DataTable GetTBGLPMaintain(bool read)
        {
            DataTable table = new DataTable("GLP_MAINTAIN");
            // The column set is shared with GLP_PERFORM, so both tables round-trip through ReadXML
            // identically.
            table.Columns.AddRange(NewGLPRecordColumns());
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求GLP_PERFORM表(性能确认)
        /// </summary>
        public DataTable GetTBGLPPerform(bool read)
        {
            DataTable table = new DataTable("GLP_PERFORM");
            // A fresh column array is needed here too, because the columns from the maintain table
            // cannot be reused.
            table.Columns.AddRange(NewGLPRecordColumns());
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求GLP_CTRL表(控制器累计信息，如"allrunsec=..|allvolume=..")
        /// </summary>
        public DataTable GetTBGLPCtrl(bool read)
        {
            // Content holds a controller's accumulated values packed in one string.
            DataTable table = new DataTable("GLP_CTRL");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("ctrl_id"),
                new DataColumn("content"),
                new DataColumn("updatetime", typeof(DateTime))
            });
            // Keyed by controller id, so the table keeps at most one row per controller.
            table.PrimaryKey = new DataColumn[] { table.Columns["ctrl_id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        // Maintain and perform records have the same columns.
        private static DataColumn[] NewGLPRecordColumns()
        {
            // Builds new DataColumn objects on every call, because a column can belong to only one
            // DataTable and adding the same instance to a second table throws.
            return new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("time", typeof(DateTime)),
                new DataColumn("ctrl_id"),
                new DataColumn("content"),
                new DataColumn("reason"),
                new DataColumn("result"),
                new DataColumn("oper")
            };
        }
        #endregion
    }
}
