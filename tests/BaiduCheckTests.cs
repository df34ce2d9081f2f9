using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using RankSystem.Class;
using Xunit;

namespace Tests
{
    /// <summary>Baidu index checks through the internet stand-in (http_proxy set by the test command).</summary>
    public class BaiduCheckTests
    {
        // Frmbaidu's table (GetLinks, or a reloaded CSV whose columns are all text)
        private static DataTable Links(params string[] urlState)
        {
            var dt = new DataTable();
            foreach (string c in new[] { "序号", "URL", "是否收录", "查询时间", "类型", "标题/区域" })
                dt.Columns.Add(c);
            for (int i = 0; i < urlState.Length; i += 2)
                dt.Rows.Add((i / 2 + 1).ToString(), urlState[i], urlState[i + 1], "", "产品", "标题" + i);
            return dt;
        }

        [Fact]
        public void IndexedUrlGivesOneAndOtherUrlsZero()
        {
            var dt = Links("http://www.demo-site.example/", "未查", "http://www.demo-site.example/news/99.html", "是", "无", "-1");
            new BaiduCheck().CheckUrlIsRecord("2", dt);
            Assert.Equal(new object[] { "1", "0", "0" }, new[] { dt.Rows[0][2], dt.Rows[1][2], dt.Rows[2][2] });
            Assert.NotEqual("", dt.Rows[1]["查询时间"]);
        }

        [Fact]
        public void WriteHtmlHasOneRowPerUrlWithItsStatus()
        {
            string html = WebUtility.HtmlDecode(new BaiduClass().WriteHtml(Links("http://www.demo-site.example/", "1", "http://a.example/", "否"), "2046", "|"));
            Assert.Equal(3, Regex.Matches(html, "<tr").Count);
            Assert.Contains(">http://www.demo-site.example/</a></td><td width=\"8%\" align=\"center\">是</td>", html);
            Assert.Contains(">http://a.example/</a></td><td width=\"8%\" align=\"center\">否</td>", html);
            Assert.Equal("", new BaiduClass().WriteHtml(Links(), "2046", "|"));
        }
    }
}
