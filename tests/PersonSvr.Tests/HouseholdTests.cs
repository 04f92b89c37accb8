/*
 * xUnit tests of the household archive in CInterface. They cover saving persons into households
 * keyed by medicare id, deleting members and whole households, filtered listing, per-area counts
 * and the error analysis. Tree builds a fresh three-level area chain, and Save goes through update
 * so the household rules apply. Raw writes rows straight into policyholder, which gives the
 * analysis broken households to find.
 */
using System.Collections;
using System.Data;
using System.Linq;
using Xunit;

namespace PersonSvr.Tests
{
    /// <summary>The household archive: issued ids and household rules, delete, query, stat, errAnalyse.</summary>
    public class HouseholdTests
    {
        /// <summary>A country, a village in it and a hamlet in that, as the archive's SQL names them.</summary>
        static (string country, string village, string hamlet) Tree()
        {
            // Each level is the parent of the next, and the Unique names keep this tree apart from
            // other tests' areas.
            string country = Fixture.Area(null, Fixture.Unique("县"));
            string village = Fixture.Area(country, Fixture.Unique("乡"));
            return (country, village, Fixture.Area(village, Fixture.Unique("村")));
        }

        static string Save(CInterface db, string medicareid, string ismaster, string hamlet, string name = "某人", string policytype = "")
        {
            string id;
            // The master is saved with sex "1" and every member with "2"; the query test relies on
            // this for its spelled-out sex column.
            Assert.True(db.update(new Hashtable { { "medicareid", medicareid }, { "ismaster", ismaster }, { "codename", name },
                { "area", hamlet }, { "sex", ismaster == "1" ? "1" : "2" }, { "birthday", "1970-03-01" }, { "policytype", policytype } }, out id), db.ErrMsg);
            return id;
        }

        /// <summary>A row written past the rules, for the error analysis to find.</summary>
        static void Raw(string policyid, string medicareid, int ismaster, string hamlet)
        {
            // Rows go in with only these columns, so none of the checks that update makes apply to
            // them.
            Fixture.Sql("insert into policyholder (policyid, medicareid, ismaster, area, codename) values ($1, $2, $3, $4, '错')",
                policyid, medicareid, ismaster, hamlet);
        }

        /// <summary>
        /// The first save for a medicare id yields that id plus "01", the next save plus "02". A
        /// master is its own mastercode and familycode at codegrade 1. A member takes the master's
        /// id as mastercode, and its village and country are filled from the hamlet's ancestors.
        /// Three saves are refused: a blank medicare id, a second master for the same id, and a
        /// member of a household with no master, which leaves the out id empty.
        /// </summary>
        [Fact]
        public void Update_IssuesIdsFromTheMedicareIdAndKeepsTheHouseholdRules()
        {
            var tree = Tree();
            string m = Fixture.Digits(10);
            CInterface db = Fixture.Open();
            string master = Save(db, m, "1", tree.hamlet, "户主");
            Assert.Equal(m + "01", master);
            string member = Save(db, m, "0", tree.hamlet, "成员");
            Assert.Equal(m + "02", member);
            Hashtable entry;
            Assert.True(db.getDataEntry(master, out entry), db.ErrMsg);
            Assert.Equal(master, entry["mastercode"]);
            Assert.Equal(master, entry["familycode"]);
            Assert.Equal(1, entry["codegrade"]);
            Assert.True(db.getDataEntry(member, out entry), db.ErrMsg);
            Assert.Equal("成员", entry["codename"]);
            Assert.Equal(master, entry["mastercode"]);
            Assert.Equal(tree.village, entry["village"]);
            Assert.Equal(tree.country, entry["country"]);

            string id;
            Assert.False(db.update(new Hashtable { { "medicareid", " " }, { "ismaster", "1" } }, out id));
            Assert.Equal("医疗证号不能为空", db.ErrMsg);
            Assert.False(db.update(new Hashtable { { "medicareid", m }, { "ismaster", "1" }, { "area", tree.hamlet } }, out id));
            Assert.Contains("已经存在", db.ErrMsg);
            Assert.False(db.update(new Hashtable { { "medicareid", Fixture.Digits(10) }, { "ismaster", "0" } }, out id));
            Assert.Contains("户主不存在", db.ErrMsg);
            Assert.Equal("", id);
            db.Dispose();
        }

