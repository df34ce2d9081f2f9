/*
 * Tests the keyword list that KeywordClass builds after sign-in, for the Demo account, on a store
 * emptied by deleting its database file. StartGetKeys works in the background, so tests poll with
 * Wait until _KeyWordTable or the local key file shows the result. The list is kept both in the
 * file at KeyPath and on the ranking service, each as a BinaryFormatter-serialized DataTable that
 * Read turns back into a table. GenerateKey.BindFixData and CmsHelper.GetServiceData are also
 * called directly, with one rule or one city.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Company.cube.Library;
using RankSystem;
using RankSystem.WebRanking;
using Xunit;

namespace Tests
{
    /// <summary>The keyword table after sign-in, through the stand-ins' store (new for each test) and the demo account.</summary>
    public class KeywordClassTests : IDisposable
    {
        static readonly UserConfig Demo = new UserConfig { CID = "2046", URL = "www.demo-site.example", CNAME = "示范水箱设备有限公司", SerialNo = "DEMO2046SN" };
        /// <summary>
        /// This is a per-account folder under the start path, named by the CID; Dispose deletes the
        /// whole folder.
        /// </summary>
        static string KeyPath => Path.Combine(Application.StartupPath, "2046", "key");

        public KeywordClassTests()
        {
            TestConfig.Use();
            // Deleting the configured database file gives each test an empty store.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["StandInDatabase"]));
            // Dispose also runs here, so a key folder left by an earlier run is gone before the
            // test starts.
            Dispose();
            // Both tables are static and outlive test instances; they are cleared because the
            // tests wait for _KeyWordTable to become non-null.
            KeywordClass.KeyWordTable = null;
            KeywordClass._KeyWordTable = null;
        }

        public void Dispose()
        {
            if (Directory.Exists(Path.GetDirectoryName(KeyPath)))
                Directory.Delete(Path.GetDirectoryName(KeyPath), true);
        }

        static RankingService Ranking()
        {
            // Calls are signed with the CID as the user and the encrypted serial as the password.
            return new RankingService { CredentialSoapHeaderValue = new CredentialSoapHeader { UserID = Demo.CID, Password = Security.EnCrypto(Demo.SerialNo) } };
        }

        static string[] Names(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(r => r["keyname"] + "/" + r["keytype"]).ToArray();
        }

        static DataTable Read(byte[] data)
        {
            return (DataTable)new BinaryFormatter().Deserialize(new MemoryStream(data));
        }

        static void Wait(Func<bool> done)
        {
            // Polls at most 600 times at 100 ms, about a minute, and returns whether or not done
            // is true; the assertions that follow catch a timeout.
            for (int i = 0; i < 600 && !done(); i++)
                Thread.Sleep(100);
        }

        static DataTable Rules(string rule)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("rule");
            dt.Rows.Add(rule);
            return dt;
        }

        [Fact]
        public void WithNoStoredListBuildsFromTheRulesWritesAndUploads()
        {
            KeywordClass.StartGetKeys(Demo);
            Wait(() => KeywordClass._KeyWordTable != null);
            string[] built = Names(KeywordClass.KeyWordTable);
            // Only the first two rows, the type-1 words, have no fixed order, so they are sorted
            // before comparing.
            Assert.Equal(new[] { "不锈钢水箱/1", "水箱配件/1" }, built.Take(2).OrderBy(k => k, StringComparer.Ordinal));
            Assert.Contains("优质不锈钢方形水箱厂家/3", built);
            Assert.Contains("方形水箱 厂家/3", built);
            Assert.Contains("方形水箱厂家/3", built);
            Assert.Contains("水箱厂家直销/8", built);
            // The same list, in the same order, must be in the local key file and on the service.
            Assert.Equal(built, Names(Read(File.ReadAllBytes(KeyPath))));
            Assert.Equal(built, Names(Read(Ranking().GetKeyInfo(Demo.CID))));
        }

        [Fact]
        public void WithAStoredListTakesThatOne()
        {
            DataTable stored = new DataTable();
            stored.Columns.Add("keyname");
            stored.Columns.Add("keytype");
            stored.Rows.Add("水箱定制", "1");
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, stored);
            // Uploading a list first makes StartGetKeys take that list instead of building one.
            Ranking().UploadKeywordData(ms.ToArray());

            KeywordClass.StartGetKeys(Demo);
            Wait(() =>
            {
                // The file may be missing or half-written while the background work runs, so a
                // read failure counts as not done.
                try { return Names(Read(File.ReadAllBytes(KeyPath))).SequenceEqual(new[] { "水箱定制/1" }); }
                catch (Exception) { return false; }
            });
            Assert.Equal(new[] { "水箱定制/1" }, Names(KeywordClass.KeyWordTable));
        }

        /// <summary>
        /// Each case pairs a rule with the expected keyname/keytype rows in order; a rule with '+'
        /// and no placeholder gives one keyword with a space instead.
        /// </summary>
        [Theory]
        [InlineData(1, "[主词]", "不锈钢水箱/1|水箱配件/1")]
        [InlineData(1, "[前缀][产品名称][查词后缀]", "优质不锈钢方形水箱厂家/3|不锈钢方形水箱厂家/3|水箱配件浮球阀/3")]
        [InlineData(0, "[前缀][产品名称][后缀]", "优质不锈钢方形水箱/3|专业不锈钢方形水箱/3")]
        [InlineData(1, "[公司地区市][产品分类名称]", "苏州不锈钢水箱/2|苏州水箱配件/2|苏州方形水箱/2")]
        [InlineData(1, "水箱+批发", "水箱 批发/8")]
        public void BindFixDataExpandsARuleWithTheDemoData(int pb, string rule, string keywords)
        {
            DataTable dt = GenerateKey.BindFixData(Rules(rule), Demo.CID, Demo.URL, Security.EnCrypto(Demo.SerialNo), pb, 1, null);
            Assert.Equal(keywords.Split('|'), Names(dt));
        }

        [Fact]
        public void CityListJoinsTheCallersCitiesWithTheSitesFilesOnce()
        {
            DataTable mine = new DataTable();
            mine.Columns.Add("City");
            mine.Rows.Add("苏州");
            // pages/customarea/customarea.txt ends with an empty CRLF line
            Assert.Equal(new[] { "苏州", "萧山", "杭州", "上海", "余杭", "北京" }, CmsHelper.GetServiceData(Demo.URL, Demo.CID, mine).Rows.Cast<DataRow>().Select(r => r["City"]));
            // An unknown site adds no cities, leaving only the caller's.
            Assert.Equal(new[] { "苏州" }, CmsHelper.GetServiceData("www.nowhere.example", Demo.CID, mine).Rows.Cast<DataRow>().Select(r => r["City"]));
        }

        [Fact]
        public void BindFixDataGivesNullWhenTheSiteRefusesTheSerial()
        {
            // A serial the service refuses makes BindFixData return null rather than a table.
            Assert.Null(GenerateKey.BindFixData(Rules("[主词]"), Demo.CID, Demo.URL, Security.EnCrypto("WRONG"), 1, 1, null));
        }
    }
}
