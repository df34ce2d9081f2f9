/*
 * Checks the configured site's home page on a background thread and scores it. The page is fetched
 * once; if it opens, title/meta lengths and dead links are checked too, and each result goes into
 * items and, through OnUi, into the grid. Each failing check costs ItemScore points, and the
 * state, time, score and summary are saved to the site's ini section; a stop request saves state 2
 * instead. FrmMain.IsCheck stays false until a result is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Company.cube.Library;

namespace RankSystem
{
    /// <summary>
    /// 站点检测：检测网站首页，计分，结果存入 Set\&lt;URL&gt;.ini（FrmMain、CheckHistory 读取）
    /// </summary>
    public class DetectionY : Form
    {
        /// <summary>每个未通过的检测项扣的分数</summary>
        internal const int ItemScore = 10;
        const int CheckCount = 3, TitleMax = 30, KeywordsMax = 100, DescriptionMax = 200;
        readonly IniFile inicheck = new IniFile(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set\\" + string.Format("{0}.ini", UserConfigCache.config.URL));
        internal readonly List<SearchList> items = new List<SearchList>();
        /// <summary>
        /// Set on the UI thread and read on the worker thread; volatile keeps the worker from
        /// missing the change.
        /// </summary>
        volatile bool stop;
        private Panel panTop;
        private Label lblTitle;
        private Button btnStop;
        private DataGridView dgvItems;

        public DetectionY()
        {
            InitializeComponent();
        }

        private void DetectionY_Load(object sender, EventArgs e)
        {
            new Thread(StartCheck) { IsBackground = true }.Start();
        }

        internal void btnStop_Click(object sender, EventArgs e)
        {
            stop = true;
            btnStop.Enabled = false;
        }

        private void dgvItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                // The row index matches the items index because each item is added to items before
                // its row is added to the grid.
                new CheckInfo(items[e.RowIndex]).ShowDialog();
            }
        }

        /// <summary>
        /// 依次检测：首页能否打开(1)、标题关键词描述长度(11)、首页死链(17)；中途停止时保存状态 2
        /// </summary>
        internal void StartCheck()
        {
            string url = "http://" + UserConfigCache.config.URL + "/";
            FrmMain.IsCheck = false;
            OnUi(() => lblTitle.Text = "正在检测 " + url);
            string page = GatherClass.GetHttpPage(url, Encoding.GetEncoding("gb2312"));
            bool open = page != "$GetFalse$" && page != "$UrlIsFalse$";
            var checks = new List<Func<SearchList>>();
            checks.Add(() => new SearchList { ID = 1, Name = "首页访问", Result = open ? "首页可以正常打开" : "首页无法打开|请检查网站空间和域名解析", ErrorList = open ? new List<string>() : new List<string> { url } });
            if (open)
            {
                checks.Add(() => CheckLength(page));
                checks.Add(() => CheckLinks(url, page));
            }
            foreach (Func<SearchList> check in checks)
            {
                SearchList item = check();
                // A stop is noticed only after the current check returns; that check's result is
                // dropped and no score is saved.
                if (stop)
                {
                    Save("2", 0, "检测中途取消");
                    OnUi(() => lblTitle.Text = "检测已停止");
                    return;
                }
                items.Add(item);
                OnUi(() => dgvItems.Rows.Add(item.Name, item.Result.Replace("|", "，")));
            }
            // Checks that never ran count as faults. If the home page fails to open, only one item
            // exists and it has an error, so faults = 3 and the score is 100 − 10 × 3 = 70; one
            // failing check out of three gives 90.
            int faults = CheckCount - items.Count(i => i.ErrorList.Count == 0);
            int score = 100 - ItemScore * faults;
            string summary = string.Format("共{0}项检测，{1}项需要改进", CheckCount, faults);
            Save("1", score, summary);
            OnUi(() =>
            {
                lblTitle.Text = string.Format("检测完成，得分{0}分。{1}", score, summary);
                btnStop.Hide();
            });
        }

        SearchList CheckLength(string page)
        {
            var item = new SearchList { ID = 11, Name = "标题、关键词、描述长度" };
            string title = GatherClass.GetBody(page, "<title>", "</title>", false, false);
            // A title result starting with $ counts as no title, as in the meta lookups, so a
            // missing tag passes.
            string[] texts = { title.StartsWith("$") ? "" : title, Meta(page, "keywords"), Meta(page, "description") };
            int[] limits = { TitleMax, KeywordsMax, DescriptionMax };
            for (int i = 0; i < texts.Length; i++)
            {
                if (texts[i].Length > limits[i])
                {
                    item.ErrorList.Add(texts[i]);
                }
            }
            item.Result = item.ErrorList.Count == 0 ? "标题、关键词、描述长度合适" : string.Format("标题不宜超过{0}个字，关键词不宜超过{1}个字，描述不宜超过{2}个字", TitleMax, KeywordsMax, DescriptionMax);
            return item;
        }

        static string Meta(string page, string name)
        {
            foreach (string tag in GatherClass.GetArray(page, "<meta", ">", true, true))
            {
                // Uses the first meta tag whose name matches without regard to case; only the
                // double-quoted form name="…" is recognised.
                if (tag.IndexOf("name=\"" + name + "\"", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string content = GatherClass.GetBody(tag, "content=\"", "\"", false, false);
                    return content.StartsWith("$") ? "" : content;
                }
            }
            return "";
        }

        SearchList CheckLinks(string url, string page)
        {
            var item = new SearchList { ID = 17, Name = "首页死链" };
            var links = new List<string>();
            foreach (string href in GatherClass.GetArray(page, "href=\"", "\"", false, false))
            {
                // Skips no-match markers, in-page anchors and non-HTTP schemes such as mailto: or
                // javascript:.
                if (href.StartsWith("$") || href.StartsWith("#") || (href.Contains(":") && !href.StartsWith("http")))
                {
                    continue;
                }
                try
                {
                    links.Add(href.StartsWith("https://") ? href : GatherClass.DefiniteUrl(href, url));
                }
                catch (ArgumentOutOfRangeException)
                {
                }
            }
            // Distinct requests each link only once; a stop request breaks out early, and
            // StartCheck then discards this partial result.
            foreach (string link in links.Distinct())
            {
                if (stop)
                {
                    break;
                }
                if (!GatherClass.RemoteFileExists(link))
                {
                    item.ErrorList.Add(link);
                }
            }
            item.Result = item.ErrorList.Count == 0 ? "首页没有死链" : string.Format("首页有{0}个死链，请修改或删除这些链接", item.ErrorList.Count);
            return item;
        }

        /// <summary>
        /// 按 FrmMain_Load 读取的顺序保存：状态、时间、分数、结果
        /// </summary>
        void Save(string state, int score, string summary)
        {
            // Each key is written separately to the section named by the site URL; IsCheck turns
            // true only after all four keys are written.
            string section = UserConfigCache.config.URL;
            inicheck.IniWriteValue(section, "state", state);
            inicheck.IniWriteValue(section, "time", DateTime.Now.ToString());
            inicheck.IniWriteValue(section, "score", score.ToString());
            inicheck.IniWriteValue(section, "result", summary);
            FrmMain.IsCheck = true;
        }

        void OnUi(Action action)
        {
            // Invoke blocks the worker until the UI thread has run the action, so grid rows and
            // labels update in check order.
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void InitializeComponent()
        {
            this.panTop = new Panel();
            this.lblTitle = new Label();
            this.btnStop = new Button();
            this.dgvItems = new DataGridView();
            this.panTop.BackColor = System.Drawing.Color.White;
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Size = new System.Drawing.Size(800, 60);
            this.panTop.Controls.Add(this.lblTitle);
            this.panTop.Controls.Add(this.btnStop);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblTitle.Location = new System.Drawing.Point(20, 18);
            this.lblTitle.Name = "lblTitle";
            this.btnStop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnStop.Location = new System.Drawing.Point(680, 14);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 32);
            this.btnStop.Text = "停止检测";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvItems.Dock = DockStyle.Fill;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "检测项", Width = 200 });
            this.dgvItems.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "检测结果", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.dgvItems.Columns.Add(new DataGridViewButtonColumn { HeaderText = "详情", Text = "查看", UseColumnTextForButtonValue = true, Width = 80 });
            this.dgvItems.CellContentClick += new DataGridViewCellEventHandler(this.dgvItems_CellContentClick);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.panTop);
            this.Name = "DetectionY";
            this.Text = "站点检测";
            this.Load += new EventHandler(this.DetectionY_Load);
        }
    }
}