        /// <summary>
        /// Deleting a member removes only that row, and its number is not reused. With 01, 02 and
        /// 03 saved and 02 deleted, the next member still gets 04. Deleting the master removes
        /// every row with its medicare id.
        /// </summary>
        [Fact]
        public void Delete_OfAMemberTakesItselfOfAMasterTheHousehold()
        {
            var tree = Tree();
            string m = Fixture.Digits(10);
            CInterface db = Fixture.Open();
            string master = Save(db, m, "1", tree.hamlet);
            string second = Save(db, m, "0", tree.hamlet), third = Save(db, m, "0", tree.hamlet);
            Assert.True(db.delete(second), db.ErrMsg);
            Assert.Equal(new[] { master, third }, Fixture.Column(Fixture.Sql("select policyid from policyholder where medicareid = $1 order by policyid", m), "policyid"));
            Assert.Equal(m + "04", Save(db, m, "0", tree.hamlet));
            Assert.True(db.delete(master), db.ErrMsg);
            Assert.Empty(Fixture.Sql("select policyid from policyholder where medicareid = $1", m).Rows);
            db.Dispose();
        }

        /// <summary>
        /// The filters narrow by area level, by person type, by medicare id with the master flag,
        /// and by a name substring; "大" matches both names that contain it, across two hamlets.
        /// Output columns have Chinese headings: sex 1/2 is shown as 男/女, the master flag as 是/否,
        /// and the type code is replaced by its name.
        /// </summary>
        [Fact]
        public void Query_FiltersByEachKeyAndSpellsOutSexAndMaster()
        {
            var tree = Tree();
            var near = Fixture.Area(tree.village, Fixture.Unique("村"));
            string type = Fixture.Unique("T"), m = Fixture.Digits(10), n = Fixture.Digits(10);
            Fixture.Sql("insert into policytype (codeid, codename, visible) values ($1, '农业', 1)", type);
            CInterface db = Fixture.Open();
            string master = Save(db, m, "1", tree.hamlet, "王大", type), member = Save(db, m, "0", tree.hamlet, "王二");
            string other = Save(db, n, "1", near, "李大");
            DataTable dt;
            Assert.True(db.query(Fixture.Params("country", tree.country), out dt), db.ErrMsg);
            Assert.Equal(new[] { master, member, other }.OrderBy(x => x), Fixture.Column(dt, "个人编码").OrderBy(x => x));
            // Here the master must come before the member, in exact order.
            Assert.True(db.query(Fixture.Params("village", tree.village, "hamlet", tree.hamlet), out dt), db.ErrMsg);
            Assert.Equal(new[] { master, member }, Fixture.Column(dt, "个人编码"));
            Assert.Equal(new[] { "男", "女" }, Fixture.Column(dt, "性别"));
            Assert.Equal(new[] { "是", "否" }, Fixture.Column(dt, "户主"));
            Assert.True(db.query(Fixture.Params("policytype", type), out dt), db.ErrMsg);
            Assert.Equal("农业", Assert.Single(dt.Rows.Cast<DataRow>())["人员类型"]);
            Assert.True(db.query(Fixture.Params("medicareid", m, "ismaster", "0"), out dt), db.ErrMsg);
            Assert.Equal(new[] { member }, Fixture.Column(dt, "个人编码"));
            Assert.True(db.query(Fixture.Params("country", tree.country, "pname", "大"), out dt), db.ErrMsg);
            Assert.Equal(new[] { "王大", "李大" }.OrderBy(x => x), Fixture.Column(dt, "姓名").OrderBy(x => x));
            db.Dispose();
        }

        [Fact]
        public void Stat_CountsHouseholdsAndPersonsPerCountyTownAndVillage()
        {
            var tree = Tree();
            string near = Fixture.Area(tree.village, Fixture.Unique("村"));
            string x = Fixture.Unique("T"), y = Fixture.Unique("T"), a = Fixture.Digits(10), b = Fixture.Digits(10), c = Fixture.Digits(10);
            CInterface db = Fixture.Open();
            // Household a has three persons and b has one in the hamlet; c has two in the
            // neighbouring hamlet.
            Save(db, a, "1", tree.hamlet, policytype: x); Save(db, a, "0", tree.hamlet, policytype: x); Save(db, a, "0", tree.hamlet, policytype: x);
            Save(db, b, "1", tree.hamlet, policytype: y);
            Save(db, c, "1", near, policytype: x); Save(db, c, "0", near, policytype: x);
            string countyName, hamletName, nearName;
            db.getAreaName(tree.country, out countyName); db.getAreaName(tree.hamlet, out hamletName); db.getAreaName(near, out nearName);

            DataTable dt;
            Assert.True(db.stat(Fixture.Params(), out dt), db.ErrMsg);
            DataRow[] rows = dt.Rows.Cast<DataRow>().Where(r => (string)r["区县"] == countyName).OrderBy(r => r["村寨"] as string == hamletName ? 0 : 1).ToArray();
            Assert.Equal(new[] { hamletName, nearName }, rows.Select(r => (string)r["村寨"]));
            // Households are counted once each and persons once per row. The hamlet holds a and b,
            // giving 2 households and 4 persons. The neighbour holds only c, giving 1 and 2.
            // Counts come back as long.
            Assert.Equal(new long[] { 2, 1 }, rows.Select(r => (long)r["总户数"]));
            Assert.Equal(new long[] { 4, 2 }, rows.Select(r => (long)r["总人数"]));

            // With the type filter, only b's household of type y remains, giving one household of
            // one person.
            Assert.True(db.stat(Fixture.Params("policytype", y), out dt), db.ErrMsg);
            DataRow row = Assert.Single(dt.Rows.Cast<DataRow>().Where(r => (string)r["区县"] == countyName));
            Assert.Equal(hamletName, row["村寨"]);
            Assert.Equal(1L, row["总户数"]);
            Assert.Equal(1L, row["总人数"]);
            db.Dispose();
        }

