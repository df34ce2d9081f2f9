/*
 * Checks how CubeWords turns a rule into keywords, using small in-memory group and detail tables.
 * Groups and Details build those tables from flat argument lists. Expand calls TableReset three
 * times, for group types "1", "2" and "3", and passes the three tables with a rule to BindFixData.
 * It then collects the keyword names that BindFixData added to dt. With isfor false, spaces in
 * titles vanish and "+" in a rule adds nothing; with isfor true, both come out as spaces.
 */
using System.Data;
using System.Linq;
using RankSystem;
using Xunit;

namespace Tests
{
    public class CubeWordsTests
    {
        static DataTable Groups(params object[] idTypeTitle)
        {
            var t = new DataTable();
            t.Columns.Add("ID", typeof(int)); t.Columns.Add("WordsType"); t.Columns.Add("GroupTitle");
            // Values are read three at a time as ID, WordsType and GroupTitle, so callers must
            // pass a multiple of three.
            for (int i = 0; i < idTypeTitle.Length; i += 3) t.Rows.Add(idTypeTitle[i], idTypeTitle[i + 1], idTypeTitle[i + 2]);
            return t;
        }

        static DataTable Details(params object[] groupContent)
        {
            var t = new DataTable();
            t.Columns.Add("GroupTypeID", typeof(int)); t.Columns.Add("ContentTitle");
            // Values are read in pairs of GroupTypeID and ContentTitle, so callers must pass an
            // even count.
            for (int i = 0; i < groupContent.Length; i += 2) t.Rows.Add(groupContent[i], groupContent[i + 1]);
            return t;
        }

        static string[] Expand(string rule, bool isfor)
        {
            var cw = new CubeWords();
            var groups = Groups(1, "1", "城市", 2, "2", "水箱", 3, "3", "尾词");
            var details = Details(1, "北京", 1, "上 海", 2, "不锈钢水箱", 3, "价格", 3, "厂家");
            var dt = new DataTable(); dt.Columns.Add("keyname"); dt.Columns.Add("keytype");
            // Each TableReset call keeps one WordsType, giving the city, product and suffix
            // details in that order; BindFixData adds its rows to dt rather than returning a
            // table.
            cw.BindFixData(cw.TableReset("1", groups, details, isfor), cw.TableReset("2", groups, details, isfor),
                cw.TableReset("3", groups, details, isfor), rule, dt, isfor);
            // Every keyword these rules produce is expected to carry keytype "8".
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("8", r["keytype"]));
            return dt.Rows.Cast<DataRow>().Select(r => (string)r["keyname"]).ToArray();
        }

        [Fact]
        public void TableResetPairsGroupsWithTheirDetails()
        {
            // Only group 1, of type "1", is joined with its one detail, and isfor false strips the
            // spaces from both titles; type "3" has no group in the second call, so that result is
            // empty.
            var t = new CubeWords().TableReset("1", Groups(1, "1", "城 市", 2, "2", "水箱"), Details(1, "北 京", 2, "x"), false);
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal("城市", t.Rows[0]["GroupTitle"]);
            Assert.Equal("北京", t.Rows[0]["ContentTitle"]);
            Assert.Equal(0, new CubeWords().TableReset("3", Groups(1, "1", "a"), Details(1, "b"), true).Rows.Count);
        }

        [Fact]
        public void BindFixDataMultipliesAreaProductAndSuffix()
        {
            // Two cities times one product times two suffixes gives four names in city-major
            // order; with isfor true, "+" becomes a space and 上 海 keeps its inner space.
            Assert.Equal(new[] { "北京 不锈钢水箱价格", "北京 不锈钢水箱厂家", "上 海 不锈钢水箱价格", "上 海 不锈钢水箱厂家" },
                Expand("[地区-城市]+[产品-水箱][后缀-尾词]", true));
            Assert.Equal(new[] { "北京不锈钢水箱价格", "北京不锈钢水箱厂家", "上海不锈钢水箱价格", "上海不锈钢水箱厂家" },
                Expand("[地区-城市]+[产品-水箱][后缀-尾词]", false));
            // an unknown group keeps its placeholder; a rule with none passes through
            Assert.Equal(new[] { "[产品-无]价格", "[产品-无]厂家" }, Expand("[产品-无][后缀-尾词]", false));
            // A rule without placeholders still yields exactly one keyword.
            Assert.Equal(new[] { "水箱 维修" }, Expand("水箱+维修", true));
            Assert.Equal(new[] { "北京 维修", "上 海 维修" }, Expand("[地区-城市]+维修", true));
        }

        [Fact]
        public void CountAndListTakeAKeywordWithAnApostrophe()
        {
            var cw = new CubeWords();
            var groups = Groups(1, "1", "城市", 3, "3", "尾词");
            var details = Details(1, "北京", 3, "men's", 3, "价格");
            // No group has type "2" here, so pro is empty and the rule draws only on area and
            // suffix details.
            DataTable area = cw.TableReset("1", groups, details, false), pro = cw.TableReset("2", groups, details, false), behind = cw.TableReset("3", groups, details, false);
            var existing = new DataTable();
            existing.Columns.Add("keyname");
            existing.Rows.Add("北京价格");
            // Starting from the passed 0, 北京 with men's and 价格 gives two combinations; 北京价格 is
            // already in existing, which leaves 1.
            Assert.Equal(1, cw.KeyWordNum(area, pro, behind, "[地区-城市][后缀-尾词]", 0, existing));
            Assert.Equal("北京men's\n", cw.KeyWordList(area, pro, behind, "[地区-城市][后缀-尾词]", "", existing));
        }
    }
}
