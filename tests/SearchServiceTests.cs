/*
 * Ranks the demo site through SearchService's per-engine methods and checks the returned position,
 * landing address, trimmed keyword and page text. The cases are a first-page hit, a mobile hit
 * found through the parent domain, and a domain absent from the results. They also cover a blank
 * keyword whose page is flagged as an HTML error, and a hit found only on a later page.
 */
using RankSystem;
using Xunit;

namespace Tests
{
    /// <summary>Ranks through the internet stand-in (http_proxy set by the test command).</summary>
    public class SearchServiceTests
    {
        private const string Site = "www.demo-site.example";

        [Fact]
        public void BaiduRanksTheDemoSiteAtItsIndexPosition()
        {
            var r = new SearchService().GetRank("不锈钢水箱", Site);
            Assert.Equal(3, r.Rank);
            Assert.Equal("http://www.demo-site.example/", r.ShotAddress);
            Assert.Equal("不锈钢水箱", r.KeyWord);
            Assert.Contains("www.tank-a.example", r.HtmlContent);
        }

        [Fact]
        public void MobileEngineFindsTheSiteThroughItsParentDomain()
        {
            Assert.Equal(3, new SearchService().M_GetRank_UC("不锈钢水箱", "demo-site.example").Rank);
            // "site.example" ends the host's text but not at a dot boundary, so Mobile_UC finds no
            // match and returns null rather than a zero-rank result.
            Assert.Null(new HtmlService.SearchEngine.Mobile_UC().SearchWord("不锈钢水箱", "site.example", "http://m.sm.cn/s?q={0}&page={1}"));
        }

        [Fact]
        public void DomainNotInTheIndexGivesTheReplacementResult()
        {
            var r = new SearchService().GetRank360(" 不锈钢水箱 ", "www.nowhere.example");
            Assert.Equal(0, r.Rank);
            Assert.Empty(r.RecommendWords);
            Assert.Equal("", r.ShotAddress);
            Assert.Equal("不锈钢水箱", r.KeyWord);
        }

        [Fact]
        public void GetRankMarksAPageOf100CharactersAsHtmlError()
        {
            var r = new SearchService().GetRank("  ", Site);
            Assert.Equal("HTML ERROR!", r.HtmlContent);
            Assert.Equal(0, r.Rank);
            Assert.Equal("", r.ShotAddress);
        }

        [Fact]
        public void PagingFindsTheSitePastTheFirstPage()
        {
            var r = new SearchService().GetRankBing("水箱配件", Site);
            Assert.Equal(13, r.Rank);
            Assert.Equal("http://www.demo-site.example/product/2.html", r.ShotAddress);
            Assert.Contains("水箱配件浮球阀批发", r.RecommendWords);
        }
    }
}
