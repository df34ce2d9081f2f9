/*
 * Keeps a list of a site's URLs for the configured company in a grid and saves it to
 * baidulog/baidu{CID}.csv under the startup folder. On load the form picks a data source (isdsp).
 * One timer tick later it either binds the saved CSV through bindtable or, on first use, offers to
 * build a new list. Building (LoadUrl calling GetLinks) and checking (CheckResult) run on
 * BackgroundWorker threads. Their completion handlers run on the UI thread, rebind the grid, call
 * UpdateGridView and rewrite the CSV. nowTable is the shared table that both combo-box filters
 * query and the check works on, while the static numb numbers rows as GetLinks adds them.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Net;
using Company.cube.Library;
using RankSystem.WMService;

namespace RankSystem
{
    //读取配置文件->本机->如果有百度收录结果->datagridview绑定，没有->加载收录URL->检查百度收录

    public partial class Frmbaidu : Form
    {
        #region  变量定义
        /// <summary>
        /// Only read by the HTML export, which passes its CID to WriteHtml; it is a separate new
        /// UserConfig, not the UserConfigCache.config that every other member reads.
        /// </summary>
        public static UserConfig user = new UserConfig();//定义用户信息交换类
        /// <summary>
        /// Running row number for GetLinks, static because GetLinks is static. Each added row takes
        /// the current value and then increments it. Frmbaidu_Load and a successful LoadUrl set it
        /// back to 1, so a freshly built list is numbered 1, 2, 3 and so on.
        /// </summary>
        private static int numb = 1;//定义URL收录值
        private int pb = 0;//进度条控制
        /// <summary>
        /// Used only by Frmbaidu_Load, to look up the Company table when choosing isdsp.
        /// </summary>
        public static  UserService us = new UserService();

        //当前表单和筛选框的值
        private static string comboBox1select = "0;";
        /// <summary>
        /// Both fields hold a combo box's SelectedIndex as text: "0" to "4", or "-1" when nothing
        /// is selected. Each filter handler reads the other box's field, so the two filters
        /// combine. The initial "0;" matches none of the codes tested, so it acts as 全部 until that
        /// box is changed.
        /// </summary>
        private static string comboBox2select = "0;";
        private DataTable KeyWordTable = new DataTable();
        //本地第一次加载判断
        public static string ProjectPath = Application.StartupPath.ToString();
        public static bool isfist = false;
        /// <summary>
        /// Set when the user accepts the first-use prompt in timer1_Tick. Nothing clears it, so it
        /// stays true for the rest of the process.
        /// </summary>
        public static bool firstin = false;
        /// <summary>
        /// Chooses where GetLinks reads the catalogue rows. With 0 it uses the service library's
        /// GetServiceData queries; with 1 it runs direct SQL filtered by CID. Set in Frmbaidu_Load.
        /// </summary>
        private int isdsp = 0;//测试使用,=0线上，=1本地


        #endregion
        #region 主要控件
        /// <summary>
        /// The full list that the filters query and the check runs on. It is set from the CSV in
        /// bindtable or from GetLinks in LoadUrl. The filter handlers never replace it; they bind
        /// copies of its rows.
        /// </summary>
        public DataTable nowTable = new DataTable();
        /// <summary>
        /// CheckResult assigns nowTable to this field, so it refers to the same object, not a copy.
        /// ShowCheckResult binds it and saves it.
        /// </summary>
        public DataTable dtcheck = new DataTable();
        /// <summary>
        /// Result of the last GetLinks run; ShowLoadUrl binds it and saves it to the CSV.
        /// </summary>
        public DataTable alLinks = new DataTable();

        public Frmbaidu()
        {
            // Creates the controls and hooks the Load, Tick, click, filter and grid handlers
            // listed in the designer code.
            InitializeComponent();
        }

        private void Frmbaidu_Load(object sender, EventArgs e)
        {

            long cidValue;
            // If the CID does not parse as a long, the Company lookup is skipped and dsjuge stays
            // null, which leads to the else branch below.
            DataSet dsjuge = long.TryParse(UserConfigCache.config.CID, out cidValue)
                ? us.GetDataSet("select * from Company where cid =" + cidValue,//总站链接地址
                                                             "Server=db.example,3433;Pwd=<password>;UID=<user>;Database=<database>;")
                : null;

           // Net effect of both branches: CID "113" always gets 0 and CID "31781" always gets 1.
           // Any other CID gets 1 only when the Company table has a row for it, and 0 otherwise.
           if (dsjuge != null && dsjuge.Tables[0].Rows.Count > 0)
            {
                isdsp = 1;      //如果本地公司信息表有用户信息就优先使用本地数据
                if (UserConfigCache.config.CID == "113")
                {
                    isdsp = 0;
                }
                if (UserConfigCache.config.CID == "31781")
                {
                    isdsp = 1;
                }
            }
            else
            {
                isdsp = 0;
                if (UserConfigCache.config.CID == "113")
                {
                    isdsp = 0;
                }
                if (UserConfigCache.config.CID == "31781")
                {
                    isdsp = 1;
                }
            }
            // The btn_ images are the clickable buttons. The unbtn_ images sit at the same
            // positions and have no Click handler, so showing them instead blocks new runs. The
            // form starts in the clickable state.
            unbtn_loadurl.Visible = false;
            unbtn_testcol.Visible = false;
            unbtn_export.Visible = false;
            btn_loadurl.Visible = true;
            btn_testcol.Visible = true;
            btn_export.Visible = true;
            // The interval is 1000 ms, so the first tick comes about a second after load and
            // decides between binding the saved CSV and building a new list. timer1_Tick stops the
            // timer on every path, so it fires once per Start.
            timer1.Start();//开启定时器
            numb = 1;//URL条目进零
            //comboBox赋初值
            comboBox1select = "0;";
            // Both stored filter selections return to the 全部 state for this session.
            comboBox2select = "0;";
        }


        /// <summary>
        /// Reads the saved CSV for the current CID into a new DataTable, makes it nowTable and
        /// binds it while panel2 is shown. It is called from timer1_Tick, which runs on the UI
        /// thread, so the Invoke below runs inline. Any exception is swallowed, for example from a
        /// line with fewer fields than the header, and nowTable and the grid then keep their
        /// previous contents.
        /// </summary>
        private void bindtable()
        {
            panel2.Visible = true;
            panel2.Show();
            //变量初始化
            try
            {
                string strpath = string.Empty;
                // The path is <startup folder>/baidulog/baidu<CID>.csv; for CID 113 that ends in
                // baidulog/baidu113.csv. DataTableToCsv writes the same file.
                string path = Application.StartupPath
                    + string.Format(@"/baidulog/baidu{0}.csv", UserConfigCache.config.CID);
                if (File.Exists(path))
                {
                    DataTable dt = new DataTable();
                    // Encoding.Default matches the Encoding.GetEncoding(0) that DataTableToCsv
                    // writes with: the system default code page.
                    using (StreamReader sr = new StreamReader(path, Encoding.Default))
                    {
                        String line = "";
                        string[] tempstr;
                        int count = 0;
                        bool isfrist = true;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Splits on every comma with no quoting, the same plain join that
                            // DataTableToCsv writes. A field that itself contains a comma
                            // therefore spans two pieces.
                            tempstr = line.Split(',');
                            if (isfrist)
                            {
                                isfrist = false;
                                // This local numb only counts the header fields. It hides the
                                // static row counter inside this block and does not change it.
                                // Every column is created as string, so 序号 comes back as text
                                // rather than the Int32 that GetLinks uses.
                                int numb = tempstr.Length;
                                count = numb;
                                for (int i = 0; i < numb; i++)
                                {
                                    DataColumn dc = new DataColumn(tempstr[i]);
                                    dt.Columns.Add(dc);
                                }
                            }
                            else
                            {
                                DataRow dr = dt.NewRow();
                                // Only the first count pieces are copied, so extra pieces on a
                                // line are ignored. A line with fewer pieces than the header
                                // throws IndexOutOfRangeException, which the catch below swallows.
                                for (int i = 0; i < count; i++)
                                {
                                    dr[i] = tempstr[i];
                                }
                                dt.Rows.Add(dr);
                            }

                        }
                        sr.Close();
                        nowTable = dt;
                        DataGridView1.Invoke(new MethodInvoker(() =>
                        {

                            DataGridView1.AllowUserToResizeColumns = false;

                            // A file that holds only the header line binds nothing; the panel
                            // stays up for two seconds and is then hidden.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                DataGridView1.DataSource = null;
                                DataGridView1.DataSource = dt;
                                // UpdateGridView resets the widths and headers and refreshes the
                                // row-count label from the bound rows.
                                UpdateGridView();
                                panel2.Hide();

                            }
                            else
                            {
                                System.Threading.Thread.Sleep(2000);
                                panel2.Hide();
                            }
                        }));
                    }



                }
                else { }
            }
            catch (System.Exception ex)
            {

            }
        }


        /// <summary>
        /// 控件开启定时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            string strpath6 = string.Empty;
            string path = Application.StartupPath
                + string.Format(@"/baidulog/baidu{0}.csv", UserConfigCache.config.CID);
            // An existing file means a list was built before, so it is bound. Otherwise the user
            // is asked and, if the user accepts, a new list is built.
            if (File.Exists(path))
            {
                bindtable();
            }
            else
            {
                // The timer is stopped before the modal prompt, so no further tick can run while
                // the dialog is pumping messages.
                timer1.Stop();
                if (MessageBox.Show("首次使用，尚未加载过站点URL，请立即加载全站URL!", "提示信息",
                   MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Cancel leaves firstin as it was. After an earlier OK in this process, the
                    // load below therefore runs even when the user cancels.
                    firstin = true;//控制仅能点击加载URL按钮
                }
                if (firstin)
                {
                    panel2.Visible = true;
                    panel2.Show();
                    // Disposing the worker at the end of the using block does not stop the run
                    // already started. DoWork runs LoadUrl on a pool thread, and
                    // RunWorkerCompleted raises ShowLoadUrl on the UI thread. Neither handler
                    // reads the "Tank" argument.
                    using (BackgroundWorker backgroundWorker = new BackgroundWorker())
                    {
                       backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ShowLoadUrl);
                        backgroundWorker.DoWork += new DoWorkEventHandler(LoadUrl);
                        backgroundWorker.RunWorkerAsync("Tank");
                    }
                }

                // panel2 is hidden right after the run starts. LoadUrl shows it again through
                // Invoke once the worker begins, and ShowLoadUrl hides it at the end.
                panel2.Hide(); panel2.Visible = false;
            }
            // Stops the timer on the path that bound the file; the else path has already stopped
            // it.
            timer1.Stop();
        }
        #endregion
        #region  子线程(控件线程操作)
        /// <summary>
        /// 加载URL按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_loadurl_Click(object sender, EventArgs e)
        {

            // Swaps in the inert unbtn_ images, so no second load, check or export can start while
            // this load runs. ShowLoadUrl restores the clickable buttons.
            unbtn_loadurl.Visible = true;
            unbtn_testcol.Visible = true;
            unbtn_export.Visible = true;
            btn_loadurl.Visible = false;
            btn_testcol.Visible = false;
            btn_export.Visible = false;
            panel2.Visible = true;
            panel2.Show();
            // Same worker wiring as in timer1_Tick: GetLinks runs off the UI thread, and
            // ShowLoadUrl handles the outcome.
            using (BackgroundWorker backgroundWorker = new BackgroundWorker())
            {
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ShowLoadUrl);
                backgroundWorker.DoWork += new DoWorkEventHandler(LoadUrl);
                backgroundWorker.RunWorkerAsync("Tank");
            }
        }
       
        public void LoadUrl(object sender, EventArgs e)
        {
            // DoWork handler; delegate parameter variance lets a method taking EventArgs serve as
            // a DoWorkEventHandler. It runs on a worker thread, so panel2 is touched only through
            // Invoke, while GetLinks does all the network and database work directly here.
            this.Invoke(new myinvoke(() =>
            {
                panel2.Visible = true;
                panel2.Show();
            }));

            // An exception from GetLinks ends the method here, before alLinks, nowTable or numb
            // change. The exception reaches ShowLoadUrl as the worker's Error.
            alLinks = GetLinks(isdsp);
            nowTable = alLinks;
            // Resets the static counter only after a build has returned, so the next build numbers
            // from 1 again.
            numb = 1;//URL条目进零
        }
        /// <summary>
        /// Raised on the UI thread, so this Invoke runs inline. When LoadUrl threw, its error is
        /// shown and the grid and the saved list stay as they were.
        /// </summary>
        public void ShowLoadUrl(object sender, EventArgs e)
        {

            this.Invoke(new myinvoke(() =>//委托异步调用
            {
                // The cast holds because this method is only wired as a RunWorkerCompleted
                // handler.
                Exception error = ((RunWorkerCompletedEventArgs)e).Error;
                if (error != null)
                {
                    MessageBox.Show(error.Message);
                }
                else
                {
                    DataGridView1.DataSource = null;
                    // Unbinding first means Rows.Clear acts on an unbound grid before the new
                    // table is bound.
                    DataGridView1.Rows.Clear();
                    DataGridView1.DataSource = alLinks;
                    UpdateGridView();
                    // Only the combo captions are reset; comboBox1select and comboBox2select keep
                    // their last values.
                    comboBox1.Text = "URL类型";
                    comboBox2.Text = "是否收录";
                    // Saving here makes the next start bind this list from the CSV instead of
                    // crawling the site again.
                    DataTableToCsv(alLinks);
                }
                // Runs on both the success and the error path, so the clickable buttons come back
                // after every load attempt.
                panel2.Hide(); panel2.Visible = false; unbtn_loadurl.Visible = false;
                unbtn_testcol.Visible = false;
                unbtn_export.Visible = false;
                btn_loadurl.Visible = true;
                btn_testcol.Visible = true;
                btn_export.Visible = true;
            })); ;

        }

        /// <summary>
        /// 获得页面源码
        /// </summary>
        /// <param name="URL">待请求的URL</param>
        /// <returns></returns>
        public static string GetPageSource(string URL)
        {
            // Fetches the URL and decodes the body as GB2312, whatever charset the response
            // declares. Exceptions propagate to the caller: from the Uri constructor for a
            // malformed URL, or from GetResponse for network failures and error statuses.
            Uri uri = new Uri(URL);
            HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(uri);
            HttpWebResponse webreponse = (HttpWebResponse)webrequest.GetResponse();
            webrequest.Method = "Get";
            webrequest.KeepAlive = false;
            StreamReader sr = new StreamReader(webreponse.GetResponseStream(), System.Text.Encoding.GetEncoding("GB2312"));
            string htmlstr = sr.ReadToEnd();
            webreponse.Close();//关闭获取响应
            return htmlstr;
        }
        /// <summary>
        /// 判断URL的状态码是不是200
        /// </summary>
        /// <param name="URL">http://www.site.com</param>
        /// <returns></returns>
        public static bool isexitPage(string URL)
        {
            // The Uri constructor sits outside the try, so a malformed URL throws to the caller.
            // Inside the try, GetResponse throws WebException for error statuses and network
            // failures, and the catch maps those to false.
            Uri uri = new Uri(URL);
            try
            {

                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(uri);
                HttpWebResponse webreponse = (HttpWebResponse)webrequest.GetResponse();
                // Only a 200 counts as present. Redirects are followed by default, so a URL that
                // redirects to a 200 page counts, while other success codes such as 204 fall
                // through to false.
                if (webreponse.StatusCode == HttpStatusCode.OK)
                {
                    webreponse.Close();//关闭获取响应
                    return true;

                }
                webreponse.Close();
                return false;


            }
            catch (Exception ex)
            {
                return false;
            }

        }
        /// <summary>
        /// 获得页面title
        /// </summary>
        /// <param name="URL">待请求的URL</param>
        /// <returns></returns>
        public static string GetPagetitle(string URL)
        {
            try
            {
                //========================URL正则提取关键词======================= 
                string html13 = GetPageSource(URL);
                // Cuts the source down to the span from <head> up to </head>. Both tags are
                // matched exactly and case-sensitively, so <head lang="x"> is not found. A missing
                // tag makes IndexOf return -1, Substring then throws, and the catch returns "".
                html13 = html13.Substring(html13.IndexOf("<head>"), html13.IndexOf("</head>") - html13.IndexOf("<head>"));


                //取title
                string img13 = "<title>.+</title>";
                // Without RegexOptions.Singleline the dot does not cross line breaks, so a title
                // split over several lines gives an empty match. Within one line, .+ is greedy and
                // runs to the last </title>.
                string imgprice13 = Regex.Match(html13, img13).ToString();
                imgprice13 = Regex.Replace(imgprice13, "[\\\"]+", "");
                imgprice13 = imgprice13.Replace("<title>", "");
                imgprice13 = imgprice13.Replace("</title>", "");
                // Quotes, both tags and every space are removed: <title>My "Shop" Home</title>
                // becomes MyShopHome.
                imgprice13 = imgprice13.Replace(" ", "");

                return imgprice13;
            }
            catch (Exception ex)
            {
               
                return "";
            }
            //==========================================================
        }
        /// <summary>
        /// 搜索引擎历遍页面获得所有链接
        /// </summary>
        /// <param name="isdsp">0-线上，1-本地</param>
        /// <returns></returns>

        public static DataTable GetLinks(int isdsp)
        {
            // Builds the URL table in order: a home row, then one row for each catalogue entry
            // whose page answers 200, then the branch-site rows. Every row starts with status "-1"
            // (shown as 未查) and the time it was added. One request is made per candidate page plus
            // one per title, all on the calling thread. A failure fetching the home page or
            // running the data queries ends the whole build with an exception.
            string url = UserConfigCache.config.URL;
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
            {
                url = "http://" + url;
            }
            string html = GetPageSource(url);//爬取首页
            // The dot is unescaped, so any single character between "changecity" and "html" also
            // matches. The result decides which source supplies the branch-site rows at the end.
            bool ischangecity = Regex.IsMatch(html, "changecity.html");
            DataTable dt = new DataTable();
            dt.Columns.Add("序号", Type.GetType("System.Int32"));
            dt.Columns.Add("URL", Type.GetType("System.String"));
            dt.Columns.Add("是否收录", Type.GetType("System.String"));
            dt.Columns.Add("查询时间", Type.GetType("System.String"));
            dt.Columns.Add("类型", Type.GetType("System.String"));
            // Same six-column schema as the filter tables kt and ht, so rows can be copied between
            // them with ItemArray.
            dt.Columns.Add("标题/区域", Type.GetType("System.String"));
            string url1 = "";//url拼接
            string title1 = "";//title拼接
            dt.Rows.Add(new object[] { numb, url + "/", "-1", DateTime.Now.ToString(), "首页", GetPagetitle(url)});
            numb++;


            DataTable dt1 = new DataTable();//产品类
            DataTable dt2 = new DataTable();//产品内容
            DataTable dt3 = new DataTable();//新闻类
            DataTable dt4 = new DataTable();//新闻内容
            DataTable dt5 = new DataTable();//分站


            // Any isdsp other than 0 or 1 leaves all four tables empty, so only the home and
            // branch-site rows are produced.
            if (isdsp == 0)
            {
                //产品类
                DataSet dscp1 = Company.cube.Library.ServiceEntry.GetServiceData(UserConfigCache.config, "<ProductType IsDel=\"0\" orderby=\"tj desc\" />");
                dt1 = dscp1.Tables[0];
                //产品内容
                DataSet dscp2 = Company.cube.Library.ServiceEntry.GetServiceData(UserConfigCache.config, "<Products IsDel=\"0\" orderby=\"typetjpx desc\" />");
                dt2 = dscp2.Tables[0];
                //新闻类
                DataSet dsxw1 = Company.cube.Library.ServiceEntry.GetServiceData(UserConfigCache.config, "<NewsType IsDel=\"0\" />");
                dt3 = dsxw1.Tables[0];
                //新闻内容
                DataSet dsxw2 = Company.cube.Library.ServiceEntry.GetServiceData(UserConfigCache.config, "<News IsDel=\"0\" />");
                dt4 = dsxw2.Tables[0];

            }
            if (isdsp == 1)
            {
                SqlDataAdapter sda1 = new SqlDataAdapter("SELECT * FROM ProductType WHERE  Isdel=0 AND CID=@CID ", "Server=db.example,3433;Pwd=<password>;UID=<user>;Database=<database>;");
                // @CID is passed as a parameter; a null CID is sent as an empty string.
                sda1.SelectCommand.Parameters.AddWithValue("@CID", UserConfigCache.config.CID ?? "");
                sda1.Fill(dt1);
                SqlDataAdapter sda2 = new SqlDataAdapter("SELECT * FROM Products WHERE  Isdel=0 AND CID=@CID", "Server=db.example,3433;Pwd=<password>;UID=<user>;Database=<database>;");
                sda2.SelectCommand.Parameters.AddWithValue("@CID", UserConfigCache.config.CID ?? "");
                sda2.Fill(dt2);
                SqlDataAdapter sda3 = new SqlDataAdapter("SELECT * FROM NewsType WHERE  Isdel=0 AND CID=@CID", "Server=db.example,3433;Pwd=<password>;UID=<user>;Database=<database>;");
                sda3.SelectCommand.Parameters.AddWithValue("@CID", UserConfigCache.config.CID ?? "");
                sda3.Fill(dt3);
                SqlDataAdapter sda4 = new SqlDataAdapter("SELECT * FROM News WHERE  Isdel=0 AND CID=@CID", "Server=db.example,3433;Pwd=<password>;UID=<user>;Database=<database>;");
                sda4.SelectCommand.Parameters.AddWithValue("@CID", UserConfigCache.config.CID ?? "");
                sda4.Fill(dt4);
            }




            //产品类
            if (dt1 != null)
            {
                if (dt1.Rows.Count > 0)
                {
                    for (int a = 0; a < dt1.Rows.Count; a++)
                    {
                        url1 = url + "/" + dt1.Rows[a]["Contents"].ToString() + "/";
                        // Only pages answering 200 become rows, and numb advances only when a row
                        // is added, so the numbering has no gaps.
                        if (isexitPage(url1))//判断是否开启
                        {
                            title1 = GetPagetitle(url1);
                            dt.Rows.Add(new object[] { numb, url1, "-1", DateTime.Now.ToString(), "产品", title1 });
                            numb++;
                        }
                    }
                }
            }
            //产品内容
            if (dt2 != null)
            {
                if (dt2.Rows.Count > 0)
                {
                    for (int b = 0; b < dt2.Rows.Count; b++)
                    {
                        url1 = url + "/supply/" + dt2.Rows[b]["Contents"].ToString();
                        if (isexitPage(url1))//判断是否开启
                        {
                            title1 = GetPagetitle(url1);
                            dt.Rows.Add(new object[] { numb, url1, "-1", DateTime.Now.ToString(), "产品", title1 });
                            numb++;
                        }

                    }
                }
            }

            //新闻类
            if (dt3 != null)
            {
                if (dt3.Rows.Count > 0)
                {
                    for (int c = 0; c < dt3.Rows.Count; c++)
                    {
                        // News type page: url/news/Contents/, typed 新闻.
                        url1 = url + "/news/" + dt3.Rows[c]["Contents"].ToString() + "/";
                        if (isexitPage(url1))//判断是否开启
                        {
                            title1 = GetPagetitle(url1);
                            dt.Rows.Add(new object[] { numb, url1, "-1", DateTime.Now.ToString(), "新闻", title1 });
                            numb++;
                        }

                    }
                }
            }
            //新闻内容
            if (dt4 != null)
            {
                if (dt4.Rows.Count > 0)
                {
                    for (int d = 0; d < dt4.Rows.Count; d++)
                    {
                        url1 = url + "/news/" + dt4.Rows[d]["ID"].ToString() + ".html";
                        if (isexitPage(url1))//判断是否开启
                        {
                            title1 = GetPagetitle(url1);
                            dt.Rows.Add(new object[] { numb, url1, "-1", DateTime.Now.ToString(), "新闻", title1 });
                            numb++;
                        }

                    }
                }
            }

            //分站
            if (ischangecity)
            {
                // The branch-site index page is added as a row without a status check.
                string url2 = url + "/changecity.html";
                dt.Rows.Add(new object[] { numb, url2, "-1", DateTime.Now.ToString(), "分站", "企业分站" });
                numb++;
                //获取分站列表
                string html14 = GetCityList(url2);
                // IgnorePatternWhitespace drops unescaped spaces from the pattern, so the trailing
                // space after </a> has no effect; this matches the same anchors as the pattern in
                // the else branch. Group 1 is the href and group 2 the link text.
                string citypos = "<a\\b[^>]+\\bhref=\"([^\"]*)\"[^>]*>([\\s\\S]*?)</a> ";
                Regex regcitypos = new Regex(citypos, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
                MatchCollection matchescitypos = regcitypos.Matches(html14);
                if (matchescitypos.Count > 0)
                {
                    foreach (Match match in matchescitypos)
                    {
                        string cityurl = match.Groups[1].Value.ToString();//url
                        string citytitle = match.Groups[2].Value.ToString();//title

                        if (cityurl.StartsWith("/") || cityurl.StartsWith("#"))//将不带域名的url进行拼接
                        {
                            cityurl = url + cityurl;
                        }
                        // Spaces are removed from the link text, but any inner tags in it are
                        // kept.
                        citytitle = citytitle.Replace(" ", "");
                        dt.Rows.Add(new object[] { numb, cityurl, "-1", DateTime.Now.ToString(), "分站", citytitle });
                        numb++;
                    }
                }
            }
            else
            {
                //从首页直接找分站，首页ID：freeModelCity
                string html142 = GetPageSource(url);
                // Without a changecity link, the branch links are taken from the home page after
                // the text 热门城市推广. If that text is absent, IndexOf gives -1 and Substring throws;
                // the message is shown and html142 stays the whole home page, so every anchor on
                // it becomes a 分站 row.
                try
                {
                    html142 = html142.Substring(html142.IndexOf("热门城市推广"));

                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("建议联系技术支持查看网站", "提示");
                }
                // Group 1 is the href and group 2 the link text. These rows get no status check.
                string citypos = "<a\\b[^>]+\\bhref=\"([^\"]*)\"[^>]*>([\\s\\S]*?)</a>";
                Regex regcitypos = new Regex(citypos, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
                MatchCollection matchescitypos = regcitypos.Matches(html142);
                if (matchescitypos.Count > 0)
                {
                    foreach (Match match in matchescitypos)
                    {
                        string cityurl = match.Groups[1].Value.ToString();//url
                        string citytitle = match.Groups[2].Value.ToString();//title

                        if (cityurl.StartsWith("/") || cityurl.StartsWith("#"))//将不带域名的url进行拼接
                        {
                            cityurl = url + cityurl;
                        }
                        citytitle = citytitle.Replace(" ", "");
                        dt.Rows.Add(new object[] { numb, cityurl, "-1", DateTime.Now.ToString(), "分站", citytitle });
                        numb++;
                    }
                }


            }
            // Rows come out in build order: home, product types, products, news types, news items,
            // branch sites.
            return dt;

        }
        /// <summary>
        /// 通过url提取List.html
        /// </summary>
        /// <param name="htmlstr"></param>
        /// <returns></returns>
        public static string GetCityList(string htmlstr)
        {
            // Fetches the page and concatenates, in letter order, every element whose id is a
            // letter followed by "city" (acity through zcity). The letters i, o, u and v have no
            // block here. With Singleline, the lazy (.*?) crosses lines but stops at the first
            // </div>, so a block containing nested divs is cut short there. Returns "" when
            // nothing matches.
            string src = "";
            string html14 = GetPageSource(htmlstr);
            //a
            string strCA = "<[^>]+?id=\"acity\">(.*?)</div>"; Regex regCA = new Regex(strCA, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCAs = regCA.Matches(html14);
            if (mcCAs.Count > 0)
            {
                foreach (Match mcCA in mcCAs)
                {
                    // Groups[0] is the whole match, opening tag included, so the anchors inside
                    // reach GetLinks' pattern intact.
                    src += mcCA.Groups[0].Value;
                }
            }

            //b
            string strCB = "<[^>]+?id=\"bcity\">(.*?)</div>"; Regex regCB = new Regex(strCB, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCBs = regCB.Matches(html14);
            if (mcCBs.Count > 0)
            {
                foreach (Match mcCB in mcCBs)
                {
                    src += mcCB.Groups[0].Value;
                }
            }

            //c
            string strCC = "<[^>]+?id=\"ccity\">(.*?)</div>"; Regex regCC = new Regex(strCC, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCCs = regCC.Matches(html14);
            if (mcCCs.Count > 0)
            {
                foreach (Match mcCC in mcCCs)
                {
                    src += mcCC.Groups[0].Value;
                }
            }

            //d
            string strCD = "<[^>]+?id=\"dcity\">(.*?)</div>"; Regex regCD = new Regex(strCD, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCDs = regCD.Matches(html14);
            if (mcCDs.Count > 0)
            {
                foreach (Match mcCD in mcCDs)
                {
                    src += mcCD.Groups[0].Value;
                }
            }

            //e
            string strCE = "<[^>]+?id=\"ecity\">(.*?)</div>"; Regex regCE = new Regex(strCE, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCEs = regCE.Matches(html14);
            if (mcCEs.Count > 0)
            {
                foreach (Match mcCE in mcCEs)
                {
                    src += mcCE.Groups[0].Value;
                }
            }

            //f
            string strCF = "<[^>]+?id=\"fcity\">(.*?)</div>"; Regex regCF = new Regex(strCF, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCFs = regCF.Matches(html14);
            if (mcCFs.Count > 0)
            {
                foreach (Match mcCF in mcCFs)
                {
                    src += mcCF.Groups[0].Value;
                }
            }

            //g
            string strCG = "<[^>]+?id=\"gcity\">(.*?)</div>"; Regex regCG = new Regex(strCG, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCGs = regCG.Matches(html14);
            if (mcCGs.Count > 0)
            {
                foreach (Match mcCG in mcCGs)
                {
                    src += mcCG.Groups[0].Value;
                }
            }

            //h
            string strCH = "<[^>]+?id=\"hcity\">(.*?)</div>"; Regex regCH = new Regex(strCH, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCHs = regCH.Matches(html14);
            if (mcCHs.Count > 0)
            {
                foreach (Match mcCH in mcCHs)
                {
                    src += mcCH.Groups[0].Value;
                }
            }

            //j
            string strCJ = "<[^>]+?id=\"jcity\">(.*?)</div>"; Regex regCJ = new Regex(strCJ, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCJs = regCJ.Matches(html14);
            if (mcCJs.Count > 0)
            {
                foreach (Match mcCJ in mcCJs)
                {
                    src += mcCJ.Groups[0].Value;
                }
            }

            //k
            string strCK = "<[^>]+?id=\"kcity\">(.*?)</div>"; Regex regCK = new Regex(strCK, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCKs = regCK.Matches(html14);
            if (mcCKs.Count > 0)
            {
                foreach (Match mcCK in mcCKs)
                {
                    src += mcCK.Groups[0].Value;
                }
            }

            //l
            string strCL = "<[^>]+?id=\"lcity\">(.*?)</div>"; Regex regCL = new Regex(strCL, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCLs = regCL.Matches(html14);
            if (mcCLs.Count > 0)
            {
                foreach (Match mcCL in mcCLs)
                {
                    src += mcCL.Groups[0].Value;
                }
            }

            //m
            string strCM = "<[^>]+?id=\"mcity\">(.*?)</div>"; Regex regCM = new Regex(strCM, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCMs = regCM.Matches(html14);
            if (mcCMs.Count > 0)
            {
                foreach (Match mcCM in mcCMs)
                {
                    src += mcCM.Groups[0].Value;
                }
            }

            //n
            string strCN = "<[^>]+?id=\"ncity\">(.*?)</div>"; Regex regCN = new Regex(strCN, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCNs = regCN.Matches(html14);
            if (mcCNs.Count > 0)
            {
                foreach (Match mcCN in mcCNs)
                {
                    src += mcCN.Groups[0].Value;
                }
            }

            //p
            string strCP = "<[^>]+?id=\"pcity\">(.*?)</div>"; Regex regCP = new Regex(strCP, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCPs = regCP.Matches(html14);
            if (mcCPs.Count > 0)
            {
                foreach (Match mcCP in mcCPs)
                {
                    src += mcCP.Groups[0].Value;
                }
            }

            //q
            string strCQ = "<[^>]+?id=\"qcity\">(.*?)</div>"; Regex regCQ = new Regex(strCQ, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCQs = regCQ.Matches(html14);
            if (mcCQs.Count > 0)
            {
                foreach (Match mcCQ in mcCQs)
                {
                    src += mcCQ.Groups[0].Value;
                }
            }

            //r
            string strCR = "<[^>]+?id=\"rcity\">(.*?)</div>"; Regex regCR = new Regex(strCR, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCRs = regCR.Matches(html14);
            if (mcCRs.Count > 0)
            {
                foreach (Match mcCR in mcCRs)
                {
                    src += mcCR.Groups[0].Value;
                }
            }

            //s
            string strCS = "<[^>]+?id=\"scity\">(.*?)</div>"; Regex regCS = new Regex(strCS, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCSs = regCS.Matches(html14);
            if (mcCSs.Count > 0)
            {
                foreach (Match mcCS in mcCSs)
                {
                    src += mcCS.Groups[0].Value;
                }
            }

            //t
            string strCT = "<[^>]+?id=\"tcity\">(.*?)</div>"; Regex regCT = new Regex(strCT, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCTs = regCT.Matches(html14);
            if (mcCTs.Count > 0)
            {
                foreach (Match mcCT in mcCTs)
                {
                    src += mcCT.Groups[0].Value;
                }
            }

            //w
            string strCW = "<[^>]+?id=\"wcity\">(.*?)</div>"; Regex regCW = new Regex(strCW, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCWs = regCW.Matches(html14);
            if (mcCWs.Count > 0)
            {
                foreach (Match mcCW in mcCWs)
                {
                    src += mcCW.Groups[0].Value;
                }
            }

            //x
            string strCX = "<[^>]+?id=\"xcity\">(.*?)</div>"; Regex regCX = new Regex(strCX, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCXs = regCX.Matches(html14);
            if (mcCXs.Count > 0)
            {
                foreach (Match mcCX in mcCXs)
                {
                    src += mcCX.Groups[0].Value;
                }
            }

            //y
            string strCY = "<[^>]+?id=\"ycity\">(.*?)</div>"; Regex regCY = new Regex(strCY, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCYs = regCY.Matches(html14);
            if (mcCYs.Count > 0)
            {
                foreach (Match mcCY in mcCYs)
                {
                    src += mcCY.Groups[0].Value;
                }
            }

            //z
            string strCZ = "<[^>]+?id=\"zcity\">(.*?)</div>"; Regex regCZ = new Regex(strCZ, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            MatchCollection mcCZs = regCZ.Matches(html14);
            if (mcCZs.Count > 0)
            {
                foreach (Match mcCZ in mcCZs)
                {
                    src += mcCZ.Groups[0].Value;
                }
            }


            // The letter order of the blocks fixes the order of the branch-site rows that GetLinks
            // adds.
            return src;
        }

        private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
            // Only a click on a data row's URL-column content opens anything: it starts
            // iexplore.exe with the cell text as the argument. Cells holding 无 are skipped.
            if (e.RowIndex != -1 && e.ColumnIndex == 1 && DataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() != "无" && DataGridView1.Rows[e.RowIndex].Cells[1].Value != null)
                Process.Start("iexplore.exe", DataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString());
        }
        /// <summary>
        /// 格式化DataGridView中的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Raised on the UI thread for each cell the grid formats, so the Invoke runs inline.
            // Writing the cell value goes through to the bound row: "1" becomes 是, "0" 否 and "-1"
            // 未查. The checks run one after another, and each later check sees text that was
            // already replaced, which matches none of the codes.
            this.Invoke(new myinvoke(() =>
            {

                //判断收录

                if (DataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString() == "-1")
                {
                    DataGridView1.Rows[e.RowIndex].Cells[2].Value = "未查";

                }

                if (DataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString() == "1")
                {
                    DataGridView1.Rows[e.RowIndex].Cells[2].Value = "是";

                }
                if (DataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString() == "0")
                {
                    DataGridView1.Rows[e.RowIndex].Cells[2].Value = "否";

                }
            }));
        }

        /// <summary>
        ///  重新定义datagridview的宽度等值
        /// </summary>
        public void UpdateGridView()
        {


            // Sets each column by index, so the grid must hold the six designer columns in their
            // designer order. Columns 0 and 5 keep fixed widths. Columns 1 to 4 share the rest of
            // the width under Fill, each at least its MinimumWidth (384, 128, 256, 128).
            DataGridView1.Columns[0].FillWeight = 100;
            DataGridView1.Columns[0].MinimumWidth = 130;
            DataGridView1.Columns[0].Width = 130;
            DataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            DataGridView1.Columns[0].ReadOnly = true;
            DataGridView1.Columns[1].FillWeight = 100;
            DataGridView1.Columns[1].MinimumWidth = 384;
            DataGridView1.Columns[1].Width = 384;
            DataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridView1.Columns[1].ReadOnly = true;
            DataGridView1.Columns[2].FillWeight = 100;
            DataGridView1.Columns[2].MinimumWidth = 128;
            DataGridView1.Columns[2].Width = 129;
            DataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridView1.Columns[2].ReadOnly = true;
            DataGridView1.Columns[3].FillWeight = 100;
            DataGridView1.Columns[3].MinimumWidth = 256;
            DataGridView1.Columns[3].Width = 256;
            DataGridView1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridView1.Columns[3].ReadOnly = true;
            DataGridView1.Columns[4].FillWeight = 100;
            DataGridView1.Columns[4].MinimumWidth = 128;
            DataGridView1.Columns[4].Width = 128;
            DataGridView1.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridView1.Columns[4].ReadOnly = true;
            DataGridView1.Columns[5].FillWeight = 100;
            DataGridView1.Columns[5].MinimumWidth = 5;
            DataGridView1.Columns[5].Width = 56;
            DataGridView1.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            DataGridView1.Columns[5].ReadOnly = true;
            DataGridView1.Columns[5].Visible = false;

            DataGridView1.AllowUserToResizeColumns = false;
            DataGridView1.Columns[5].Visible = false;
            DataGridView1.Columns[0].HeaderText = "    序号";
            DataGridView1.Columns[1].HeaderText = "    URL";
            DataGridView1.Columns[2].HeaderText = "    是否收录";
            DataGridView1.Columns[3].HeaderText = "    查询时间";
            DataGridView1.Columns[4].HeaderText = "    类型";
            DataGridView1.Columns[5].HeaderText = "标题/区域";
            DataGridView1.ScrollBars = ScrollBars.Vertical;
            DataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridView1.AutoGenerateColumns = false;
            // Counts the rows now in the grid, so after filtering it shows the filtered count: 12
            // matching rows give 共12条记录.
            rowcount.Text = "共" + DataGridView1.RowCount.ToString()+"条记录";
        }

        private void DataTableToCsv(DataTable dt)
        {
            StreamWriter SWpath;
            string strpath = string.Empty;
            strpath = Application.StartupPath;
            // Overwrites the same CSV that bindtable reads: a header line of column names, then
            // one line per row. The baidulog folder must already exist; FileStream does not create
            // it, and that failure would throw before the try.
            string path1 = strpath + String.Format(@"/baidulog/baidu{0}.csv", UserConfigCache.config.CID);
            FileStream fs1 = new FileStream(path1, FileMode.Create, FileAccess.Write);//创建写入文件 
            fs1.SetLength(0);

            // Encoding.GetEncoding(0) is the system default code page, the one bindtable reads
            // with as Encoding.Default.
            SWpath = new StreamWriter(fs1, Encoding.GetEncoding(0));
            Class.BaiduClass aaa = new Class.BaiduClass();
            try
            {
                string data = "";
                //写出列名称
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    data += dt.Columns[i].ColumnName.ToString();
                    if (i < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                SWpath.WriteLine(data);
                //写出各行数据
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    data = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        data += dt.Rows[i][j].ToString();
                        if (j < dt.Columns.Count - 1)
                        {
                            data += ",";
                        }
                    }
                    SWpath.WriteLine(data);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Closing the writer flushes it and closes fs1 with it.
                SWpath.Close();
            }
        }
        #endregion
        #region 控件触发事件（子线程方式）
        /// <summary>
        /// 收录查询combox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)

        {

            // Target table with the GetLinks schema; the matching rows are copied into it, so
            // nowTable itself is never rebound.
            DataTable kt = new DataTable();
            kt.Columns.Add("序号", Type.GetType("System.Int32"));
            kt.Columns.Add("URL", Type.GetType("System.String"));
            kt.Columns.Add("是否收录", Type.GetType("System.String"));
            kt.Columns.Add("查询时间", Type.GetType("System.String"));
            kt.Columns.Add("类型", Type.GetType("System.String"));
            kt.Columns.Add("标题/区域", Type.GetType("System.String"));
            // Stored before the early return, so comboBox2's handler combines with this choice
            // even when nothing has been loaded yet.
            comboBox1select = this.comboBox1.SelectedIndex.ToString();
            // Before any list is loaded there is nothing to filter.
            if (nowTable.Columns.Count == 0)
                return;
            // Rewrites codes as texts in nowTable itself, so a later save of nowTable or dtcheck
            // writes the texts.
            StatusTexts();
            string condition="全部";
            // Maps the other box's stored index to a status: "1" 是, "2" 否, "3" 未查. Anything else,
            // including the initial "0;" and "-1", means no status filter.
            if (comboBox2select == "1")
                condition = "是";
            else if (comboBox2select == "2")
                condition = "否";
            else if (comboBox2select == "3")
                condition = "未查";
            else
                condition = "全部";
            
            DataRow[] myrows = nowTable.Select();
            if (condition != "全部")
            {
                // This box's index picks the type in the order of its items: 1 产品, 2 新闻, 3 分站, 4
                // 首页. For example, index 2 with comboBox2select "3" selects 类型 ='新闻' and
                // 是否收录='未查'.
                if (comboBox1.SelectedIndex.ToString() == "1")
                {
                    myrows = nowTable.Select("类型 ='产品' and 是否收录='"+condition+"'");
                }
                else if (comboBox1.SelectedIndex.ToString() == "2")
                {
                    myrows = nowTable.Select("类型 ='新闻' and 是否收录='"+condition+"'");
                }
                else if (comboBox1.SelectedIndex.ToString() == "3")
                {
                    myrows = nowTable.Select("类型 ='分站'and 是否收录='"+condition+"'");
                }
                else if (comboBox1.SelectedIndex.ToString() == "4")
                {
                    myrows = nowTable.Select("类型 ='首页' and 是否收录='"+condition+"'");
                }
                else
                {
                    myrows = nowTable.Select("是否收录='"+condition+"'");
                }
            }
            else
            {
                if (comboBox1.SelectedIndex.ToString() == "1")
                {
                    myrows = nowTable.Select("类型 ='产品'");
                }
                else if (comboBox1.SelectedIndex.ToString() == "2")
                {
                    myrows = nowTable.Select("类型 ='新闻'");
                }
                else if (comboBox1.SelectedIndex.ToString() == "3")
                {
                    myrows = nowTable.Select("类型 ='分站'");
                }
                else if (comboBox1.SelectedIndex.ToString() == "4")
                {
                    myrows = nowTable.Select("类型 ='首页'");
                }
                else
                {
                    myrows = nowTable.Select();
                }
            }

            // Each matching row is copied. When nowTable came from the CSV, its 序号 strings are
            // converted to numbers by kt's Int32 column.
            foreach (DataRow dr in myrows)
            {
                //dr 为需要的行列值
                kt.Rows.Add(dr.ItemArray);
            }


            // The copy is bound, not nowTable, so cell formatting on this view writes only to kt.
            DataGridView1.DataSource = null;
            DataGridView1.Rows.Clear();
            DataGridView1.DataSource = kt;
            UpdateGridView();//更新Grid User
        }

        /// <summary>
        /// Gives every row the status text that DataGridView1_CellFormatting gives a painted row
        /// (-1 未查, 1 是, 0 否), so that the filters see the rows that were never painted too.
        /// </summary>
        private void StatusTexts()
        {
            foreach (DataRow row in nowTable.Rows)
            {
                string state = row[2].ToString();
                row[2] = state == "-1" ? "未查" : state == "1" ? "是" : state == "0" ? "否" : state;
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable ht = new DataTable();
            ht.Columns.Add("序号", Type.GetType("System.Int32"));
            ht.Columns.Add("URL", Type.GetType("System.String"));
            ht.Columns.Add("是否收录", Type.GetType("System.String"));
            ht.Columns.Add("查询时间", Type.GetType("System.String"));
            ht.Columns.Add("类型", Type.GetType("System.String"));
            ht.Columns.Add("标题/区域", Type.GetType("System.String"));
            // Mirror of comboBox1's handler: the stored comboBox1 index becomes the type text, and
            // this box's index chooses the status.
            comboBox2select = this.comboBox2.SelectedIndex.ToString();
            if (nowTable.Columns.Count == 0)
                return;
            StatusTexts();
            string condition = "全部";
            // "1" 产品, "2" 新闻, "3" 分站, "4" 首页. The initial "0;" or "-1" means no type filter.
            if (comboBox1select == "1")
                condition = "产品";
            else if (comboBox1select == "2")
                condition = "新闻";
            else if (comboBox1select == "3")
                condition = "分站";
            else if (comboBox1select == "4")
                condition = "首页";
            else
                condition = "全部";

            DataRow[] myrows = nowTable.Select();
            if (condition != "全部")
            {       
                // For example, comboBox1select "1" with index 2 selects 类型 ='产品' and 是否收录='否'.
                if (comboBox2.SelectedIndex.ToString() == "1")
                {
                    myrows = nowTable.Select("类型 ='"+ condition + "'" +" and 是否收录='是'");
                }
                else if (comboBox2.SelectedIndex.ToString() == "2")
                {
                    myrows = nowTable.Select("类型 ='" + condition + "'" + " and 是否收录='否'");
                }
                else if (comboBox2.SelectedIndex.ToString() == "3")
                {
                    myrows = nowTable.Select("类型 ='" + condition + "'" + " and 是否收录='未查'");
                }
                else
                {
                    myrows = nowTable.Select("类型 ='" + condition + "'");
                }
            }
            else
            {
                if (comboBox2.SelectedIndex.ToString() == "1")
                {
                    myrows = nowTable.Select("是否收录 ='是'");
                }
                else if (comboBox2.SelectedIndex.ToString() == "2")
                {
                    myrows = nowTable.Select("是否收录 ='否'");
                }
                else if (comboBox2.SelectedIndex.ToString() == "3")
                {
                    myrows = nowTable.Select("是否收录 ='未查'");
                }
                else
                {
                    myrows = nowTable.Select();
                }
            }
            foreach (DataRow dr in myrows)
            {
                //dr 为需要的行列值
                ht.Rows.Add(dr.ItemArray);
            }
            DataGridView1.DataSource = null;
            DataGridView1.Rows.Clear();
            DataGridView1.DataSource = ht;
            UpdateGridView();
        }

         private void btn_testcol_Click(object sender, EventArgs e)
        {   
            // Blocks the buttons and empties the grid. CheckResult shows panel2, and
            // ShowCheckResult restores everything.
            unbtn_loadurl.Visible = true;
            unbtn_testcol.Visible = true;
            unbtn_export.Visible = true;
            btn_loadurl.Visible = false;
            btn_testcol.Visible = false;
            btn_export.Visible = false;
            DataGridView1.DataSource = null;
            DataGridView1.Rows.Clear();
            // Same worker pattern as the load: CheckResult runs on a pool thread, and
            // ShowCheckResult runs on the UI thread when it finishes.
            using (BackgroundWorker backgroundWorker = new BackgroundWorker())
            {
               backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ShowCheckResult);
                backgroundWorker.DoWork += new DoWorkEventHandler(CheckResult);
                backgroundWorker.RunWorkerAsync("Tank");
            }
        }
        #endregion

        #region 创建测试用子线程
        public void CheckResult(object sender, EventArgs e)
        {
            this.Invoke(new myinvoke(() =>
            {
                panel2.Visible = true;
                panel2.Show();
            }));
            Class.BaiduCheck aa = new Class.BaiduCheck();
            // dtcheck and nowTable now refer to the same object, so any change the check makes in
            // place is visible through both.
            dtcheck = nowTable;
            aa.CheckUrlIsRecord("2", dtcheck);
        }
        public void ShowCheckResult(object sender, EventArgs e)
        {

            this.Invoke(new myinvoke(() =>//委托异步调用
            {
                // Does not read the worker's Error. It rebinds and saves dtcheck and restores the
                // buttons on every completion.
                DataGridView1.DataSource = null;
                DataGridView1.Rows.Clear();
                DataGridView1.DataSource = dtcheck;
                UpdateGridView();
                comboBox1.Text = "URL类型";
                comboBox2.Text = "是否收录";
                // Overwrites the CSV, so the next start binds the checked list.
                DataTableToCsv(dtcheck);
                panel2.Hide(); panel2.Visible = false;
                unbtn_loadurl.Visible = false;
                unbtn_testcol.Visible = false;
                unbtn_export.Visible = false;
                btn_loadurl.Visible = true;
                btn_testcol.Visible = true;
                btn_export.Visible = true;
            })); ;

        }

        #endregion
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_export_Click(object sender, EventArgs e)
        {
            // Exports the rows now shown in the grid, so an active filter limits the export.
            DataGridViewToHhtml(DataGridView1);
        }
        /// <summary>
        /// 导出成html
        /// </summary>
        /// <param name="dgv"></param>
        private void DataGridViewToHhtml(DataGridView dgv)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Execl files (*.html)|*.html";
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = false;
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = "保存为Html文件";
            // Default name is the configured URL, then _URL数据_, then today's date as yyyyMMdd.
            // CreatePrompt asks before creating a file that does not exist yet.
            saveFileDialog.FileName = UserConfigCache.config.URL + "_URL数据_" + DateTime.Now.Date.ToString("yyyyMMdd");
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream myStream = saveFileDialog.OpenFile();
                StreamWriter sw = new StreamWriter(myStream, Encoding.GetEncoding(0));
                Class.BaiduClass aaa = new Class.BaiduClass();
                try

                {
                    // Formatting two empty strings around the bar gives "|", which is passed as
                    // WriteHtml's third argument.
                    string newstr = string.Format("{0}|{1}", "", "");
                    // Builds the table from DataGridView1 directly and writes the returned HTML
                    // text with a single WriteLine.
                    string aa = aaa.WriteHtml(GetDgvToTable(DataGridView1), user.CID, newstr);
                    sw.WriteLine(aa);
                    sw.Close();
                    myStream.Close();
                    MessageBox.Show("导出成功！");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    sw.Close();
                    myStream.Close();
                }
            }
        }

        public DataTable GetDgvToTable(DataGridView dgv)
        {
            // Columns take the grid column Name (Columns0 to Columns5), not the header text or
            // data property, and the hidden sixth column is included. Rows are read in display
            // order from the rows the grid holds now. Convert.ToString turns null cells into empty
            // strings.
            DataTable table = new DataTable();
            for (int count = 0; count < dgv.Columns.Count; count++)
            {

                DataColumn column = new DataColumn(dgv.Columns[count].Name.ToString());
                table.Columns.Add(column);
            }

            for (int count = 0; count < dgv.Rows.Count; count++)
            {
                DataRow row = table.NewRow();

                for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
                {
                    row[countsub] = Convert.ToString(dgv.Rows[count].Cells[countsub].Value);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Parameterless delegate used to pass lambdas to Control.Invoke, which needs a concrete
        /// delegate type that a bare lambda does not have.
        /// </summary>
        private delegate void myinvoke();
    }
}
