using System.Data.SqlClient;

namespace SzDataService.Base.DB
{
    /// <summary>
    /// 数据库操作(SQL Server, from_db=1). The database mode needs SQL Server LocalDB and can't
    /// run on machines without it.
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnectString { get; set; }
        /// <summary>
        /// 备份数据库连接字符串
        /// </summary>
        public static string ConnectString_bk { get; set; }

        /// <summary>
        /// 执行SQL，返回影响的行数
        /// </summary>
        public int ExecuteNonQuery(string sql, SqlParameter[] ps)
        {
            using (SqlConnection conn = new SqlConnection(ConnectString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(ps);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
