/*
 * Runs SQL against SQLite with positional parameters. Each call opens its own connection from the
 * EvreTix connection string, binds the values, runs the command and disposes the connection, so no
 * connection is shared between calls.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace EvreTix.DALFactory
{
    //执行带参数的 SQL，参数依次为 @p0、@p1 ...
    public class SqlHelper
    {
        private static SqliteCommand GetCommand(string sql, object[] values)
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["EvreTix"].ConnectionString);
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                // Value i is bound to @pi, so placeholders must follow argument order: values
                // ("a", 5) give @p0 = "a" and @p1 = 5.
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }
        public static DataTable ExecuteTable(string sql, params object[] values)
        {
            SqliteCommand cmd = GetCommand(sql, values);
            // Disposing the connection after the fill or execute closes what GetCommand opened.
            using (cmd.Connection)
            {
                DataTable dt = new DataTable();
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
        public static int ExecuteSql(string sql, params object[] values)
        {
            SqliteCommand cmd = GetCommand(sql, values);
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
