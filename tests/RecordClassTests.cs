/*
 * Checks that RecordClass.WriteHtml turns a rank table into an HTML report whose arrows compare
 * each row with the report saved under the account folder. Each test uses its own folder named
 * from a fresh GUID. The constructor copies both XSLT transforms beside the application, and
 * Dispose removes the folder and the copies. The arrows are read back in order from the HTML with
 * a regex.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RankSystem;
using Xunit;

namespace Tests
{
    public class RecordClassTests : IDisposable
    {
        // RecordClass reads saved reports from <StartupPath>/<cid>/ and its transforms from StartupPath.
        private readonly string cid = "t" + Guid.NewGuid().ToString("N");
        private string Folder => Path.Combine(Application.StartupPath, cid);

        public RecordClassTests()
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string f in new[] { "XSLTFile2.xslt", "XSLTFile4.xslt" })
                File.Copy(Path.Combine(here, f), Path.Combine(Application.StartupPath, f), true);
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            foreach (string f in new[] { "XSLTFile2.xslt", "XSLTFile4.xslt" })
                File.Delete(Path.Combine(Application.StartupPath, f));
        }

        /// <summary>
        /// Builds an eight-column table where columns 1–3 take each keyword, engine and rank-text
        /// triple and the rest hold fixed filler, so the argument count must be a multiple of
        /// three.
        /// </summary>
        private static DataTable Ranks(params string[] keyEngineRank)
        {
            var dt = new DataTable();
            for (int i = 0; i < 8; i++)
                dt.Columns.Add("c" + i);
            for (int i = 0; i < keyEngineRank.Length; i += 3)
                dt.Rows.Add("", keyEngineRank[i], keyEngineRank[i + 1], keyEngineRank[i + 2], "", "10 ~ 30", "", "http://www.baidu.com/s?wd=1&pn=0");
            return dt;
        }

        private static string Arrows(string html)
        {
            return string.Concat(Regex.Matches(html, ">(↑|↓|—)</label>").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        private void Save(string name, string html)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, name), html);
        }

        [Fact]
        public void SecondReportComparesWithTheSavedFirst()
        {
            string first = new RecordClass().WriteHtml(Ranks("不锈钢水箱", "百度", "第1页 第3条", "水箱配件", "百度", "第2页 第3条", "不锈钢水箱", "360", "第1页 第5条"), cid, "2024-05-01 10:00");
            Assert.Equal("↑↑↑", Arrows(first));
            Save("20240501.html", first);

            // Against the saved first report: 第1页 第3条 → 第1页 第2条 gives ↑, 第2页 第3条 → 第3页 第1条 gives
            // ↓, and the unchanged 360 row gives —; the first report, with nothing saved, shows ↑
            // on every row.
            string second = new RecordClass().WriteHtml(Ranks("不锈钢水箱", "百度", "第1页 第2条", "水箱配件", "百度", "第3页 第1条", "不锈钢水箱", "360", "第1页 第5条"), cid, "2024-05-02 10:00");
            Assert.Equal("↑↓—", Arrows(second));
        }

        [Fact]
        public void SavedSimpleTableIsReadByEngine()
        {
            Save("20240501.html", "<TABLE id=simplenewtr name=\"newsimpletable\"><TBODY><TR><TD>序号</TD><TD>关键词</TD><TD>百度</TD><TD>360</TD><TD>搜狗</TD><TD>百度移动</TD><TD>搜狗移动</TD><TD>神马（UC）</TD></TR>"
                + "<TR id=tr1><TD align=center>1</TD><TD>不锈钢水箱</TD><TD>第1页 第3条</TD><TD>无</TD><TD>第1页 第4条</TD><TD>第2页 第1条</TD><TD></TD><TD>无</TD></TR></TBODY></TABLE>");

            // The saved table keeps engines as columns. 360 goes from 无 to 第1页 第9条 (↑) and 搜狗 from
            // 第1页 第4条 to 第1页 第6条 (↓). The mbaidu row matches the 百度移动 column's 第2页 第1条 (—), and a
            // null time is accepted.
            string html = new RecordClass().WriteHtml(Ranks("不锈钢水箱", "360", "第1页 第9条", "不锈钢水箱", "搜狗", "第1页 第6条", "不锈钢水箱", "mbaidu", "第2页 第1条"), cid, null);
            Assert.Equal("↑↓—", Arrows(html));
        }
    }
}
