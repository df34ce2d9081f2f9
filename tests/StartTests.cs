/*
 * Drives sign-in and FrmMain's home panel through the demo account. On success, WebLogin.SignIn
 * returns null and fills the shared UserConfigCache.config; on refusal it returns a message and
 * leaves the config object as it was. ShowMain optionally writes Set/<url>.ini with state, time
 * and score, signs in, uploads one keyword, then shows FrmMain, whose Load picks the home panel's
 * texts and pictures from that file. Private controls are read by reflection, and the state values
 * tried are none, 0, 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Company.cube.Library;
using RankSystem;
using Xunit;

namespace Tests
{
    public class StartTests : IDisposable
    {
        const string Url = "www.demo-site.example";
        // where FrmMain reads it: ApplicationBase + "Set\\" (no '/' after the base under xunit)
        readonly string iniPath = Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set").FullName + "/" + Url + ".ini";

        public StartTests()
        {
            TestConfig.Use();
        }

        public void Dispose()
        {
            // Removing the INI after each test keeps a later ShowMain(null, …) from picking up an
            // earlier test's check.
            File.Delete(iniPath);
        }

        [Fact]
        public void SignInWithTheDemoPairSetsTheAccount()
        {
            // A fresh config makes sure the CID, name and serial checked below come from this
            // sign-in alone.
            UserConfigCache.config = new UserConfig();
            Assert.Null(new WebLogin().SignIn(Url, "DEMO2046SN"));
            Assert.Equal("2046", UserConfigCache.config.CID);
            Assert.Equal("示范水箱设备有限公司", UserConfigCache.config.CNAME);
            Assert.Equal("DEMO2046SN", UserConfigCache.config.SerialNo);
        }

        [Theory]
        [InlineData("", "DEMO2046SN", "请输入网站域名和序列号！")]
        [InlineData(Url, "WRONG", "网站域名或序列号错误！")]
        public void SignInRefusesAnEmptyFieldOrAWrongSerial(string url, string serial, string message)
        {
            // The reference is kept so a refused sign-in can be shown not to swap in another
            // config object.
            UserConfig before = UserConfigCache.config = new UserConfig();
            Assert.Equal(message, new WebLogin().SignIn(url, serial));
            Assert.Same(before, UserConfigCache.config);
        }

        /// <summary>Signs in as the demo account, then shows FrmMain (its Load reads Set/URL.ini).</summary>
        FrmMain ShowMain(string state, int hoursAgo, string score)
        {
            if (state != null)
            {
                // The time is set hoursAgo before now, so 3 gives the "3小时前" wording; result=ok
                // fills the fifth key.
                File.WriteAllText(iniPath, string.Format("[{0}]\nstate={1}\ntime={2}\nscore={3}\nresult=ok\n", Url, state, DateTime.Now.AddHours(-hoursAgo), score));
            }
            Assert.Null(new WebLogin().SignIn(Url, "DEMO2046SN"));
            // a stored keyword list: FrmMain's background KeywordClass.StartGetKeys takes it and builds none
            DataTable keys = new DataTable("keys");
            keys.Columns.Add("keyname");
            keys.Columns.Add("keytype");
            keys.Rows.Add("不锈钢水箱", "1");
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, keys);
                ServiceEntry.Uploadkeyword(UserConfigCache.config, ms.ToArray());
            }
            FrmMain main = new FrmMain();
            main.Show();
            return main;
        }

        static T Get<T>(FrmMain main, string name)
        {
            // Controls are private instance fields of FrmMain found by name; a renamed field makes
            // GetField return null and the test throw.
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("0")]
        public void HomePanelSaysNotCheckedWithoutAFinishedCheck(string state)
        {
            // Both a missing INI file and state 0 must show the not-checked title with the stop
            // picture and the start-check picture.
            using (FrmMain main = ShowMain(state, 0, ""))
            {
                Assert.Equal("您好！示范水箱设备有限公司", Get<LinkLabel>(main, "lklalComapany").Text);
                Assert.Equal("网站尚未检测哦！", Get<Label>(main, "lblBigTitle").Text);
                Assert.True(Get<PictureBox>(main, "pbuserstop").Visible);
                Assert.False(Get<PictureBox>(main, "pbshi").Visible);
                Assert.True(Get<PictureBox>(main, "pbStartCheck").Visible);
            }
        }

        [Fact]
        public void HomePanelShowsAFinishedCheckScoring72()
        {
            // Score 72 gives the pass-only title with an orange pbshi, while score 5 gives the
            // failing title; both keep the check-info picture visible.
            using (FrmMain main = ShowMain("1", 3, "72"))
            {
                Assert.Equal("网站质量仅及格，请及时改进！", Get<Label>(main, "lblBigTitle").Text);
                Assert.Equal("上次检测是3小时前，建议您参考检测结果完善改进。", Get<Label>(main, "lblSmallTitle").Text);
                Assert.Equal(Color.FromArgb(255, 168, 49), Get<PictureBox>(main, "pbshi").BackColor);
                Assert.True(Get<PictureBox>(main, "pbshi").Visible);
                Assert.False(Get<PictureBox>(main, "pbbai").Visible);
                Assert.False(Get<PictureBox>(main, "pbuserstop").Visible);
                Assert.True(Get<PictureBox>(main, "pbcheckinfo").Visible);
                Assert.False(Get<PictureBox>(main, "pbStartCheck").Visible);
            }
            using (FrmMain main = ShowMain("1", 3, "5"))
            {
                Assert.Equal("网站质量不及格，请立即改进！", Get<Label>(main, "lblBigTitle").Text);
                Assert.True(Get<PictureBox>(main, "pbcheckinfo").Visible);
            }
        }

        [Fact]
        public void HomeTabShownAgainKeepsOneWheelHandler()
        {
            using (FrmMain main = ShowMain(null, 0, ""))
            {
                TabControl tabs = Get<TabControl>(main, "skinTabControl1");
                for (int i = 0; i < 2; i++)
                {
                    // Selecting -1 then 0, twice over, shows the home tab again each time.
                    // Afterwards the panel must still hold exactly one MouseWheel handler, so
                    // re-showing must not add another.
                    tabs.SelectedIndex = -1;
                    tabs.SelectedIndex = 0;
                }
                // Component.Events is non-public and Control's MouseWheelEvent key is a private
                // static field, so both are reached by reflection.
                EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<Panel>(main, "panparent"));
                Assert.Single(events[typeof(Control).GetField("MouseWheelEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)].GetInvocationList());
                Assert.Equal("网站尚未检测哦！", Get<Label>(main, "lblBigTitle").Text);
            }
        }

        [Fact]
        public void HomePanelShowsACancelledCheck()
        {
            // State 2 shows the cancelled-check texts, with the stop picture visible and no score
            // picture.
            using (FrmMain main = ShowMain("2", 0, ""))
            {
                Assert.Equal("检测中途取消，无法给出分数哦！", Get<Label>(main, "lblBigTitle").Text);
                Assert.Equal("建议您重新检测，完整的检测可以帮你了解网站质量得分。", Get<Label>(main, "lblSmallTitle").Text);
                Assert.True(Get<PictureBox>(main, "pbuserstop").Visible);
                Assert.False(Get<PictureBox>(main, "pbshi").Visible);
            }
        }
    }
}
