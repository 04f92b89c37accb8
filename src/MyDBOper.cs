/*
 * Wraps one Npgsql connection and at most one open transaction. It offers query, execute and
 * write-back calls that return false with Errmsg set instead of throwing. Every command goes
 * through one builder that rewrites Jet "#...#" date literals into quoted strings, binds the
 * caller's "@" parameters and enlists the command in the current transaction. Callers get an
 * object from Instance and call Open, optionally BeginTrans followed by CommitTrans or
 * RollbackTrans, then Close and Dispose.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Npgsql;

namespace MyDBOper
{
    /// <summary>
    /// Data layer of PersonSvr: runs its Access (Jet) SQL on PostgreSQL through Npgsql. A failing
    /// call returns false and leaves the reason in Errmsg.
    /// </summary>
    public class instance
    {
        private NpgsqlConnection conn = null;                          // 数据库连接
        private NpgsqlTransaction trans = null;                        // 当前事务
        /// <summary>
        /// Holds the message of the last failed call. It is not cleared on success, so it is
        /// meaningful only right after a false return.
        /// </summary>
        private string errmsg = string.Empty;
        // Jet的日期常量 #2020-01-31#（字符串常量原样保留）
        private static readonly Regex jetDate = new Regex(@"'(?:[^']|'')*'|#\s*([^#'\r\n]*?)\s*#");

        public string Errmsg
        {
            get
            {
                return errmsg;
            }
        }
        private instance(string connStr)
        {
            conn = new NpgsqlConnection(connStr);
        }
        /// <summary>
        /// Only the dbType "PostgreSQL", in any letter case, yields an object; for any other value
        /// callers get null and must check for it.
        /// </summary>
        public static instance Instance(string connStr, string dbType)      //构造数据库操作对象,不支持的数据库类型返回null
        {
            if (!string.Equals(dbType, "PostgreSQL", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return new instance(connStr);
        }
        public void Open()
        {
            conn.Open();
        }
        public void Close()
        {
            // Clearing the reference keeps later commands from being handed a transaction of the
            // closed connection.
            trans = null;
            conn.Close();
        }
        public void Dispose()
        {
            conn.Dispose();
        }
        public void BeginTrans()
        {
            trans = conn.BeginTransaction();
        }
        public void CommitTrans()
        {
            // Needs a prior BeginTrans, since trans is used here without a null check.
            trans.Commit();
            trans = null;
        }
        public void RollbackTrans()                                         //没有打开的事务时什么也不做
        {
            if (trans != null)
            {
                trans.Rollback();
                trans = null;
            }
        }
        private NpgsqlCommand command(string sql, NameValueCollection paras)   //转换Jet日期常量,绑定@参数
        {
            // The pattern tries a quoted string first, so a '#' inside a string literal is
            // consumed with that literal and kept as it is. Only a '#...#' outside quotes fills
            // group 1 and becomes a quoted string with its inner spaces trimmed. For example, "d =
            // # x #" becomes "d = 'x'", while "'a#b#'" is unchanged.
            sql = jetDate.Replace(sql, m => m.Groups[1].Success ? "'" + m.Groups[1].Value + "'" : m.Value);
            // trans is null when no transaction is open; otherwise the command runs inside it.
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn, trans);
            if (paras != null)
            {
                foreach (string key in paras.AllKeys)
                {
                    // A key whose value is null is sent as DBNull, so the column receives SQL
                    // NULL.
                    cmd.Parameters.AddWithValue(key, (object)paras[key] ?? DBNull.Value);
                }
            }
            return cmd;
        }
        public bool ExeSqlDataTable(string sql, NameValueCollection paras, out DataTable dt)
        {
            return ExeSqlDataTable(sql, paras, null, out dt);
        }
        public bool ExeSqlDataTable(string sql, NameValueCollection paras, string tableName, out DataTable dt)  //查询,结果表名默认为data
        {
            // An empty result still gives a table, with zero rows; only a failure sets dt to null.
            dt = new DataTable(tableName ?? "data");
            try
            {
                using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(command(sql, paras)))
                {
                    da.Fill(dt);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                return false;
            }
        }
        public bool ExcuteSql(string sql, NameValueCollection paras)
        {
            return ExcuteSql(sql, paras, null);
        }
        public bool ExcuteSql(string sql, NameValueCollection paras, int? timeout)  //执行,timeout为null时用默认超时
        {
            try
            {
                using (NpgsqlCommand cmd = command(sql, paras))
                {
                    if (timeout != null)
                    {
                        // CommandTimeout counts seconds; without it the command keeps the Npgsql
                        // default.
                        cmd.CommandTimeout = timeout.Value;
                    }
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return false;
            }
        }
        public bool UpdateDB(string selectSql, DataTable dt)               //把dt中新增、修改、删除的行写回selectSql所查的表
        {
            try
            {
                // The command builder derives its insert, update and delete statements from this
                // select, so the select must read one table including its key columns.
                using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(command(selectSql, null)))
                using (NpgsqlCommandBuilder builder = new NpgsqlCommandBuilder(da))
                {
                    // OverwriteChanges makes updates and deletes match rows by key only, not by
                    // the values first read, so a row changed meanwhile by someone else is still
                    // overwritten.
                    builder.ConflictOption = ConflictOption.OverwriteChanges;
                    da.Update(dt);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return false;
            }
        }
    }
}
