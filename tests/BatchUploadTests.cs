using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Company.cube.Library;
using RankSystem;
using RankSystem.WMService;
using Xunit;

namespace Tests
{
    /// <summary>Batch upload on the demo account through the stand-ins' store (new for each test).</summary>
    public class BatchUploadTests : IDisposable
    {
        static readonly UserService Store = new UserService();
        /// <summary>
        /// The Guid keeps each test's PNG files apart. Dispose removes the folder recursively.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "batchupload-" + Guid.NewGuid().ToString("N"));
        readonly FrmBatchUpload form = new FrmBatchUpload();

        public BatchUploadTests()
        {
            // This must come before the delete, because the next line reads the "StandInDatabase"
            // setting, and Path.Combine throws on a null path.
            TestConfig.Use();
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["StandInDatabase"]));
            // SerialNo is what the services' header check compares against. Tests set it to
            // "WRONG" to make that check fail.
            UserConfigCache.config = new UserConfig { CID = "2046", URL = "www.demo-site.example", CNAME = "示范水箱设备有限公司", SerialNo = "DEMO2046SN" };
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A renamed private field gives a null FieldInfo here, so the tests fail with
        /// NullReferenceException.
        /// </summary>
        FieldInfo Field(string name) => typeof(FrmBatchUpload).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        ComboBox Combo(string name) => (ComboBox)Field(name).GetValue(form);
        ListView List => (ListView)Field("listView1").GetValue(form);

        /// <summary>
        /// Combo items are KeyValuePair&lt;string, object&gt; and are shown as "Key Value", for
        /// example "1|0 不锈钢水箱".
        /// </summary>
        static string[] Items(ComboBox c) => c.Items.Cast<KeyValuePair<string, object>>().Select(p => p.Key + " " + p.Value).ToArray();

        /// <summary>
        /// The row's values are joined by spaces, for example "不锈钢圆形水箱 1 3 1 2046".
        /// </summary>
        static string[] Rows(DataTable dt) => dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();

        /// <summary>Shows the form, waits for its category lists and picks 不锈钢水箱.</summary>
        void Open()
        {
            form.Show();
            // The loop runs at most 600 rounds of 50 ms, about 30 s. DoEvents pumps messages so
            // that the form's loading can fill the first list. On timeout the loop just stops, and
            // the next line then fails.
            for (int i = 0; i < 600 && Combo("fenlei1").DataSource == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Index 1 is 不锈钢水箱, as the first test's expected list shows.
            Combo("fenlei1").SelectedIndex = 1;
        }

        /// <summary>Lists PNG files as btn_xzwj_Click does, then presses 上传 (btn_sc_Click).</summary>
        void Upload(params string[] titles)
        {
            foreach (string t in titles)
            {
                using (Bitmap b = new Bitmap(8, 6))
                {
                    // Each title becomes an 8×6 PNG in the test folder.
                    b.Save(Path.Combine(dir, t + ".png"), ImageFormat.Png);
                }
                // The text has two spaces after "--", the same form that the failed-item assertion
                // expects. The Tag carries the full path to upload.
                List.Items.Add(t + ".png --  未上传").Tag = Path.Combine(dir, t + ".png");
            }
            // The handler runs directly with a null sender.
            typeof(FrmBatchUpload).GetMethod("btn_sc_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void CategoryListsHoldTheProductTypesWithSecondLevelUnderTheirParent()
        {
            Open();
            Assert.Equal(new[] { "0 一级分类", "1|0 不锈钢水箱", "2|0 水箱配件" }, Items(Combo("fenlei1")));
            Assert.Equal(new[] { "1|3 方形水箱" }, Items(Combo("fenlei2")));
            Combo("fenlei1").SelectedIndex = 2;
            // Picking 水箱配件 leaves only the "二级分类" placeholder in the second list.
            Assert.Equal(new[] { "2|0 二级分类" }, Items(Combo("fenlei2")));
        }

        [Fact]
        public void TwoImagesBecomeTwoProductsAndLeaveTheList()
        {
            Open();
            Upload("不锈钢圆形水箱", "方形水箱盖");
            Assert.Empty(List.Items);
            // The comparison p.Contents = p.ID || '.html' yields 1 when the contents name is the
            // product's ID plus ".html". The condition ID > 2 skips the two products already in
            // the store, and the join ties each product to its uploaded image row.
            DataTable dt = Store.GetTable("select p.ProductName, p.TypeID1, p.TypeID2, p.Contents = p.ID || '.html', i.CID from Products p join Images i on i.FileName = p.Path where p.ID > 2 order by p.ID", null);
            Assert.Equal(new[] { "不锈钢圆形水箱 1 3 1 2046", "方形水箱盖 1 3 1 2046" }, Rows(dt));
        }

        [Fact]
        public void AnImageTheServiceRefusesStaysListedAsFailed()
        {
            Open();
            // With a wrong serial the encrypted password fails the header check, so the image
            // upload is refused.
            UserConfigCache.config.SerialNo = "WRONG";
            Upload("水箱液位计");
            Assert.Equal("水箱液位计.png --  上传失败", Assert.Single(List.Items.Cast<ListViewItem>()).Text);
            // The store still holds only its two original products.
            Assert.Equal(2, Store.GetSHSLInt("select count(*) from Products", null));
        }

        [Fact]
        public void UploadsOfOneDayAddUpInOneHistoryRowThatTheHistoryLists()
        {
            Open();
            Upload("不锈钢圆形水箱", "方形水箱盖");
            UserConfigCache.config.SerialNo = "WRONG";
            Upload("水箱液位计");
            // The label counts only the last batch, while the history row below adds up both
            // batches of the day: 2+1 files, 2 succeeded, 1 failed.
            Assert.Equal("共上传1个文件，成功0个，失败1个。", ((Label)Field("lblMessage").GetValue(form)).Text);
            // This is today's date in the current culture's short form, which must equal what the
            // upload wrote.
            string today = DateTime.Now.ToShortDateString();
            Assert.Equal(new[] { today + " 3 2 1 www.demo-site.example" }, Rows(Store.GetTable("select uploaddate, uploadsum, uploadsuss, uploadfail, userurl from uploadhistory", null)));
            using (FrmUploadHis his = new FrmUploadHis())
            {
                his.Show();
                Assert.Equal(new[] { today + " 3 2 1" }, Rows((DataTable)((DataGridView)his.Controls[0]).DataSource));
            }
        }

        [Fact]
        public void HistoryListsTheSitesDaysNewestFirst()
        {
            // Three rows over two sites. Only the demo site's two days may be listed, with
            // 2024/5/3 before 2024/5/1.
            Store.ExecuteSql("insert into uploadhistory (uploaddate, uploadsum, uploadsuss, uploadfail, userurl) values ('2024/5/1', 3, 2, 1, 'www.demo-site.example'), ('2024/5/2', 9, 9, 0, 'www.tank-a.example'), ('2024/5/3', 5, 5, 0, 'www.demo-site.example')", null);
            using (FrmUploadHis his = new FrmUploadHis())
            {
                his.Show();
                Assert.Equal(new[] { "2024/5/3 5 5 0", "2024/5/1 3 2 1" }, Rows((DataTable)((DataGridView)his.Controls[0]).DataSource));
            }
        }
    }
}
