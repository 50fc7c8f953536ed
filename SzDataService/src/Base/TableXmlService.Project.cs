/*
 * Defines the project-related tables of TableXmlService. Each GetTB method builds a new, empty
 * DataTable with a fixed table name and column set. When read is true it passes the table to
 * ReadXML with DIR_TABLE and returns that result; otherwise it returns the table empty. Columns
 * created with only a name hold strings, so ids, foreign ids and status values are strings. Every
 * table except PROJECT_METHOD is keyed on id.
 */
using System;
using System.Data;

namespace SzDataService.Base
{
    /// <summary>
    /// 项目相关的表
    /// </summary>
    public partial class TableXmlService
    {
        #region 项目表
        /// <summary>
        /// 请求PROJECT_GROUP表(项目组)
        /// </summary>
        public DataTable GetTBProjectGroup(bool read)
        {
            // createtime is the only typed column; the other four hold strings.
            DataTable table = new DataTable("PROJECT_GROUP");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("parent_id"),
                new DataColumn("name"),
                new DataColumn("descrip"),
                new DataColumn("createtime", typeof(DateTime))
            });
            // The key makes id unique and non-null and enables Rows.Find by id; adding a row whose
            // id already exists throws a ConstraintException.
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            // With read false the caller gets only the empty structure and no file is touched.
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求PROJECT表(项目)，状态"0".."3"，审计项用逗号分隔
        /// </summary>
        public DataTable GetTBProject(bool read)
        {
            DataTable table = new DataTable("PROJECT");
            // status and audititems are plain strings, while isaudit, isauditcomment and ispublic
            // are bool columns.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("group_id"),
                new DataColumn("name"),
                new DataColumn("status"),
                new DataColumn("descrip"),
                new DataColumn("createtime", typeof(DateTime)),
                new DataColumn("creator_id"),
                new DataColumn("isaudit", typeof(bool)),
                new DataColumn("isauditcomment", typeof(bool)),
                new DataColumn("audititems"),
                new DataColumn("ispublic", typeof(bool))
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求PROJECT_PUBLIC_ROLE表(项目公共角色，角色用逗号分隔)
        /// </summary>
        public DataTable GetTBProjectPublicRole(bool read)
        {
            DataTable table = new DataTable("PROJECT_PUBLIC_ROLE");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("project_id"),
                new DataColumn("user_id"),
                new DataColumn("roles")
            });
            // Keyed on id alone, so the same project_id and user_id pair can appear in more than
            // one row.
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求PROJECT_OPERATE表(项目操作记录)
        /// </summary>
        public DataTable GetTBProjectOperate(bool read)
        {
            DataTable table = new DataTable("PROJECT_OPERATE");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("project_id"),
                new DataColumn("content"),
                new DataColumn("operator"),
                new DataColumn("comment"),
                new DataColumn("opetime", typeof(DateTime))
            });
            // opetime is a DateTime column; operator and comment are free strings.
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求PROJECT_METHOD_GROUP表(项目方法组，路径以"\"结尾)
        /// </summary>
        public DataTable GetTBProjectMethodGroup(bool read)
        {
            DataTable table = new DataTable("PROJECT_METHOD_GROUP");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("project_id"),
                new DataColumn("type"),
                new DataColumn("grouppath")
            });
            // type and grouppath are plain string columns with no constraint beyond the id key.
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求PROJECT_METHOD表(项目方法文件，status "0"有效)
        /// </summary>
        public DataTable GetTBProjectMethod(bool read)
        {
            // No primary key: MainTest adds empty rows before filling them; filepath names the file.
            DataTable table = new DataTable("PROJECT_METHOD");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("project_id"),
                new DataColumn("type"),
                new DataColumn("method_group_id"),
                new DataColumn("filepath"),
                new DataColumn("filename"),
                new DataColumn("updatetime", typeof(DateTime)),
                new DataColumn("status")
            });
            // Without a key, Rows.Find is unavailable on this table and duplicate rows are
            // accepted.
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求PROJECT_AUDIT表(项目审计追踪)
        /// </summary>
        public DataTable GetTBProjectAudit(bool read)
        {
            DataTable table = new DataTable("PROJECT_AUDIT");
            // orderid is a long and item an int, so a DataView sorts them numerically, unlike the
            // string columns.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("project_id"),
                new DataColumn("orderid", typeof(long)),
                new DataColumn("item", typeof(int)),
                new DataColumn("content"),
                new DataColumn("operator"),
                new DataColumn("comment"),
                new DataColumn("opetime", typeof(DateTime)),
                new DataColumn("version"),
                new DataColumn("objname"),
                new DataColumn("objid")
            });
            // Like the other keyed tables, each audit row needs a unique, non-null id before it
            // can be added.
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }
        #endregion
    }
}
