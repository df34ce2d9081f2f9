/*
 * Builds the six-column link table that Frmbaidu uses, with one row per URL and index-state pair,
 * and runs it through the Baidu index checker, the form's status filter, the form's link list and
 * the HTML report. Each assertion reads the state column or the generated markup. The one test
 * that changes the static signed-in config restores it in a finally block, so later tests see the
 * address they expect.
 */
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Company.cube.Library;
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
            // Arguments are read in URL and state pairs. Links(a, "是", b, "否") gives rows numbered
            // "1" and "2", with titles 标题0 and 标题2 because i steps by two.
            for (int i = 0; i < urlState.Length; i += 2)
                dt.Rows.Add((i / 2 + 1).ToString(), urlState[i], urlState[i + 1], "", "产品", "标题" + i);
            return dt;
        }

        [Fact]
        public void IndexedUrlGivesOneAndOtherUrlsZero()
        {
            // Three rows, and the third row's URL is the text "无". After the check the states must
            // be "1", "0", "0": only the site's home page counts as indexed, and unreadable or
            // other URLs get "0".
            var dt = Links("http://www.demo-site.example/", "未查", "http://www.demo-site.example/news/99.html", "是", "无", "-1");
            new BaiduCheck().CheckUrlIsRecord("2", dt);
            Assert.Equal(new object[] { "1", "0", "0" }, new[] { dt.Rows[0][2], dt.Rows[1][2], dt.Rows[2][2] });
            // The check must also stamp a query time on a row it set to "0".
            Assert.NotEqual("", dt.Rows[1]["查询时间"]);
        }

        [Fact]
        public void StatusFiltersSeeEveryRowAndWaitForAList()
        {
            using (var form = new RankSystem.Frmbaidu())
            {
                ComboBox type = (ComboBox)form.Controls.Find("comboBox1", true)[0], state = (ComboBox)form.Controls.Find("comboBox2", true)[0];
                // The type filter is chosen while nowTable is still unset, so changing the
                // selection must not fail before a list exists.
                type.SelectedIndex = 1;
                form.nowTable = Links("http://www.demo-site.example/", "-1", "http://www.demo-site.example/product/1.html", "1", "http://www.demo-site.example/product/2.html", "0");
                // With state index 1, only the row whose state is "1" stays in the grid's
                // DataSource, out of the three rows.
                state.SelectedIndex = 1;
                DataTable shown = (DataTable)((DataGridView)form.Controls.Find("DataGridView1", true)[0]).DataSource;
                Assert.Equal(new object[] { "http://www.demo-site.example/product/1.html" }, shown.Rows.Cast<DataRow>().Select(r => r["URL"]));
            }
        }

        [Fact]
        public void GetLinksKeepsASecureSiteAddress()
        {
            string signedIn = UserConfigCache.config.URL;
            // The config is static and shared, so the signed-in URL is saved first and put back in
            // finally.
            UserConfigCache.config.URL = "https://www.demo-site.example";
            try
            {
                // The https scheme must survive, and a trailing "/" is added to the first row's
                // URL.
                Assert.Equal("https://www.demo-site.example/", RankSystem.Frmbaidu.GetLinks(2).Rows[0]["URL"]);
            }
            finally
            {
                UserConfigCache.config.URL = signedIn;
            }
        }

        [Fact]
        public void WriteHtmlHasOneRowPerUrlWithItsStatus()
        {
            // The markup is HTML-decoded first so that the Chinese status text can be matched
            // literally. State "1" must print as 是, and "否" stays 否.
            string html = WebUtility.HtmlDecode(new BaiduClass().WriteHtml(Links("http://www.demo-site.example/", "1", "http://a.example/", "否"), "2046", "|"));
            // Three <tr tags for two rows, so there is one row more than the URLs.
            Assert.Equal(3, Regex.Matches(html, "<tr").Count);
            Assert.Contains(">http://www.demo-site.example/</a></td><td width=\"8%\" align=\"center\">是</td>", html);
            Assert.Contains(">http://a.example/</a></td><td width=\"8%\" align=\"center\">否</td>", html);
            // An empty table gives an empty string, not a bare table.
            Assert.Equal("", new BaiduClass().WriteHtml(Links(), "2046", "|"));
        }
    }
}
