/*
 * Runs PostgreSQL statements, and each call opens its own connection from
 * commonData.ConnectionString and closes it before returning. Every method hands its nameValues to
 * command, which reads them as alternating parameter name and value, so the SQL text carries only
 * placeholders. Fill returns a DataTable with upper-cased column names, Execute returns the
 * affected-row count, and Scalar returns the first column of the first row. Lookup builds on
 * Scalar to set a name by reference and report whether a row was found.
 */
using System;
using System.Data;
using Npgsql;

namespace Norrivio.Allegro
{
    /// <summary>
    /// PostgreSQL アクセス（値はすべてパラメータで渡す）
    /// </summary>
    internal static class Db
    {
        /// <summary>
        /// 検索結果を返す。列名は大文字にそろえる。
        /// </summary>
        /// <param name="nameValues">パラメータ名と値の組</param>
        internal static DataTable Fill(CommonData commonData, string sql, params object[] nameValues)
        {
            DataTable table = new DataTable();
            // Fill never calls Open: NpgsqlDataAdapter.Fill opens a closed connection itself and
            // closes it again when done.
            using (NpgsqlConnection con = new NpgsqlConnection(commonData.ConnectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command(con, sql, nameValues)))
            {
                adapter.Fill(table);
            }
            // PostgreSQL returns unquoted names in lower case, so a column read back as
            // asset_list_no is renamed ASSET_LIST_NO before callers index it.
            foreach (DataColumn column in table.Columns) column.ColumnName = column.ColumnName.ToUpperInvariant();
            return table;
        }

        /// <summary>更新系SQLを実行し、件数を返す</summary>
        internal static int Execute(CommonData commonData, string sql, params object[] nameValues)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(commonData.ConnectionString))
            {
                // ExecuteNonQuery and ExecuteScalar need an open connection, unlike the adapter
                // used in Fill.
                con.Open();
                return command(con, sql, nameValues).ExecuteNonQuery();
            }
        }

        /// <summary>先頭行の先頭列を返す（行がなければnull）</summary>
        internal static object Scalar(CommonData commonData, string sql, params object[] nameValues)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(commonData.ConnectionString))
            {
                con.Open();
                return command(con, sql, nameValues).ExecuteScalar();
            }
        }

        /// <summary>
        /// 名称を1件引き、存在すれば名称を設定してtrueを返す。なければ名称は空にする。
        /// </summary>
        internal static bool Lookup(CommonData commonData, ref string name, string sql, params object[] nameValues)
        {
            object value = Scalar(commonData, sql, nameValues);
            // A missing row gives null, which yields an empty name and false. A row whose first
            // column is SQL NULL gives DBNull.Value instead, so it returns true with an empty
            // name.
            name = value == null ? string.Empty : Convert.ToString(value);
            return value != null;
        }

        private static NpgsqlCommand command(NpgsqlConnection con, string sql, object[] nameValues)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            // nameValues must hold an even count of entries, read in pairs. For example, ("code",
            // "L01", "date", null) becomes parameter code = 'L01' and parameter date = NULL.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                // A null value is sent as DBNull.Value, so the parameter binds as SQL NULL.
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
