using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Company.cube.Library;
using RankSystem;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs DetectionY's site check for a URL and reads back the INI section it writes under Set/,
    /// named after the URL. The section's second to fifth keys are read as state, time, score and
    /// summary, and the form's items give per-item error lists. Tests cover a full check of the
    /// demo site, a check stopped before it starts and an unreachable site. A theory covers how
    /// CheckInfo shows one item's text.
    /// </summary>
    public class SiteCheckTests : IDisposable
    {
        const string Demo = "www.demo-site.example";
        const string DemoTitle = "不锈钢水箱_304不锈钢水箱_不锈钢保温水箱_不锈钢消防水箱_不锈钢生活水箱_组合式不锈钢水箱_方形不锈钢水箱_圆形不锈钢水箱厂家直销价格-示范水箱设备有限公司官方网站_欢迎来电";
        readonly string set = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set/";
        /// <summary>
        /// The signed-in URL is captured at construction so Dispose can put it back after Check
        /// overwrites the shared config.
        /// </summary>
        readonly string signedIn = UserConfigCache.config.URL;

        public SiteCheckTests()
        {
            Directory.CreateDirectory(set);
        }

        public void Dispose()
        {
            File.Delete(set + UserConfigCache.config.URL + ".ini");
            UserConfigCache.config.URL = signedIn;
        }

        /// <summary>Runs DetectionY's check for the site and answers the saved section as FrmMain_Load reads it.</summary>
        List<IniKey> Check(string url, bool stop, out DetectionY form)
        {
            UserConfigCache.config.URL = url;
            // Deleting first keeps a section left by an earlier run from being read as this run's
            // result.
            File.Delete(set + url + ".ini");
            form = new DetectionY();
            if (stop)
            {
                // Stopping before StartCheck makes the check save state 2 and leave items empty.
                form.btnStop_Click(null, null);
            }
            form.StartCheck();
            return new IniFile(set + url + ".ini").GetSectionIniList(url);
        }

        [Fact]
        public void DemoSiteCheckFindsLongTitleAndBrokenLinkAndSavesScore()
        {
            List<IniKey> saved = Check(Demo, false, out DetectionY form);
            Assert.Equal(new[] { "http://www.demo-site.example/product/404.html" }, form.items.Single(i => i.ID == 17).ErrorList);
            Assert.Equal(new[] { DemoTitle }, form.items.Single(i => i.ID == 11).ErrorList);
            Assert.Empty(form.items.Single(i => i.ID == 1).ErrorList);
            Assert.Equal("1", saved[1].Value);
            Assert.InRange(DateTime.Now - DateTime.Parse(saved[2].Value), TimeSpan.Zero, TimeSpan.FromMinutes(1));
            // Two failed items each cost ItemScore from 100, and the summary counts 3 checked
            // items with 2 needing improvement.
            Assert.Equal((100 - 2 * DetectionY.ItemScore).ToString(), saved[3].Value);
            Assert.Equal("共3项检测，2项需要改进", saved[4].Value);
        }

        [Fact]
        public void StoppedCheckSavesStateTwo()
        {
            List<IniKey> saved = Check(Demo, true, out DetectionY form);
            Assert.Empty(form.items);
            Assert.Equal("2", saved[1].Value);
        }

        [Fact]
        public void UnreachableHomePageFailsEveryItem()
        {
            List<IniKey> saved = Check("www.no-such-site.example", false, out DetectionY form);
            Assert.Equal(new[] { "http://www.no-such-site.example/" }, form.items.Single().ErrorList);
            // All three items are charged against the score, though only one item is listed,
            // carrying the home page address as its error.
            Assert.Equal((100 - 3 * DetectionY.ItemScore).ToString(), saved[3].Value);
        }

        /// <summary>
        /// Item 11 shows the title length as 长度N, item 17 numbers dead links as 死链N, and item 1
        /// splits its Result on '|' into separate lines.
        /// </summary>
        [Theory]
        [InlineData(11, "", "一二三", "长度3： 一二三\n")]
        [InlineData(17, "", "http://a.example/x.html", "死链1： http://a.example/x.html\n")]
        [InlineData(1, "首页无法打开|请检查", null, "首页无法打开\n请检查")]
        public void CheckInfoShowsItemText(int id, string result, string error, string shown)
        {
            var item = new SearchList { ID = id, Result = result };
            if (error != null)
            {
                item.ErrorList.Add(error);
            }
            using (var info = new CheckInfo(item))
            {
                info.Show();
                Assert.Equal(shown, info.Controls.Find("txtmsg", true)[0].Text.Replace("\r\n", "\n"));
            }
        }
    }
}
