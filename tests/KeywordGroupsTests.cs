/*
 * Drives the keyword groups tab, FrmWebsite, inside a host form in the way the main window shows
 * it, for demo account 2046 in the shared store. The constructor deletes the account's rows from
 * four tables and the site's local keyword ini file, then opens the tab, so each test starts with
 * no groups. F reads private controls by reflection. Click, Cell, Add and Enter imitate user
 * input, while Answer accepts each message box and returns its caption and text. Assertions check
 * both the grids and the rows written to the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CCWin.SkinControl;
using Company.cube.Library;
using RankSystem;
using RankSystem.WebRanking;
using RankSystem.WMService;
using Xunit;

namespace Tests
{
    /// <summary>词组管理 (FrmWebsite) as FrmMain shows it, on the stand-ins' store (demo account 2046).</summary>
    public class KeywordGroupsTests : IDisposable
    {
        /// <summary>
        /// These flags find the form's fields and members whether they are private or public.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        static readonly UserService Store = new UserService();
        readonly Form host = new Form { ClientSize = new System.Drawing.Size(1030, 685) };
        /// <summary>
        /// The panel holds the opened tab, 110 pixels below the host's top edge, at the host's full
        /// width.
        /// </summary>
        readonly Panel panparent = new Panel { Location = new System.Drawing.Point(0, 110), Size = new System.Drawing.Size(1030, 575) };
        FrmWebsite form;

        public KeywordGroupsTests()
        {
            TestConfig.Use();
            UserConfigCache.config = new UserConfig { CID = "2046", URL = "www.demo-site.example", CNAME = "示范水箱设备有限公司", SerialNo = "DEMO2046SN" };
            foreach (string table in new[] { "SeoGroup", "SeoGroupDetail", "SeoRule", "SeoKeyWordsCount" })
            {
                // Only account 2046's rows are deleted, so each test starts without groups,
                // keywords, rules or counts.
                Store.ExecuteSql("delete from " + table + " where Cid = 2046", "");
            }
            // This file is deleted so that settings saved by an earlier test do not carry over.
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "Set/www.demo-site.example_keyword.ini");
            host.Controls.Add(panparent);
            // Showing the host gives the controls window handles, which Enter needs for the edit
            // box's Handle.
            host.Show();
            Open();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>Opens the tab as FrmMain does, a new one each time.</summary>
        void Open()
        {
            // Disposing the old tab removes it from the panel, so after ShowSubForm the new tab is
            // at Controls[0].
            form?.Dispose();
            UnitUtility.ShowSubForm("RankSystem.FrmWebsite", panparent);
            form = (FrmWebsite)panparent.Controls[0];
        }

        T F<T>(string name)
        {
            // A misspelt name makes GetField return null, and the call then fails.
            return (T)typeof(FrmWebsite).GetField(name, Any).GetValue(form);
        }

        /// <summary>Runs the action, answering each message box with its accept button (OK); returns "caption:text" of each.</summary>
        static List<string> Answer(Action action)
        {
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // A visible box is answered once and then closes, so a later tick finds the
                    // next box, such as a result shown after a confirmation.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box != null)
                    {
                        shown.Add(box.Text + ":" + box.GetType().GetProperty("UIAMessage", Any).GetValue(box));
                        ((IButtonControl)box.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                // action runs synchronously; any box it opens is modal, and the timer answers it
                // from inside that box's message loop.
                action();
            }
            return shown;
        }

        List<string> Click(string button)
        {
            return Answer(() => F<Button>(button).PerformClick());
        }

        List<string> Cell(string grid, int column, int row)
        {
            // OnCellClick is protected, so it is invoked directly with the column and row, as a
            // click on that cell would; column 2 starts an edit and column 3 deletes.
            return Answer(() => typeof(DataGridView).GetMethod("OnCellClick", Any).Invoke(F<DataGridView>(grid), new object[] { new DataGridViewCellEventArgs(column, row) }));
        }

        List<string> Add(string text, string box, string button)
        {
            F<SkinTextBox>(box).Text = text;
            return Click(button);
        }

        string[] Names(string grid)
        {
            // Column 1 holds the shown name; group grids add the keyword count in brackets, as in
            // 华东(2).
            return F<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
        }

        [Fact]
        public void GroupKeywordsAreAddedRenamedAndDeleted()
        {
            // Keyword adds that follow succeed without a selection click, so a newly created group
            // is taken as the current one.
            Assert.Equal(new[] { "消息提示:添加分组成功！" }, Add("华东", "stbCreate", "sbCreate"));
            Add("苏州", "stbAdd", "sbAdd");
            Assert.Equal(new[] { "消息提示:添加关键词成功！" }, Add("无锡", "stbAdd", "sbAdd"));
            Assert.Equal(new[] { "华东(2)" }, Names("sdvQCreate"));
            Assert.Equal(new[] { "苏州", "无锡" }, Names("sdvQcCreate"));

            var words = F<DataGridView>("sdvQcCreate");
            // Clicking column 2 of row 1 edits the second keyword; EndEdit then saves the new text
            // to the store.
            Cell("sdvQcCreate", 2, 1);
            words.EditingControl.Text = "常州";
            words.EndEdit();
            // Ordering by ID shows that the rename updated the row in place rather than adding a
            // new one.
            Assert.Equal(new[] { "苏州", "常州" }, Store.GetTable("select ContentTitle from SeoGroupDetail where Cid = 2046 order by ID", "").Rows.Cast<DataRow>().Select(r => r[0]));

            // Column 3 asks for confirmation, then deletes; the group's count drops from 2 to 1.
            Assert.Equal(new[] { "消息提示:确定删除关键词？", "消息提示:删除成功！" }, Cell("sdvQcCreate", 3, 0));
            Assert.Equal(new[] { "华东(1)" }, Names("sdvQCreate"));
            Assert.Equal(new[] { "常州" }, Names("sdvQcCreate"));
        }

        /// <summary>Types the text in the grid's edit box and presses Enter there, as the message loop hands the key on.</summary>
        List<string> Enter(string grid, string text)
        {
            Control box = F<DataGridView>(grid).EditingControl;
            box.Text = text;
            // 0x100 is WM_KEYDOWN; PreProcessMessage passes it on as the message loop would, so
            // Enter ends the edit.
            Message key = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
            return Answer(() => box.PreProcessMessage(ref key));
        }

        [Fact]
        public void AnEmptyRenameEndedWithEnterShowsTheStoredNamesAgain()
        {
            Add("华东", "stbCreate", "sbCreate");
            Add("华南", "stbCreate", "sbCreate");
            Cell("sdvQCreate", 2, 0);
            // An empty name is refused, and the grid shows the stored names with their counts
            // again rather than the empty cell.
            Assert.Equal(new[] { "消息提示:不能为空！" }, Enter("sdvQCreate", ""));
            Assert.Equal(new[] { "华东(0)", "华南(0)" }, Names("sdvQCreate"));
            Cell("sdvQCreate", 2, 0);
            Enter("sdvQCreate", "华北");
            // A second rename of row 0 stores 华北 over 华东.
            Assert.Equal(new[] { "华北", "华南" }, Store.GetTable("select GroupTitle from SeoGroup where Cid = 2046 order by ID", "").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void NamesWithBracketsKeepThemWhenEditedAndCountedInEachTab()
        {
            // Each row lists one tab's tab button, group box and add button, grid, keyword box and
            // add button; all three tabs run the same steps.
            foreach (string[] tab in new[]
            {
                new[] { "sbQzc", "stbCreate", "sbCreate", "sdvQCreate", "stbAdd", "sbAdd" },
                new[] { "sbCpc", "stbCPGroup", "sbCPCreate", "sdvCP", "stbCPKeyword", "sbCPccCreate" },
                new[] { "sbHzc", "stbHZCreate", "sbHZCreate", "sdvHZ", "stbHZcCreate", "sbHZcCreate" },
            })
            {
                Click(tab[0]);
                Add("华东(沪)", tab[1], tab[2]);
                Cell(tab[3], 2, 0);
                // The edit box shows the stored name with its own brackets but without the count
                // suffix.
                Assert.Equal("华东(沪)", F<DataGridView>(tab[3]).EditingControl.Text);
                Enter(tab[3], "华东(苏)");
                // After the rename, the count is appended to the bracketed name: 华东(苏) plus (0).
                Assert.Equal(new[] { "华东(苏)(0)" }, Names(tab[3]));
                Add("苏州", tab[4], tab[5]);
                // Adding a keyword raises the same group's count to 1.
                Assert.Equal(new[] { "华东(苏)(1)" }, Names(tab[3]));
            }
            // The store keeps the names without count suffixes, one group per tab.
            Assert.Equal(new[] { "华东(苏)", "华东(苏)", "华东(苏)" }, Store.GetTable("select GroupTitle from SeoGroup where Cid = 2046 order by ID", "").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        /// <summary>Area group 华东 with the given cities, then product group 水箱 with 不锈钢水箱.</summary>
        void AddGroups(params string[] cities)
        {
            Add("华东", "stbCreate", "sbCreate");
            foreach (string city in cities)
            {
                Add(city, "stbAdd", "sbAdd");
            }
            Click("sbCpc");
            Add("水箱", "stbCPGroup", "sbCPCreate");
            Add("不锈钢水箱", "stbCPKeyword", "sbCPccCreate");
        }

        [Fact]
        public void GroupsThatHoldKeywordsAreDeletedWithTheirKeywordsInEachTab()
        {
            AddGroups("苏州");
            Click("sbHzc");
            Add("尾词", "stbHZCreate", "sbHZCreate");
            Add("价格", "stbHZcCreate", "sbHZcCreate");
            foreach (string grid in new[] { "sdvQCreate", "sdvCP", "sdvHZ" })
            {
                // Row 0 is each tab's only group; because it holds a keyword, deleting it asks
                // twice before removing the group and its keywords.
                Assert.Equal(new[] { "消息提示:确定删除分组？", "消息提示:分组中存在关键词，是否删除?", "消息提示:删除成功！" }, Cell(grid, 3, 0));
                Assert.Empty(Names(grid));
            }
            // No rows remain for the account in either table, so the keywords went with their
            // groups.
            Assert.Equal(0, Store.GetTable("select * from SeoGroup where Cid = 2046", "").Rows.Count);
            Assert.Equal(0, Store.GetTable("select * from SeoGroupDetail where Cid = 2046", "").Rows.Count);
        }

        [Fact]
        public void AddHandlersRefuseEmptyAndForbiddenText()
        {
            // With no group yet, adding a keyword is refused before its text is checked.
            Assert.Equal(new[] { "消息提示:请选择组别！" }, Add("苏州", "stbAdd", "sbAdd"));
            Assert.Equal(new[] { "消息提示:请输入组名！" }, Add("", "stbCreate", "sbCreate"));
            // Text of only spaces gets a different message from empty text.
            Assert.Equal(new[] { "消息提示:组名不能为空！" }, Add("  ", "stbCreate", "sbCreate"));
            Add("华东", "stbCreate", "sbCreate");
            Assert.Equal(new[] { "消息提示:该组名已经存在！" }, Add("华东", "stbCreate", "sbCreate"));
            Assert.Equal(new[] { "消息提示:请输入关键词！" }, Add("", "stbAdd", "sbAdd"));
            Assert.Equal(new[] { "消息提示:关键词不能为空！" }, Add("  ", "stbAdd", "sbAdd"));
            // Characters such as '/', '<', '>' and '+' are refused in every tab, and none of these
            // attempts writes a keyword row.
            Assert.Equal(new[] { "消息提示:请删除特殊字符！" }, Add("苏州/无锡", "stbAdd", "sbAdd"));

            Click("sbCpc");
            Add("水箱", "stbCPGroup", "sbCPCreate");
            Assert.Equal(new[] { "消息提示:请删除特殊字符！" }, Add("<水箱>", "stbCPKeyword", "sbCPccCreate"));
            Click("sbHzc");
            Add("尾词", "stbHZCreate", "sbHZCreate");
            Assert.Equal(new[] { "消息提示:请删除特殊字符！" }, Add("价格+厂家", "stbHZcCreate", "sbHZcCreate"));
            Assert.Equal(0, Store.GetTable("select * from SeoGroupDetail where Cid = 2046", "").Rows.Count);
        }

        [Fact]
        public void SavedRulesLoadBack()
        {
            // sbGzpz shows the rule panel and hides the group panel.
            Click("sbGzpz");
            Assert.True(F<Panel>("spGZ").Visible);
            Assert.False(F<Panel>("spQzc").Visible);
            F<SkinTextBox>("stbKeyWordGZ").Text = "[地区-华东]+[产品-水箱]\r\n\r\n不锈钢水箱 维修\r\n";
            Assert.Equal(new[] { "消息提示:保存成功！" }, Click("sbSave"));
            Open();
            // Saving drops the empty line and ends each rule with CRLF; a newly opened tab loads
            // the rules back in that form.
            Assert.Equal("[地区-华东]+[产品-水箱]\r\n不锈钢水箱 维修\r\n", F<SkinTextBox>("stbKeyWordGZ").Text);
        }

        /// <summary>Clicks 刷新关键词, waits for its count and the list it then downloads; returns the uploaded key names.</summary>
        string[] Refresh()
        {
            // The old table reference is kept so the loop can tell when the download has replaced
            // it.
            DataTable before = KeywordClass.KeyWordTable;
            Click("sbRefsu");
            var watch = Stopwatch.StartNew();
            // Polls for up to 60 seconds while pumping messages, so background updates reach the
            // label; it stops once the count ends with 个 and the table has changed.
            while ((!F<Label>("slCount").Text.EndsWith("个") || KeywordClass.KeyWordTable == before) && watch.Elapsed.TotalSeconds < 60)
            {
                Application.DoEvents();
            }
            // The uploaded list is read back from the ranking service with the demo credentials.
            var service = new RankingService { CredentialSoapHeaderValue = new CredentialSoapHeader { UserID = "2046", Password = Security.EnCrypto("DEMO2046SN") } };
            DataTable uploaded = (DataTable)new BinaryFormatter().Deserialize(new MemoryStream(service.GetKeyInfo("2046")));
            // The label shows the uploaded row count followed by 个, and the downloaded table has
            // the same number of rows.
            Assert.Equal(uploaded.Rows.Count + "个", F<Label>("slCount").Text);
            Assert.Equal(uploaded.Rows.Count, KeywordClass.KeyWordTable.Rows.Count);
            return uploaded.Rows.Cast<DataRow>().Select(r => (string)r["keyname"]).OrderBy(k => k).ToArray();
        }

        [Fact]
        public void RefreshUploadsTheRulesWordsOverTheDefaultKeywordsOnly()
        {
            AddGroups("南京", "无锡", "Xi'an");
            Click("sbGzpz");
            F<SkinTextBox>("stbKeyWordGZ").Text = "[地区-华东][产品-水箱]";
            Click("sbSave");
            // Default keywords, with spaces removed and duplicates dropped; none contains 南京, so
            // the city words in later results come from the rule.
            string[] defaults = form.GetMoKeyWordsAll().Rows.Cast<DataRow>().Select(r => ((string)r["keyname"]).Replace(" ", "")).Distinct().OrderBy(k => k).ToArray();
            Assert.NotEmpty(defaults);
            Assert.DoesNotContain(defaults, k => k.Contains("南京"));
            // With chk_zdy checked, the refresh adds the rule's expansion to the defaults: three
            // cities times one product gives three words, and the apostrophe in Xi'an survives.
            F<CheckBox>("chk_zdy").Checked = true;
            Assert.Equal(defaults.Union(new[] { "无锡不锈钢水箱", "南京不锈钢水箱", "Xi'an不锈钢水箱" }).OrderBy(k => k), Refresh());

            Click("sbQzc");
            // Deleting row 0 of the area keywords removes 南京, so its word is missing from the next
            // refresh.
            Cell("sdvQcCreate", 3, 0);
            Assert.Equal(defaults.Union(new[] { "无锡不锈钢水箱", "Xi'an不锈钢水箱" }).OrderBy(k => k), Refresh());

            // Once chk_zdy is unchecked, only the defaults are uploaded, and the unchecked state
            // carries into a newly opened tab.
            F<CheckBox>("chk_zdy").Checked = false;
            Assert.Equal(defaults, Refresh());
            Open();
            Assert.False(F<CheckBox>("chk_zdy").Checked);
        }
    }
}