        /// <summary>
        /// Each flag is checked against a row it must find and a regular household it must not. The
        /// other rows may break several rules at once, so only containment is asserted.
        /// </summary>
        [Fact]
        public void ErrAnalyse_EachFlagFindsTheRowsThatBreakItsRuleOnly()
        {
            string hamlet = Tree().hamlet;
            string crowded = Fixture.Digits(10), full = Fixture.Digits(10), good = Fixture.Digits(10);
            // Nine rows in one household against eight in another show that flag 0 picks
            // households with more than eight rows.
            for (int i = 1; i <= 9; i++) Raw(crowded + i.ToString("00"), crowded, i == 1 ? 1 : 0, hamlet);
            for (int i = 1; i <= 8; i++) Raw(full + i.ToString("00"), full, i == 1 ? 1 : 0, hamlet);
            Raw(good + "01", good, 1, hamlet);
            Raw(good + "02", good, 0, hamlet);
            string shortId = Fixture.Digits(9), longPolicy = Fixture.Digits(10), stranger = Fixture.Digits(10);
            string twoMasters = Fixture.Digits(10), noMaster = Fixture.Digits(10), lateMaster = Fixture.Digits(10), earlyMember = Fixture.Digits(10);
            // With length 10, flag 1 flags both a nine-digit medicare id and a policy id with
            // three trailing digits, while ten digits plus two are not flagged.
            Raw(shortId + "01", shortId, 1, hamlet);
            Raw(longPolicy + "001", longPolicy, 1, hamlet);
            // A policy id that does not start with its own medicare id is what flag 2 finds.
            Raw(Fixture.Digits(10) + "01", stranger, 1, hamlet);
            // Two masters and no master both break the one-master rule of flag 3. A master
            // numbered other than 01 is flag 4's case, and a member numbered 01 is flag 5's.
            Raw(twoMasters + "01", twoMasters, 1, hamlet);
            Raw(twoMasters + "02", twoMasters, 1, hamlet);
            Raw(noMaster + "02", noMaster, 0, hamlet);
            Raw(lateMaster + "02", lateMaster, 1, hamlet);
            Raw(earlyMember + "01", earlyMember, 0, hamlet);
            Raw(earlyMember + "02", earlyMember, 1, hamlet);

            CInterface db = Fixture.Open();
            // Runs errAnalyse with the given key and value pairs and returns one column of the
            // result.
            string[] Found(string column, params string[] pairs)
            {
                DataTable dt;
                Assert.True(db.errAnalyse(Fixture.Params(pairs), out dt), db.ErrMsg);
                return Fixture.Column(dt, column);
            }
            string[] flag0 = Found("医疗证号", "flag", "0");
            Assert.Contains(crowded, flag0);
            Assert.DoesNotContain(full, flag0);
            string[] flag1 = Found("个人编码", "flag", "1", "length", "10");
            Assert.Contains(shortId + "01", flag1);
            Assert.Contains(longPolicy + "001", flag1);
            Assert.DoesNotContain(good + "01", flag1);
            string[] flag2 = Found("医疗证号", "flag", "2");
            Assert.Contains(stranger, flag2);
            Assert.DoesNotContain(good, flag2);
            string[] flag3 = Found("医疗证号", "flag", "3");
            Assert.Contains(twoMasters, flag3);
            Assert.Contains(noMaster, flag3);
            Assert.DoesNotContain(good, flag3);
            string[] flag4 = Found("个人编码", "flag", "4");
            Assert.Contains(lateMaster + "02", flag4);
            Assert.DoesNotContain(good + "01", flag4);
            string[] flag5 = Found("个人编码", "flag", "5");
            Assert.Contains(earlyMember + "01", flag5);
            Assert.DoesNotContain(good + "02", flag5);
            db.Dispose();
        }
    }
}
