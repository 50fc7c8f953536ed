/*
 * Stores each DataTable as an XML file named folder + table name + extension, optionally
 * AES-encrypted with a key and IV hashed once from fixed strings. ReadXML decrypts a file, reads
 * it with its inline schema and copies matching columns into the caller's schema. WriteTB writes
 * the whole table with its schema and encrypts it the same way, so the two calls round-trip. The
 * table getters build fixed schemas and load them through ReadXML; NewTable and the file helpers
 * are also shared with the controller XML services.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SzDataService.Base
{
    /// <summary>
    /// XML表文件(.tb)读写，文件名为 dir+表名+扩展名，可加密
    /// </summary>
    public partial class TableXmlService
    {
        /// <summary>
        /// 默认表文件夹
        /// </summary>
        public static readonly string DIR_TABLE = SzUtil.Constant.DIR_APP + "\\Table\\User\\";

        /// <summary>
        /// The default extension used by the short ReadXML and WriteTB overloads.
        /// </summary>
        public const string EXT_TB = ".tb";

        // Fixed key of the table and data-set file encryption (AES).
        private static readonly byte[] KEY = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("SzDataService.Table"));
        /// <summary>
        /// The SHA-256 key is 32 bytes (AES-256) and the MD5 IV is 16 bytes, one AES block; both
        /// are the same on every run, so files written earlier can be decrypted later.
        /// </summary>
        private static readonly byte[] IV = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("SzDataService.IV"));

        /// <summary>
        /// 默认表文件夹
        /// </summary>
        public string DefaultDir
        {
            // Instance access to the same static folder, used by callers such as UserXmlService
            // when writing back.
            get { return DIR_TABLE; }
        }

        #region 读写
        /// <summary>
        /// 读取加密的.tb表文件
        /// </summary>
        public DataTable ReadXML(DataTable table, string dir)
        {
            // Short form: encrypted file with the .tb extension.
            return ReadXML(table, dir, EXT_TB, true);
        }

        /// <summary>
        /// 读取表文件到table的结构中；文件不存在时返回空表
        /// </summary>
        public DataTable ReadXML(DataTable table, string dir, string ext, bool encrypted)
        {
            // For example dir DIR_TABLE and table "CONFIG" give DIR_TABLE + "CONFIG.tb", with
            // separators converted by FullPath.
            string file = FullPath(dir + table.TableName + ext);
            // A missing file is not an error: the caller's empty schema comes back unchanged, so a
            // first run sees empty tables.
            if (!File.Exists(file))
                return table;
            // Reads into a table with no columns, so the schema must come from the file itself,
            // which WriteTB writes inline.
            DataTable src = new DataTable();
            using (Stream stream = OpenRead(file, encrypted))
                src.ReadXml(stream);
            // A table given without columns takes the file's own schema.
            if (table.Columns.Count == 0)
            {
                src.TableName = table.TableName;
                return src;
            }
            // Load mode suspends constraint checks while rows are added; EndLoadData turns them
            // back on and throws if a key is missing or duplicated.
            table.BeginLoadData();
            foreach (DataRow srcRow in src.Rows)
            {
                DataRow row = table.NewRow();
                // Copies only columns present in both tables: file columns unknown to the schema
                // are dropped, and schema columns absent from the file or DBNull stay null.
                foreach (DataColumn column in table.Columns)
                {
                    // The value is stored into the target column's type, so a value that cannot
                    // convert throws and aborts the read.
                    if (src.Columns.Contains(column.ColumnName) && !(srcRow[column.ColumnName] is DBNull))
                        row[column] = srcRow[column.ColumnName];
                }
                table.Rows.Add(row);
            }
            table.EndLoadData();
            // Marks the loaded rows as Unchanged, so later edits show up as the caller's own
            // changes.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// 写加密的.tb表文件
        /// </summary>
        public void WriteTB(DataTable table, string dir)
        {
            // Short form: encrypted file with the .tb extension in the given folder.
            WriteTB(table, dir, EXT_TB, true);
        }

        /// <summary>
        /// Standard .tb extension with encryption chosen by the caller.
        /// </summary>
        public void WriteTB(DataTable table, string dir, bool encrypted)
        {
            WriteTB(table, dir, EXT_TB, encrypted);
        }

        /// <summary>
        /// 写表文件(含结构)，文件夹不存在时创建
        /// </summary>
        public void WriteTB(DataTable table, string dir, string ext, bool encrypted)
        {
            // Same path formula as ReadXML, so a table read from a folder is written back to the
            // same file.
            string file = FullPath(dir + table.TableName + ext);
            string folder = Path.GetDirectoryName(file);
            // GetDirectoryName gives "" for a bare file name, and CreateDirectory("") would throw,
            // so that case is skipped; an existing folder is left as is.
            if (folder != "")
                Directory.CreateDirectory(folder);
            MemoryStream ms = new MemoryStream();
            // The schema is written inline because ReadXML reads into a column-less table and
            // needs the file to give the columns and their types.
            table.WriteXml(ms, XmlWriteMode.WriteSchema);
            // The whole file is replaced by the table's current rows, so rows removed from the
            // table simply disappear from the file.
            WriteFile(file, ms.ToArray(), encrypted);
        }
        #endregion

        #region 配置表
        /// <summary>
        /// 请求CONFIG表(系统配置 key-value)
        /// </summary>
        public DataTable GetTBConfig(bool read)
        {
            DataTable table = new DataTable("CONFIG");
            table.Columns.AddRange(new DataColumn[] { new DataColumn("key"), new DataColumn("value") });
            // One value per key; Rows.Find("key") finds a setting directly.
            table.PrimaryKey = new DataColumn[] { table.Columns["key"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求INSTRU表(仪器)
        /// </summary>
        public DataTable GetTBInstru(bool read)
        {
            DataTable table = new DataTable("INSTRU");
            // The style column is an int; the other columns hold strings.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("name"),
                new DataColumn("style", typeof(int)),
                new DataColumn("image"),
                new DataColumn("ssfile")
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求CTRL表(控制器)，通道id用逗号分隔
        /// </summary>
        public DataTable GetTBCtrl(bool read)
        {
            DataTable table = new DataTable("CTRL");
            // Channel ids are kept as one comma-separated string and are not split here.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("id"),
                new DataColumn("comtype", typeof(int)),
                new DataColumn("iscomopen", typeof(bool)),
                new DataColumn("com"),
                new DataColumn("instru_id"),
                new DataColumn("haschannels", typeof(bool)),
                new DataColumn("channelids"),
                new DataColumn("channelinstruids")
            });
            table.PrimaryKey = new DataColumn[] { table.Columns["id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求INSTRU_SET表(仪器设置 key-value)
        /// </summary>
        public DataTable GetTBInstruSet(bool read)
        {
            DataTable table = new DataTable("INSTRU_SET");
            table.Columns.AddRange(new DataColumn[] { new DataColumn("instru_id"), new DataColumn("key"), new DataColumn("value") });
            // Composite key: one value per pair of instrument id and key, so Rows.Find needs both
            // values, in this order.
            table.PrimaryKey = new DataColumn[] { table.Columns["instru_id"], table.Columns["key"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求CTRL_DISPLAY表(控制器显示序号，逗号分隔)
        /// </summary>
        public DataTable GetTBCtrlDisplay(bool read)
        {
            DataTable table = new DataTable("CTRL_DISPLAY");
            // The display numbers are kept as one comma-separated string per controller.
            table.Columns.AddRange(new DataColumn[] { new DataColumn("ctrl_id"), new DataColumn("nos") });
            table.PrimaryKey = new DataColumn[] { table.Columns["ctrl_id"] };
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求COLUMN表(色谱柱)
        /// </summary>
        public DataTable GetTBColumn(bool read)
        {
            DataTable table = new DataTable("COLUMN");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("name"),
                new DataColumn("model"),
                new DataColumn("length", typeof(int)),
                new DataColumn("inradium", typeof(float)),
                new DataColumn("filler"),
                new DataColumn("temp", typeof(float)),
                new DataColumn("particalsize", typeof(float)),
                new DataColumn("aperture", typeof(float))
            });
            // No primary key is set, so duplicate rows are kept and Rows.Find on this table throws
            // MissingPrimaryKeyException.
            return read ? ReadXML(table, DIR_TABLE) : table;
        }

        /// <summary>
        /// 请求VERSION_UPDATE表(版本更新信息)
        /// </summary>
        public DataTable GetTBVersionUpdate(bool read)
        {
            DataTable table = new DataTable("VERSION_UPDATE");
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("version"),
                new DataColumn("versionno"),
                new DataColumn("updateinfo"),
                new DataColumn("updateinfo1")
            });
            // Also keyless, like the COLUMN table, so rows are kept in file order and may repeat.
            return read ? ReadXML(table, DIR_TABLE) : table;
        }
        #endregion

        #region 表
        /// <summary>
        /// 新建表, columns given as name, type pairs
        /// </summary>
        internal static DataTable NewTable(string name, params object[] columns)
        {
            // Columns come in name/type pairs; for ("T", "a", typeof(int), "b") only column a is
            // added, since an unpaired last item is ignored, and items in the wrong order throw
            // InvalidCastException.
            DataTable table = new DataTable(name);
            for (int i = 0; i + 1 < columns.Length; i += 2)
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            return table;
        }

        #endregion

        #region 文件
        /// <summary>
        /// Path with the system's separator: the callers write Windows paths.
        /// </summary>
        internal static string FullPath(string path)
        {
            // Only swaps backslashes for the platform separator; the path is not made absolute,
            // and on Windows it comes back unchanged.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 读文件(解密)为流
        /// </summary>
        internal static Stream OpenRead(string file, bool encrypted)
        {
            // The whole file is read into memory before decryption.
            byte[] data = File.ReadAllBytes(file);
            if (encrypted)
            {
                // Aes.Create defaults to CBC with PKCS7 padding; a file not written with this key
                // and IV will typically fail here with a CryptographicException.
                using (Aes aes = Aes.Create())
                using (ICryptoTransform dec = aes.CreateDecryptor(KEY, IV))
                    data = dec.TransformFinalBlock(data, 0, data.Length);
            }
            // The stream wraps the decrypted bytes; the caller's using block disposes it.
            return new MemoryStream(data);
        }

        /// <summary>
        /// 写文件(加密)
        /// </summary>
        internal static void WriteFile(string file, byte[] data, bool encrypted)
        {
            // Same key and IV as OpenRead, so reading reverses this step.
            if (encrypted)
            {
                using (Aes aes = Aes.Create())
                using (ICryptoTransform enc = aes.CreateEncryptor(KEY, IV))
                    data = enc.TransformFinalBlock(data, 0, data.Length);
            }
            // An existing file is overwritten in full.
            File.WriteAllBytes(file, data);
        }
        #endregion
    }
}
