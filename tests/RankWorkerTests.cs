/*
 * Runs the rank worker's round end to end against the test services. A keyword table is uploaded
 * for the demo account and fetched back as a ranking task. The task is then ranked on six engines
 * through SearchHelper, and the results are written back so the newest task row shows state 2. A
 * second test ranks a site that no engine lists, passing only three engine URL templates, and
 * expects every engine field to end at 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using BusinessEntitys.Entitys;
using Newtonsoft.Json;
using Rangking.ECMSX.CMSX;
using Rangking.ECMSX.RankingService;
using Ranking.EngineeReal.SearchEngine;
using Xunit;

namespace Tests
{
    /// <summary>The rank worker's round as its Main runs it, through the stand-ins (http_proxy set by the test command).</summary>
    public class RankWorkerTests
    {
        public RankWorkerTests()
        {
            TestConfig.Use();
        }

        /// <summary>SearchHelper as Main calls it, then Main's wait for all six fields to leave -1.</summary>
        private static CmsxRanking Rank(CmsxRanking word, string[] urls)
        {
            // Every field starts at -1 so the loop below can tell an engine that has not answered
            // from one that answered 0.
            CmsxRanking kswords = new CmsxRanking { baidu = -1, sogou = -1, so = -1, mbaidu = -1, msogou = -1, sm = -1 };
            SearchHelper._.SearchEngine(word, "", urls, kswords, word.pages);
            // Waits at most 600 × 100 ms = 60 s; if an engine never answers, its -1 stays and the
            // caller's assertions fail instead of the test hanging.
            for (int i = 0; i < 600 && new[] { kswords.baidu, kswords.sogou, kswords.so, kswords.mbaidu, kswords.msogou, kswords.sm }.Contains(-1); i++)
            {
                Thread.Sleep(100);
            }
            return kswords;
        }

        [Fact]
        public void UploadedTaskIsRankedOnSixEnginesAndMarkedDone()
        {
            DataTable dt = new DataTable("keys");
            dt.Columns.Add("keyname");
            dt.Columns.Add("keytype");
            dt.Rows.Add("水箱配件", "产品");
            MemoryStream ms = new MemoryStream();
            // The table is sent as BinaryFormatter bytes, and the password goes through EnCrypto
            // before it is placed in the SOAP header.
            new BinaryFormatter().Serialize(ms, dt);
            RankingService service = new RankingService { CredentialSoapHeaderValue = new RankSystem.WebRanking.CredentialSoapHeader { UserID = "2046", Password = Company.cube.Library.Security.EnCrypto("DEMO2046SN") } };
            Assert.True(service.UploadKeywordData(ms.ToArray()));

            rankinghandler handler = new rankinghandler();
            // The data uploaded as CID 2046 is read back through shop id 1046, and exactly one
            // ranking task is expected in the returned list.
            CmsxKeyWords cc = JsonConvert.DeserializeObject<CmsxKeyWords>(handler.getkslistdetailbyshopid("1046"));
            CmsxRanking word = JsonConvert.DeserializeObject<List<CmsxRanking>>(cc.obj).Single();
            Assert.Equal(1, cc.state);
            Assert.Equal("www.demo-site.example", word.url);

            CmsxRanking r = Rank(word, service.GetCMXUrl());
            Assert.Equal(new[] { 13, 13, 13, 13, 13, 13 }, new[] { r.baidu, r.sogou, r.so, r.mbaidu, r.msogou, r.sm });
            Assert.All(new[] { r.baiduurl, r.sogouurl, r.sourl, r.mbaiduurl, r.msogouurl, r.smurl }, u => Assert.Equal("http://www.demo-site.example/product/2.html", u));

            // The argument order passes sm before msogou, unlike the field order used above. The
            // call answers with an empty obj list, and the row query then confirms state 2 and the
            // stored ranks.
            cc = JsonConvert.DeserializeObject<CmsxKeyWords>(handler.upkslistdetailstate(word.id, r.baidu, r.sogou, r.so, r.mbaidu, r.sm, r.msogou, r.baiduurl, r.sogouurl, r.sourl, r.mbaiduurl, r.smurl, r.msogouurl, "1046"));
            Assert.Equal("[]", cc.obj);
            DataRow row = new RankSystem.WMService.UserService().GetTable("select state, baidu, sm, msogouurl from RankTask where CID = 2046 order by ID desc limit 1", "").Rows[0];
            Assert.Equal(new object[] { 2L, 13L, 13L, "http://www.demo-site.example/product/2.html" }, row.ItemArray);
        }

        [Fact]
        public void SiteFoundNowhereAndEnginesWithoutTemplateEndWithZeros()
        {
            CmsxRanking word = new CmsxRanking { keyname = "不锈钢水箱", url = "www.nowhere.example", pages = 5 };
            // Only the first three URL templates are passed, yet all six fields must reach 0
            // rather than stay at -1.
            CmsxRanking r = Rank(word, new RankingService().GetCMXUrl().Take(3).ToArray());
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, new[] { r.baidu, r.sogou, r.so, r.mbaidu, r.msogou, r.sm });
        }
    }
}
