/*
 * Hands out blocks of numbered ids for an (objID, typeCode, prefix) triple, keeping a running
 * counter in table sysobjidno. Each call opens its own connection and reserves count numbers with
 * one upsert statement. It then builds the ids backwards from the new counter value the database
 * returns.
 */
using System;
using System.Data;
using System.Collections.Specialized;

namespace MyRulerSvr
{
    /// <summary>
    /// Issues ids: each the prefix followed by a two-digit number that goes on from the last one
    /// issued for the same objID, typeCode and prefix (table sysobjidno), starting at 01.
    /// </summary>
    public class instance
    {
        private string connStr = "";
        private string dbType = "";

        public static instance Instance(string connStr, string dbType)
        {
            instance ruler = new instance();
            ruler.connStr = connStr;
            ruler.dbType = dbType;
            return ruler;
        }
        public bool SendID_Base(string objID, string typeCode, out string[] idStr, string prefix, int count)  //idStr[0]为空或错误信息,idStr[1..count]为编码
        {
            // Slot 0 carries the error text, and an empty string there means success; slots 1 to
            // count receive the ids in ascending order.
            idStr = new string[count + 1];
            idStr[0] = "";
            MyDBOper.instance db = MyDBOper.instance.Instance(connStr, dbType);
            try
            {
                if (db == null) throw new ApplicationException("未能获取数据库对象");
                db.Open();
                NameValueCollection paras = new NameValueCollection();
                paras["@objid"] = objID;
                paras["@typecode"] = typeCode;
                paras["@prefix"] = prefix;
                paras["@count"] = count.ToString();
                DataTable dt = null;
                // The upsert either creates the counter at count or adds count to it, and returns
                // the new value, all in one statement. Two callers therefore never receive
                // overlapping ranges. The cast is needed because @count is bound as text.
                if (!db.ExeSqlDataTable("insert into sysobjidno (objid, typecode, prefix, lastno) values (@objid, @typecode, @prefix, cast(@count as integer)) " +
                    "on conflict (objid, typecode, prefix) do update set lastno = sysobjidno.lastno + excluded.lastno returning lastno", paras, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                int last = Convert.ToInt32(dt.Rows[0]["lastno"]);
                for (int i = 1; i <= count; i++)
                {
                    // Example: a counter at 3 and count 2 give last 5, so the ids are prefix+"04"
                    // and prefix+"05". A first call with count 1 gives prefix+"01". Numbers past
                    // 99 simply get a third digit.
                    idStr[i] = prefix + (last - count + i).ToString("00");
                }
                return true;
            }
            catch (Exception ex)
            {
                idStr[0] = ex.Message;
                return false;
            }
            finally
            {
                // db is null only when dbType was not PostgreSQL; otherwise the connection is
                // closed and disposed on success and on failure alike.
                if (db != null)
                {
                    db.Close();
                    db.Dispose();
                }
            }
        }
    }
}
