/*
 * Serves health-archive data for people, departments, staff and follow-up forms over one database
 * connection. The constructor builds that connection from config.xml beside the assembly, and
 * Dispose closes it. Reads either turn one row into a Hashtable keyed by lower-cased column name
 * or hand back a DataTable. Saves load the row for a key, merge the caller's Hashtable into it
 * column by column, and pass the table with its select text to UpdateDB. Queries grow a where
 * clause from a NameValueCollection. The bool methods catch failures in a try, store the message
 * for ErrMsg, pass the exception to svrWriteException and return false, while the constructor
 * rethrows.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Specialized;

namespace PersonSvr
{
    public partial class PersonSvr : CInterface         //实现接口继承指定接口的所有方法
    {
        #region 抽象属性
        /// <summary>
        /// The message of the last failure; read it when a method returns false.
        /// </summary>
        public override string ErrMsg
        {
            // Returns the message stored by the latest failing call. A later successful call
            // leaves it as it was, so the text belongs to the call that last returned false, not
            // to the most recent call in general.
            get
            {
                return errmsg;
            }
        }
        /// <summary>
        /// 1 once a failure came from a check of this class (a missing or malformed config.xml, an
        /// empty id, a household rule); 0 until then.
        /// </summary>
        public override int MsgType
        {
            // Reads the msgtype field, which becomes 1 at the checks in the constructor,
            // updateAppConfig and checkUpdateData. No method here sets it back to 0, so once such
            // a check has failed the value stays 1 for the rest of the object's life, whatever
            // later calls do.
            get
            {
                return msgtype;
            }
        }
        #endregion
        /// <summary>
        /// The single database object behind every read, save, query and log call in this class.
        /// The constructor creates and opens it, the methods expect it to be open, and Dispose
        /// closes it. When construction fails the exception keeps the half-built instance from
        /// reaching a caller.
        /// </summary>
        public MyDBOper.instance db = null;                    // 数据库操作类的对象
        /// <summary>
        /// Holds ex.Message of the latest failure. Each catch in this class writes it before
        /// returning false, and no success clears it.
        /// </summary>
        private string errmsg = string.Empty;
        /// <summary>
        /// 0 until a check of this class refuses input, 1 afterwards. Besides MsgType,
        /// svrWriteException reads it and writes nothing to the log while it is 1.
        /// </summary>
        private int msgtype = 0;
        /// <summary>
        /// Switch for svrWriteException. It starts false, and while it is false the exception log
        /// table receives nothing from this class.
        /// </summary>
        private bool isWriteException = false;
        /// <summary>
        /// Switch for svrWriteOperLog. It starts false, so operation entries are dropped until
        /// something sets it to true.
        /// </summary>
        private bool isWriteOperLog = false;
        #region 自定义构造函数                //构造函数
        // 自定义构造函数
        private string connStr = "";
        /// <summary>
        /// Database kind, read from /config/dbType. It goes together with connStr, the decrypted
        /// connection string, to MyDBOper.instance.Instance in the constructor, and again to
        /// MyRulerSvr.instance.Instance when update must create a new policyid.
        /// </summary>
        private string dbType = "";
        /// <summary>
        /// Key of the rule row in sysobjidruler. update reads that row's typecode with it and
        /// passes both values to SendID_Base when an archive entry arrives without a policyid.
        /// </summary>
        private string objID = "1";
        /// <summary>
        /// Set by update from sysobjidruler each time a policyid has to be created. Being a field,
        /// it keeps the last value read between calls, but update reads it again before each use,
        /// so no call relies on an earlier one.
        /// </summary>
        private string typeCode = "";
        /// <summary>
        /// Builds the service in a fixed order: locate config.xml, read the connection string, type
        /// and key, decrypt the password part if one is present, get the database object from the
        /// factory, and open it. Each step needs the result of the one before. A failure at any
        /// step ends construction with an exception, so a caller gets no instance.
        /// </summary>
        public PersonSvr()
        {
            try
            {
                string filename = "", dbKey = "";
                // The path comes from the folder of the executing assembly, not from the process's
                // working directory. A host that loads this library from another folder therefore
                // still needs config.xml beside the library file itself.
                filename = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "config.xml");
                bool isExist = System.IO.File.Exists(filename);
                if (!isExist)
                {
                    // msgtype is set before throwing, so the outer catch's call to
                    // svrWriteException skips logging. No database object exists yet to log
                    // through in any case.
                    msgtype = 1;
                    throw new Exception("配置文件'" + filename + "'不存在");
                }
                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                // Everything from parsing the XML to decrypting sits in this inner try. A missing
                // element makes SelectSingleNode return null and InnerText throw, and malformed
                // XML or a decrypt error throws as well. All of them end in the single format
                // message below, and the original exception text is not kept.
                try
                {
                    xmldoc.Load(filename);
                    // Each of the three values is trimmed, so spaces or line breaks around the
                    // text inside an element do not reach the driver or the decrypt call.
                    this.connStr = xmldoc.SelectSingleNode("/config/dbConnStr").InnerText.Trim();
                    this.dbType = xmldoc.SelectSingleNode("/config/dbType").InnerText.Trim();
                    dbKey = xmldoc.SelectSingleNode("/config/dbKey").InnerText.Trim();
                    // The password step runs only when the exact text "Password" occurs. The
                    // search is case-sensitive, so a key written "password" or "PWD" goes to the
                    // driver as it stands, still in its stored form.
                    if (this.connStr.IndexOf("Password") != -1)
                    {
                        string pwdPart = "", encryptedPwd = "", decryptedPwd = "";
                        // pwdPart runs from the first "Password" to the end of the connection
                        // string, including any keys that follow it.
                        pwdPart = this.connStr.Substring(this.connStr.IndexOf("Password"));
                        // The ciphertext is everything after the first '=' in pwdPart, up to the
                        // end of the string, so Password has to be the last key. Example: "Data
                        // Source=a.mdb;Password=Xy9" gives pwdPart "Password=Xy9" and encryptedPwd
                        // "Xy9". With another key after it, that key's text would be taken into
                        // the ciphertext as well.
                        encryptedPwd = pwdPart.Substring(pwdPart.IndexOf("=") + 1);
                        // dbKey from /config/dbKey is the key handed to CommonSvr.Common.decrypt,
                        // with true as the third argument.
                        decryptedPwd = CommonSvr.Common.decrypt(encryptedPwd, dbKey, true);
                        // Replace swaps every occurrence of the ciphertext anywhere in the string,
                        // not just the one after Password. connStr keeps the plain result, and
                        // update later hands that same string to MyRulerSvr.
                        this.connStr = this.connStr.Replace(encryptedPwd, decryptedPwd);
                    }
                }
                catch (Exception)
                {
                    // Marked as a check failure too, so this message is not logged either, and
                    // MsgType reports 1 for it.
                    msgtype = 1;
                    throw new Exception("config配置文件格式有问题");
                }
                // The factory builds the database object from the decrypted string and the type
                // name. A null result is turned into an exception on the next line so the failure
                // carries a message.
                db = MyDBOper.instance.Instance(connStr, dbType);   // 构造数据库操作对象
                if (db == null) throw new ApplicationException("未能获取数据库对象");
                // The connection opened here stays open for the object's whole life. The methods
                // below never open or close it themselves, and only Dispose closes it.
                db.Open();      // 打开数据库连接
            }
            catch (Exception ex)
            {
                // The message is stored and the exception rethrown, so creating the object fails.
                // For config problems msgtype is already 1 and svrWriteException returns at once.
                // For a factory or Open failure it writes only when isWriteException is true, and
                // an error while writing is swallowed there.
                errmsg = ex.Message;
                svrWriteException(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling every single quote, so a
        /// quote in the value cannot end the literal: O'Hara becomes O''Hara. null becomes an empty
        /// string, so a null id searches for ''. Every value the methods below place between single
        /// quotes goes through here.
        /// </summary>
        private static string sqlStr(object value)                      //转义SQL字符串中的单引号
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// Prepares a value for a #...# date literal by removing every # in it, so the value cannot
        /// close the literal early; a trailing # is simply dropped. null gives an empty string. No
        /// other check is made, so the database parses whatever text remains and reports an error
        /// if it cannot read it.
        /// </summary>
        private static string sqlDate(object value)                     //去除日期值中的#号
        {
            return value == null ? "" : value.ToString().Replace("#", "");
        }
        /// <summary>
        /// The table is named "data" and holds the visible children of fatherID (codeid, codename),
        /// ordered by codeid.
        /// </summary>
        public override bool getArea(string fatherID, out DataTable dt)
        {
            // Returns the children of one node of the area tree: rows with visible = 1, compared
            // as a number here, whose Codefather equals fatherID. A codeid taken from the result
            // can be passed back as fatherID to get the level below. A fatherID with no children
            // gives an empty table and true.
            try
            {
                string strSQL1 = "select codeid,codename from area where visible = 1 and Codefather = '" + sqlStr(fatherID) + "' order by codeid asc";
                if (!db.ExeSqlDataTable(strSQL1, null, null, out dt))
                {
                    // A false from ExeSqlDataTable is turned into an exception carrying db.Errmsg,
                    // so database errors and code errors take the same catch path below. The other
                    // methods of this class use the same form.
                    throw new ApplicationException(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                // dt is set to null on failure so the out parameter is assigned on every path. A
                // caller must test the return value, because a failure and an empty result differ
                // only there.
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// Lists departments whose visible equals the text '1', ordered by depid. codefather comes
        /// back with each row. getArea compares visible as a number and getDictionary tests it
        /// against 0, so the three read the flag in different ways.
        /// </summary>
        public override bool getDep(out DataTable dt)               //获取科室列表
        {
            try
            {
                string strSQL1 = "select depid,depname,codefather from dep where visible = '1' order by depid asc";
                if (!db.ExeSqlDataTable(strSQL1, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// Employee rows whose visible equals the text '1', ordered by codeid, with only codeid and
        /// codename. getEmployeeDataEntry gives the full row for one codeid.
        /// </summary>
        public override bool getEmployee(out DataTable dt)          //获取员工列表
        {
            try
            {
                string strSQL1 = "select codeid,codename from Employee where visible = '1' order by codeid asc";
                if (!db.ExeSqlDataTable(strSQL1, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// Gives back an empty name rather than null, so callers can concatenate it without a null
        /// check; an unknown id gives false.
        /// </summary>
        public override bool getAreaName(string areaID, out string areaName)            //根据区域id获得其名称
        {
            // Declared before the try so both paths can reach it. It is only read after a
            // successful query.
            DataTable dt = null;
            try
            {
                string strSQL1 = "select codeid,codename from area where codeid = '" + sqlStr(areaID) + "'";
                if (!db.ExeSqlDataTable(strSQL1, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                // The first row is taken without checking the count. When no area has that codeid,
                // Rows[0] throws IndexOutOfRangeException, and the catch turns that into false
                // with an empty name. A DBNull codename gives "" through ToString rather than an
                // error.
                areaName = dt.Rows[0]["codename"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                areaName = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// Serves any code table that has codeid, codename and visible columns, with the table
        /// chosen by the caller. Rows with visible equal to 0 are left out and any other value is
        /// kept. Results are ordered by codeid.
        /// </summary>
        public override bool getDictionary(string tableName, out DataTable dt)              //获取诸如户属性等诸多下拉列表
        {
            try
            {
                // The table name goes into the SQL unquoted, so it must match ^\w+$: one or more
                // word characters (letters, digits or underscore) and nothing else. "Nation"
                // passes. "Nation x", null or an empty name is refused with an
                // ApplicationException, and the call returns false.
                if (tableName == null || !System.Text.RegularExpressions.Regex.IsMatch(tableName, @"^\w+$"))
                {
                    throw new ApplicationException("表名不合法");
                }
                string strSQL1 = "select codeid,codename from " + tableName + " where  visible <> 0 order by codeid asc";
                if (!db.ExeSqlDataTable(strSQL1, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Serves code lists stored together in QH_CODETYPE, one codetype per list. DESCRIPTION is
        /// renamed codename so the result has the same two columns as getDictionary, and a caller
        /// can fill a list from either. There is no visible filter here, so every row of the
        /// codetype comes back, ordered by codeid.
        /// </summary>
        public override bool getCodeType(string codetype, out DataTable dt)              //获取诸如户属性等诸多下拉列表
        {
            try
            {
                string strSQL1 = "select codeid,DESCRIPTION as codename from QH_CODETYPE where codetype='" + sqlStr(codetype) + "' order by codeid asc";
                if (!db.ExeSqlDataTable(strSQL1, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Returns the settings entry of that id, or null when there is none.
        /// </summary>
        public override bool getAppConfig(string id, out Hashtable dataEntry)       //获取系统配置信息
        {
            string strSQL = "";
            try
            {
                System.Data.DataTable dt = null;
                strSQL = "select * from SysAppConfig where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                // Only the first row is used; any further rows with the same id are ignored.
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // Keys are lower-cased column names and values are the raw cells, so an
                        // empty cell arrives as DBNull.Value, not null, and a caller testing for
                        // null misses it. For example, a column named Title would come back under
                        // the key title.
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves the entry under its "id", which comes back in id; an empty id is refused.
        /// </summary>
        public override bool updateAppConfig(Hashtable updateDataEntry, out string id)
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                // Unlike the other saves, an empty or missing id is refused rather than replaced
                // by a new GUID. msgtype becomes 1, so the refusal is not written to the exception
                // log and MsgType reports it as a check failure.
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    msgtype = 1;
                    throw new Exception("系统配置信息id不能为空");
                }
                id = updateDataEntry["id"].ToString();
                // This select text is later handed to UpdateDB together with the table it filled,
                // so the two must stay in step.
                strSQL = "select * from SysAppConfig where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                // An existing row is edited in place; otherwise a new row is added to the table.
                // The call therefore inserts or updates by id.
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                // Merge loop used by the saves of this class. For each column the key is the
                // column name in lower case. Hashtable keys are case-sensitive by default, so a
                // caller sending "ID" or "Id" gets no match, and keys that name no column are
                // ignored.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            // A present, non-null value is converted to the column's type with
                            // Convert.ChangeType. "12" into an int column gives 12, and 12 into a
                            // string column gives "12". "" or "abc" into an int column throws, and
                            // the catch below stops the whole save.
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            // The message names the column, the cell's current content and the
                            // target type. Nothing has gone to the database yet, so the stored row
                            // is unchanged.
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        // && binds tighter than ||, so this reads (key absent and cell not DBNull)
                        // or (key present with a null value). A column the caller leaves out is
                        // therefore cleared on an existing row that had a value: stored "x" with
                        // no key becomes "". On a new row the cells start at the column default,
                        // normally DBNull, and stay so.
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            // Replacement value by type: "" for string, 0 for short and int, 0 for
                            // double and decimal, the column's DefaultValue for DateTime, and
                            // DBNull for any other type such as long or bool.
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                // DefaultValue is DBNull unless the table schema gave the column a
                                // default, so a date column normally ends up empty.
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                // Writes the edited table back using the select text it came from. A false result
                // carries the reason in db.Errmsg.
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Hashtable reads give back the record's columns keyed by lower-case name, or null when no
        /// record has that id.
        /// </summary>
        public override bool getDepDataEntry(string dataID, out Hashtable dataEntry)                //获取科室数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // depid is the key of dep, the same column Depupdate and Depdelete use, so a depid
                // taken from getDep can be passed straight in.
                sSql = "select * from dep where depid = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    // Each call builds a new Hashtable with one entry per selected column,
                    // including columns whose cell is DBNull.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Reads the Employee row by codeid. Its depname column is matched against dep.depid in the
        /// follow-up queries below, so the department shows there only when depname holds a depid.
        /// </summary>
        public override bool getEmployeeDataEntry(string dataID, out Hashtable dataEntry)            //获取员工数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                sSql = "select * from Employee where codeid = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// billcode comes back as the saved record's key: the depid given, or a new GUID when it was
        /// empty.
        /// </summary>
        public override bool Depupdate(Hashtable updateDataEntry, out string id)                    //科室保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                // A missing or empty depid is replaced by a new GUID, which is written into the
                // caller's Hashtable, so after the call updateDataEntry["depid"] holds the key as
                // well as id. A depid that was given is used as it is, so it updates that
                // department when it exists.
                if (updateDataEntry["depid"] == null || updateDataEntry["depid"].ToString().Trim() == "")
                {
                    updateDataEntry["depid"] = System.Guid.NewGuid().ToString();
                }
                // id is set before the query, but the catch resets it to "", so it reaches the
                // caller only on success.
                id = updateDataEntry["depid"].ToString();
                strSQL = "select * from dep where depid = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                // Same merge as updateAppConfig: lower-case keys, values converted to the column
                // type, and columns left out of the Hashtable reset to "", 0 or DBNull on a row
                // that already existed.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                // Department and employee saves leave the ChPoint column alone. The record saves
                // further down force it to "0".
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                // A GUID written into the Hashtable is not taken back on failure, so a retry with
                // the same Hashtable reuses it as the key.
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Removes the dep row by depid in one statement. Employee rows are not touched by this
        /// call, so an employee's depname can still hold the removed id, and the queries then show
        /// no department for that doctor.
        /// </summary>
        public override bool Depdelete(string id)                           //删除科室信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from dep where depid = '" + sqlStr(id) + "'";
                // A depid that matches no row deletes nothing. Only a failure reported by
                // ExcuteSql, with its db.Errmsg, makes the call return false.
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves an Employee row keyed by codeid, the way Depupdate handles depid: an empty codeid
        /// becomes a new GUID, written back into the caller's Hashtable and returned in id.
        /// </summary>
        public override bool Employeeupdate(Hashtable updateDataEntry, out string id)                    //员工保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["codeid"] == null || updateDataEntry["codeid"].ToString().Trim() == "")
                {
                    updateDataEntry["codeid"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["codeid"].ToString();
                strSQL = "select * from Employee where codeid = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                // Merge rules as in updateAppConfig. The follow-up queries join dep on depid =
                // Employee.depname, so a department name stored here instead of a depid shows no
                // department in their results.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the Employee row by codeid. Follow-up records that name this codeid as doctor
        /// keep it, and their left joins then show no doctor name or department.
        /// </summary>
        public override bool Employeedelete(string id)                           //删除员工信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from Employee where codeid = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Every get...DataEntry in this class follows this form: a fresh Hashtable of the record, or
        /// null when no record matches dataID, and true unless the read fails. This one adds the
        /// village and country above the person's area.
        /// </summary>
        public override bool getDataEntry(string dataID, out Hashtable dataEntry)                //获取人员数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // policyholder.area gives the person's area a1; a1.codefather gives a2, returned
                // as village; a2.codefather gives a3, returned as country. All three joins are
                // inner, so if the area lacks two levels above it, no row is found and dataEntry
                // is null even though the person exists. Example: area H under V under C gives
                // village V and country C.
                sSql = "select policyholder.*,a2.codeid as village,a3.codeid as country from ((policyholder \r\n                        inner join area a1 on policyholder.area = a1.codeid ) \r\n                        inner join area a2 on a1.codefather = a2.codeid) inner join area a3 on a2.codefather = a3.codeid  where policyID = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    // Besides policyholder's own columns, the Hashtable has the keys village and
                    // country, holding the codeids of the two levels above the person's area.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }

        #region 个人健康信息
        public override bool getInfoDataEntry(string dataID, out Hashtable dataEntry)                //获取基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Reads one HRA00_01 row by id. The main-item reads and the queries below take a
                // person's fields from this table, joining the other tables to it by policyid.
                sSql = "select * from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Gives back the same "data" table as the other table reads, with the matching rows.
        /// </summary>
        public override bool getInfoDataTable(string dataID, out System.Data.DataTable dt )                //获取基本信息数据条目
        {
            string sSql = "";
            try
            {
                dt = null;
                // Same select as getInfoDataEntry, but every matching row comes back in the table,
                // not only the first row as a Hashtable.
                sSql = "select * from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getTJDataEntry(string dataID, out Hashtable dataEntry)                //获取个人体检列表中的数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Reads one HRC00_04 row by id, the key that tjupdate and tjdelete also use.
                sSql = "select * from HRC00_04 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        #endregion
        #region 健康体检
        /// <summary>
        /// 1.2	健康体检
        /// </summary>
        /// <param name="dataID"></param>
        /// <param name="dataEntry"></param>
        /// <returns></returns>
        public override bool getTJMainDataEntry(string dataID, out Hashtable dataEntry)         // 获取个人体检列表中需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Renames six HRA00_01 columns to HRC00_04 names and keeps policyid, seven fields
                // in all; for instance HRA00_01_201 comes back as HRC00_04_002 and HRA00_01_302 as
                // HRC00_04_004. After lower-casing, the keys read hrc00_04_002 and so on, the form
                // that tjupdate's merge looks up for columns of those names. Nothing is read from
                // HRC00_04 itself.
                sSql = @"select policyid, HRA00_01_201 as HRC00_04_002 , HRA00_01_302 as HRC00_04_004, 
                                     HRA00_01_301 as HRC00_04_003 ,HRA00_01_314 as HRC00_04_007,
                                     HRA00_01_203 as HRC00_04_005 ,HRA00_01_204 as HRC00_04_006 
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        #endregion
        #region 儿童
        /// <summary>
        /// The child, maternal, education, vaccination, infectious-disease and follow-up reads
        /// below all follow the same rule: each call builds a new Hashtable, so two calls
        /// never share one.
        /// </summary>
        public override bool getChildNewDataEntry(string dataID, out Hashtable dataEntry)                //获取新生儿数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Reads one HRB01_11 row by id. ChildNewupdate and ChildNewdelete use the same
                // table and key, and Childnewquery lists its rows.
                sSql = "select * from HRB01_11 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    // The Hashtable is created only when a row exists. Found and not-found both
                    // return true, so a caller tells them apart by whether dataEntry is null, and
                    // tells a failure apart by the false result.
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getChildDataEntry(string dataID, out Hashtable dataEntry)                //获取0-6岁儿童数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB01_12 by id. ChildOnequery, ChildTwoquery and ChildThreequery all list rows
                // of this table, split by the value of HRB01_11_003.
                sSql = "select * from HRB01_12 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getWomenOneDataEntry(string dataID, out Hashtable dataEntry)                //产前访视第一次数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB02_70 by id, the table that WomenOneupdate saves and WomenOnequery lists.
                sSql = "select * from HRB02_70 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getWomenTwoDataEntry(string dataID, out Hashtable dataEntry)                //产前访视第二次数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB02_71 by id, paired with WomenTwoupdate, WomenTwodelete and WomenTwoquery.
                sSql = "select * from HRB02_71 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getWomenCHDataEntry(string dataID, out Hashtable dataEntry)                //产后访视数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB02_72 by id, paired with WomenCHupdate, WomenCHdelete and WomenCHquery.
                sSql = "select * from HRB02_72 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getWomenCH42DataEntry(string dataID, out Hashtable dataEntry)                //产后42天数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB02_73 by id, paired with WomenCH42update, WomenCH42delete and WomenCH42query.
                sSql = "select * from HRB02_73 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    // The column order lives only in this loop. A Hashtable keeps no order, so a
                    // caller iterating the result sees the keys in hash order, not in table order.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getEduDataEntry(string dataID, out Hashtable dataEntry)                //宣传活动数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Education by id. Eduquery reads Education alone, without joining a person, so
                // these rows are not tied to HRA00_01 in the queries.
                sSql = "select * from Education where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getVacDataEntry(string dataID, out Hashtable dataEntry)                //疾病预防控制接种类回访记录表数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB03_01 by id, paired with Vacupdate, Vacdelete and Vacquery.
                sSql = "select * from HRB03_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // A cell holding DBNull goes in as DBNull.Value, so ContainsKey is true
                        // for every column even when the record left it empty.
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getInfDataEntry(string dataID, out Hashtable dataEntry)                   //疾病预防控制传染病防治记录表数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB03_02 by id, paired with Infupdate, Infdelete and Infquery.
                sSql = "select * from HRB03_02 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getMindInfoDataEntry(string dataID, out Hashtable dataEntry)                //精神病情况数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB04_04_02 by id. The MindInfo methods use HRB04_04_02 and the Mind methods use
                // HRB04_04_01, so the table suffixes do not follow the order of the method names.
                sSql = "select * from HRB04_04_02 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getMindDataEntry(string dataID, out Hashtable dataEntry)                //精神病回访记录数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB04_04_01 by id, the table that Mindupdate saves and Mindquery lists.
                sSql = "select * from HRB04_04_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getDiaDataEntry(string dataID, out Hashtable dataEntry)                //糖尿病情况数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB04_02 by id, paired with Diaupdate, Diadelete and Diaquery.
                sSql = "select * from HRB04_02 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getHypDataEntry(string dataID, out Hashtable dataEntry)                //高血压情况数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRB04_01 by id, paired with Hypupdate, Hypdelete and Hypquery.
                sSql = "select * from HRB04_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        #endregion
        #region 主项目编辑
        /// <summary>
        /// The main-item reads take the id of the person's HRA00_01 record and give back its
        /// fields under the record's own column names, in the form of the full reads.
        /// </summary>
        public override bool getWomenCHMainDataEntry(string dataID, out Hashtable dataEntry)         //获取产后访视需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Only policyid and HRA00_01_201 come back, the latter renamed HRB02_04_002, so
                // the Hashtable has the keys policyid and hrb02_04_002. The postnatal, 42-day and
                // both prenatal main reads all run this same select.
                sSql = @"select policyid, HRA00_01_201 as HRB02_04_002 
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getWomenCH42MainDataEntry(string dataID, out Hashtable dataEntry)         //获取产后42天访视需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Same select as getWomenCHMainDataEntry, so both give equal results for the same
                // id, even though the forms are saved to HRB02_72 and HRB02_73.
                sSql = @"select policyid, HRA00_01_201 as HRB02_04_002 
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getWomenOneMainDataEntry(string dataID, out Hashtable dataEntry)         //获取产前访视第一次需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // The first prenatal form gets the same two fields under the same alias as the
                // postnatal ones, although its records go to HRB02_70.
                sSql = @"select policyid, HRA00_01_201 as HRB02_04_002 
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getWomenTwoMainDataEntry(string dataID, out Hashtable dataEntry)         //获取产前访视第二次需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Same select again; all four maternal main reads take the id of an HRA00_01 row,
                // not of a form row.
                sSql = @"select policyid, HRA00_01_201 as HRB02_04_002 
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getChildNewMainDataEntry(string dataID, out Hashtable dataEntry)         //获取新生儿需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Renames eight HRA00_01 columns to HRB01_11 names and keeps policyid.
                // HRA00_01_306 to _310, the columns the queries filter as province, city, country,
                // village and hamlet, come back in the same order as hrb01_11_013 to hrb01_11_017.
                sSql = @"select policyid, HRA00_01_201 as HRB01_11_002, HRA00_01_302 as HRB01_11_003,HRA00_01_301 as HRB01_11_004,
                                     HRA00_01_306 as HRB01_11_013,HRA00_01_307 as HRB01_11_014,HRA00_01_308 as HRB01_11_015,HRA00_01_309 as HRB01_11_016,
                                     HRA00_01_310 as HRB01_11_017
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getChildMainDataEntry(string dataID, out Hashtable dataEntry)         //获取0-6岁儿童需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Returns policyid and HRA00_01_201 under the alias HRB01_11_002, the same key the
                // newborn read uses, although the child form is saved to HRB01_12.
                sSql = @"select policyid, HRA00_01_201 as HRB01_11_002 
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getEduMainDataEntry(string dataID, out Hashtable dataEntry)             //获取宣传活动需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Same select as getChildMainDataEntry, so the key hrb01_11_002 comes back for the
                // activity form too.
                sSql = @"select policyid, HRA00_01_201 as HRB01_11_002 
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getVacMainDataEntry(string dataID, out Hashtable dataEntry)            //获取疾病预防控制接种类回访记录需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRA00_01_201, _302, _301 and _204 come back as HRB03_01_002, _004, _003 and
                // _005. The 302 and 301 pair lands on 004 and 003, in crossed order.
                sSql = @"select policyid, HRA00_01_201 as HRB03_01_002,HRA00_01_302 as HRB03_01_004,
                                     HRA00_01_301 as HRB03_01_003,HRA00_01_204 as HRB03_01_005
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getInfMainDataEntry(string dataID, out Hashtable dataEntry)            //获取传染病需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Same four source columns as the vaccination read, renamed to HRB03_02_003, _007,
                // _008 and _006, so a Hashtable from one read does not fit the other form's
                // columns.
                sSql = @"select policyid, HRA00_01_201 as HRB03_02_003,HRA00_01_302 as HRB03_02_007,
                                     HRA00_01_301 as HRB03_02_008,HRA00_01_204 as HRB03_02_006
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getMindInfoMainDataEntry(string dataID, out Hashtable dataEntry)       //获取精神病情况需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // HRA00_01_201, _302 and _204 come back as HRB04_04_003, _004 and _006;
                // getMindMainDataEntry runs the same select.
                sSql = @"select policyid, HRA00_01_201 as HRB04_04_003,HRA00_01_302 as HRB04_04_004,
                                     HRA00_01_204 as HRB04_04_006
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getMindMainDataEntry(string dataID, out Hashtable dataEntry)             //获取精神病回访记录需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // Same select as getMindInfoMainDataEntry, although the two forms are saved to
                // different tables, HRB04_04_02 and HRB04_04_01.
                sSql = @"select policyid, HRA00_01_201 as HRB04_04_003,HRA00_01_302 as HRB04_04_004,
                                     HRA00_01_204 as HRB04_04_006
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getDiaMainDataEntry(string dataID, out Hashtable dataEntry)            //获取糖尿病情况需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // The same three fields, renamed to HRB04_02_003, _004 and _006.
                sSql = @"select policyid, HRA00_01_201 as HRB04_02_003,HRA00_01_302 as HRB04_02_004,
                               HRA00_01_204 as HRB04_02_006
                               from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        public override bool getHypMainDataEntry(string dataID, out Hashtable dataEntry)            //获取高血压情况需要的基本信息数据条目
        {
            string sSql = "";
            try
            {
                System.Data.DataTable dt = null;
                // The same three fields, renamed to HRB04_01 names in the same suffix pattern as
                // the diabetes read.
                sSql = @"select policyid, HRA00_01_201 as HRB04_01_003,HRA00_01_302 as HRB04_01_004,
                                     HRA00_01_204 as HRB04_01_006
                                     from HRA00_01 where id = '" + sqlStr(dataID) + "'";
                if (!db.ExeSqlDataTable(sSql, null, null, out dt))
                {
                    throw new ApplicationException(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    dataEntry = new Hashtable();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dataEntry[dt.Columns[i].ColumnName.ToLower()] = dt.Rows[0][i];
                    }
                }
                else
                {
                    dataEntry = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                dataEntry = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Saves a household archive entry; a new one gets its policyid from MyRulerSvr and must keep
        /// the household rules of checkUpdateData.
        /// </summary>
        public override bool update(Hashtable updateDataEntry, out string id)                       //健康档案保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                // Runs first so that medicareid is known to be non-empty, since it is read with
                // ToString further down. It also fills mastercode and familycode for a new member
                // from the household's master. A refusal here throws with msgtype 1 and ends the
                // save before anything is written.
                checkUpdateData(updateDataEntry);                                               //检测用户输入数据的合法性
                // An empty policyid marks a new entry; only then is a code requested from the rule
                // service.
                if (updateDataEntry["policyid"] == null || updateDataEntry["policyid"].ToString().Trim() == "")
                {
                    //取得新的个人编码
                    System.Data.DataTable dtRuler = null;
                    // objID selects the rule row. If no row matches, Rows[0] throws, and the save
                    // fails before any write.
                    if (!db.ExeSqlDataTable("select typecode from sysobjidruler where objid = '" + objID + "'", null, out dtRuler))
                    {
                        throw new Exception(db.Errmsg);
                    }
                    typeCode = dtRuler.Rows[0]["typecode"].ToString();
                    string[] idStr = null;
                    // A new MyRulerSvr instance is made per call, from the same connection string
                    // and type as db.
                    MyRulerSvr.instance iserv = MyRulerSvr.instance.Instance(connStr, dbType);
                    // SendID_Base fills idStr. On false, idStr[0] holds the reason and becomes
                    // this call's error. On success, idStr[1] is the new policyid. The trimmed
                    // medicareid and the argument 1 are passed along.
                    if (!iserv.SendID_Base(objID, typeCode, out idStr, updateDataEntry["medicareid"].ToString().Trim(), 1))
                    {
                        throw new Exception(idStr[0]);
                    }
                    updateDataEntry["policyid"] = idStr[1];
                    // A new master heads his own household, so mastercode and familycode both get
                    // his new policyid. For a new member, checkUpdateData has already set them to
                    // the master's policyid.
                    if (updateDataEntry["ismaster"] != null && updateDataEntry["ismaster"].ToString().Trim() == "1")
                    {
                        updateDataEntry["mastercode"] = updateDataEntry["policyid"];
                        updateDataEntry["familycode"] = updateDataEntry["mastercode"];
                    }
                }
                // From here the save works like the others, keyed by policyid in policyholder.
                id = updateDataEntry["policyid"].ToString();
                // finaldate is overwritten with today's date as yyyy-MM-dd text, whatever the
                // caller sent. The merge then converts that text to the column's type.
                updateDataEntry["finaldate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
                strSQL = "select * from policyholder where policyID = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                // codegrade becomes 1 when its key is absent or its value is null. A value such as
                // 0 or "" is kept as given and converted like any other field.
                if (updateDataEntry["codegrade"] == null) updateDataEntry["codegrade"] = 1;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deleting a household master removes the whole household. The first query finds the id
        /// only if it is a master row; then every policyholder row with that master's medicareid is
        /// deleted. Any other id removes just its own row. Example: master P01 and members P02 and
        /// P03 share medicareid M; delete("P01") removes all three, while delete("P02") removes
        /// only P02.
        /// </summary>
        public override bool delete(string id)                           //删除健康档案信息
        {
            string strSQL = "";
            System.Data.DataTable dt = null;
            string medicareid = "";
            try
            {
                //判断户主中是否存在该id
                strSQL = "select medicareid from policyholder where ismaster = 1 and policyID = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                // The widened delete covers every row with the same medicareid, including rows the
                // caller never named.
                if (dt.Rows.Count > 0)
                {
                    //删除户
                    medicareid = dt.Rows[0]["medicareid"].ToString();
                    strSQL = "delete from policyholder where medicareid = '" + sqlStr(medicareid) + "'";
                }
                else
                {
                    strSQL = "delete from policyholder where policyID = '" + sqlStr(id) + "'";
                }

                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// Gives back id rather than billcode, keeping the same rule.
        /// </summary>
        public override bool infoupdate(Hashtable updateDataEntry, out string id)                       //基本信息保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                // An empty id gets a new GUID, which is also stored in the caller's Hashtable. The
                // record saves from here on do the same, each on its own table.
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRA00_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                // Merge rules as in updateAppConfig, so a column left out of the Hashtable is
                // cleared on a stored row.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                // ChPoint is set to "0" after the merge, so whatever the caller sent for it is
                // replaced on each save.
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Removes only the HRA00_01 row. Rows of the other tables that join to it by policyid stay
        /// in place, and the queries' inner joins on policyid no longer list them.
        /// </summary>
        public override bool infodelete(string id)                           //删除基本信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRA00_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// Saves an exam record by replacing it. A fresh row is built from the Hashtable, and
        /// inside one transaction any stored row with that id is deleted before the new row is
        /// written. Unlike the other saves, stored values are not merged in, so a column left out
        /// of the Hashtable ends up with its column default, usually DBNull.
        /// </summary>
        public override bool tjupdate(Hashtable updateDataEntry, out string id)                       //个人体检保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            string strDel = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRC00_04 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                // The loaded table may already hold the stored row. That row stays unchanged in dt
                // while the new one is added beside it, and the delete below removes the stored
                // copy from the database.
                row = dt.NewRow();
                dt.Rows.Add(row);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        // On this fresh row the first half of the test holds only for columns that
                        // have a DefaultValue, since the other cells start as DBNull. Those
                        // columns are reset to "", 0 or the default, as in the other saves.
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                // The transaction begins after the row is built, so a conversion error fails the
                // call before any change. The delete and the write then succeed or fail together.
                db.BeginTrans();
                strDel = "delete from HRC00_04 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strDel, null, null))
                {
                    throw new Exception(db.Errmsg);
                }
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                // Commit happens only after both statements have succeeded.
                db.CommitTrans();
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                // RollbackTrans runs on a failure inside the transaction, so a delete already done
                // is undone when the write fails.
                db.RollbackTrans();
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Removes the exam row by id outside any transaction; tjupdate is the only method here
        /// that opens one.
        /// </summary>
        public override bool tjdelete(string id)                           //删除个人体检信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRC00_04 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// The update methods below save the fields of updateDataEntry and give back the record's key,
        /// a new GUID when "id" is empty; the delete methods all return true for any key that matches
        /// no record.
        /// </summary>
        public override bool Childupdate(Hashtable updateDataEntry, out string id)                       //0-6保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                // HRB01_12 keyed by id. An empty id gets a GUID, stored back in the caller's
                // Hashtable. A given id updates that row if it exists and inserts it otherwise.
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB01_12 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Keys must be the lower-cased HRB01_12 column names; an entry built by
                    // getChildMainDataEntry carries hrb01_11_002, which fills a column only if
                    // HRB01_12 has one of that name.
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                // Forced to "0" after the merge, as in infoupdate.
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB01_12 row by id in one statement, with no transaction.
        /// </summary>
        public override bool Childdelete(string id)                           //删除0-6信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB01_12 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }        
        /// <summary>
        /// Saves a HRB01_11 row by id with the same steps as Childupdate: a GUID for an empty id,
        /// the merge, ChPoint "0", then UpdateDB.
        /// </summary>
        public override bool ChildNewupdate(Hashtable updateDataEntry, out string id)                       //新生儿保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB01_11 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB01_11 row by id; the person in HRA00_01 is not touched.
        /// </summary>
        public override bool ChildNewdelete(string id)                           //删除新生儿信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB01_11 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB02_70 row by id: a GUID for an empty id, written back into the Hashtable,
        /// then the usual merge and ChPoint "0".
        /// </summary>
        public override bool WomenOneupdate(Hashtable updateDataEntry, out string id)                       //产前一保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB02_70 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        // Example on a new HRB02_70 row: a date column not sent stays DBNull. The
                        // same column on a stored row that had a date is reset to its DefaultValue
                        // instead.
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB02_70 row by id.
        /// </summary>
        public override bool WomenOnedelete(string id)                           //删除产前一信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB02_70 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB02_71 row by id in the same way as WomenOneupdate.
        /// </summary>
        public override bool WomenTwoupdate(Hashtable updateDataEntry, out string id)                       //产前二保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB02_71 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB02_71 row by id.
        /// </summary>
        public override bool WomenTwodelete(string id)                           //删除产前二信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB02_71 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB02_72 row by id in the same way; the key sent under "id" decides between
        /// update and insert.
        /// </summary>
        public override bool WomenCHupdate(Hashtable updateDataEntry, out string id)                       //产后访视保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB02_72 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB02_72 row by id.
        /// </summary>
        public override bool WomenCHdelete(string id)                           //删除产后访视信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB02_72 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB02_73 row by id in the same way as the other maternal saves.
        /// </summary>
        public override bool WomenCH42update(Hashtable updateDataEntry, out string id)                       //产后42天保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB02_73 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            // Convert.ChangeType reads text with the current culture. "36.5" into
                            // a decimal column works where '.' is the decimal separator, and text
                            // dates must suit the server's culture in the same way.
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB02_73 row by id.
        /// </summary>
        public override bool WomenCH42delete(string id)                           //删除产后42天信息
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB02_73 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves an Education row by id with the same GUID, merge and ChPoint steps.
        /// </summary>
        public override bool Eduupdate(Hashtable updateDataEntry, out string id)                       //宣传活动保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from Education where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the Education row by id.
        /// </summary>
        public override bool Edudelete(string id)                           //宣传活动删除
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from Education where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB03_01 row by id with the same steps as the other record saves.
        /// </summary>
        public override bool Vacupdate(Hashtable updateDataEntry, out string id)                       //接种保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB03_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB03_01 row by id.
        /// </summary>
        public override bool Vacdelete(string id)                           //接种删除
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB03_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB03_02 row by id with the same steps.
        /// </summary>
        public override bool Infupdate(Hashtable updateDataEntry, out string id)                       //传染病保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB03_02 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB03_02 row by id.
        /// </summary>
        public override bool Infdelete(string id)                           //传染病删除
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB03_02 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB04_04_02 row by id; the Mind methods below use HRB04_04_01.
        /// </summary>
        public override bool MindInfoupdate(Hashtable updateDataEntry, out string id)                       //精神保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB04_04_02 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB04_04_02 row by id.
        /// </summary>
        public override bool MindInfodelete(string id)                           //精神删除
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB04_04_02 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB04_04_01 row by id with the same steps as MindInfoupdate, on the other table.
        /// </summary>
        public override bool Mindupdate(Hashtable updateDataEntry, out string id)                       //精神回访保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB04_04_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB04_04_01 row by id.
        /// </summary>
        public override bool Minddelete(string id)                           //精神回访删除
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB04_04_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB04_02 row by id with the same steps.
        /// </summary>
        public override bool Diaupdate(Hashtable updateDataEntry, out string id)                       //糖尿病保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB04_02 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB04_02 row by id.
        /// </summary>
        public override bool Diadelete(string id)                           //糖尿病删除
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB04_02 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Saves a HRB04_01 row by id with the same steps as Diaupdate.
        /// </summary>
        public override bool Hypupdate(Hashtable updateDataEntry, out string id)                       //高血压保存
        {
            System.Data.DataTable dt = null;
            DataRow row = null;
            string strSQL = "";
            try
            {
                if (updateDataEntry["id"] == null || updateDataEntry["id"].ToString().Trim() == "")
                {
                    updateDataEntry["id"] = System.Guid.NewGuid().ToString();
                }
                id = updateDataEntry["id"].ToString();
                strSQL = "select * from HRB04_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExeSqlDataTable(strSQL, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                }
                else
                {
                    row = dt.NewRow();
                    dt.Rows.Add(row);
                }
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] != null)
                    {
                        try
                        {
                            row[i] = Convert.ChangeType(updateDataEntry[dt.Columns[i].ColumnName.ToLower()], dt.Columns[i].DataType);
                        }
                        catch
                        {
                            throw new Exception("字段'" + dt.Columns[i].ColumnName + "'的数值'" + row[i] + "'转换类型为" + dt.Columns[i].DataType + "时失败");
                        }
                    }
                    else
                    {
                        if (!updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && (row[i] != DBNull.Value) || updateDataEntry.ContainsKey(dt.Columns[i].ColumnName.ToLower()) && updateDataEntry[dt.Columns[i].ColumnName.ToLower()] == null)
                        {
                            if (dt.Columns[i].DataType == typeof(string))
                            {
                                row[i] = "";
                            }
                            else if (dt.Columns[i].DataType == typeof(short) || dt.Columns[i].DataType == typeof(int))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(double) || dt.Columns[i].DataType == typeof(decimal))
                            {
                                row[i] = 0;
                            }
                            else if (dt.Columns[i].DataType == typeof(DateTime))
                            {
                                row[i] = dt.Columns[i].DefaultValue;
                            }
                            else
                            {
                                row[i] = DBNull.Value;
                            }
                        }
                    }
                }
                row["ChPoint"] = "0";
                if (!db.UpdateDB(strSQL, dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                id = "";
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the HRB04_01 row by id.
        /// </summary>
        public override bool Hypdelete(string id)                           //高血压删除
        {
            string strSQL = "";
            try
            {
                strSQL = "delete from HRB04_01 where id = '" + sqlStr(id) + "'";
                if (!db.ExcuteSql(strSQL, null))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Every query method below builds its conditions from queryParams and gives back the
        /// matching rows in a table named "data".
        /// </summary>
        public override bool Infoquery(NameValueCollection queryParams, out System.Data.DataTable dt)  //基本信息查询
        {
            try
            {
                // Starting with "where 1 = 1" lets each filter be appended as " and ..." without
                // tracking which filter comes first. With no filters set, every row comes back.
                string strSQL = " where 1 = 1 ";
                // A filter applies only when its parameter is present and not empty. The area
                // parameters hamlet, village, country, city and province map to HRA00_01_310 down
                // to _306, and each is compared as a whole value.
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    // pname matches anywhere in HRA00_01_201, so pname "Li" finds every value that
                    // contains Li.
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    // Here birthday must equal HRA00_01_301 exactly. The other person queries read
                    // it as a lower bound, with birthdayend as the upper bound.
                    strSQL = strSQL + " and HRA00_01_301= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["policyid"] != null && queryParams["policyid"] != "")
                {
                    strSQL = strSQL + " and policyid= '" + sqlStr(queryParams["policyid"]) + "'";
                }
                if (queryParams["zjhm"] != null && queryParams["zjhm"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_204= '" + sqlStr(queryParams["zjhm"]) + "'";
                }
                if (queryParams["zy"] != null && queryParams["zy"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_316= '" + sqlStr(queryParams["zy"]) + "'";
                }
                if (queryParams["whcd"] != null && queryParams["whcd"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_317= '" + sqlStr(queryParams["whcd"]) + "'";
                }
                if (queryParams["bxlx"] != null && queryParams["bxlx"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_60114= '" + sqlStr(queryParams["bxlx"]) + "'";
                }
                if (queryParams["hjlx"] != null && queryParams["hjlx"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_208= '" + sqlStr(queryParams["hjlx"]) + "'";
                }
                if (queryParams["xx"] != null && queryParams["xx"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_601= '" + sqlStr(queryParams["xx"]) + "'";
                }
                if (queryParams["mz"] != null && queryParams["mz"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_304= '" + sqlStr(queryParams["mz"]) + "'";
                }
                if (queryParams["sex"] != null && queryParams["sex"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_302= '" + sqlStr(queryParams["sex"]) + "'";
                }
                // For sfcj, sfyyvs and sfgm only presence counts. Any non-empty value keeps the
                // rows whose column is not the empty string, whatever the value says.
                if (queryParams["sfcj"] != "" && queryParams["sfcj"] != null)
                {
                    strSQL += " and HRA00_01_6029 <> ''";
                }
                if (queryParams["sfyyvs"] != "" && queryParams["sfyyvs"] != null)
                {
                    strSQL += " and HRA00_01_6028 <> ''";
                }
                if (queryParams["sfgm"] != "" && queryParams["sfgm"] != null)
                {
                    strSQL += " and HRA00_01_60115 <> ''";
                }
                // Left outer joins keep every person even when a code matches no lookup row; those
                // columns then come back empty. Each QH_CODETYPE lookup is narrowed to one
                // codetype in a subquery, so codeids from different lists do not mix. Output
                // columns carry display labels as aliases.
                string sql = "SELECT id as cid,policyid as 健康档案号, a1.codename as 职业 ,a2.codename as 民族,HRA00_01_204 as 证件号,\r\n                        HRA00_01_208 as 户籍类型,a4.codename as 文化程度,qh.DESCRIPTION as 医疗费用支付方式 ,a3.codename as 婚姻 ,\r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,qh1.DESCRIPTION  as 血型,HRA00_01_602 as RH阴性,\r\n                        qh2.DESCRIPTION  as 过敏源 \r\n                        from ((((((((HRA00_01 po \r\n                        left outer join Career a1 on a1.CodeID = po.HRA00_01_316)  \r\n                        left outer join Nation a2 on a2.CodeID = po.HRA00_01_304)\r\n                        left outer join MarryState a3 on a3.CodeID = po.HRA00_01_314)\r\n                        left outer join diploma a4 on a4.CodeID = po.HRA00_01_317)\r\n                        left outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        left join (select * from QH_CODETYPE where codetype='CV5600.04') qh on qh.codeid=po.HRA00_01_60114)\r\n                        left join (select * from QH_CODETYPE where codetype='CV5103.02') qh1 on qh1.codeid=po.HRA00_01_601) \r\n                        left join (select * from QH_CODETYPE where codetype='CV5101.03') qh2 on qh2.codeid=po.HRA00_01_603) " + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists exam records with a person's fields. The inner join to HRC00_04 gives one row per
        /// exam, so a person with two exams appears twice and a person with none is left out.
        /// </summary>
        public override bool TJquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //个人体检查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["policyid"] != null && queryParams["policyid"] != "")
                {
                    // Qualified as po.policyid because both HRA00_01 and HRC00_04 have a policyid
                    // column, as the join condition shows. Unqualified, the name would be
                    // ambiguous.
                    strSQL = strSQL + " and po.policyid= '" + sqlStr(queryParams["policyid"]) + "'";
                }
                if (queryParams["zjhm"] != null && queryParams["zjhm"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_204= '" + sqlStr(queryParams["zjhm"]) + "'";
                }
                // Any non-empty tjsfzc keeps only the exams whose HRC00_04_222 differs from the
                // literal text in the query.
                if (queryParams["tjsfzc"] != null && queryParams["tjsfzc"] != "")
                {
                    strSQL = strSQL + " and HRC00_04_222 != '体检无异常'";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, a1.codename as 职业 ,a2.codename as 民族,HRA00_01_204 as 证件号,\r\n                        a4.codename as 文化程度,a3.codename as 婚姻 ,\r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,qh1.DESCRIPTION  as 血型,\r\n                        qh2.DESCRIPTION  as 过敏源 ,pa.HRC00_04_010 as 检测日期,pa.HRC00_04_011 as 症状\r\n                        from ((((((((HRA00_01 po \r\n                        left outer join Career a1 on a1.CodeID = po.HRA00_01_316)  \r\n                        left outer join Nation a2 on a2.CodeID = po.HRA00_01_304)\r\n                        left outer join MarryState a3 on a3.CodeID = po.HRA00_01_314)\r\n                        left outer join diploma a4 on a4.CodeID = po.HRA00_01_317)\r\n                        left outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        left join (select * from QH_CODETYPE where codetype='CV5103.02') qh1 on qh1.codeid=po.HRA00_01_601)\r\n                        left join (select * from QH_CODETYPE where codetype='CV5101.03') qh2 on qh2.codeid=po.HRA00_01_603)\r\n                        inner join HRC00_04 pa on pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Newborn records joined to the person by policyid. birthday and birthdayend bound
        /// HRA00_01_301 inclusively, and either one can be used alone.
        /// </summary>
        public override bool Childnewquery(NameValueCollection queryParams, out System.Data.DataTable dt) //新生儿查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    // Example: with birthday set and birthdayend empty, the result holds every
                    // record whose HRA00_01_301 is on or after that value.
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                if (queryParams["policyid"] != null && queryParams["policyid"] != "")
                {
                    strSQL = strSQL + " and po.policyid= '" + sqlStr(queryParams["policyid"]) + "'";
                }
                if (queryParams["zjhm"] != null && queryParams["zjhm"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_204= '" + sqlStr(queryParams["zjhm"]) + "'";
                }
                // The doctor comes from Employee where codeid equals pa.HRB01_11_050, and his
                // department from dep where depid equals that employee's depname. Both joins are
                // left, so a record without a doctor still appears. Address and phone come back as
                // empty literal columns.
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,HRB01_11_059 as 健康指导语,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,HRB01_11_058 as 下次随访日期,\r\n                        pa.HRB01_11_051 as 随访日期\r\n                        from ((HRA00_01 as po \r\n                        left outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB01_11 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB01_11_050) on  pa.policyid=po.policyid) " + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Reads only the area, pname and birthday parameters. policyid and zjhm are ignored here,
        /// unlike in Childnewquery.
        /// </summary>
        public override bool ChildOnequery(NameValueCollection queryParams, out System.Data.DataTable dt)     //0-6儿童第一次查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                // Keeps rows whose HRB01_11_003 is '1', '2', '3' or '4', compared as text, so a
                // stored 10 or ' 1' matches none of the three child queries.
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,HRB01_11_041 as 健康指导语,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB01_11_026 as 随访日期\r\n                        from ((HRA00_01 as po \r\n                        left outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB01_12 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB01_11_025) on  pa.policyid=po.policyid)" + strSQL + " and (pa.HRB01_11_003='1' or pa.HRB01_11_003='2' or pa.HRB01_11_003='3' or pa.HRB01_11_003='4')";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Same parameters and joins as ChildOnequery; only the HRB01_11_003 set differs.
        /// </summary>
        public override bool ChildTwoquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //0-6儿童第二次
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                // Keeps HRB01_11_003 values '5' to '8'.
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,HRB01_11_041 as 健康指导语,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB01_11_026 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB01_12 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB01_11_025) on  pa.policyid=po.policyid)" + strSQL + "and (pa.HRB01_11_003='5' or pa.HRB01_11_003='6' or pa.HRB01_11_003='7' or pa.HRB01_11_003='8')";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// ChildOnequery, ChildTwoquery and ChildThreequery give back the visits numbered 1 to 4,
        /// 5 to 8 and 9, so the three keep their visits apart.
        /// </summary>
        public override bool ChildThreequery(NameValueCollection queryParams, out System.Data.DataTable dt)     //0-6儿童第三次
        {
            // Same form again, reading the same table and parameters.
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                // Keeps only HRB01_11_003 equal to '9'.
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,HRB01_11_041 as 健康指导语,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB01_11_026 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB01_12 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB01_11_025) on  pa.policyid=po.policyid)" + strSQL + " and pa.HRB01_11_003='9'";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB02_72 records with the person's fields. The doctor is joined on HRB02_04_020,
        /// and the visit date comes from HRB02_04_004.
        /// </summary>
        public override bool WomenCHquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //产后访视查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB02_04_004 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB02_72 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB02_04_020) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB02_70 records. The doctor is joined on HRB02_04_061, and the date column
        /// HRB02_04_004 is the same as in the postnatal query.
        /// </summary>
        public override bool WomenOnequery(NameValueCollection queryParams, out System.Data.DataTable dt)     //产前一次查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB02_04_004 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB02_70 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB02_04_061) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB02_71 records, with the doctor joined on HRB02_04_021.
        /// </summary>
        public override bool WomenTwoquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //产前二次查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB02_04_004 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB02_71 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB02_04_021) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB02_73 records, with the doctor joined on HRB02_04_019.
        /// </summary>
        public override bool WomenCH42query(NameValueCollection queryParams, out System.Data.DataTable dt)     //产后42天查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB02_04_004 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB02_73 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB02_04_019) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Education rows have no person. edu_04 and edu_02 are substring filters, and birthday and
        /// birthdayend bound edu_01 despite their names.
        /// </summary>
        public override bool Eduquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //宣传活动查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["edu_04"] != null && queryParams["edu_04"] != "")
                {
                    strSQL = strSQL + " and edu_04 like '%" + sqlStr(queryParams["edu_04"]) + "%'";
                }
                if (queryParams["edu_02"] != null && queryParams["edu_02"] != "")
                {
                    strSQL = strSQL + " and edu_02 like '%" + sqlStr(queryParams["edu_02"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and edu_01>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and edu_01<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,edu_01 as 活动日期,edu_02 as 活动地点,edu_03 as 活动形式,\r\n                        edu_04 as 主办单位,edu_05 as 合作伙伴,edu_06 as 宣传品发放种类,edu_07 as 宣教人,\r\n                        edu_08 as 活动小结,edu_09 as 活动评价\r\n                        from Education as pa " + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB03_01 records with the person's fields and three lookups, filtered by the usual
        /// area, name and birthday parameters.
        /// </summary>
        public override bool Vacquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //免疫类查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                // The record is left-joined to hospital on HRB03_01_022 and to two QH_CODETYPE
                // lists on _025 and _024, so a record whose codes match nothing still appears. The
                // inner join to the person drops records whose policyid has no HRA00_01 row.
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号, \r\n                        pa.HRB03_01_023 as 疫苗接种日期,qh1.DESCRIPTION as 免疫类型,qh.DESCRIPTION as 疫苗名称,h.codename as 疫苗接种单位名称\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (((HRB03_01 as pa left join hospital h on h.codeid= pa.HRB03_01_022)  \r\n                        left join (select * from QH_CODETYPE where codetype='CV5303.01') qh on qh.codeid=pa.HRB03_01_025 )\r\n                        left join (select * from QH_CODETYPE where codetype='CV5201.11') qh1 on qh1.codeid=pa.HRB03_01_024 )\r\n                        on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB03_02 records with the same parameters as Vacquery.
        /// </summary>
        public override bool Infquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //传染病查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                // hospital is joined on HRB03_02_033 and one QH_CODETYPE list on HRB03_02_028.
                // HRB03_02_027 is returned as stored, without a lookup.
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        pa.HRB03_02_034 as 报告日期, HRB03_02_027 as 传染病类型,qh.DESCRIPTION as 传染病名称,a2.codename as 报告单位\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join((HRB03_02 as pa \r\n                        left join hospital as a2 on a2.codeid = pa.HRB03_02_033)\r\n                        left join (select * from QH_CODETYPE where codetype='CV5502.07') qh on qh.codeid=pa.HRB03_02_028)\r\n                        on  pa.policyid=po.policyid) " + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// query lists archive entries; stat counts households and persons per county, town and
        /// village; errAnalyse lists the entries that break the rule its flag names.
        /// </summary>
        public override bool query(NameValueCollection queryParams, out System.Data.DataTable dt)     //健康档案查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                // The area filters walk the area tree: country matches a2.codefather, village
                // matches a1.codefather and hamlet matches po.area, where a1 is the person's area
                // and a2 is its parent.
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and a2.codefather = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and a1.codefather = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and po.area = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["policytype"] != null && queryParams["policytype"] != "")
                {
                    strSQL = strSQL + " and po.policytype = '" + sqlStr(queryParams["policytype"]) + "'";
                }
                if (queryParams["medicareid"] != null && queryParams["medicareid"] != "")
                {
                    strSQL = strSQL + " and po.medicareid = '" + sqlStr(queryParams["medicareid"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and po.codename like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["ismaster"] != null && queryParams["ismaster"] != "")
                {
                    // ismaster is parsed as an integer before it goes into the SQL unquoted. A
                    // non-numeric value throws FormatException, and the call returns false.
                    strSQL = strSQL + " and po.ismaster = " + int.Parse(queryParams["ismaster"]) + "";
                }
                // The order by is appended to the where text, so it has to stay the last thing
                // added to strSQL.
                strSQL = strSQL + " order by po.medicareID,po.policyID";
                // iif(po.Sex='1', ...) shows the first label for '1' and the second for any other
                // value, null included. Because the area joins are left joins, a person with an
                // unknown area still appears, but then the country and village filters cannot
                // match them.
                string sql = "SELECT po.policyID as 个人编码, po.medicareID AS 医疗证号,po.Codename AS 姓名,\r\n                        iif(po.Sex='1','男','女') AS 性别,\r\n                        po.birthday AS 出生日期 ,\r\n                        iif(po.ismaster=1,'是','否') AS  户主,\r\n                        FamilyRelation.codename as 与户主关系,   \r\n                        po.personcode AS 身份证号, \r\n                        policytype.codename as 人员类型 ,\r\n                        Nation.codename as 民族 ,\r\n                        FamilyProperty.codename as 户属性 ,\r\n                        MarryState.codename as 婚姻状况,\r\n                        Career.codename as 职业,\r\n                        PolicyProperty.codename as 参合属性,\r\n                        a1.Codename as 村庄,a2.Codename as 乡镇,po.summary as 备注   \r\n                        FROM ((((((((policyholder po   \r\n                        left outer join FamilyRelation on po.relation = FamilyRelation.codeid)\r\n                        left outer join policytype on po.policyType = policytype.codeid)\r\n                        left outer join Nation on po.nation = Nation.codeid)\r\n                        left outer join FamilyProperty on po.TypeCode = FamilyProperty.codeid)\r\n                        left outer join MarryState on po.marry = MarryState.codeid)\r\n                        left outer join Career on po.career = Career.codeid)\r\n                        left outer join PolicyProperty on po.policyproperty = PolicyProperty.codeid)\r\n                        left outer join area a1 on a1.CodeID = po.area)\r\n                        left outer join area a2 on a2.CodeID = a1.Codefather " + strSQL + "";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB04_04_02 records. The doctor is joined on HRB04_04_020 and the visit date is
        /// HRB04_04_021.
        /// </summary>
        public override bool MindInfoquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //精神病情况查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB04_04_021 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB04_04_02 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB04_04_020) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Same columns and joins as MindInfoquery, run on HRB04_04_01.
        /// </summary>
        public override bool Mindquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //精神查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB04_04_021 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB04_04_01 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB04_04_020) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB04_02 records, with the doctor joined on HRB04_02_017 and the date from
        /// HRB04_02_019.
        /// </summary>
        public override bool Diaquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //糖尿病查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                // Same shape as the mental-health queries; only the table and the two column names
                // differ.
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB04_02_019 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB04_02 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB04_02_017) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Lists HRB04_01 records, with the doctor joined on HRB04_01_017 and the date from
        /// HRB04_01_019.
        /// </summary>
        public override bool Hypquery(NameValueCollection queryParams, out System.Data.DataTable dt)     //高血压查询
        {
            try
            {
                string strSQL = " where 1 = 1 ";
                if (queryParams["hamlet"] != null && queryParams["hamlet"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_310 = '" + sqlStr(queryParams["hamlet"]) + "'";
                }
                if (queryParams["village"] != null && queryParams["village"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_309 = '" + sqlStr(queryParams["village"]) + "'";
                }
                if (queryParams["country"] != null && queryParams["country"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_308 = '" + sqlStr(queryParams["country"]) + "'";
                }
                if (queryParams["city"] != null && queryParams["city"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_307 = '" + sqlStr(queryParams["city"]) + "'";
                }
                if (queryParams["province"] != null && queryParams["province"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_306 = '" + sqlStr(queryParams["province"]) + "'";
                }
                if (queryParams["pname"] != null && queryParams["pname"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_201 like '%" + sqlStr(queryParams["pname"]) + "%'";
                }
                if (queryParams["birthday"] != null && queryParams["birthday"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301>= #" + sqlDate(queryParams["birthday"]) + "#";
                }
                if (queryParams["birthdayend"] != null && queryParams["birthdayend"] != "")
                {
                    strSQL = strSQL + " and HRA00_01_301<=# " + sqlDate(queryParams["birthdayend"]) + "#";
                }
                string sql = "SELECT pa.id as cid,po.policyid as 健康档案号, \r\n                        HRA00_01_201 as 姓名,a5.codename as 性别,HRA00_01_301 as 出生日期,HRA00_01_204 as 证件号,\r\n                        a1.codename as 随访医生姓名,a2.depname as 随访医生所在单位,'' as 家庭地址,'' as 联系电话,\r\n                        pa.HRB04_01_019 as 随访日期\r\n                        from ((HRA00_01 as po \r\nleft outer join Sex a5 on a5.CodeID = po.HRA00_01_302)\r\n                        inner join (HRB04_01 as pa \r\n                        left join (Employee as a1 left join dep as a2 on a2.depid = a1.depname) on a1.CodeID = pa.HRB04_01_017) on  pa.policyid=po.policyid)" + strSQL + " ";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Throws instead of returning false, so it has to run inside a caller's try, as update
        /// does. Each refusal sets msgtype to 1. It can also change the caller's Hashtable by
        /// adding mastercode and familycode.
        /// </summary>
        public void checkUpdateData(Hashtable updateDataEntry)    //检测保存时候的健康档案保存内容的合法性               
        {
            string strSql = "";
            System.Data.DataTable dt = null;
            // A medicareid that is absent, null or only whitespace is refused before any query
            // runs.
            if (updateDataEntry["medicareid"] == null || updateDataEntry["medicareid"].ToString().Trim() == "")
            {
                msgtype = 1;
                throw new Exception("医疗证号不能为空");
            }
            // The household checks apply only to new entries. An entry that already has a policyid
            // passes with just the medicareid check, so a changed medicareid on an existing person
            // is not checked here.
            if (updateDataEntry["policyid"] == null || updateDataEntry["policyid"].ToString().Trim() == "")
            {
                if (updateDataEntry["ismaster"] != null && updateDataEntry["ismaster"].ToString().Trim() == "1") //新建户主 ,判断同一家庭中户主是否存在
                {
                    // A new master needs a medicareid that no row uses yet, because the count
                    // covers every row with that medicareid, master or not. Example: one member
                    // left under medicareid M makes a new master for M fail.
                    strSql = "select count(*) as counts from policyholder where medicareid = '" + sqlStr(updateDataEntry["medicareid"].ToString().Trim()) + "'";
                    if (!db.ExeSqlDataTable(strSql, null, out dt))
                    {
                        throw new Exception(db.Errmsg);
                    }
                    // Rows[0][0] is the count. It goes through text and int.Parse, so any numeric
                    // type the driver returns for count(*) is read the same way.
                    if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                    {
                        msgtype = 1;
                        throw new Exception("新建户主失败,该户主的医疗证号'" + updateDataEntry["medicareid"].ToString().Trim() + "'已经存在,请重新选择医疗证号或删除已存在的家庭");
                    }
                }
                else        //新建成员, 判断同一家庭中户主是否存在
                {
                    // A new member needs exactly one master under the medicareid. Zero masters and
                    // two masters both fail with the same message.
                    strSql = "select policyid from policyholder where medicareid = '" + sqlStr(updateDataEntry["medicareid"].ToString().Trim()) + "' and ismaster = 1";
                    if (!db.ExeSqlDataTable(strSql, null, out dt))
                    {
                        throw new Exception(db.Errmsg);
                    }
                    if (dt.Rows.Count != 1)
                    {
                        msgtype = 1;
                        throw new Exception("新建成员失败,该医疗证号'" + updateDataEntry["medicareid"].ToString().Trim() + "'下的户主不存在,请先新建户主");
                    }
                    // Writes the master's policyid into the caller's Hashtable as mastercode and
                    // familycode; update then saves them with the other fields.
                    updateDataEntry["mastercode"] = dt.Rows[0]["policyid"].ToString();
                    updateDataEntry["familycode"] = updateDataEntry["mastercode"];
                }
            }
        }
        /// <summary>
        /// Builds two grouped subqueries over the same three-level area join. t1 counts
        /// policyholder rows per group, t2 counts distinct medicareids per group, and the two are
        /// joined on the three area names. Example: a village with five persons under two
        /// medicareids shows 2 in the household column and 5 in the person column.
        /// </summary>
        public override bool stat(NameValueCollection queryParams, out System.Data.DataTable dt)     //健康档案统计
        {
            try
            {
                // The same filter text goes into both subqueries, so person and household counts
                // cover the same rows.
                string strSQL = "where 1 = 1 ";
                if (queryParams["policytype"] != null && queryParams["policytype"] != "")
                {
                    strSQL = strSQL + " and policyholder.policytype = '" + sqlStr(queryParams["policytype"]) + "'";
                }
                // Groups by area names, not codeids, so two areas with equal names under parents
                // with equal names are counted as one group. The inner area joins leave out people
                // whose area lacks two levels above it.
                string sql = "select t1.country as 区县,t1.village as 乡镇,t1.hamlet as 村寨,t2.counts as 总户数,t1.counts as 总人数 from \r\n                        (\r\n                            select a3.codename as country, a2.codename as village, a1.codename as hamlet, count(*) as counts from ((policyholder \r\n                            inner join area a1 on policyholder.area = a1.codeid ) \r\n                            inner join area a2 on a1.codefather = a2.codeid) inner join area a3 on a2.codefather = a3.codeid " + strSQL + "" +
                    "group by a3.codename,a2.codename,a1.codename\r\n                        ) t1\r\n                        inner join\r\n                        (\r\n                            select country,village,hamlet,count(*) as counts from\r\n                            (   \r\n                               select distinct policyholder.medicareid,a3.codename as country, a2.codename as village, a1.codename as hamlet from ((policyholder \r\n                               inner join area a1 on policyholder.area = a1.codeid ) \r\n                               inner join area a2 on a1.codefather = a2.codeid) inner join area a3 on a2.codefather = a3.codeid " + strSQL + ") tmp group by country,village,hamlet\r\n                        ) t2\r\n                        on t1.country = t2.country and t1.village = t2.village and t1.hamlet = t2.hamlet";
                if (!db.ExeSqlDataTable(sql, null, out dt))
                {
                    throw new Exception(db.Errmsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// With a flag that it does not know, dt comes back null; a caller that loops over the
        /// result must check it.
        /// </summary>
        public override bool errAnalyse(NameValueCollection queryParams, out System.Data.DataTable dt) //健康档案错误分析
        {
            string strSQL = "";
            try
            {
                // dt starts null, so it stays null when no query is chosen.
                dt = null;
                // flag is read with ToString, so a missing flag throws NullReferenceException and
                // the call returns false, not a null table with true.
                if (queryParams["flag"].ToString() == "0")    //一个终端用户医疗证下，个人编码个数超过指定范围
                {
                    // flag 0 lists every row whose medicareid occurs on more than 8 rows, newest
                    // medicareid first.
                    strSQL = "select a2.codename as 乡镇,a1.codename as 村寨, medicareID as 医疗证号,iif(ismaster=1,'是','否') as 户主标识,policyid as 个人编码," +
                                "policyholder.codename as 姓名 \r\n                            from (policyholder inner join area a1 on policyholder.area = a1.codeid) inner join area a2 on a1.codefather = a2.codeid \r\n                            where medicareid in(\r\n                                select medicareid from (select medicareid,count(*) as counts from policyholder group by medicareid ) as t where counts > 8\r\n                            )\r\n                            order by medicareid desc";
                }
                else if (queryParams["flag"].ToString() == "1" && queryParams["length"] != null && queryParams["length"].ToString().Trim() != "")  //医疗证位数不是指定长度，或者个人编码长度不是指定长度
                {
                    // flag 1 parses length as an integer and lists rows where medicareID's length
                    // differs from it or policyid's length differs from it plus 2. Example: length
                    // 10 lists a 9-character medicareID or a policyid of any length other than 12.
                    // Without a length value no query is built.
                    int lenValue = int.Parse(queryParams["length"].ToString().Trim());
                    string len = lenValue.ToString();
                    string uplen = (lenValue + 2).ToString();
                    strSQL = "select a2.codename as 乡镇,a1.codename as 村寨, medicareID as 医疗证号,iif(ismaster=1,'是','否') as 户主,policyid as 个人编码 ," +
                                "policyholder.codename as 姓名 \r\n                            from (policyholder inner join area a1 on policyholder.area = a1.codeid) inner join area a2 on a1.codefather = a2.codeid \r\n                            where len(medicareID) <> " + len + " or len(policyid) <> " + uplen + " order by medicareid,policyid";
                }
                else if (queryParams["flag"].ToString() == "2")   //医疗证号与个人健康档案号对应错误
                {
                    // flag 2 requires policyid to start with the whole medicareid. medicareid 1234
                    // with policyid 123501 is listed, because left gives 1235.
                    strSQL = "select a2.codename as 乡镇,a1.codename as 村寨, medicareID as 医疗证号,iif(ismaster=1,'是','否') as 户主,policyid as 个人编码 ," +
                                "policyholder.codename as 姓名 \r\n                            from (policyholder inner join area a1 on policyholder.area = a1.codeid) inner join area a2 on a1.codefather = a2.codeid \r\n                            where left(policyid,len(medicareid)) <> medicareid order by medicareid,policyid";
                }
                else if (queryParams["flag"].ToString() == "3")   //一个家庭户主人数不是1
                {
                    // flag 3 sums ismaster per medicareid within each town and village name and
                    // lists the groups whose sum is not 1. A medicareid spread over two villages
                    // is therefore judged per village.
                    strSQL = "select * from (\r\n                              select a2.codename as 乡镇,a1.codename as 村寨, medicareID as 医疗证号,sum(ismaster) as 户主个数\r\n                              from (policyholder inner join area a1 on policyholder.area = a1.codeid) inner join area a2 on a1.codefather = a2.codeid \r\n                              group by a2.codename,a1.codename, medicareid ) as t\r\n                            where 户主个数 <> 1\r\n                            order by 医疗证号";

                }
                else if (queryParams["flag"].ToString() == "4")   //医疗证的最后两位不等于01并且户标志为户主
                {
                    // flag 4 lists master rows whose policyid does not end in '01'.
                    strSQL = "select a2.codename as 乡镇,a1.codename as 村寨, medicareID as 医疗证号,iif(ismaster=1,'是','否') as 户主,policyid as 个人编码 ," +
                                "policyholder.codename as 姓名 \r\n                            from (policyholder inner join area a1 on policyholder.area = a1.codeid) inner join area a2 on a1.codefather = a2.codeid \r\n                            where ismaster = 1 and right(policyid,2) <> '01'  order by medicareid,policyid";
                }
                else if (queryParams["flag"].ToString() == "5")   //医疗证的最后两位等于01并且户标志不是户主
                {
                    // flag 5 is the reverse case: rows that are not masters but whose policyid
                    // ends in '01'.
                    strSQL = "select a2.codename as 乡镇,a1.codename as 村寨, medicareID as 医疗证号,iif(ismaster=1,'是','否') as 户主,policyid as 个人编码 ," +
                                "policyholder.codename as 姓名 \r\n                            from (policyholder inner join area a1 on policyholder.area = a1.codeid) inner join area a2 on a1.codefather = a2.codeid \r\n                            where ismaster <> 1 and right(policyid,2) = '01'  order by medicareid,policyid";
                }


                // Only a built query is run. An unknown flag, or flag 1 without a length, leaves
                // dt null and still returns true.
                if (strSQL != "")
                {
                    if (!db.ExeSqlDataTable(strSQL, null, out dt))
                    {
                        throw new Exception(db.Errmsg);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                dt = null;
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Stores one row in the exception log, a column for each "@key" of param.
        /// </summary>
        public override bool writeExLog(NameValueCollection param)                      //记录异常日志
        {
            try
            {
                // Passes this instance's db, so the log row goes through the connection it already
                // holds. The keys of param decide what is stored.
                CommonSvr.Common.writeExceptionLog(db, param);
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Same as writeExLog, in the operation log.
        /// </summary>
        public override bool writeOperLog(NameValueCollection param)                    //记录操作日志
        {
            try
            {
                // Same hand-off as writeExLog, to the operation log writer.
                CommonSvr.Common.writeOperationLog(db, param);
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                svrWriteException(ex);
                return false;
            }
        }
        /// <summary>
        /// Called from the catches of this class, so it swallows its own errors at the end. It
        /// writes only while isWriteException is true and msgtype is 0.
        /// </summary>
        private void svrWriteException(Exception ex)                                    //写程序运行过程中的异常
        {
            try
            {
                if (!isWriteException)
                {
                    return;
                }
                // msgtype is not set back to 0, so after the first check failure of this instance
                // no later exception is logged either.
                if (msgtype == 1) return;
                NameValueCollection param = new NameValueCollection();
                param["@source"] = ex.Source;
                // When TargetSite is null, ToString throws here and the entry is skipped by the
                // catch below.
                param["@targetSite"] = ex.TargetSite.ToString();
                param["@message"] = ex.Message;
                param["@stackTrace"] = ex.StackTrace;
                // Date and time come from two separate DateTime.Now calls, so an entry written as
                // midnight passes can pair one day's date with the next day's time.
                param["@recordDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                param["@recordTime"] = DateTime.Now.ToString("HH:mm:ss");
                // Takes the first address returned by the DNS lookup of this host. An empty list
                // throws, and the entry is skipped.
                param["@ipAddress"] = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList[0].ToString();
                param["@computerName"] = System.Net.Dns.GetHostName();
                // Operator and data fields go out as empty strings because no caller context
                // reaches this method.
                param["@operId"] = "";
                param["@operName"] = "";
                param["@data"] = "";
                // Written through db; when construction failed, db is null here, and whatever
                // error that causes is caught below.
                CommonSvr.Common.writeExceptionLog(db, param);
            }
            catch (Exception e)
            {
                // The logging error is dropped, so the caller's own failure path continues
                // unchanged.
                string errMsg = e.Message;
            }
        }
        /// <summary>
        /// Unlike svrWriteException it has no try, so a DNS or log-write failure reaches its
        /// caller.
        /// </summary>
        private void svrWriteOperLog(string target, string message)                     //写程序运行过程中的操作日志
        {
            if (!isWriteOperLog)
            {
                return;
            }
            NameValueCollection param = new NameValueCollection();
            param["@source"] = "";
            param["@target"] = target;
            param["@data"] = "";
            param["@result"] = "";
            param["@message"] = message;
            param["@recordDate"] = DateTime.Now.ToString("yyyy-MM-dd");
            param["@recordTime"] = DateTime.Now.ToString("HH:mm:ss");
            // Same first-address rule as svrWriteException.
            param["@ipAddress"] = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList[0].ToString();
            param["@computerName"] = System.Net.Dns.GetHostName();
            param["@operId"] = "";
            param["@operName"] = "";
            param["@depId"] = "";
            param["@depName"] = "";
            // Written through the same db as the data, on the connection the constructor opened.
            CommonSvr.Common.writeOperationLog(db, param);
        }
        #endregion

        /// <summary>
        /// Closes the database connection that the constructor opened.
        /// </summary>
        public override void Dispose()                                  //释放资源
        {
            // The release work is in Dispose(bool). SuppressFinalize tells the runtime that no
            // finalizer run is needed after an explicit call.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)                  //释放数据库连接
        {
            // With disposing false nothing is released; only the explicit Dispose closes db.
            if (!disposing)
                return;
            if (db != null)
            {
                // Close, then Dispose, on the shared database object. db keeps its reference
                // afterwards, so a later call on this instance would use a closed connection.
                db.Close();
                db.Dispose();
            }
        }
    }
}
