/*
 * xUnit tests that drive CInterface against a database prepared through Fixture. They cover areas,
 * departments, employees, dictionaries, code types, application settings and the exception and
 * operation logs. Each test inserts its own rows, mostly keyed by values from Fixture.Unique, then
 * asserts on what the interface returns and on the messages left in ErrMsg.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using Xunit;

namespace PersonSvr.Tests
{
    /// <summary>Areas, departments, employees, dictionaries, settings and the two logs.</summary>
    public class BasicTests
    {
        /// <summary>
        /// Only the visible children of the parent asked for come back, ordered by codeid with
        /// ordinal comparison. The hidden child and the child of the other root are left out. An
        /// unknown code makes getAreaName return false with an empty name.
        /// </summary>
        [Fact]
        public void Area_ListsVisibleChildrenByCodeidAndNamesThem()
        {
            string root = Fixture.Area(null, "县"), other = Fixture.Area(null, "另一县");
            string b = Fixture.Area(root, "乙乡"), a = Fixture.Area(root, "甲乡");
            Fixture.Area(root, "隐藏乡", 0);
            Fixture.Area(other, "他乡");
            CInterface db = Fixture.Open();
            DataTable dt;
            Assert.True(db.getArea(root, out dt), db.ErrMsg);
            Assert.Equal(new[] { a, b }.OrderBy(x => x, System.StringComparer.Ordinal), Fixture.Column(dt, "codeid"));
            string name;
            Assert.True(db.getAreaName(a, out name));
            Assert.Equal("甲乡", name);
            Assert.False(db.getAreaName(Fixture.Unique("none"), out name));
            Assert.Equal("", name);
            db.Dispose();
        }

        /// <summary>
        /// These match the out-parameter signatures of the CInterface save, read and list methods,
        /// so those methods can be passed in as method groups.
        /// </summary>
        delegate bool Save(Hashtable entry, out string key);
        delegate bool Read(string key, out Hashtable entry);
        delegate bool List(out DataTable dt);

        /// <summary>Save new, save changed, read, list visible only, delete, read again.</summary>
        static void KeepRecords(Save save, Read read, List list, System.Func<string, bool> delete, string key, string name)
        {
            string id, hidden, again;
            // An empty key asks for a new record, and the returned key must be a 36-character
            // lowercase hexadecimal GUID.
            Assert.True(save(new Hashtable { { key, "" }, { name, "旧名" }, { "visible", "1" } }, out id));
            Assert.Matches("^[0-9a-f-]{36}$", id);
            // Saving again with that key updates instead of adding, and hands back the same key.
            Assert.True(save(new Hashtable { { key, id }, { name, "新名" }, { "visible", "1" } }, out again));
            Assert.Equal(id, again);
            // Leaving the key out entirely also creates a record; this one is hidden, so the list
            // below must not show it.
            Assert.True(save(new Hashtable { { name, "隐藏" }, { "visible", "0" } }, out hidden));
            Hashtable entry;
            Assert.True(read(id, out entry));
            Assert.Equal("新名", entry[name]);
            // The visible flag comes back as the integer 1, although it was saved as the string
            // "1".
            Assert.Equal(1, entry["visible"]);
            DataTable dt;
            Assert.True(list(out dt));
            Assert.Contains(id, Fixture.Column(dt, key));
            Assert.DoesNotContain(hidden, Fixture.Column(dt, key));
            Assert.True(delete(id));
            // Reading a deleted key still succeeds but yields a null entry.
            Assert.True(read(id, out entry));
            Assert.Null(entry);
        }

        [Fact]
        public void Departments_SaveReadListDelete()
        {
            CInterface db = Fixture.Open();
            KeepRecords(db.Depupdate, db.getDepDataEntry, db.getDep, db.Depdelete, "depid", "depname");
            db.Dispose();
        }

        [Fact]
        public void Employees_SaveReadListDelete()
        {
            CInterface db = Fixture.Open();
            KeepRecords(db.Employeeupdate, db.getEmployeeDataEntry, db.getEmployee, db.Employeedelete, "codeid", "codename");
            db.Dispose();
        }

        /// <summary>
        /// A table name of more than one word is refused with a fixed message before any query
        /// runs. An unknown one-word name does reach the database, whose error names the table in
        /// lower case because PostgreSQL folds unquoted identifiers.
        /// </summary>
        [Fact]
        public void Dictionary_ListsVisibleCodesAndRefusesATableNameThatIsNotOneWord()
        {
            string shown = Fixture.Unique("N"), hidden = Fixture.Unique("N");
            Fixture.Sql("insert into nation (codeid, codename, visible) values ($1, '汉族', 1), ($2, '停用', 0)", shown, hidden);
            CInterface db = Fixture.Open();
            DataTable dt;
            Assert.True(db.getDictionary("Nation", out dt), db.ErrMsg);
            Assert.Contains(shown, Fixture.Column(dt, "codeid"));
            Assert.DoesNotContain(hidden, Fixture.Column(dt, "codeid"));
            Assert.False(db.getDictionary("Nation where 1=1 --", out dt));
            Assert.Equal("表名不合法", db.ErrMsg);
            Assert.False(db.getDictionary("NoSuchTable", out dt));
            Assert.Contains("nosuchtable", db.ErrMsg);
            db.Dispose();
        }

        [Fact]
        public void CodeType_ListsTheRowsOfOneCodetypeWithDescriptionAsCodename()
        {
            string type = Fixture.Unique("CV");
            // The third row belongs to another code type and must not appear. The rows come back
            // sorted by codeid, with description served as codename.
            Fixture.Sql("insert into qh_codetype (codetype, codeid, description) values ($1, '2', '乙'), ($1, '1', '甲'), ($2, '1', '他')", type, type + "x");
            CInterface db = Fixture.Open();
            DataTable dt;
            Assert.True(db.getCodeType(type, out dt), db.ErrMsg);
            Assert.Equal(new[] { "1", "2" }, Fixture.Column(dt, "codeid"));
            Assert.Equal(new[] { "甲", "乙" }, Fixture.Column(dt, "codename"));
            db.Dispose();
        }

        [Fact]
        public void AppConfig_SavesAndReadsByIdAndRefusesAnEmptyId()
        {
            CInterface db = Fixture.Open();
            string id = Fixture.Unique("cfg"), saved;
            Assert.True(db.updateAppConfig(new Hashtable { { "id", id }, { "name", "单位" }, { "value", "卫生院" } }, out saved), db.ErrMsg);
            Assert.Equal(id, saved);
            Hashtable entry;
            Assert.True(db.getAppConfig(id, out entry));
            Assert.Equal("卫生院", entry["value"]);
            // An id made only of white space counts as empty and is refused.
            Assert.False(db.updateAppConfig(new Hashtable { { "id", " " } }, out saved));
            Assert.Equal("系统配置信息id不能为空", db.ErrMsg);
            db.Dispose();
        }

        [Fact]
        public void Logs_StoreOneRowEachFromTheKeysGiven()
        {
            string mark = Fixture.Unique("log");
            // Key names become column names, so these two sets follow the columns of the two log
            // tables. Empty strings are still written as values.
            NameValueCollection ex = Fixture.Params("@source", "PersonSvr", "@targetSite", "getArea", "@message", mark,
                "@stackTrace", "at getArea", "@recordDate", "2026-12-14", "@recordTime", "08:00:00", "@ipAddress", "127.0.0.1",
                "@computerName", "host", "@operId", "", "@operName", "", "@data", "");
            NameValueCollection oper = Fixture.Params("@source", "", "@target", "dep", "@data", "", "@result", "ok",
                "@message", mark, "@recordDate", "2026-12-14", "@recordTime", "08:00:00", "@ipAddress", "127.0.0.1",
                "@computerName", "host", "@operId", "7", "@operName", "张三", "@depId", "", "@depName", "");
            CInterface db = Fixture.Open();
            Assert.True(db.writeExLog(ex), db.ErrMsg);
            Assert.True(db.writeOperLog(oper), db.ErrMsg);
            DataTable rows = Fixture.Sql("select targetsite, stacktrace from sysexceptionlog where message = $1", mark);
            Assert.Equal("getArea", Assert.Single(rows.Rows.Cast<DataRow>())["targetsite"]);
            rows = Fixture.Sql("select opername, result from sysoperationlog where message = $1", mark);
            Assert.Equal("张三", Assert.Single(rows.Rows.Cast<DataRow>())["opername"]);
            // The first key breaks the "@word" rule and is refused before any SQL is built. The
            // second key passes the rule but names no existing column, so the insert itself fails.
            Assert.False(db.writeOperLog(Fixture.Params("@message) values ('x'); --", "x")));
            Assert.False(db.writeOperLog(Fixture.Params("@nosuchcolumn", "x")));
            db.Dispose();
        }
    }
}
