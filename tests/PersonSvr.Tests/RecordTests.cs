/*
 * xUnit tests of the basic information, physical examination and per-kind health records in
 * CInterface. Each record kind is saved from the prefilled entry that its Main read returns for a
 * newly saved person, then read, changed, queried and deleted. Cycle runs that sequence for one
 * kind, and the filter it changes to force a miss varies across kinds. Person supplies every field
 * the shared filters look at, and Filters turns those values back into query keys.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using Xunit;

namespace PersonSvr.Tests
{
    /// <summary>Basic health information, physical examinations and the thirteen record kinds.</summary>
    public class RecordTests
    {
        /// <summary>
        /// Same shapes as the CInterface save, read and query methods, so those methods can be
        /// passed in as method groups.
        /// </summary>
        delegate bool Save(Hashtable entry, out string id);
        delegate bool Read(string id, out Hashtable entry);
        delegate bool Query(NameValueCollection queryParams, out DataTable dt);

        /// <summary>The HRA00_01 fields of a new person, every one that a query filters on.</summary>
        static Hashtable Person(string birthday = "1985-06-15", string name = null)
        {
            // policyid, name and id number come from Unique, so a filter on any of them matches
            // this person only. The empty id asks for a new record.
            Hashtable p = new Hashtable { { "id", "" }, { "policyid", Fixture.Unique("P") }, { "hra00_01_201", name ?? Fixture.Unique("人") },
                { "hra00_01_204", Fixture.Unique("ID") }, { "hra00_01_208", "1" }, { "hra00_01_301", birthday }, { "hra00_01_302", "2" },
                { "hra00_01_304", "01" }, { "hra00_01_314", "20" }, { "hra00_01_316", "3" }, { "hra00_01_317", "4" },
                { "hra00_01_601", "1" }, { "hra00_01_6028", "有" }, { "hra00_01_6029", "有" }, { "hra00_01_60114", "07" }, { "hra00_01_60115", "有" } };
            // Fields 306 to 310 hold the five area levels, which Filters maps to province, city,
            // country, village and hamlet.
            for (int i = 306; i <= 310; i++) p["hra00_01_" + i] = Fixture.Unique("A");
            return p;
        }

        static string SavePerson(CInterface db, Hashtable person)
        {
            string id;
            Assert.True(db.infoupdate(person, out id), db.ErrMsg);
            return id;
        }

        /// <summary>The area, name and birthday range filters that the record queries share.</summary>
        static NameValueCollection Filters(Hashtable p)
        {
            // The birthday range starts and ends on the person's birthday. The start is written
            // with "#" around it and the end plain, so both spellings must be accepted for the
            // record to match.
            return Fixture.Params("province", (string)p["hra00_01_306"], "city", (string)p["hra00_01_307"], "country", (string)p["hra00_01_308"],
                "village", (string)p["hra00_01_309"], "hamlet", (string)p["hra00_01_310"], "pname", (string)p["hra00_01_201"],
                "birthday", "#" + p["hra00_01_301"] + "#", "birthdayend", (string)p["hra00_01_301"]);
        }

        static string[] Found(CInterface db, Query query, NameValueCollection filters)
        {
            DataTable dt;
            Assert.True(query(filters, out dt), db.ErrMsg);
            // Records are identified by their cid column.
            return Fixture.Column(dt, "cid");
        }

        /// <summary>
        /// Main read of a new person, saved back with the record's own fields, read, saved again
        /// changed, found by its query and not with one filter changed, deleted, read again.
        /// </summary>
        static void Cycle(CInterface db, Save save, Read read, Read main, Query query, Func<string, bool> delete, string nameColumn,
            Hashtable fields, Func<Hashtable, NameValueCollection> filters = null, string missKey = "hamlet", string missValue = "没有这个")
        {
            Hashtable person = Person();
            Hashtable entry;
            // The Main read of the new person must already carry its policyid and its name under
            // the kind's own name column.
            Assert.True(main(SavePerson(db, person), out entry), db.ErrMsg);
            Assert.Equal(person["policyid"], entry["policyid"]);
            Assert.Equal(person["hra00_01_201"], entry[nameColumn]);
            // The kind's own fields are laid over the entry, and the empty id makes the first save
            // insert.
            foreach (DictionaryEntry f in fields) entry[f.Key] = f.Value;
            entry["id"] = "";
            string id, again;
            Assert.True(save(entry, out id), db.ErrMsg);
            Assert.Matches("^[0-9a-f-]{36}$", id);
            entry[nameColumn] = "改名";
            // This second save of the same hashtable, under a new name, must update the record
            // just made instead of adding another.
            Assert.True(save(entry, out again), db.ErrMsg);
            Assert.Equal(id, again);
            Hashtable saved;
            Assert.True(read(id, out saved), db.ErrMsg);
            Assert.Equal("改名", saved[nameColumn]);
            Assert.Equal(person["policyid"], saved["policyid"]);
            foreach (DictionaryEntry f in fields)
                Assert.Equal(f.Value, saved[(string)f.Key] is DateTime d ? d.ToString("yyyy-MM-dd") : saved[(string)f.Key]);

            NameValueCollection q = (filters ?? Filters)(person);
            // All the filters together match exactly this record, and changing only missKey must
            // leave nothing.
            Assert.Equal(new[] { id }, Found(db, query, q));
            q[missKey] = missValue;
            Assert.Empty(Found(db, query, q));
            Assert.True(delete(id), db.ErrMsg);
            // After deletion the read still succeeds but returns a null entry.
            Assert.True(read(id, out saved));
            Assert.Null(saved);
            db.Dispose();
        }

        /// <summary>
        /// A name containing a "#...#" pair checks that such text inside a value is not taken for a
        /// date. Every filter not starting with "sf" is then changed alone, birthday to the next
        /// day and the others to an unknown value, and each change must lose the record. The three
        /// "sf" flags stay "1" throughout.
        /// </summary>
        [Fact]
        public void Info_SaveReadQueryByEachFilterDelete()
        {
            CInterface db = Fixture.Open();
            Hashtable person = Person(name: Fixture.Unique("甲#1#"));
            string id = SavePerson(db, person), again;
            person["id"] = id;
            person["hra00_01_602"] = "否";
            Assert.True(db.infoupdate(person, out again), db.ErrMsg);
            Assert.Equal(id, again);
            Hashtable entry;
            Assert.True(db.getInfoDataEntry(id, out entry), db.ErrMsg);
            Assert.Equal("否", entry["hra00_01_602"]);
            // The birthday, saved as text, is read back as a DateTime.
            Assert.Equal(new DateTime(1985, 6, 15), entry["hra00_01_301"]);
            DataTable dt;
            Assert.True(db.getInfoDataTable(id, out dt), db.ErrMsg);
            Assert.Equal(person["hra00_01_204"], Assert.Single(dt.Rows.Cast<DataRow>())["hra00_01_204"]);

            NameValueCollection q = Filters(person);
            q.Remove("birthdayend");
            string[,] keys = { { "policyid", "policyid" }, { "zjhm", "hra00_01_204" }, { "zy", "hra00_01_316" }, { "whcd", "hra00_01_317" },
                { "bxlx", "hra00_01_60114" }, { "hjlx", "hra00_01_208" }, { "xx", "hra00_01_601" }, { "mz", "hra00_01_304" }, { "sex", "hra00_01_302" } };
            for (int i = 0; i < keys.GetLength(0); i++) q[keys[i, 0]] = (string)person[keys[i, 1]];
            q["sfcj"] = q["sfyyvs"] = q["sfgm"] = "1";
            Assert.Equal(new[] { id }, Found(db, db.Infoquery, q));
            foreach (string key in q.AllKeys.Where(k => !k.StartsWith("sf")))
            {
                NameValueCollection miss = new NameValueCollection(q);
                miss[key] = key == "birthday" ? "1985-06-16" : "没有这个";
                Assert.Empty(Found(db, db.Infoquery, miss));
            }
            Assert.True(db.infodelete(id), db.ErrMsg);
            Assert.True(db.getInfoDataEntry(id, out entry));
            Assert.Null(entry);
            db.Dispose();
        }

        /// <summary>
        /// The examination Main read copies the person's name and birthday into hrc00_04_002 and
        /// hrc00_04_003.
        /// </summary>
        [Fact]
        public void TJ_SaveReplacesTheRecordAndQueryLeavesOutNormalResultsWhenAsked()
        {
            CInterface db = Fixture.Open();
            Hashtable person = Person();
            string personId = SavePerson(db, person);
            Hashtable main;
            Assert.True(db.getTJMainDataEntry(personId, out main), db.ErrMsg);
            Assert.Equal(person["hra00_01_201"], main["hrc00_04_002"]);
            Assert.Equal(new DateTime(1985, 6, 15), main["hrc00_04_003"]);
            string id, normal, again;
            main["hrc00_04_010"] = "2026-01-05";
            main["hrc00_04_011"] = "头晕";
            main["hrc00_04_222"] = "血压高";
            Assert.True(db.tjupdate(main, out id), db.ErrMsg);
            // Saving again with hrc00_04_011 left out and then reading shows DBNull for it, so a
            // save replaces the whole record instead of merging, and the record still has a single
            // row.
            main.Remove("hrc00_04_011");
            Assert.True(db.tjupdate(main, out again), db.ErrMsg);
            Assert.Equal(id, again);
            main["id"] = "";
            // This new record's result field states no abnormality, which makes it the one that
            // tjsfzc "1" must leave out.
            main["hrc00_04_222"] = "体检无异常";
            Assert.True(db.tjupdate(main, out normal), db.ErrMsg);
            Hashtable entry;
            Assert.True(db.getTJDataEntry(id, out entry), db.ErrMsg);
            Assert.Equal("血压高", entry["hrc00_04_222"]);
            Assert.Equal(DBNull.Value, entry["hrc00_04_011"]);
            Assert.Single(Fixture.Sql("select id from hrc00_04 where id = $1", id).Rows);

            main["id"] = id;
            // A value that is no date makes the save fail with an error naming the field, and the
            // stored date stays as it was.
            main["hrc00_04_010"] = "不是日期";
            Assert.False(db.tjupdate(main, out again));
            Assert.Contains("hrc00_04_010", db.ErrMsg);
            Assert.True(db.getTJDataEntry(id, out entry), db.ErrMsg);
            Assert.Equal(new DateTime(2026, 1, 5), entry["hrc00_04_010"]);

            NameValueCollection q = Filters(person);
            q.Remove("birthdayend");
            q["policyid"] = (string)person["policyid"];
            q["zjhm"] = (string)person["hra00_01_204"];
            // Both records match at first. Adding tjsfzc keeps only the abnormal one, and a
            // birthday one day off then keeps none.
            Assert.Equal(new[] { id, normal }.OrderBy(x => x), Found(db, db.TJquery, q).OrderBy(x => x));
            q["tjsfzc"] = "1";
            Assert.Equal(new[] { id }, Found(db, db.TJquery, q));
            q["birthday"] = "1985-06-16";
            Assert.Empty(Found(db, db.TJquery, q));
            Assert.True(db.tjdelete(id), db.ErrMsg);
            Assert.True(db.getTJDataEntry(id, out entry));
            Assert.Null(entry);
            db.Dispose();
        }

        /// <summary>Saves a record of kind save for each person, from its Main read.</summary>
        static string[] Records(CInterface db, Read main, Save save, params Hashtable[] persons)
        {
            // Each person is saved, read through the kind's Main read and saved as one new record
            // of that kind; the ids come back in the order of persons.
            return persons.Select(p =>
            {
                Hashtable entry;
                string id;
                Assert.True(main(SavePerson(db, p), out entry), db.ErrMsg);
                entry["id"] = "";
                Assert.True(save(entry, out id), db.ErrMsg);
                return id;
            }).ToArray();
        }

        /// <summary>
        /// The range is inclusive at both ends. Of four people sharing a name, born the day before,
        /// on the first day, on the last day and on the day after the range, only the middle two
        /// are found.
        /// </summary>
        [Fact]
        public void BirthdayRange_KeepsThoseBornInsideAndLeavesOutThoseBornOutside()
        {
            CInterface db = Fixture.Open();
            string name = Fixture.Unique("同名");
            string[] ids = Records(db, db.getDiaMainDataEntry, db.Diaupdate,
                Person("2000-12-31", name), Person("2001-01-01", name), Person("2001-12-31", name), Person("2002-01-01", name));
            NameValueCollection q = Fixture.Params("pname", name, "birthday", "2001-01-01", "birthdayend", "2001-12-31");
            Assert.Equal(new[] { ids[1], ids[2] }.OrderBy(x => x), Found(db, db.Diaquery, q).OrderBy(x => x));
            db.Dispose();
        }

        [Fact]
        public void ChildQueries_KeepApartTheVisitsTheyName()
        {
            CInterface db = Fixture.Open();
            Hashtable person = Person();
            Hashtable main;
            Assert.True(db.getChildMainDataEntry(SavePerson(db, person), out main), db.ErrMsg);
            // Visits 1 and 4 must show only in ChildOnequery, 5 and 8 only in ChildTwoquery, and 9
            // only in ChildThreequery.
            string[] visits = { "1", "4", "5", "8", "9" }, ids = new string[visits.Length];
            for (int i = 0; i < visits.Length; i++)
            {
                main["id"] = "";
                main["hrb01_11_003"] = visits[i];
                Assert.True(db.Childupdate(main, out ids[i]), db.ErrMsg);
            }
            NameValueCollection q = Fixture.Params("pname", (string)person["hra00_01_201"]);
            Assert.Equal(new[] { ids[0], ids[1] }.OrderBy(x => x), Found(db, db.ChildOnequery, q).OrderBy(x => x));
            Assert.Equal(new[] { ids[2], ids[3] }.OrderBy(x => x), Found(db, db.ChildTwoquery, q).OrderBy(x => x));
            Assert.Equal(new[] { ids[4] }, Found(db, db.ChildThreequery, q));
            db.Dispose();
        }

        [Fact]
        public void ChildNew()
        {
            CInterface db = Fixture.Open();
            // The new-born kind also filters by policyid and id number, and the id number is the
            // filter changed to force a miss.
            Cycle(db, db.ChildNewupdate, db.getChildNewDataEntry, db.getChildNewMainDataEntry, db.Childnewquery, db.ChildNewdelete,
                "hrb01_11_002", new Hashtable { { "hrb01_11_051", "2026-02-01" }, { "hrb01_11_059", "母乳喂养" } },
                p => { NameValueCollection q = Filters(p); q["policyid"] = (string)p["policyid"]; q["zjhm"] = (string)p["hra00_01_204"]; return q; }, "zjhm");
        }

        [Fact]
        public void Child()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.Childupdate, db.getChildDataEntry, db.getChildMainDataEntry, db.ChildOnequery, db.Childdelete,
                "hrb01_11_002", new Hashtable { { "hrb01_11_003", "1" }, { "hrb01_11_026", "2026-02-02" } });
        }

        [Fact]
        public void WomenOne()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.WomenOneupdate, db.getWomenOneDataEntry, db.getWomenOneMainDataEntry, db.WomenOnequery, db.WomenOnedelete,
                "hrb02_04_002", new Hashtable { { "hrb02_04_004", "2026-03-01" } });
        }

        [Fact]
        public void WomenTwo()
        {
            CInterface db = Fixture.Open();
            // Kinds given no filters of their own use Filters; this kind misses on province, and
            // the next two miss on city and country.
            Cycle(db, db.WomenTwoupdate, db.getWomenTwoDataEntry, db.getWomenTwoMainDataEntry, db.WomenTwoquery, db.WomenTwodelete,
                "hrb02_04_002", new Hashtable { { "hrb02_04_004", "2026-03-02" } }, missKey: "province");
        }

        [Fact]
        public void WomenCH()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.WomenCHupdate, db.getWomenCHDataEntry, db.getWomenCHMainDataEntry, db.WomenCHquery, db.WomenCHdelete,
                "hrb02_04_002", new Hashtable { { "hrb02_04_004", "2026-03-03" } }, missKey: "city");
        }

        [Fact]
        public void WomenCH42()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.WomenCH42update, db.getWomenCH42DataEntry, db.getWomenCH42MainDataEntry, db.WomenCH42query, db.WomenCH42delete,
                "hrb02_04_002", new Hashtable { { "hrb02_04_004", "2026-03-04" } }, missKey: "country");
        }

        [Fact]
        public void Edu()
        {
            CInterface db = Fixture.Open();
            // Edu filters by substrings of edu_02 and edu_04 and by an edu_01 range of a single
            // day. pname holds text that matches no name, so the match shows that no name filter
            // applies here; edu_04 is the filter changed to force a miss.
            Cycle(db, db.Eduupdate, db.getEduDataEntry, db.getEduMainDataEntry, db.Eduquery, db.Edudelete,
                "hrb01_11_002", new Hashtable { { "edu_01", "2026-04-01" }, { "edu_02", "村委会" }, { "edu_04", "卫生院" } },
                p => Fixture.Params("edu_02", "村委", "edu_04", "卫生", "birthday", "2026-04-01", "birthdayend", "#2026-04-01#",
                    "pname", "only edu_ keys and dates filter"), "edu_04");
        }

        [Fact]
        public void Vac()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.Vacupdate, db.getVacDataEntry, db.getVacMainDataEntry, db.Vacquery, db.Vacdelete,
                "hrb03_01_002", new Hashtable { { "hrb03_01_023", "2026-05-01" }, { "hrb03_01_003", "1985-06-15" } }, missKey: "village");
        }

        [Fact]
        public void Inf()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.Infupdate, db.getInfDataEntry, db.getInfMainDataEntry, db.Infquery, db.Infdelete,
                "hrb03_02_003", new Hashtable { { "hrb03_02_034", "2026-05-02" }, { "hrb03_02_027", "乙类" } }, missKey: "pname");
        }

        [Fact]
        public void MindInfo()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.MindInfoupdate, db.getMindInfoDataEntry, db.getMindInfoMainDataEntry, db.MindInfoquery, db.MindInfodelete,
                "hrb04_04_003", new Hashtable { { "hrb04_04_021", "2026-06-01" } });
        }

        [Fact]
        public void Mind()
        {
            CInterface db = Fixture.Open();
            // Here a birthday one day later must lose the record; Hyp below does the same with a
            // birthday end one day earlier.
            Cycle(db, db.Mindupdate, db.getMindDataEntry, db.getMindMainDataEntry, db.Mindquery, db.Minddelete,
                "hrb04_04_003", new Hashtable { { "hrb04_04_021", "2026-06-02" } }, missKey: "birthday", missValue: "1985-06-16");
        }

        [Fact]
        public void Dia()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.Diaupdate, db.getDiaDataEntry, db.getDiaMainDataEntry, db.Diaquery, db.Diadelete,
                "hrb04_02_003", new Hashtable { { "hrb04_02_019", "2026-06-03" } });
        }

        [Fact]
        public void Hyp()
        {
            CInterface db = Fixture.Open();
            Cycle(db, db.Hypupdate, db.getHypDataEntry, db.getHypMainDataEntry, db.Hypquery, db.Hypdelete,
                "hrb04_01_003", new Hashtable { { "hrb04_01_019", "2026-06-04" } }, missKey: "birthdayend", missValue: "1985-06-14");
        }
    }
}
