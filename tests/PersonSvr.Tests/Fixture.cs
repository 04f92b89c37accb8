/*
 * Reads the connection string once, replacing the encrypted password with its decrypted form. Each
 * Sql call opens its own connection and binds its values by position. Area inserts its row through
 * Sql, and Open wraps CInterface.instance in an assertion.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Npgsql;
using PersonSvr;
using Xunit;

namespace PersonSvr.Tests
{
    /// <summary>
    /// What the tests share: an instance as a caller gets it, unique keys, and plain parameterised
    /// SQL on the database that config.xml names, for the rows that no member writes.
    /// </summary>
    static class Fixture
    {
        /// <summary>
        /// This is set on the first use of the class, so a missing or bad config.xml shows up as a
        /// TypeInitializationException at that point.
        /// </summary>
        static readonly string connStr = ReadConnStr();

        static string ReadConnStr()
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(AppContext.BaseDirectory, "config.xml"));
            string conn = xml.SelectSingleNode("/config/dbConnStr").InnerText.Trim();
            // Everything after the first "Password=" up to the end of the string is taken as the
            // encrypted password. Replace then swaps every copy of that text for its decrypted
            // form.
            string enc = conn.Substring(conn.IndexOf("Password=") + "Password=".Length);
            return conn.Replace(enc, CommonSvr.Common.decrypt(enc, xml.SelectSingleNode("/config/dbKey").InnerText.Trim(), true));
        }

        public static CInterface Open()
        {
            CInterface db = CInterface.instance("");
            Assert.NotNull(db);
            return db;
        }

        public static string Unique(string prefix)
        {
            // The "N" format gives 32 hex characters and 10 are kept, so a prefix of "A" yields 11
            // characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>Digits only, for medicare ids whose length the rules count.</summary>
        public static string Digits(int length)
        {
            string s = "";
            while (s.Length < length) s += Random.Shared.Next(0, 10);
            return s;
        }

        public static DataTable Sql(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(connStr))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                conn.Open();
                // The parameters are unnamed, so they bind in order to $1, $2 and so on. A null
                // becomes DBNull, which is sent as SQL NULL.
                foreach (object value in values) cmd.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
                DataTable dt = new DataTable();
                using (NpgsqlDataReader reader = cmd.ExecuteReader()) dt.Load(reader);
                return dt;
            }
        }

        /// <summary>An area under father (null for a root), visible unless said.</summary>
        public static string Area(string father, string name, int visible = 1)
        {
            string id = Unique("A");
            // A null father goes through Sql as SQL NULL, which makes the new area a root.
            Sql("insert into area (codeid, codename, codefather, visible) values ($1, $2, $3, $4)", id, name, father, visible);
            return id;
        }

        public static string[] Column(DataTable dt, string name)
        {
            // DBNull.ToString() gives "", so a null cell comes back as an empty string.
            return dt.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }

        public static NameValueCollection Params(params string[] pairs)
        {
            NameValueCollection q = new NameValueCollection();
            // The pairs are read as key and then value. An odd count throws on the last key, and a
            // repeated key keeps the later value.
            for (int i = 0; i < pairs.Length; i += 2) q[pairs[i]] = pairs[i + 1];
            return q;
        }
    }
}
