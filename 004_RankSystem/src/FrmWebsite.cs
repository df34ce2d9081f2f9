/*
 * Keeps a site's keyword groups and keyword-building rules in a Windows Forms window, then builds
 * a keyword list and uploads it through RankingService. Three panels edit SeoGroup rows of
 * WordsType 0, 1 and 2 and the SeoGroupDetail keywords under them. Each such edit is written to
 * the database at once, and the affected grids are refilled from it. A fourth panel edits SeoRule
 * lines. FrmWebsite_Load must run before any handler, because it sets the shared user config, the
 * checkbox states, CityTable and pb. sbRefsu_Click runs refresh on a worker thread, which merges
 * default keywords with rule-expanded ones, caps them at the num field and uploads the result.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Linq;
using CCWin;
using Company.cube.Library;
using CCWin.SkinControl;
using RankSystem.WMService;
using RankSystem.WebRanking;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using CredentialSoapHeader = RankSystem.WebRanking.CredentialSoapHeader;

namespace RankSystem
{
    /// <summary>
    /// 网站对象管理类
    /// </summary>
    public partial class FrmWebsite : Form
    {
        /// <summary>
        /// Closing ID
        /// </summary>
        public const int WM_CLOSE = 0x0010;

        private System.Windows.Forms.Label label1;
        private CCWin.SkinControl.SkinButton sbQzc;
        private CCWin.SkinControl.SkinButton sbCpc;
        private CCWin.SkinControl.SkinButton sbHzc;
        private CCWin.SkinControl.SkinButton sbGzpz;
        private System.Windows.Forms.Label label2;
        private CCWin.SkinControl.SkinPanel spQzc;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox1;
        private CCWin.SkinControl.SkinDataGridView sdvQCreate;
        private CCWin.SkinControl.SkinLabel skinLabel4;
        private CCWin.SkinControl.SkinLabel skinLabel3;
        private CCWin.SkinControl.SkinButton sbAddList;
        private CCWin.SkinControl.SkinButton sbAdd;
        private CCWin.SkinControl.SkinTextBox stbAdd;
        private CCWin.SkinControl.SkinLabel skinLabel2;
        private CCWin.SkinControl.SkinButton sbCreate;
        private CCWin.SkinControl.SkinTextBox stbCreate;
        private CCWin.SkinControl.SkinLabel skinLabel1;
        private CCWin.SkinControl.SkinDataGridView sdvQcCreate;
        private CCWin.SkinControl.SkinPanel spGZ;
        private System.Windows.Forms.Panel panel5;
        private CCWin.SkinControl.SkinButton sbAuto;
        private System.Windows.Forms.Panel panel3;
        private CCWin.SkinControl.SkinLabel skinLabel11;
        private CCWin.SkinControl.SkinButton sbSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbKeyWords;
        private CCWin.SkinControl.SkinLabel skinLabel9;
        private CCWin.SkinControl.SkinLabel skinLabel8;
        private CCWin.SkinControl.SkinLabel slCount;
        private CCWin.SkinControl.SkinLabel skinLabel15;
        private CCWin.SkinControl.SkinLabel skinLabel16;
        private System.Windows.Forms.Panel panel6;
        private CCWin.SkinControl.SkinButton sbRefsu;
        private CCWin.SkinControl.SkinPanel spCP;
        private CCWin.SkinControl.SkinDataGridView sdvCPc;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox2;
        private CCWin.SkinControl.SkinDataGridView sdvCP;
        private CCWin.SkinControl.SkinLabel skinLabel5;
        private CCWin.SkinControl.SkinLabel skinLabel10;
        private CCWin.SkinControl.SkinButton sbCPList;
        private CCWin.SkinControl.SkinButton sbCPccCreate;
        private CCWin.SkinControl.SkinTextBox stbCPKeyword;
        private CCWin.SkinControl.SkinLabel skinLabel17;
        private CCWin.SkinControl.SkinButton sbCPCreate;
        private CCWin.SkinControl.SkinTextBox stbCPGroup;
        private CCWin.SkinControl.SkinLabel skinLabel18;
        private CCWin.SkinControl.SkinPanel spHZ;
        private CCWin.SkinControl.SkinDataGridView sdvHZc;
        private CCWin.SkinControl.SkinPictureBox skinPictureBox3;
        private CCWin.SkinControl.SkinDataGridView sdvHZ;
        private CCWin.SkinControl.SkinLabel skinLabel19;
        private CCWin.SkinControl.SkinLabel skinLabel20;
        private CCWin.SkinControl.SkinButton sbHZList;
        private CCWin.SkinControl.SkinButton sbHZcCreate;
        private CCWin.SkinControl.SkinTextBox stbHZcCreate;
        private CCWin.SkinControl.SkinLabel skinLabel21;
        private CCWin.SkinControl.SkinButton sbHZCreate;
        private CCWin.SkinControl.SkinTextBox stbHZCreate;
        private CCWin.SkinControl.SkinLabel skinLabel22;
        public CCWin.SkinControl.SkinTextBox stbKeyWordGZ;
        private CCWin.SkinControl.SkinLabel skinLabel23;
        private CCWin.SkinControl.SkinPictureBox spbOutExcel;
        private CCWin.SkinControl.SkinLabel skinLabel24;
        private CCWin.SkinControl.SkinLabel skinLabel6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn names;
        private System.Windows.Forms.DataGridViewImageColumn Column2;
        private System.Windows.Forms.DataGridViewImageColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn5;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn7;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn9;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn10;
        private CCWin.SkinControl.SkinCheckBox check_fz;
        private CCWin.SkinControl.SkinCheckBox chk_zdy;
        private CCWin.SkinControl.SkinCheckBox chk_base;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CCWin.SkinControl.SkinButton sbRefsuun;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);


        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 定时标记变量
        /// </summary>
        public int i = 0;
        //判断是否第一次点击qcCreate
        public bool statecell = true;
        /// <summary>
        /// Keyword cap held as text. The value '999999' stands for the 全部 choice, and any other
        /// value is the number picked in cbKeyWords. sbRefsu_Click and
        /// cbKeyWords_SelectedIndexChanged set it, and refresh and GetMoKeyWords read it through
        /// Convert.ToInt32. Text that is not an integer therefore throws at those conversions.
        /// FrmWebsite_Load does not set it, so it stays '999999' until a selection or a refresh
        /// changes it.
        /// </summary>
        public string num = "999999";
        /// <summary>
        /// 关键词数
        /// </summary>
        DataTable KeyWordTable = new DataTable();
        /// <summary>
        /// 是否配置基础信息
        /// </summary>
        int pb = 0;

        /// <summary>
        /// Single-column table named city, filled with city names, their child areas and then the
        /// hot entries. FrmWebsite_Load builds it only when check_fz is checked and the stored city
        /// line belongs to the current URL; in every other case it stays null. GetMoKeyWordsAll
        /// passes it to GenerateKey.BindFixData, so the default keywords depend on it.
        /// </summary>
        public DataTable CityTable = null;
        /// <summary>
        /// Passed unchanged to GenerateKey.BindFixData by GetMoKeyWordsAll; no code in this form
        /// assigns it after this initialiser.
        /// </summary>
        public int bs = 1;
        /// <summary>
        /// RadioButton的状态
        /// </summary>
        public bool ischeck = false;
        /// <summary>
        /// 是第一次加载，没有缓存
        /// </summary>
        public bool csh = false;
        /// <summary>
        /// 关键词词数量,判断是否为第一次刷新，用来计算关键词词数量
        /// </summary>
        int keywordsnum = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Current user's configuration, taken from UserConfigCache in FrmWebsite_Load. Its CID,
        /// URL and SerialNo feed the queries, the service credentials and the per-site settings
        /// file, so every handler depends on Load having set it first.
        /// </summary>
        UserConfig user;
        UserService us = new UserService();
        /// <summary>
        /// 词组、规则所在的库
        /// </summary>
        string con = "server=seodb.example,3433;Pwd=<password>;UID=<user>;Database=sq_cmsseoextends;";
        /// <summary>
        /// Parameterless delegate type that wraps the lambdas passed to Invoke, which runs them on
        /// the UI thread and blocks the calling worker until they finish.
        /// </summary>
        delegate void myinvoke();
        public FrmWebsite()
        {
            AutoScaleMode = AutoScaleMode.Font;
            InitializeComponent();
        }

        /// <summary>
        /// Restores the site's saved options, rebuilds CityTable, sets the keyword-count box, fills
        /// the three group grids and the rule text, and records in pb whether a Company row exists.
        /// Every query here runs synchronously on the UI thread before the panels are set visible.
        /// </summary>
        private void FrmWebsite_Load(object sender, EventArgs e)
        {

            // Every later query and the settings file name use this config's CID and URL, so it
            // must be read before anything else in Load.
            user = Company.cube.Library.UserConfigCache.config;
            // The saved value is written by Writelog on each refresh and looks like
            // 'BTrueZFalseCTrue'. An empty or whitespace value means no refresh has been saved for
            // this URL, and the else branch picks the default checkbox states.
            string readlog = Readlog(user.URL);
            
            if (!string.IsNullOrWhiteSpace(readlog))
            {
                csh = false;
                // B sits at index 0 in the written format, so IndexOf("Z") - 1 is exactly the
                // length of the text between B and Z. For 'BTrueZFalseCTrue', Z is at 5 and
                // Substring(1, 4) gives 'True'. The text after Z, 'FalseCTrue', then splits at C
                // into 'False' and 'True'.
                string base1 = readlog.Substring(readlog.IndexOf("B") + 1, readlog.IndexOf("Z") - 1);
                string jj = readlog.Substring(readlog.IndexOf("Z") + 1);
                string zdy1 = jj.Substring(0, jj.IndexOf("C"));
                string fz1 = jj.Substring(jj.IndexOf("C") + 1);
                // Convert.ToBoolean accepts the 'True' and 'False' text that bool.ToString wrote;
                // any other text throws here.
                chk_base.Checked = Convert.ToBoolean(base1);
                chk_zdy.Checked = Convert.ToBoolean(zdy1);
                check_fz.Checked = Convert.ToBoolean(fz1);
                if (check_fz.Checked)
                {
                    // City data is read only when the branch-site option is restored as checked.
                    // The stored layout puts cities first, then hot entries after a B, then N
                    // followed by the site URL, and each list ends with a comma.
                    string readlogCon = Readlogcon();
                    string cityrl = "";
                    string bbc = "";
                    string gg = "";
                    string hot = "";
                    // Text of one character or less leaves cityrl empty, so the URL comparison
                    // below fails and CityTable stays null.
                    if (readlogCon.Length > 1)
                    {
                        cityrl = readlogCon.Substring(readlogCon.LastIndexOf("N") + 1); //收录信息
                        bbc = readlogCon.Substring(0, readlogCon.IndexOf("N")); //地区信息
                    }
                    // The cities are used only when the URL stored after the last N equals the
                    // current URL. City data saved for another URL is therefore ignored.
                    if (cityrl == Company.cube.Library.UserConfigCache.config.URL)
                    {
                        if (bbc.Length > 1)
                        {
                            // gg keeps the city part before the first B and hot the part after it.
                            // Spaces are removed from hot only; city names keep theirs.
                            gg = bbc.Substring(0, bbc.IndexOf("B")); //城市
                            hot = bbc.Substring(bbc.IndexOf("B") + 1); //热门
                            hot = hot.Replace(" ", "");
                            if (gg.Length > 1)
                            {
                                string[] ggs = gg.Split(',');
                                DataTable dt = new DataTable();
                                dt.Columns.Add("city", Type.GetType("System.String"));
                                // The loop stops one short of the end because each list ends with
                                // a comma, which leaves an empty last element. For example,
                                // '广州,北京,' splits into three parts and only the first two are
                                // used. Each city row is added before its areas, so areas follow
                                // their city in the table.
                                for (int i = 0; i < ggs.Length - 1; i++)
                                {
                                    dt.Rows.Add(ggs[i]);
                                    // Names containing 省 are kept as entered but get no area
                                    // lookup. Every other non-empty name has its areas queried and
                                    // appended right after it.
                                    if (!ggs[i].Contains("省") && ggs[i] != "" && ggs[i] != null)
                                    {
                                        string conStr = "Server = cmsdb.example, 3433; Pwd=<password>;UID=<user>;Database=sq_cms;Max Pool Size = 512";
                                        System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(conStr);
                                        string sqlstr = " SELECT* FROM citychild where cityid = (SELECT cityid FROM cities WHERE city like '%' + @city + '%')";
                                        // For names containing 北京, 上海, 天津 or 重庆, the parent id
                                        // comes from the Area table's AreaName; all other cities
                                        // look up cityid in cities. Both queries use a LIKE
                                        // '%name%' match on the @city parameter, and the =
                                        // comparison needs the subquery to yield at most one id.
                                        if (ggs[i].Contains("北京") || ggs[i].Contains("上海") || ggs[i].Contains("天津") || ggs[i].Contains("重庆"))
                                        {
                                            sqlstr = " SELECT area FROM citychild  where cityid=(SELECT id FROM Area  WHERE AreaName like '%' + @city + '%')";

                                        }
                                        else
                                        {
                                            sqlstr = " SELECT area FROM citychild  where cityid=(SELECT cityid FROM cities  WHERE city like '%' + @city + '%')";
                                        }
                                        System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(sqlstr, conn);
                                        com.Parameters.AddWithValue("@city", ggs[i]);

                                        //将com数据写入适配器
                                        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(com);
                                        DataTable d = new DataTable();
                                        // Fill opens and closes the connection itself, so no
                                        // explicit Open is needed. The first column of each
                                        // returned row becomes one more row in the city table.
                                        da.Fill(d);

                                        if (d.Rows.Count > 0)
                                        {
                                            for (int j = 0; j < d.Rows.Count; j++)
                                            {
                                                dt.Rows.Add(d.Rows[j][0]);
                                            }
                                        }
                                    }

                                }

                                // Hot entries use the same trailing-comma layout and are appended
                                // after all cities and areas. They are read only inside the branch
                                // where the city part is longer than one character.
                                if (hot.Length > 1)
                                {
                                    string[] hots = hot.Split(',');
                                    for (int i = 0; i < hots.Length - 1; i++)
                                    {
                                        dt.Rows.Add(hots[i]);
                                    }
                                }

                                // This is the only place CityTable is assigned. When any earlier
                                // check fails, it keeps its null start value.
                                CityTable = dt;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no saved options, base keywords are on and custom rules and branch-site
                // cities are off, and CityTable stays null.
                chk_base.Checked = true;
                chk_zdy.Checked = false;
                check_fz.Checked = false;
            }

            // The first live SeoKeyWordsCount row for the CID sets the combo text. The stored
            // 999999 maps back to 全部, matching how cbKeyWords_SelectedIndexChanged writes that
            // choice, and with no row the combo also shows 全部. Only the displayed text changes
            // here; the num field is not updated.
            var temp = us.GetDataSet("select ID,KeyWordsCount,Cid from SeoKeyWordsCount where Cid=" + user.CID + " and IsDel=0", "server=seodb.example,3433;Pwd=<password>;UID=<user>;Database=sq_cmsseoextends;");
            if (null != temp && temp.Tables.Count > 0 && temp.Tables[0].Rows.Count > 0)
            {
                if (temp.Tables[0].Rows[0]["KeyWordsCount"].ToString() != "999999")
                {
                    cbKeyWords.Text = temp.Tables[0].Rows[0]["KeyWordsCount"].ToString();
                }
                else
                {
                    cbKeyWords.Text = "全部";
                }
            }
            else
            {
                cbKeyWords.Text = "全部";
            }


            // Greys the first tab's button, the same colour ShowTab uses, because spQzc is the
            // panel left visible at the end of Load.
            sbQzc.BackColor = System.Drawing.Color.Gray;

            //初始化控件
            RefultData();
            RefultDataCP();
            RefultDataHZ();
            stbKeyWordGZ.WaterText = "规则说明：\r\n1.支持标签: [前缀 - 组名] [产品 - 组名] [后缀 - 组名] \r\n2.每行一个规则 \r\n3.若使用标签，请用英文中括号标明，如([前缀 - 组名] +[产品 - 组名]) ";
            DataTable tables = new DataTable();
            // Saved rules are appended one per line with CRLF. sbSave_Click splits on '\n' and
            // trims, so saving again writes back the same rule rows.
            tables = us.GetTable("select CheckingRule from SeoRule where IsDel = 0 and cid = " + user.CID, "server=seodb.example,3433;Pwd=<password>;UID=<user>;Database=sq_cmsseoextends");
            if (null != tables && tables.Rows.Count > 0)
            {
                foreach (DataRow item in tables.Rows)
                {
                    stbKeyWordGZ.Text = stbKeyWordGZ.Text + item["CheckingRule"].ToString() + "\r\n";
                }
            }
            //是否配置基础信息
            DataSet dataSet = us.GetDataSet("select * from Company where cid =" + user.CID ?? "",
               "Server=cmsdb.example,3433;Pwd=<password>;UID=<user>;Database=sq_cms;");
            // pb becomes 1 only when a Company row exists for this CID. GetMoKeyWordsAll passes pb
            // to GenerateKey.BindFixData, and KeyWords exports the service's table whenever pb is
            // 0.
            if (null != dataSet && dataSet.Tables[0].Rows.Count > 0)
            {
                pb = 1;
            }


            timer1.Start();
            // Only the first panel is visible at start; ShowTab handles every later switch.
            spCP.Visible = false;
            spGZ.Visible = false;
            spQzc.Visible = true;
            spHZ.Visible = false;
        }


        /// <summary>
        /// 新增组名
        /// </summary>
        private void sbCreate_Click(object sender, EventArgs e)
        {
            // Two checks run in order: an empty box, then text that is only whitespace. Replace
            // removes ordinary spaces and Trim removes the rest, so both '   ' and a lone tab fail
            // the second check.
            if (string.IsNullOrEmpty(stbCreate.Text))
            {
                // StartKiller must be armed before the box opens, because Show blocks until the
                // box closes. timer2 keeps ticking in the dialog's message loop and closes the box
                // after about a second.
                StartKiller(1);
                CCWin.MessageBoxEx.Show("请输入组名！", "消息提示");
                return;
            }
            if (string.IsNullOrEmpty(stbCreate.Text.Replace(" ", "").Trim()))
            {
                StartKiller(1);
                CCWin.MessageBoxEx.Show("组名不能为空！", "消息提示");
                return;
            }

            // The duplicate check covers only this CID's live WordsType 0 groups and compares the
            // trimmed title. Quotes are doubled inside the literal, so it's becomes it''s.
            string sql = $@"select * from SeoGroup where Cid={user.CID} and GroupTitle= '{stbCreate.Text.Trim().Replace("'", "''")}' and WordsType=0 and IsDel=0 ";
            DataTable dt = us.GetTable(sql, "server=seodb.example,3433;Pwd=<password>;UID=<user>;Database=sq_cmsseoextends;");
            if (dt.Rows.Count > 0)
            {
                StartKiller(1);
                CCWin.MessageBoxEx.Show("该组名已经存在！", "消息提示");
                return;

            }
            else
            {
                sql = $@"insert into SeoGroup(WordsType,Cid,Url,GroupTitle) values(0,{user.CID},'{(user.URL ?? "").Replace("'", "''")}','{stbCreate.Text.Trim().Replace("'", "''")}') ";

                int count = us.ExecuteSql(sql, "server=seodb.example,3433;Pwd=<password>;UID=<user>;Database=sq_cmsseoextends;");
                // Only a result of exactly 1 counts as success, which shows the notice and refills
                // sdvQCreate; any other result skips both silently.
                if (count == 1)
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("添加分组成功！", "消息提示");

                    RefultData();
                }
                // The box is cleared after any insert attempt, but not when validation or the
                // duplicate check returned early.
                stbCreate.Text = "";
            }
        }


        /// <summary>
        /// 组别列表
        /// </summary>
        private void sdvQCreate_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Column 2 of sdvQCreate acts as an edit button and column 3 as a delete button.
            // Column 0 holds the group ID and column 1 the title with its keyword count, such as
            // 'Shoes(3)'. Clicks in other columns do nothing, and exceptions in either branch end
            // in empty or message-only catches.
            try
            {
                //编辑
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvQCreate.ReadOnly = false;
                        sdvQCreate.Rows[e.RowIndex].Cells[1].ReadOnly = false;


                        sdvQCreate.CurrentCell = sdvQCreate.Rows[e.RowIndex].Cells[1];
                        string text = sdvQCreate.Rows[e.RowIndex].Cells[1].Value.ToString();

                        // The count suffix is stripped before editing, so 'Shoes(3)' becomes
                        // 'Shoes'. A title without '(' makes LastIndexOf return -1, Substring
                        // throws, and the empty catch leaves the cell unedited.
                        text = text.Substring(0, text.LastIndexOf('('));
                        sdvQCreate.Rows[e.RowIndex].Cells[1].Value = text;

                        // BeginEdit(false) opens the editor without selecting the text, and
                        // sdvQCreate_CellEndEdit stores the result when editing ends.
                        sdvQCreate.BeginEdit(false);
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)//删除
                {
                    try
                    {
                        // Deleting a group asks once, then checks the group for live keywords. A
                        // group that still has keywords needs a second confirmation, and is then
                        // removed together with its detail rows.
                        if (CCWin.MessageBoxEx.Show("确定删除分组？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            //判断分组中是否存在关键词
                            string fz = $@"select * from SeoGroupDetail where Cid={user.CID} and IsDel=0 and GroupTypeId = {sdvQCreate.SelectedRows[0].Cells[0].Value}";
                            DataTable fzdt = us.GetTable(fz, con);
                            if (fzdt.Rows.Count != 0)
                            {
                                if (CCWin.MessageBoxEx.Show("分组中存在关键词，是否删除?", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    try
                                    {
                                        // Both statements are hard deletes, not IsDel updates.
                                        // Because && short-circuits, the detail rows are deleted
                                        // only after the group delete returned 1, and success
                                        // needs the detail delete to report at least 1.
                                        var detail1 = $@"  delete  from SeoGroup where id = {sdvQCreate.Rows[e.RowIndex].Cells[0].Value}";
                                        var detail2 = $@"  delete  from SeoGroupDetail where  GroupTypeID={sdvQCreate.Rows[e.RowIndex].Cells[0].Value}";
                                        if (us.ExecuteSql(detail1, con) == 1 && us.ExecuteSql(detail2, con) >= 1)
                                        {
                                            StartKiller(1);
                                            CCWin.MessageBoxEx.Show("删除成功！", "消息提示");
                                            RefultData();
                                        }
                                        else
                                            CCWin.MessageBoxEx.Show("删除失败！", "消息提示");
                                    }
                                    catch (Exception)
                                    {
                                        CCWin.MessageBoxEx.Show("删除失败！", "消息提示");
                                    }
                                }
                            }
                            else
                            {
                                // A group without live keywords is removed with a single
                                // statement, and a result of 1 counts as success.
                                var detail1 = $@"delete SeoGroup where id = {sdvQCreate.Rows[e.RowIndex].Cells[0].Value}";
                                if (us.ExecuteSql(detail1, con) == 1)
                                {
                                    StartKiller(1);
                                    CCWin.MessageBoxEx.Show("删除成功！", "消息提示");
                                    RefultData();
                                }
                                else
                                    CCWin.MessageBoxEx.Show("删除失败！", "消息提示");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        CCWin.MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 组别编辑列表，表示修改数据
        /// </summary>
        private void sdvQCreate_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A null or blank title is rejected, and RefultData reloads every group. That reload
            // also restores the '(n)' suffix that was stripped when editing began.
            try
            {
                if (sdvQCreate.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultData();
                    return;
                }

                string content = sdvQCreate.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (content == "")
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultData();
                    return;
                }

                // Only GroupTitle changes; the row keeps its id, WordsType and keywords. The id
                // comes from column 0 of the edited row.
                string sql = $@"Update SeoGroup set GroupTitle = '{content.Replace("'", "''")}' where id = {sdvQCreate.Rows[e.RowIndex].Cells[0].Value}";
                if (us.ExecuteSql(sql, con) == 1)
                {
                    // After a successful update, the suffix is added back from the number of rows
                    // shown in sdvQcCreate, which lists the selected group's keywords. Renaming
                    // 'Shoes(3)' to 'Boots' with three keywords listed gives 'Boots(3)'. Text that
                    // already ends in '(digits)' is left as typed and stored as is. When the
                    // update does not return 1, the cell keeps the bare title and stays editable.
                    if (!Regex.IsMatch(sdvQCreate.Rows[e.RowIndex].Cells[1].Value.ToString(), @"\(\d+\)$"))
                    {
                        sdvQCreate.Rows[e.RowIndex].Cells[1].Value = sdvQCreate.Rows[e.RowIndex].Cells[1].Value.ToString().Trim() +
                            "(" + sdvQcCreate.Rows.Count + ")";
                        sdvQCreate.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                    }
                }
            }
            catch (Exception)
            {
                CCWin.MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }


        /// <summary>
        /// 组名切换时查找对应组的关键词
        /// </summary>
        private void sdvQCreate_SelectionChanged(object sender, EventArgs e)
        {
            // The keyword grid is cleared first, so it stays empty when no group is selected. It
            // is then filled with the ID and ContentTitle of each live keyword of the selected
            // group.
            sdvQcCreate.Rows.Clear();
            if (sdvQCreate.SelectedRows.Count != 0)
            {

                string sql = $@"select * from SeoGroupDetail where Cid={user.CID} and IsDel=0 and  GroupTypeID = {sdvQCreate.SelectedRows[0].Cells[0].Value}";
                DataTable dt = us.GetTable(sql, con);
                if (dt.Rows.Count != 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        sdvQcCreate.Rows.Add(item["ID"].ToString(), item["ContentTitle"].ToString());
                    }
                }
            }

        }


        /// <summary>
        /// 增加关键词到关键词列表
        /// </summary>
        private void sbAdd_Click(object sender, EventArgs e)
        {
            // Checks run in this order: a group is selected, the text is present, it is not only
            // whitespace, and it contains none of + / \ < >. The first failure shows its message
            // and stops.
            if (sdvQCreate.SelectedRows.Count == 0)
            {
                StartKiller(1);
                CCWin.MessageBoxEx.Show("请选择组别！", "消息提示");
                return;
            }
            if (string.IsNullOrEmpty(stbAdd.Text))
            {
                StartKiller(1);
                CCWin.MessageBoxEx.Show("请输入关键词！", "消息提示");
                return;
            }
            if (string.IsNullOrEmpty(stbAdd.Text.Replace(" ", "").Trim()))
            {
                StartKiller(1);
                CCWin.MessageBoxEx.Show("关键词不能为空！", "消息提示");
                return;
            }
            if (stbAdd.Text.Contains("+") || stbAdd.Text.Contains("/") || stbAdd.Text.Contains("\\") || stbAdd.Text.Contains("<") || stbAdd.Text.Contains(">"))
            {
                StartKiller(1);
                CCWin.MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                return;
            }

            // Duplicates are checked only inside the selected group, so the same keyword may exist
            // in several groups.
            string sql = $@"select * from SeoGroupDetail where ContentTitle ='{stbAdd.Text.Trim().Replace("'", "''")}' and Cid={user.CID} and GroupTypeID= {sdvQCreate.SelectedRows[0].Cells[0].Value} and IsDel=0 ";
            DataTable dt = us.GetTable(sql, con);
            if (dt.Rows.Count > 0)
            {
                CCWin.MessageBoxEx.Show("该关键词已经存在！", "消息提示");
                return;

            }
            else
            {
                // The keyword is stored under the selected group's ID from column 0, along with
                // the user's CID and URL, or empty text when the URL is null.
                sql = $@"insert into SeoGroupDetail(GroupTypeId,Cid,Url,ContentTitle) values({sdvQCreate.SelectedRows[0].Cells[0].Value},{user.CID},'{(user.URL ?? "").Replace("'", "''")}','{stbAdd.Text.Trim().Replace("'", "''")}') ";

                int count = us.ExecuteSql(sql, con);
                if (count == 1)
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("添加关键词成功！", "消息提示");

                    // RefulatDataChild reloads only this group's keywords and rewrites its '(n)'
                    // count. The rest of sdvQCreate and its selection are left as they are.
                    RefulatDataChild();
                }
                stbAdd.Text = "";
            }
        }

        /// <summary>
        /// 关键词编辑和删除
        /// </summary>
        private void sdvQcCreate_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the same button columns as sdvQCreate, 2 for edit and 3 for delete. Keyword
            // titles carry no count suffix, so the text is edited as it stands.
            try
            {
                //编辑
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvQcCreate.ReadOnly = false;
                        sdvQcCreate.Rows[e.RowIndex].Cells[1].ReadOnly = false;


                        sdvQcCreate.CurrentCell = sdvQcCreate.Rows[e.RowIndex].Cells[1];
                        string text = sdvQcCreate.Rows[e.RowIndex].Cells[1].Value.ToString();

                        sdvQcCreate.Rows[e.RowIndex].Cells[1].Value = text;

                        sdvQcCreate.BeginEdit(false);
                        statecell = false;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)//删除
                {
                    try
                    {
                        if (CCWin.MessageBoxEx.Show("确定删除关键词？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            // Removes the keyword row outright. On success, RefulatDataChild
                            // reloads the list and lowers the group's count.
                            var detail = $@"delete SeoGroupDetail where id = {sdvQcCreate.Rows[e.RowIndex].Cells[0].Value}";
                            if (us.ExecuteSql(detail, con) == 1)
                            {
                                StartKiller(1);
                                CCWin.MessageBoxEx.Show("删除成功！", "消息提示");
                                RefulatDataChild();
                            }
                            else
                                CCWin.MessageBoxEx.Show("删除失败！", "消息提示");
                        }
                    }
                    catch (Exception)
                    {
                        CCWin.MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 编辑关键词
        /// </summary>
        private void sdvQcCreate_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Each rejection here calls RefultData, which reloads all groups and clears the
            // keyword grid. The unsaved edit is discarded, and the group must be selected again to
            // see its keywords.
            try
            {
                if (sdvQcCreate.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultData();
                    return;
                }

                string content = sdvQcCreate.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (content == "")
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultData();
                    return;
                }
                // The characters refused when a keyword is added are refused on rename too.
                if (content.Contains("+") || content.Contains("/") || content.Contains("\\") || content.Contains("<") || content.Contains(">"))
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                    RefultData();
                    return;
                }

                // Only a result of 1 sets the cell read-only again. Otherwise the cell stays
                // editable, showing the new text although it was not stored.
                string sql = $@"Update SeoGroupDetail set ContentTitle = '{content.Replace("'", "''")}' where id = {sdvQcCreate.Rows[e.RowIndex].Cells[0].Value}";
                if (us.ExecuteSql(sql, con) == 1)
                {
                    sdvQcCreate.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                }
            }
            catch (Exception)
            {
                CCWin.MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }

        /// <summary>
        /// 刷新组名列表及每组关键词数
        /// </summary>
        public void RefultData()
        {
            // Two queries read all live WordsType 0 groups and all live keyword GroupTypeIDs for
            // the CID. The per-group counts are then worked out in memory instead of with one
            // query per group.
            sdvQCreate.Rows.Clear();
            sdvQcCreate.Rows.Clear();
            string sql = $@"select * from SeoGroup where Cid={user.CID} and WordsType=0 and IsDel=0 ";
            string sqlDetail = $@"select GroupTypeID from SeoGroupDetail where Cid={user.CID} and IsDel=0 ";
            DataTable dt = us.GetTable(sql, con);
            DataTable detailTable = us.GetTable(sqlDetail, con);
            if (dt.Rows.Count != 0)
            {
                string count = "0";
                foreach (DataRow item in dt.Rows)
                {
                    if (detailTable.Rows.Count != 0)
                    {
                        // Select filters the detail table by this group's ID, so for group 7 with
                        // detail rows 7, 7 and 9 the title shows '(2)'. When the detail table is
                        // empty, count stays '0' for every group.
                        count = detailTable.Select("GroupTypeID='" + item["ID"] + "'").Length.ToString();
                    }
                    sdvQCreate.Rows.Add(item["ID"].ToString(), item["GroupTitle"].ToString().Trim() + "(" + count + ")");
                }
            }
        }

        /// <summary>
        /// 刷新选中组的关键词列表
        /// </summary>
        public void RefulatDataChild()
        {
            // Needs a selected row in sdvQCreate, because SelectedRows[0] is read at once; with no
            // selection this throws. The count suffix is rebuilt from the rows just loaded.
            sdvQcCreate.Rows.Clear();
            string sql = $@"select * from SeoGroupDetail where Cid={user.CID} and IsDel=0 and GroupTypeId = {sdvQCreate.SelectedRows[0].Cells[0].Value}";
            DataTable dt = us.GetTable(sql, con);
            string title = sdvQCreate.SelectedRows[0].Cells[1].Value.ToString();
            if (dt.Rows.Count != 0)
            {
                string count = dt.Rows.Count.ToString();
                foreach (DataRow item in dt.Rows)
                {
                    sdvQcCreate.Rows.Add(item["ID"].ToString(), item["ContentTitle"].ToString().Trim());
                }
                // Only the text from the last '(' on is replaced, so a title that itself contains
                // '(' keeps it. 'A(B)(2)' becomes 'A(B)(3)' when three keywords are found.
                sdvQCreate.SelectedRows[0].Cells[1].Value = title.Substring(0, title.LastIndexOf('(')) + "(" + count + ")";
            }
            else
            {
                sdvQCreate.SelectedRows[0].Cells[1].Value = title.Substring(0, title.LastIndexOf('(')) + "(0)";
            }
        }


        #region 重点
        /// <summary>
        /// Same reload as RefulatDataChild, applied to the WordsType 1 grids sdvCP and sdvCPc, and
        /// it likewise needs a selected row in sdvCP.
        /// </summary>
        public void RefulatDataChildCP()
        {
            sdvCPc.Rows.Clear();
            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvCP.SelectedRows[0].Cells[0].Value;

            DataTable dt = us.GetTable(strSql, con);

            string strgroup = sdvCP.SelectedRows[0].Cells[1].Value.ToString();

            if (dt.Rows.Count != 0)
            {
                string count = dt.Rows.Count.ToString();
                foreach (DataRow dr in dt.Rows)
                {
                    sdvCPc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString().Trim());
                }
                sdvCP.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.LastIndexOf('(')) + "(" + count + ")";
            }
            else
            {
                sdvCP.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.LastIndexOf('(')) + "(0)";
            }
        }
        #endregion
        #region 核心
        /// <summary>
        /// Same reload as RefulatDataChild, applied to the WordsType 2 grids sdvHZ and sdvHZc, and
        /// it needs a selected row in sdvHZ.
        /// </summary>
        public void RefulatDataChildHZ()
        {
            sdvHZc.Rows.Clear();
            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvHZ.SelectedRows[0].Cells[0].Value;

            DataTable dt = us.GetTable(strSql, con);

            string strgroup = sdvHZ.SelectedRows[0].Cells[1].Value.ToString();

            if (dt.Rows.Count != 0)
            {
                string count = dt.Rows.Count.ToString();
                foreach (DataRow dr in dt.Rows)
                {
                    sdvHZc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString().Trim());
                }
                sdvHZ.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.LastIndexOf('(')) + "(" + count + ")";
            }
            else
            {
                sdvHZ.SelectedRows[0].Cells[1].Value = strgroup.Substring(0, strgroup.LastIndexOf('(')) + "(0)";
            }
        }
        #endregion

        #region 群站切换刷新
        /// <summary>
        /// A click on the panel makes both grids read-only again, undoing what the edit buttons
        /// switched off.
        /// </summary>
        private void spQzc_Click(object sender, EventArgs e)
        {
            sdvQCreate.ReadOnly = true;
            sdvQcCreate.ReadOnly = true;
        }
        #endregion

        #region 重点创建按钮点击事件
        /// <summary>
        /// Creates a WordsType 1 group using the same checks as sbCreate_Click, with quotes doubled
        /// through SqlText. Uniqueness is checked only among this CID's live WordsType 1 groups, so
        /// the same title may exist under another type.
        /// </summary>
        private void sbCPCreate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(stbCPGroup.Text))
            {
                StartKiller(1);
                MessageBoxEx.Show("请输入组名！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbCPGroup.Text.Replace(" ", "").Trim()))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("组名不能为空！", "消息提示");
                }
                else
                {
                    string strSql = "select * from SeoGroup where Cid=" + user.CID + " and GroupTitle= '" + SqlText(stbCPGroup.Text.Trim()) + "' and WordsType=1 and IsDel=0 ";
                    DataTable dt = us.GetTable(strSql, con);
                    if (dt.Rows.Count > 0)
                    {
                        StartKiller(1);
                        MessageBoxEx.Show("该组名已经存在！", "消息提示");
                    }
                    else
                    {
                        strSql = "insert into SeoGroup(WordsType,Cid,Url,GroupTitle) values(1," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbCPGroup.Text.Trim()) + "') ";
                        int res = us.ExecuteSql(strSql, con);
                        if (res == 1)
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("添加分组成功！", "消息提示");
                            RefultDataCP();
                        }
                        stbCPGroup.Text = "";
                    }
                }
            }
        }
        #endregion

        #region 重点表1点击事件
        /// <summary>
        /// Edit and delete buttons for WordsType 1 groups. The column layout and flow are the same
        /// as in sdvQCreate_CellClick, and results refresh through RefultDataCP.
        /// </summary>
        private void sdvCP_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvCP.ReadOnly = false;
                        sdvCP.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvCP.CurrentCell = sdvCP.Rows[e.RowIndex].Cells[1];


                        string str = sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString();
                        str = str.Substring(0, str.LastIndexOf('('));
                        sdvCP.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvCP.BeginEdit(false);
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除分组？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            //查询分组下是否存在关键词
                            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvCP.SelectedRows[0].Cells[0].Value;
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count != 0)
                            {
                                if (MessageBoxEx.Show("分组中存在关键词，是否删除?", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    try
                                    {
                                        // A group with keywords is removed by two hard deletes:
                                        // first the group by ID, then every SeoGroupDetail row
                                        // with that GroupTypeID. The second delete runs only when
                                        // the first returned 1.
                                        string sql1 = "  delete  from SeoGroup where id = " + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();
                                        string sql2 = "  delete  from SeoGroupDetail where  GroupTypeID=" + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();

                                        if ((us.ExecuteSql(sql1, con) == 1) && (us.ExecuteSql(sql2, con) >= 1))
                                        {
                                            StartKiller(1);
                                            MessageBoxEx.Show("删除成功！", "消息提示");
                                            RefultDataCP();
                                        }
                                        else
                                        {
                                            MessageBoxEx.Show("删除失败！", "消息提示");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        MessageBoxEx.Show("删除失败！", "消息提示");
                                    }
                                }
                            }
                            else
                            {
                                string sql = "delete SeoGroup where id = " + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();
                                if (us.ExecuteSql(sql, con) == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("删除成功！", "消息提示");
                                    RefultDataCP();
                                }
                                else
                                {
                                    MessageBoxEx.Show("删除失败！", "消息提示");
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 重点分组表2修改编辑完成单元格
        /// <summary>
        /// Rename handler for WordsType 1 titles. A null or blank value reloads both grids through
        /// RefultDataCP, which restores the count suffix.
        /// </summary>
        private void sdvCP_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvCP.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                string st = sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                string sql = "Update SeoGroup set GroupTitle = '" + SqlText(st) + "' where id = " + sdvCP.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    if (!Regex.IsMatch(sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString(), @"\(\d+\)$"))
                    {
                        // The suffix count comes from the rows in sdvCPc, which belong to the
                        // selected group.
                        sdvCP.Rows[e.RowIndex].Cells[1].Value = sdvCP.Rows[e.RowIndex].Cells[1].Value.ToString().Trim() + "(" + sdvCPc.Rows.Count + ")";
                        sdvCP.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion

        #region 重点分组表2选择改变
        /// <summary>
        /// Lists the selected WordsType 1 group's live keywords. Clearing first leaves sdvCPc empty
        /// when nothing is selected.
        /// </summary>
        private void sdvCP_SelectionChanged(object sender, EventArgs e)
        {
            sdvCPc.Rows.Clear();
            if (sdvCP.SelectedRows.Count != 0)
            {
                string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and  GroupTypeID = " + sdvCP.SelectedRows[0].Cells[0].Value.ToString();
                DataTable dt = us.GetTable(strSql, con);
                if (dt.Rows.Count != 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        sdvCPc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString());
                    }
                }
            }
        }
        #endregion

        #region 重点关键词创建按钮
        /// <summary>
        /// Adds a keyword to the selected WordsType 1 group with the same nested checks as
        /// sbAdd_Click. A group must be selected, the text must be present and not only whitespace,
        /// it must contain none of + / \ &lt; &gt;, and it must not be a live duplicate in that
        /// group.
        /// </summary>
        private void sbCPccCreate_Click(object sender, EventArgs e)
        {
            if (sdvCP.SelectedRows.Count == 0)
            {
                StartKiller(1);
                MessageBoxEx.Show("请选择组别！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbCPKeyword.Text))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请输入关键词！", "消息提示");
                }
                else
                {
                    if (string.IsNullOrEmpty(stbCPKeyword.Text.Replace(" ", "").Trim()))
                    {
                        StartKiller(1);
                        MessageBoxEx.Show("关键词不能为空！", "消息提示");
                    }
                    else
                    {
                        if (stbCPKeyword.Text.Contains("+") || stbCPKeyword.Text.Contains("/") || stbCPKeyword.Text.Contains("\\") || stbCPKeyword.Text.Contains("<") || stbCPKeyword.Text.Contains(">"))
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                        }
                        else
                        {
                            string strSql = "select * from SeoGroupDetail where ContentTitle ='" + SqlText(stbCPKeyword.Text.Trim()) + "' and Cid=" + user.CID + " and GroupTypeID= " + sdvCP.SelectedRows[0].Cells[0].Value + " and IsDel=0 ";
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count > 0)
                            {
                                MessageBoxEx.Show("该关键词已经存在！", "消息提示");
                            }
                            else
                            {
                                strSql = "insert into SeoGroupDetail(GroupTypeId,Cid,Url,ContentTitle) values(" + sdvCP.SelectedRows[0].Cells[0].Value + "," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbCPKeyword.Text.Trim()) + "') ";
                                int res = us.ExecuteSql(strSql, con);
                                if (res == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("添加关键词成功！", "消息提示");
                                    // Refreshes only sdvCPc and the selected group's count.
                                    RefulatDataChildCP();
                                }
                                stbCPKeyword.Text = "";
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 重点关键词表1点击事件
        /// <summary>
        /// BeginEdit(true) selects the whole keyword when the editor opens, unlike the group grids,
        /// which open without a selection.
        /// </summary>
        private void sdvCPc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvCPc.ReadOnly = false;
                        sdvCPc.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvCPc.CurrentCell = sdvCPc.Rows[e.RowIndex].Cells[1];
                        string str = sdvCPc.Rows[e.RowIndex].Cells[1].Value.ToString();
                        sdvCPc.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvCPc.BeginEdit(true);
                        statecell = false;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除关键词？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            string sql = "delete SeoGroupDetail where id = " + sdvCPc.Rows[e.RowIndex].Cells[0].Value.ToString();
                            if (us.ExecuteSql(sql, con) == 1)
                            {
                                StartKiller(1);
                                MessageBoxEx.Show("删除成功！", "消息提示");
                                RefulatDataChildCP();
                            }
                            else
                            {
                                MessageBoxEx.Show("删除失败！", "消息提示");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 重点关键词表1修改编辑完成单元格
        /// <summary>
        /// Keyword rename for WordsType 1. Rejected input reloads through RefultDataCP, which
        /// empties sdvCPc until a group is selected again.
        /// </summary>
        private void sdvCPc_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvCPc.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                string st = sdvCPc.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataCP();
                    return;
                }
                if (st.Contains("+") || st.Contains("/") || st.Contains("\\") || st.Contains("<") || st.Contains(">"))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                    RefultDataCP();
                    return;
                }
                string sql = "Update SeoGroupDetail set ContentTitle = '" + SqlText(st) + "' where id = " + sdvCPc.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    sdvCPc.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion

        #region 重点分组表刷新
        /// <summary>
        /// Lists live WordsType 1 groups with their keyword counts. count is reset to '0' for each
        /// group before the detail table is searched.
        /// </summary>
        public void RefultDataCP()
        {
            sdvCP.Rows.Clear();
            sdvCPc.Rows.Clear();
            string strSql = "select * from SeoGroup where Cid=" + user.CID + " and WordsType=1 and IsDel=0 ";
            string strSql1 = "select GroupTypeID from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 ";
            DataTable dt = us.GetTable(strSql, con);
            DataTable dt1 = us.GetTable(strSql1, con);
            if (dt.Rows.Count != 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string count = "0";
                    if (dt1.Rows.Count != 0)
                    {
                        // This counts across detail rows of all types by GroupTypeID. Group 12
                        // with two live detail rows shows as 'Title(2)'.
                        DataRow[] dr1 = dt1.Select("GroupTypeID='" + dr["ID"] + "'");
                        count = dr1.Length.ToString();
                    }
                    sdvCP.Rows.Add(dr["ID"].ToString(), dr["GroupTitle"].ToString().Trim() + "(" + count + ")");
                }
            }

        }
        #endregion

        #region 重点切换刷新
        /// <summary>
        /// Makes both WordsType 1 grids read-only again when the panel is clicked.
        /// </summary>
        private void spCP_Click(object sender, EventArgs e)
        {
            sdvCP.ReadOnly = true;
            sdvCPc.ReadOnly = true;

        }
        #endregion

        #region 创建分组按钮
        /// <summary>
        /// Creates a WordsType 2 group after the usual empty and whitespace checks, with a
        /// duplicate check among this CID's live WordsType 2 titles.
        /// </summary>
        private void sbHZCreate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(stbHZCreate.Text))
            {
                StartKiller(1);
                MessageBoxEx.Show("请输入组名！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbHZCreate.Text.Replace(" ", "").Trim()))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("组名不能为空！", "消息提示");
                }
                else
                {
                    string strSql = "select * from SeoGroup where Cid=" + user.CID + " and GroupTitle= '" + SqlText(stbHZCreate.Text.Trim()) + "' and WordsType=2 and IsDel=0 ";
                    DataTable dt = us.GetTable(strSql, con);
                    if (dt.Rows.Count > 0)
                    {
                        // No StartKiller precedes this box, so it stays open until the user closes
                        // it.
                        MessageBoxEx.Show("该组名已经存在！", "消息提示");
                    }
                    else
                    {
                        strSql = "insert into SeoGroup(WordsType,Cid,Url,GroupTitle) values(2," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbHZCreate.Text.Trim()) + "') ";
                        int res = us.ExecuteSql(strSql, con);
                        if (res == 1)
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("添加分组成功！", "消息提示");
                            RefultDataHZ();
                        }
                        stbHZCreate.Text = "";
                    }
                }
            }
        }
        #endregion

        #region 核心分组表1点击事件
        /// <summary>
        /// Edit and delete buttons for WordsType 2 groups, laid out as in the other group grids.
        /// </summary>
        private void sdvHZ_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvHZ.ReadOnly = false;
                        sdvHZ.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvHZ.CurrentCell = sdvHZ.Rows[e.RowIndex].Cells[1];


                        string str = sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString();
                        str = str.Substring(0, str.LastIndexOf('('));
                        sdvHZ.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvHZ.BeginEdit(false);
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除分组？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            //查询分组下是否存在关键词
                            string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and GroupTypeId = " + sdvHZ.SelectedRows[0].Cells[0].Value;
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count != 0)
                            {
                                if (MessageBoxEx.Show("分组中存在关键词，是否删除?", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    try
                                    {
                                        string sql1 = "  delete  from SeoGroup where id = " + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();
                                        string sql2 = "  delete  from SeoGroupDetail where  GroupTypeID=" + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();

                                        if ((us.ExecuteSql(sql1, con) == 1) && (us.ExecuteSql(sql2, con) >= 1))
                                        {
                                            StartKiller(1);
                                            MessageBoxEx.Show("删除成功！", "消息提示");
                                            RefultDataHZ();
                                            // return skips the notice below. When the user
                                            // declines the second confirmation, or the deletion
                                            // fails, the notice that the group still has keywords
                                            // follows any earlier message.
                                            return;
                                        }
                                        else
                                        {
                                            MessageBoxEx.Show("删除失败！", "消息提示");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        MessageBoxEx.Show("删除失败！", "消息提示");
                                    }
                                }
                                MessageBoxEx.Show("分组中存在关键词，请删除！", "消息提示");
                            }
                            else
                            {
                                string sql = "delete SeoGroup where id = " + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();
                                if (us.ExecuteSql(sql, con) == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("删除成功！", "消息提示");
                                    RefultDataHZ();
                                }
                                else
                                {
                                    MessageBoxEx.Show("删除失败！", "消息提示");
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 核心分组表1修改编辑完成单元格
        /// <summary>
        /// Rename handler for WordsType 2 titles. Blank input reloads through RefultDataCP's
        /// counterpart, RefultDataHZ.
        /// </summary>
        private void sdvHZ_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvHZ.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                string st = sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                string sql = "Update SeoGroup set GroupTitle = '" + SqlText(st) + "' where id = " + sdvHZ.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    if (!Regex.IsMatch(sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString(), @"\(\d+\)$"))
                    {
                        // The count suffix is taken from the rows shown in sdvHZc for the selected
                        // group.
                        sdvHZ.Rows[e.RowIndex].Cells[1].Value = sdvHZ.Rows[e.RowIndex].Cells[1].Value.ToString().Trim() + "(" + sdvHZc.Rows.Count + ")";
                        sdvHZ.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion

        #region 核心分组表1选择改变
        /// <summary>
        /// Lists the selected WordsType 2 group's live keywords, and leaves sdvHZc empty when
        /// nothing is selected.
        /// </summary>
        private void sdvHZ_SelectionChanged(object sender, EventArgs e)
        {
            sdvHZc.Rows.Clear();
            if (sdvHZ.SelectedRows.Count != 0)
            {
                string strSql = "select * from SeoGroupDetail where Cid=" + user.CID + " and IsDel=0 and  GroupTypeID = " + sdvHZ.SelectedRows[0].Cells[0].Value.ToString();
                DataTable dt = us.GetTable(strSql, con);
                if (dt.Rows.Count != 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        sdvHZc.Rows.Add(dr["ID"].ToString(), dr["ContentTitle"].ToString());
                    }
                }
            }
        }
        #endregion

        #region 创建关键词按钮
        /// <summary>
        /// Adds a keyword to the selected WordsType 2 group with the same checks and per-group
        /// duplicate test as sbAdd_Click.
        /// </summary>
        private void sbHZcCreate_Click(object sender, EventArgs e)
        {
            if (sdvHZ.SelectedRows.Count == 0)
            {
                StartKiller(1);
                MessageBoxEx.Show("请选择组别！", "消息提示");
            }
            else
            {
                if (string.IsNullOrEmpty(stbHZcCreate.Text))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请输入关键词！", "消息提示");
                }
                else
                {
                    if (string.IsNullOrEmpty(stbHZcCreate.Text.Replace(" ", "").Trim()))
                    {
                        StartKiller(1);
                        MessageBoxEx.Show("关键词不能为空！", "消息提示");
                    }
                    else
                    {
                        if (stbHZcCreate.Text.Contains("+") || stbHZcCreate.Text.Contains("/") || stbHZcCreate.Text.Contains("\\") || stbHZcCreate.Text.Contains("<") || stbHZcCreate.Text.Contains(">"))
                        {
                            StartKiller(1);
                            MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                        }
                        else
                        {
                            string strSql = "select * from SeoGroupDetail where ContentTitle ='" + SqlText(stbHZcCreate.Text.Trim()) + "' and Cid=" + user.CID + " and GroupTypeID= " + sdvHZ.SelectedRows[0].Cells[0].Value + " and IsDel=0 ";
                            DataTable dt = us.GetTable(strSql, con);
                            if (dt.Rows.Count > 0)
                            {
                                MessageBoxEx.Show("该关键词已经存在！", "消息提示");
                            }
                            else
                            {
                                strSql = "insert into SeoGroupDetail(GroupTypeId,Cid,Url,ContentTitle) values(" + sdvHZ.SelectedRows[0].Cells[0].Value + "," + user.CID + ",'" + SqlText(user.URL) + "','" + SqlText(stbHZcCreate.Text.Trim()) + "') ";
                                int res = us.ExecuteSql(strSql, con);
                                if (res == 1)
                                {
                                    StartKiller(1);
                                    MessageBoxEx.Show("添加关键词成功！", "消息提示");
                                    RefulatDataChildHZ();
                                }
                                stbHZcCreate.Text = "";
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 关键词表2单元格点击事件
        /// <summary>
        /// Keyword edit and delete for WordsType 2. BeginEdit(true) selects the whole text, and a
        /// delete refreshes through RefulatDataChildHZ.
        /// </summary>
        private void sdvHZc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        sdvHZc.ReadOnly = false;
                        sdvHZc.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                        sdvHZc.CurrentCell = sdvHZc.Rows[e.RowIndex].Cells[1];
                        string str = sdvHZc.Rows[e.RowIndex].Cells[1].Value.ToString();
                        sdvHZc.Rows[e.RowIndex].Cells[1].Value = str;
                        sdvHZc.BeginEdit(true);
                        statecell = false;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    try
                    {
                        if (MessageBoxEx.Show("确定删除关键词？", "消息提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            string sql = "delete SeoGroupDetail where id = " + sdvHZc.Rows[e.RowIndex].Cells[0].Value.ToString();
                            if (us.ExecuteSql(sql, con) == 1)
                            {
                                StartKiller(1);
                                MessageBoxEx.Show("删除成功！", "消息提示");
                                RefulatDataChildHZ();
                            }
                            else
                            {
                                MessageBoxEx.Show("删除失败！", "消息提示");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBoxEx.Show("删除失败，系统错误！", "消息提示");
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 关键词表2修改编辑完成单元格
        /// <summary>
        /// Keyword rename for WordsType 2. Rejected input reloads every WordsType 2 group through
        /// RefultDataHZ and discards the edit.
        /// </summary>
        private void sdvHZc_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sdvHZc.Rows[e.RowIndex].Cells[1].Value == null)
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                string st = sdvHZc.Rows[e.RowIndex].Cells[1].Value.ToString().Trim();
                if (st == "")
                {
                    StartKiller(1);
                    MessageBoxEx.Show("不能为空！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                if (st.Contains("+") || st.Contains("/") || st.Contains("\\") || st.Contains("<") || st.Contains(">"))
                {
                    StartKiller(1);
                    MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                    RefultDataHZ();
                    return;
                }
                string sql = "Update SeoGroupDetail set ContentTitle = '" + SqlText(st) + "' where id = " + sdvHZc.Rows[e.RowIndex].Cells[0].Value.ToString();
                if (us.ExecuteSql(sql, con) == 1)
                {
                    sdvHZc.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("重命名失败，系统异常！", "消息提示");
            }
        }
        #endregion
        /// <summary>
        /// The CID here goes through SqlNumber, so a non-numeric CID queries Cid=0. The local num
        /// shadows the num field, so building these count labels leaves the keyword cap untouched.
        /// </summary>
        public void RefultDataHZ()
        {
            sdvHZ.Rows.Clear();
            sdvHZc.Rows.Clear();

            string sqlhz = "select * from SeoGroup where Cid=" + SqlNumber(user.CID) + " and WordsType=2 and IsDel=0 ";
            string sqldetail = "select GroupTypeID from SeoGroupDetail where Cid=" + SqlNumber(user.CID) + " and IsDel=0 ";

            DataTable dthz = us.GetTable(sqlhz, con);
            DataTable dtdetail = us.GetTable(sqldetail, con);
            if (dthz.Rows.Count != 0)
            {
                string num = "0";
                foreach (DataRow dr in dthz.Rows)
                {
                    if (dtdetail.Rows.Count != 0)
                    {
                        // For group 4 with three matching detail rows, num becomes '3'. With an
                        // empty detail table it stays '0' for every group.
                        num = dtdetail.Select("GroupTypeID='" + dr["ID"] + "'").Length.ToString();
                    }
                    sdvHZ.Rows.Add(dr["ID"].ToString(), dr["GroupTitle"].ToString().Trim() + "(" + num + ")");
                }
            }
        }
        /// <summary>
        /// Makes both WordsType 2 grids read-only again when the panel is clicked.
        /// </summary>
        private void spHZ_Click(object sender, EventArgs e)
        {
            sdvHZ.ReadOnly = true;
            sdvHZc.ReadOnly = true;
        }

        /// <summary>
        /// Generates rule lines from the existing group titles and appends them to stbKeyWordGZ
        /// without saving them. Any exception is swallowed, leaving the box as it was before the
        /// append.
        /// </summary>
        private void sbAuto_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                DataColumn dc = null;
                dc = dt.Columns.Add("rulecontent", Type.GetType("System.String"));
                string cid = user.CID;

                // One query brings back every live group's type and title, and the three Select
                // calls split them by WordsType 0, 1 and 2.
                DataSet dsDqtype = us.GetDataSet("select WordsType,GroupTitle  from SeoGroup where cid = " + SqlNumber(cid) + " and Isdel =0", con);
                DataRow[] drDQ = dsDqtype.Tables[0].Select("WordsType='0'");
                DataRow[] drCN = dsDqtype.Tables[0].Select("WordsType='1'");
                DataRow[] drHZ = dsDqtype.Tables[0].Select("WordsType='2'");
                // Rules are built only when at least one WordsType 1 group exists. Without one
                // nothing is added, whatever the other types hold.
                if (drDQ.Length != 0)//有地区
                {
                    if (drCN.Length != 0)//产品
                    {
                        // When WordsType 0 groups exist, each WordsType 1 group first gets a bare
                        // rule of its own.
                        for (int i = 0; i < drCN.Length; i++)
                        {
                            DataRow rowc2 = dt.NewRow();
                            rowc2["rulecontent"] = "[产品-" + drCN[i]["GroupTitle"].ToString() + "]";
                            dt.Rows.Add(rowc2);
                        }
                        if (drHZ.Length != 0)//有后缀
                        {
                            // For every combination of a type 0, a type 1 and a type 2 group,
                            // three rules are added: all three tags, type 0 plus type 1, and type
                            // 1 plus type 2. The two-part rules repeat across the loops and are
                            // collapsed by the distinct step below. With two type 0 groups, one
                            // type 1 and one type 2, the 1 + 6 = 7 rows shrink to 6 distinct
                            // rules.
                            for (int i = 0; i < drDQ.Length; i++)
                            {
                                for (int m = 0; m < drCN.Length; m++)
                                {
                                    for (int k = 0; k < drHZ.Length; k++)
                                    {
                                        DataRow rowhz = dt.NewRow();
                                        rowhz["rulecontent"] = "[地区-" + drDQ[i]["GroupTitle"].ToString() + "]" + "+[产品-" + drCN[m]["GroupTitle"].ToString() + "]+[后缀-" + drHZ[k]["GroupTitle"].ToString() + "]";
                                        dt.Rows.Add(rowhz);

                                        DataRow rowhz1 = dt.NewRow();
                                        rowhz1["rulecontent"] = "[地区-" + drDQ[i]["GroupTitle"].ToString() + "]" + "+[产品-" + drCN[m]["GroupTitle"].ToString() + "]";
                                        dt.Rows.Add(rowhz1);

                                        DataRow rowhz2 = dt.NewRow();
                                        rowhz2["rulecontent"] = "[产品-" + drCN[m]["GroupTitle"].ToString() + "]" + "+[后缀-" + drHZ[k]["GroupTitle"].ToString() + "]";
                                        dt.Rows.Add(rowhz2);
                                    }
                                }
                            }
                        }
                        else//没有后缀
                        {
                            // With no WordsType 2 groups, one type 0 plus type 1 rule is added per
                            // pair.
                            for (int i = 0; i < drDQ.Length; i++)
                            {
                                for (int m = 0; m < drCN.Length; m++)
                                {
                                    DataRow rowdq = dt.NewRow();
                                    rowdq["rulecontent"] = "[地区-" + drDQ[i]["GroupTitle"].ToString() + "]" + "+[产品-" + drCN[m]["GroupTitle"].ToString() + "]";
                                    dt.Rows.Add(rowdq);
                                }

                            }
                        }
                    }
                    else//没有产品
                    {
                    }
                }
                else//没有地区
                {
                    // With no WordsType 0 groups, type 1 plus type 2 pairs are added, or bare type
                    // 1 rules when no type 2 group exists. No bare rule is added alongside the
                    // pairs.
                    if (drCN.Length != 0)//有产品
                    {
                        if (drHZ.Length != 0)//有后缀
                        {
                            for (int i = 0; i < drCN.Length; i++)
                            {
                                for (int m = 0; m < drHZ.Length; m++)
                                {
                                    DataRow rowhz = dt.NewRow();
                                    rowhz["rulecontent"] = "[产品-" + drCN[i]["GroupTitle"].ToString() + "]" + "+[后缀-" + drHZ[m]["GroupTitle"].ToString() + "]";
                                    dt.Rows.Add(rowhz);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < drCN.Length; i++)
                            {
                                DataRow rowc = dt.NewRow();
                                rowc["rulecontent"] = "[产品-" + drCN[i]["GroupTitle"].ToString() + "]";
                                dt.Rows.Add(rowc);
                            }
                        }
                    }
                    else
                    { }
                }

                // ToTable(true, ...) keeps one row per distinct rule, and each rule is appended
                // with CRLF after any text already in the box. Pressing the button twice therefore
                // repeats the rules on screen. The rules reach SeoRule, and so refresh, only
                // through sbSave_Click.
                DataView dataview = new DataView(dt);
                string[] disStr = { "rulecontent" };
                DataTable dtrule = dataview.ToTable(true, disStr);
                foreach (DataRow dr in dtrule.Rows)
                {
                    stbKeyWordGZ.Text += dr["rulecontent"].ToString() + "\r\n";
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the keyword table, uploads it with UploadKeywordData and returns the count text
        /// that sbRefsu_Click shows. Depending on the branch, the text is either the uploaded row
        /// count alone or 'uploaded|custom+default'. Any exception returns '0', and the caller then
        /// shows the default keyword count instead.
        /// </summary>
        string refresh()
        {
            try
            {
                // dtmor holds every default keyword from GenerateKey.BindFixData. dtmorcount is
                // its first num rows, or all of them when there are no more than num.
                DataTable dtmor = GetMoKeyWordsAll();//默认关键词
                DataTable dtmorcount = GetMoKeyWords(dtmor);//默认关键词数量 默认
                CubeWords cw = new CubeWords();
                DataColumn dc = null;
                DataTable dtMoRenAll = new DataTable();
                string cid = user.CID;
                string website = user.URL;
                // The SOAP header carries the CID and the encrypted serial number with spaces
                // turned into '+', the same conversion KeyWords, sbRefsu_Click and
                // GetMoKeyWordsAll apply.
                string xlh = Company.cube.Library.Security.EnCrypto(user.SerialNo);
                xlh = xlh.Replace(" ", "+");

                RankingService rws = new RankingService();//win窗体版选择是否抓取的关键词
                CredentialSoapHeader csr = new CredentialSoapHeader();
                csr.UserID = cid;
                csr.Password = xlh;
                rws.CredentialSoapHeaderValue = csr;
                rws.Credentials = CredentialCache.DefaultCredentials;
                byte[] kwdata = null;
                bool isgjc = false;
                // isgjc is true only for cmstype 3 sites. Their keywords keep their spaces, while
                // for other sites spaces are stripped from keynames before comparison and upload.
                if (checkUrl(user.URL))
                {
                    isgjc = true;
                }
                else
                {
                    isgjc = false;
                }
                if (kwdata == null)  //判断是否为第一次采集，
                {
                    // The working table has the two columns, keyname and keytype, that every table
                    // uploaded below carries.
                    dc = dtMoRenAll.Columns.Add("keyname", Type.GetType("System.String"));
                    dc = dtMoRenAll.Columns.Add("keytype", Type.GetType("System.String"));

                }
                else
                {
                    using (MemoryStream ms = new MemoryStream(kwdata))
                    {
                        BinaryFormatter bfmat = new BinaryFormatter();
                        bfmat.Binder = new DataTableBinder();
                        dtMoRenAll = (DataTable)bfmat.Deserialize(ms);
                    }
                    //新增keytype 只有上一次抓取为旧数据才执行
                    if (!dtMoRenAll.Columns.Contains("keytype"))
                    {
                        dc = dtMoRenAll.Columns.Add("keytype", Type.GetType("System.String"));
                    }
                    int num = dtMoRenAll.Rows.Count;

                    for (int i = num - 1; i > num - dtmorcount.Rows.Count - 1; i--)
                    {
                        dtMoRenAll.Rows.RemoveAt(i);
                    }
                }

                DataSet dscustomer = null;
                // Rules are read only when chk_zdy is checked. Otherwise dscustomer stays null,
                // and the last else branch uploads default keywords alone.
                if (!chk_zdy.Checked)
                {
                    dscustomer = null;
                }
                else
                {
                    dscustomer = us.GetDataSet("select CheckingRule from SeoRule where Cid=" + SqlNumber(cid) + " and IsDel = 0", con);
                }
                DataSet dskeyword = us.GetDataSet("select ID,GroupTypeID,ContentTitle from SeoGroupDetail where Cid=" + SqlNumber(cid) + " and IsDel=0", con);
                DataSet dskGroup = us.GetDataSet("select ID,WordsType,GroupTitle from SeoGroup where Cid=" + SqlNumber(cid) + " and IsDel=0", con);

                // Group and keyword rows are split into one table per WordsType, '0', '1' and '2',
                // built with isgjc. All three go to every BindFixData call below.
                DataTable dtdq = cw.TableReset("0", dskGroup.Tables[0], dskeyword.Tables[0], isgjc);
                DataTable dtcpmc = cw.TableReset("1", dskGroup.Tables[0], dskeyword.Tables[0], isgjc);
                DataTable dthzup = cw.TableReset("2", dskGroup.Tables[0], dskeyword.Tables[0], isgjc);
                DataTable dtCustomer = new DataTable();
                dtCustomer.Columns.Add("keyname");
                dtCustomer.Columns.Add("keytype");

                DataTable dtNotJx = new DataTable();
                dtNotJx.Columns.Add("keyname");
                dtNotJx.Columns.Add("keytype");


                // Each saved rule line is tested against the three tag patterns. A rule holding
                // two kinds of tags is passed to BindFixData once per kind, and each call takes
                // and returns the accumulated dtCustomer.
                if (dscustomer != null && dscustomer.Tables.Count > 0 && dscustomer.Tables[0].Rows.Count > 0)
                {
                    //洗词
                    foreach (DataRow row in dscustomer.Tables[0].Rows)
                    {
                        Regex regtype1 = new Regex(@"\[地区-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        MatchCollection mchex1 = regtype1.Matches(row["CheckingRule"].ToString());
                        if (mchex1.Count > 0)
                        {
                            dtCustomer = cw.BindFixData(dtdq, dtcpmc, dthzup, row["CheckingRule"].ToString(), dtCustomer, isgjc);//自定义和默认 都加了
                        }

                        Regex regtype2 = new Regex(@"\[产品-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        MatchCollection mchex2 = regtype2.Matches(row["CheckingRule"].ToString());
                        if (mchex2.Count > 0)
                        {
                            dtCustomer = cw.BindFixData(dtdq, dtcpmc, dthzup, row["CheckingRule"].ToString(), dtCustomer, isgjc);//自定义和默认 都加了
                        }

                        Regex regtype3 = new Regex(@"\[后缀-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        MatchCollection mchex3 = regtype3.Matches(row["CheckingRule"].ToString());
                        if (mchex3.Count > 0)
                        {
                            dtCustomer = cw.BindFixData(dtdq, dtcpmc, dthzup, row["CheckingRule"].ToString(), dtCustomer, isgjc);//自定义和默认 都加了
                        }

                        //获取不进行筛选的关键词
                        if ((!row["CheckingRule"].ToString().Contains("[")) || (!row["CheckingRule"].ToString().Contains("]")))
                        {
                            dtNotJx.Rows.Add(row["CheckingRule"].ToString(), "30");
                        }
                    }

                    // GetDistinctTable returns null when given no rows, so dtCustomer may be null
                    // from here on. The checks further down recreate an empty two-column table in
                    // that case.
                    dtCustomer = GetDistinctTable(dtCustomer);//只有是自定义的去重，地区，产品，后缀本身就是去重了的

                    //筛选默认里面的词关键词是否在自定义的里面                 
                    foreach (DataRow row in dtMoRenAll.Rows)
                    {
                        // Rows from dtMoRenAll are copied into dtCustomer unless a row with the
                        // same keyname exists. Quotes are doubled for the Select expression, so a
                        // keyname containing it's is written as 'it''s'.
                        DataRow[] rwcus = dtCustomer.Select("keyname='" + row["keyname"].ToString().Replace("'", "''") + "'");
                        if (rwcus.Length != 0)//判断是否已经存在于关键词里面了
                        {

                        }
                        else
                        {
                            DataRow rowadd = dtCustomer.NewRow();
                            if (isgjc)
                            {
                                rowadd["keyname"] = row["keyname"].ToString();
                                rowadd["keytype"] = row["keytype"].ToString();
                            }
                            else
                            {
                                rowadd["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                rowadd["keytype"] = row["keytype"].ToString().Replace(" ", "");
                            }
                            dtCustomer.Rows.Add(rowadd);
                            dtCustomer = GetDistinctTable(dtCustomer);
                        }
                    }

                    if (dtNotJx.Rows.Count > 0)
                    {
                        if (dtCustomer == null)
                        {
                            dtCustomer = new DataTable();
                            dtCustomer.Columns.Add("keyname");
                            dtCustomer.Columns.Add("keytype");
                        }
                        foreach (DataRow row in dtNotJx.Rows)
                        {
                            // Literal rules lose their CR, LF and tab characters, and for sites
                            // that are not cmstype 3 their spaces too, so 'red shoes\r' becomes
                            // 'redshoes'.
                            if (isgjc)
                            {
                                dtCustomer.Rows.Add(row[0].ToString().Replace("\r", "").Replace("\n", "").Replace("\t", ""), "8");
                            }
                            else
                            {
                                dtCustomer.Rows.Add(row[0].ToString().Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", ""), "8");
                            }
                        }
                        dtCustomer = GetDistinctTable(dtCustomer);
                    }



                    if (dtCustomer == null)
                    {
                        dtCustomer = new DataTable();
                        dtCustomer.Columns.Add("keyname");
                        dtCustomer.Columns.Add("keytype");
                    }
                    //复制默认关键词到数据表              
                    if (dtmor != null && dtmor.Rows.Count > 0)
                    {
                        // Defaults are capped before merging. With num 100 and 150 defaults only
                        // the first 100 (dtmorcount) are added; with 80 defaults all 80 are.
                        if (dtmor.Rows.Count > Convert.ToInt32(num))
                        {
                            dtMoRenAll = GetDistinctTable(AddMoRen(dtMoRenAll, dtmorcount));
                        }
                        else
                        {
                            dtMoRenAll = GetDistinctTable(AddMoRenAll(dtMoRenAll, dtmor));
                        }
                    }

                    // When the defaults alone reach the cap, the default table is uploaded and the
                    // custom keywords are only counted in the returned text. With dtmor holding
                    // 150 rows, num 100 and 40 custom rows, 100 rows go up and '100|190' is
                    // returned.
                    if (!(dtMoRenAll.Rows.Count < Convert.ToInt32(num)))//判断关键词是否已达到设定数量，达到则直接上传
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            BinaryFormatter bfmat = new BinaryFormatter();
                            ms.Position = 0;
                            if (!isgjc)
                            {
                                foreach (DataRow row in dtMoRenAll.Rows)
                                {
                                    row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                }
                            }
                            dtCustomer = GetDistinctTable(dtCustomer);
                            dtMoRenAll = GetDistinctTable(dtMoRenAll);
                            bfmat.Serialize(ms, dtMoRenAll);
                            byte[] dtbyte = ms.ToArray();

                            rws.UploadKeywordData(dtbyte);
                        }
                        if (dtCustomer != null && dtCustomer.Rows.Count != 0)//加上自定义关键词数量
                        {
                            return (dtMoRenAll.Rows.Count).ToString() + "|" + (dtCustomer.Rows.Count + dtmor.Rows.Count).ToString();
                        }
                        else
                        {
                            return (dtMoRenAll.Rows.Count).ToString() + "|" + (dtmor.Rows.Count).ToString();
                        }
                    }
                    else
                    {
                        // The defaults are below the cap. num3 holds the custom keyword count,
                        // used to tell whether custom plus default rows could exceed num.
                        int num3 = 0;//自定义关键词数量
                        if (dtCustomer != null)
                        {
                            num3 = dtCustomer.Rows.Count;
                        }



                        if (dtmor != null)
                        {
                            // When custom and default rows together exceed the cap, custom rows
                            // not found among the capped defaults are appended one by one until
                            // the table holds exactly num rows, and that table is uploaded. With
                            // num 100, 60 defaults and 70 custom rows, the 40th appended row
                            // triggers the upload and '100|130' is returned.
                            if (num3 + dtmor.Rows.Count > Convert.ToInt32(num))
                            {
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtCustomer.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtMoRenAll.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                for (int k = 0; k < dtCustomer.Rows.Count; k++)
                                {
                                    // A custom keyword already among the capped defaults is
                                    // skipped, so it does not count twice toward num.
                                    DataRow[] rilldefkw = dtmorcount.Select("keyname='" + dtCustomer.Rows[k]["keyname"].ToString().Replace("'", "''") + "'");
                                    if (rilldefkw.Length != 0)//默认关键词是否存在于自定义的关键词中，存在跳过
                                    {
                                    }
                                    else
                                    {
                                        DataRow rowCustomer = dtMoRenAll.NewRow();
                                        if (isgjc)
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString();
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString();
                                        }
                                        else
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString().Replace(" ", "");
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString().Replace(" ", "");
                                        }

                                        dtMoRenAll.Rows.Add(rowCustomer);
                                        //判断生成的数量是否已经达到设定数量，达到则上传，跳出
                                        if (dtMoRenAll.Rows.Count == Convert.ToInt32(num))
                                        {
                                            using (MemoryStream ms = new MemoryStream())
                                            {
                                                BinaryFormatter bfmat = new BinaryFormatter();
                                                ms.Position = 0;



                                                dtCustomer = GetDistinctTable(dtCustomer);
                                                dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                                bfmat.Serialize(ms, dtMoRenAll);
                                                byte[] dtbyte = ms.ToArray();

                                                rws.UploadKeywordData(dtbyte);
                                            }
                                            return dtMoRenAll.Rows.Count.ToString() + "|" + (dtCustomer.Rows.Count + dtmor.Rows.Count).ToString();
                                        }
                                    }

                                }


                                // Reached when skipped duplicates keep the table below num.
                                // Everything gathered is uploaded, and the same two-part count is
                                // returned.
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    BinaryFormatter bfmat = new BinaryFormatter();
                                    ms.Position = 0;
                                    if (!isgjc)
                                    {
                                        foreach (DataRow row in dtMoRenAll.Rows)
                                        {
                                            row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                        }
                                    }
                                    dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                    bfmat.Serialize(ms, dtMoRenAll);
                                    byte[] dtbyte = ms.ToArray();

                                    rws.UploadKeywordData(dtbyte);
                                }
                                return dtMoRenAll.Rows.Count.ToString() + "|" + (dtCustomer.Rows.Count + dtmor.Rows.Count).ToString();
                            }
                            else//加上默认还是没达到设定数量
                            {
                                // When custom and default rows together stay within the cap, every
                                // custom row not among the defaults is appended and the table is
                                // uploaded. Only the table's row count is returned, without the
                                // '|' part.
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtCustomer.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtMoRenAll.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                for (int k = 0; k < dtCustomer.Rows.Count; k++)
                                {
                                    DataRow[] rilldefkw = dtmorcount.Select("keyname='" + dtCustomer.Rows[k]["keyname"].ToString().Replace("'", "''") + "'");
                                    if (rilldefkw.Length != 0)//默认关键词是否存在于自定义的关键词中，存在跳过
                                    {
                                    }
                                    else
                                    {
                                        DataRow rowCustomer = dtMoRenAll.NewRow();
                                        if (isgjc)
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString();
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString();
                                        }
                                        else
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString().Replace(" ", "");
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString().Replace(" ", "");
                                        }

                                        dtMoRenAll.Rows.Add(rowCustomer);
                                        //判断生成的数量是否已经达到设定数量，达到则上传，跳出
                                        if (dtMoRenAll.Rows.Count == Convert.ToInt32(num))
                                        {
                                            using (MemoryStream ms = new MemoryStream())
                                            {
                                                BinaryFormatter bfmat = new BinaryFormatter();
                                                ms.Position = 0;
                                                dtCustomer = GetDistinctTable(dtCustomer);
                                                dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                                bfmat.Serialize(ms, dtMoRenAll);
                                                byte[] dtbyte = ms.ToArray();

                                                rws.UploadKeywordData(dtbyte);
                                            }
                                            return dtMoRenAll.Rows.Count.ToString();
                                        }
                                    }

                                }
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    BinaryFormatter bfmat = new BinaryFormatter();
                                    ms.Position = 0;
                                    if (!isgjc)
                                    {
                                        foreach (DataRow row in dtMoRenAll.Rows)
                                        {
                                            row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                        }
                                    }
                                    dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                    bfmat.Serialize(ms, dtMoRenAll);
                                    byte[] dtbyte = ms.ToArray();

                                    rws.UploadKeywordData(dtbyte);
                                }
                                return dtMoRenAll.Rows.Count.ToString();
                            }
                        }
                        else
                        {
                            // dtmor is null when GenerateKey returns no default table. Only the
                            // custom keywords are then uploaded, after deduplication and
                            // DtSelectTop's cut to the first num rows.
                            using (MemoryStream ms = new MemoryStream())
                            {
                                BinaryFormatter bfmat = new BinaryFormatter();
                                ms.Position = 0;
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtCustomer.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                dtCustomer = GetDistinctTable(dtCustomer);
                                dtCustomer = DtSelectTop(Convert.ToInt32(num), dtCustomer);
                                bfmat.Serialize(ms, dtCustomer);
                                byte[] dtbyte = ms.ToArray();

                                rws.UploadKeywordData(dtbyte);
                            }
                            return dtCustomer.Rows.Count.ToString();
                        }

                    }
                }
                else
                {
                    // No custom rules are in use. Spaces are stripped for sites that are not
                    // cmstype 3, the capped defaults are added, duplicates are removed and the
                    // result is uploaded. The return value is the uploaded row count.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        ms.Position = 0;
                        BinaryFormatter bfmat = new BinaryFormatter();
                        if (!isgjc)
                        {
                            foreach (DataRow row in dtMoRenAll.Rows)
                            {
                                row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                            }
                        }
                        if (!isgjc)
                        {
                            foreach (DataRow row in dtmorcount.Rows)
                            {
                                row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                            }
                        }
                        dtMoRenAll = AddMoRen(dtMoRenAll, dtmorcount);
                        dtMoRenAll = GetDistinctTable(dtMoRenAll);

                        bfmat.Serialize(ms, dtMoRenAll);
                        byte[] dtbyte = ms.ToArray();

                        rws.UploadKeywordData(dtbyte);
                    }
                    return dtMoRenAll.Rows.Count.ToString();
                }

            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// 获取前多少行
        /// </summary>
        /// <param name="TopItem"></param>
        /// <param name="oDT"></param>
        /// <returns></returns>
        public static DataTable DtSelectTop(int TopItem, DataTable oDT)
        {           
            // Returns the same table object, not a copy, when it already has TopItem rows or
            // fewer. Otherwise Clone copies only the schema, and the first TopItem rows are
            // imported, so 5 rows with TopItem 3 give a new 3-row table. Select("1=1") is a filter
            // that is true for every row, giving all rows as an array.
            if (oDT.Rows.Count <= TopItem) return oDT;
            DataTable newdt = oDT.Clone();
            DataRow[] dr = oDT.Select("1=1");
            for (int i = 0; i < TopItem; i++)
            {
                newdt.ImportRow(dr[i]);
            }
            return newdt;
        }

        /// <summary>
        /// 针对指定列去除重复行数据.
        /// </summary>
        /// <param name="dtSource">数据源.</param> 
        /// <returns>返回去除重复行数据后的DataTable.</returns>
        public static DataTable GetDistinctTable(DataTable dtSource)
        {
            // Stays null for a null or empty source, so callers must handle a null result.
            // Distinctness uses every column, so ('shoes','8') and ('shoes','30') both survive and
            // only exact repeats collapse. On failure the exception text is shown in a message box
            // and null is returned.
            DataTable dtTransfer = null;
            try
            {
                //先判断数据集是否存在行
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    string[] _TableColumnNames = GetTableColumnName(dtSource);
                    DataView dataView = new DataView(dtSource);
                    dtTransfer = dataView.ToTable(true, _TableColumnNames);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            return dtTransfer;
        }

        /// <summary>
        /// 所有列名数组
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string[] GetTableColumnName(DataTable dt)
        {
            // Joins the column names with commas, then splits them again, giving one entry per
            // column in column order. For a keyname and keytype table the result is ['keyname',
            // 'keytype'].
            string columnNames = string.Empty;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                columnNames = columnNames + dt.Columns[i].ColumnName + ",";
            }
            columnNames = columnNames.TrimEnd(',');
            return columnNames.Split(',');
        }

        /// <summary>
        /// 添加默认值
        /// </summary>
        public DataTable AddMoRen(DataTable dt, DataTable mor)
        {
            // Calls checkUrl again, so each call runs one more database query. For cmstype 3 sites
            // every row is copied unchanged, and duplicates are left for GetDistinctTable. Other
            // sites get spaces removed, and a row is skipped when its space-free keyname is
            // already in dt, so 'red shoes' becomes 'redshoes' and is not added if 'redshoes'
            // exists. The table passed in is changed and also returned.
            if (checkUrl(user.URL))
            {
                foreach (DataRow row in mor.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString();
                    rowm["keytype"] = row["keytype"].ToString();
                    dt.Rows.Add(rowm);
                }

                return dt;
            }
            else
            {
                foreach (DataRow row in mor.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString().Replace(" ", "");
                    rowm["keytype"] = row["keytype"].ToString().Replace(" ", "");
                    if (dt.Select("keyname='" + row["keyname"].ToString().Replace(" ", "").Replace("'", "''") + "'").Length == 0)
                    {
                        dt.Rows.Add(rowm);
                    }
                }

                return dt;
            }
        }

        /// <summary>
        /// 检查网站
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool checkUrl(string url)
        {
            // Looks up cmstype for the site in VIEW_OrderList through its own connection. The URL
            // must match the web column exactly, with its quotes doubled by SqlText.
            string sql = "  select cmstype from VIEW_OrderList where web in ('" + SqlText(url) + "')";
            UserService us = new UserService();
            int type = us.GetSHSLInt(sql, "server=db.example,3433;uid=<db-user>;pwd=<db-password>;database=<database>;");

            if (type == 3)//3是高级套餐
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static string SqlNumber(string value)
        {
            long number;
            // Passes only text that parses as a 64-bit integer, re-printed from the parsed value.
            // ' 42' becomes '42' and '-5' stays '-5', while '12a', empty text and null all become
            // '0'.
            return long.TryParse(value, out number) ? number.ToString() : "0";
        }

        private static string SqlText(string value)
        {
            // Null becomes empty text, and each single quote is doubled for use inside a
            // single-quoted SQL literal, so it's becomes it''s.
            return (value ?? string.Empty).Replace("'", "''");
        }


        /// <summary>
        /// 添加默认值
        /// </summary>
        public DataTable AddMoRenAll(DataTable dt, DataTable morall)
        {
            // The same merge as AddMoRen. refresh uses it when the whole default list fits under
            // num, and it also changes and returns dt.
            if (checkUrl(user.URL))
            {
                foreach (DataRow row in morall.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString();
                    rowm["keytype"] = row["keytype"].ToString();
                    dt.Rows.Add(rowm);
                }

                return dt;
            }
            else
            {
                foreach (DataRow row in morall.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString().Replace(" ", "");
                    rowm["keytype"] = row["keytype"].ToString().Replace(" ", "");
                    if (dt.Select("keyname='" + row["keyname"].ToString().Replace(" ", "").Replace("'", "''") + "'").Length == 0)
                    {
                        dt.Rows.Add(rowm);
                    }
                }

                return dt;
            }
        }

        /// <summary>
        /// Starts a rebuild only when no process named Ranking.Real is running. Otherwise FrmMsg2
        /// is shown modally, after which sbRefsuun is left showing in place of sbRefsu.
        /// </summary>
        private void sbRefsu_Click(object sender, EventArgs e)
        {
            #region  刷新
            bool b = true;
            Process[] pro = Process.GetProcesses();
            // Every running process is scanned, and one name match is enough to block the refresh.
            foreach (Process item in pro)
            {
                if (item.ProcessName == "Ranking.Real")
                {
                    b = false;
                }
            }
            if (b)
            { 
                try
                {
                    sbRefsu.Visible = false;
                    sbRefsuun.Visible = true;


                    // The current checkbox states are saved first, so FrmWebsite_Load restores
                    // them next time even if the rebuild later fails.
                    Writelog(chk_base.Checked.ToString(), chk_zdy.Checked.ToString(), check_fz.Checked.ToString(), user.URL);

                    #region 修改至upload
                    string cid = user.CID;
                    string website = user.URL;
                    string xlh = Company.cube.Library.Security.EnCrypto(user.SerialNo);
                    xlh = xlh.Replace(" ", "+");
                    RankingService rws = new RankingService();
                    CredentialSoapHeader csr = new CredentialSoapHeader();
                    csr.UserID = cid;
                    csr.Password = xlh;
                    rws.CredentialSoapHeaderValue = csr;
                    rws.Credentials = CredentialCache.DefaultCredentials;
                    // DeleteKeywordData runs on the UI thread before the worker starts, whatever
                    // refresh later returns.
                    bool isrefesh = rws.DeleteKeywordData();
                    sbSave.Enabled = false;
                    string count = "";

                    slCount.Text = "正在获取中....";
                    // num must be set before the thread starts, because refresh and GetMoKeyWords
                    // read the field. 全部 becomes 999999.
                    if (cbKeyWords.Text == "全部")
                    {
                        num = "999999";
                    }
                    else
                    {
                        num = cbKeyWords.Text;
                    }


                    #region  开线程抓取
                    // The worker runs refresh. When it returns '0', the count of capped default
                    // keywords is shown instead, and a null default table leaves '0'.
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        count = refresh();
                        if (count == "0")
                        {

                            DataTable alldtrow = GetMoKeyWords(GetMoKeyWordsAll());
                            if (alldtrow != null)
                            {
                                count = alldtrow.Rows.Count.ToString();
                            }
                        }
                        // Invoke blocks the worker until the UI thread has shown the count, for
                        // example '100|190个'. It also restores the buttons and starts another
                        // thread that calls FrmMain.DownloadString and KeywordClass.StartGetKeys
                        // with the current user.
                        this.Invoke(new myinvoke(() => //线程同步
                          {
                              slCount.Text = count + "个";
                              new Thread(o =>
                              {
                                  FrmMain.DownloadString((UserConfig)o);
                                  KeywordClass.StartGetKeys(user);
                              }).Start(user);
                              sbSave.Enabled = true;
                              sbRefsu.Visible = true;
                              sbRefsuun.Visible = false;
                          }));
                    }));
                    thread.Start();
                    #endregion

                    #endregion
                }
                catch (Exception ex)
                {
                    // Only failures raised before the worker starts are logged here; exceptions
                    // thrown inside the worker do not reach this catch.
                    ToolUtilHelper.WriteLogs("刷新失败:" + ex.ToString());
                }
            }
            else
            {
                // FrmMsg2 opens with this form as owner and blocks until the user closes it.
                FrmMsg2 frm = new FrmMsg2();
                frm.Owner = this;
                frm.ShowDialog();
                sbRefsu.Visible = false;
                sbRefsuun.Visible = true;
            }
            #endregion
        }


        /// <summary>
        /// 导出关键词到Excel
        /// </summary>
        /// <param name="dgv"></param>
        private void DataGridViewToExcel(DataTable dgv)
        {
            // Writes a tab-separated text file under an .xls name: one header line, then the first
            // column of each row, trimmed. Encoding.GetEncoding(0) selects the system's default
            // ANSI code page.
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Execl files (*.xls)|*.xls";
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = false;
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;
                dlg.CreatePrompt = true;
                dlg.Title = "保存为Excel文件";
                // The proposed file name joins the site URL, a fixed label and today's date as
                // yyyyMMdd.
                dlg.FileName = user.URL + "待查询关键词" + DateTime.Now.ToString("yyyyMMdd");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Stream myStream;
                    // OpenFile throws when the chosen file cannot be opened for writing, such as
                    // when another program holds it. That exception reaches the outer catch, which
                    // shows the message about closing Excel.
                    myStream = dlg.OpenFile();
                    StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.GetEncoding(0));
                    string columnTitle = "";

                    try
                    {   //写入列标题

                        for (int i = 0; i < 1; i++)
                        {
                            if (i == 0)
                            {
                                columnTitle += "关键词" + "\t";
                            }
                        }
                        sw.WriteLine(columnTitle);
                        //写入列内容
                        for (int j = 0; j < dgv.Rows.Count; j++)
                        {
                            string columnValue = "";
                            // Only column 0 of each row is exported, trimmed, with one row per
                            // line under the single header.
                            for (int k = 0; k < 1; k++)
                            {
                                if (k > 0)
                                {
                                    columnValue += "\t";
                                }
                                columnValue += dgv.Rows[j][k].ToString().Trim();
                            }
                            sw.WriteLine(columnValue);
                        }
                        // The writer and stream are closed here and again in finally. Closing an
                        // already closed stream has no effect, so the repeated call changes
                        // nothing.
                        sw.Close();
                        myStream.Close();
                        MessageBoxEx.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show(ex.ToString());
                    }
                    finally
                    {
                        sw.Close();
                        myStream.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("请先关闭Excel文件", "消息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void spbOutExcel_Click(object sender, EventArgs e)
        {
            // The export runs through KeyWords, which does its download on a worker thread.
            KeyWords();
        }
        private void KeyWords()
        {
            // Credentials are prepared on the UI thread and captured by the worker lambda. The
            // worker downloads data with GetKeyInfo, deserializes it through DataTableBinder, then
            // shows the save dialog on the UI thread with Invoke. Any failure, including a null
            // download, is swallowed without a message.
            string cid = user.CID;
            string website = user.URL;
            string xlh = Company.cube.Library.Security.EnCrypto(user.SerialNo).Replace(" ", "+");
            DataTable keywprddata = new DataTable();

            Thread thread = new Thread(new ThreadStart(() =>
            {
                try
                {
                    RankingService rws = new RankingService();
                    CredentialSoapHeader csr = new CredentialSoapHeader();
                    csr.UserID = cid;
                    csr.Password = xlh;
                    rws.CredentialSoapHeaderValue = csr;
                    rws.Credentials = CredentialCache.DefaultCredentials;
                    byte[] kwdata = rws.GetKeyInfo(cid);

                    using (MemoryStream ms = new MemoryStream(kwdata))
                    {
                        BinaryFormatter bfmat = new BinaryFormatter();
                        bfmat.Binder = new DataTableBinder();
                        keywprddata = (DataTable)bfmat.Deserialize(ms);
                    }
                    this.Invoke(new myinvoke(() =>
                    {
                        // The downloaded table is exported when pb is 0 or KeyWordTable has no
                        // rows. KeyWordTable is exported only when it holds rows and pb is 1.
                        if (pb == 0 || KeyWordTable == null || KeyWordTable.Rows.Count == 0)
                        {
                            DataGridViewToExcel(keywprddata);
                        }
                        else
                        {
                            DataGridViewToExcel(KeyWordTable);
                        }
                    }));


                }
                catch (Exception)
                {
                }
            }));
            thread.Start();
        }


        /// <summary>
        /// 设置关键词数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbKeyWords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen cap. 全部 is saved as 999999, which FrmWebsite_Load turns back into
            // 全部. The first live row for the CID is updated, or a row is inserted when none
            // exists. Non-numeric text is stored as 0 by SqlNumber, while num keeps the text
            // itself.
            if (cbKeyWords.Text == "全部")
            {
                num = "999999";
            }
            else
            {
                num = cbKeyWords.Text;
            }

            string sql;
            DataSet ds = us.GetDataSet("select ID,KeyWordsCount,Cid from SeoKeyWordsCount where Cid=" + SqlNumber(user.CID) + " and IsDel=0", con);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                sql = "Update SeoKeyWordsCount set KeyWordsCount =" + SqlNumber(num) + "  where ID = " + ds.Tables[0].Rows[0]["ID"].ToString();
            }
            else
            {
                sql = "insert into SeoKeyWordsCount(cid,KeyWordsCount,Isdel) values(" + SqlNumber(user.CID) + "," + SqlNumber(num) + ",0)";
            }
            if (us.ExecuteSql(sql, con) == 1)
            {
            }
        }

        private void sbQzc_Click(object sender, EventArgs e)
        {
            // Each tab button shows its own panel through ShowTab.
            ShowTab(spQzc, sbQzc);
        }

        private void sbCpc_Click(object sender, EventArgs e)
        {
            ShowTab(spCP, sbCpc);
        }

        private void sbHzc_Click(object sender, EventArgs e)
        {
            ShowTab(spHZ, sbHzc);
        }

        private void sbGzpz_Click(object sender, EventArgs e)
        {
            ShowTab(spGZ, sbGzpz);
        }

        /// <summary>
        /// 显示选中的面板，标记其按钮
        /// </summary>
        private void ShowTab(Panel panel, Button button)
        {
            // Afterwards exactly one of the four panels is visible and only its button is grey.
            // Passing a panel that is not in the list hides all four.
            foreach (Panel item in new Panel[] { spQzc, spCP, spHZ, spGZ })
            {
                item.Visible = item == panel;
            }
            foreach (Button item in new Button[] { sbQzc, sbCpc, sbHzc, sbGzpz })
            {
                item.BackColor = item == button ? System.Drawing.Color.Gray : System.Drawing.SystemColors.Control;
            }
        }

        /// <summary>
        /// 保存规则，每行一条
        /// </summary>
        private void sbSave_Click(object sender, EventArgs e)
        {
            try
            {
                // All rules for the CID are deleted outright, including rows marked IsDel, and
                // each non-blank line is then inserted as its own statement. An exception midway
                // leaves only the lines inserted so far, and shows the failure message.
                us.ExecuteSql("delete from SeoRule where Cid=" + SqlNumber(user.CID), con);
                // Splitting on '\n' leaves the '\r' of Windows line ends, which Trim removes.
                // 'a\r\n\r\nb' yields 'a' and 'b', and the blank line between them is skipped.
                foreach (string line in stbKeyWordGZ.Text.Split('\n'))
                {
                    if (line.Trim() != "")
                    {
                        us.ExecuteSql("insert into SeoRule(Cid,CheckingRule,IsDel) values(" + SqlNumber(user.CID) + ",'" + SqlText(line.Trim()) + "',0)", con);
                    }
                }
                StartKiller(1);
                MessageBoxEx.Show("保存成功！", "消息提示");
            }
            catch (Exception)
            {
                MessageBoxEx.Show("保存失败，系统异常！", "消息提示");
            }
        }

        /// <summary>
        /// 本站的设置文件 Set/站点_keyword.ini
        /// </summary>
        private static IniFile LogFile(string url)
        {
            // Each call builds a new IniFile for the path, with the URL used as part of the file
            // name as given.
            return new IniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Set", url + "_keyword.ini"));
        }

        /// <summary>
        /// 读取三个选项："B基础Z自定义C分站"
        /// </summary>
        public string Readlog(string url)
        {
            // Returns the value of key check in section keyword, for example 'BTrueZFalseCTrue',
            // or empty text when none has been written.
            return LogFile(url).IniReadValue("keyword", "check");
        }

        public void Writelog(string base1, string zdy, string fz, string url)
        {
            // bool.ToString gives 'True' or 'False', so the stored value looks like
            // 'BTrueZFalseCFalse'. FrmWebsite_Load parses that form by the positions of B, Z and
            // C.
            LogFile(url).IniWriteValue("keyword", "check", "B" + base1 + "Z" + zdy + "C" + fz);
        }

        /// <summary>
        /// 读取分站城市："城市,…,B热门,…,N站点"
        /// </summary>
        public string Readlogcon()
        {
            // Uses the current user's URL for the file, while Readlog takes the URL as a
            // parameter.
            return LogFile(user.URL).IniReadValue("keyword", "city");
        }

        /// <summary>
        /// 若干秒后关闭随后弹出的消息框（已被关掉则不再等）
        /// </summary>
        private void StartKiller(int seconds)
        {
            // Stopping the timer and clearing killBox restart the countdown for the next box. i
            // counts ticks, so StartKiller(1) sets it to 10, which is ten 100 ms ticks or about
            // one second. The call must come just before MessageBoxEx.Show, because the first tick
            // looks for the box by its caption.
            timer2.Stop();
            killBox = null;
            i = seconds * 10;
            timer2.Interval = 100;
            timer2.Start();
        }

        /// <summary>
        /// The box found by the first timer2 tick after StartKiller; null until that tick runs.
        /// </summary>
        Form killBox;

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The search takes the first visible open form, other than this one, whose caption is
            // 消息提示. If none is open at that tick, the timer stops and nothing is closed.
            if (killBox == null)
            {
                killBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != this && f.Visible && f.Text == "消息提示");
            }
            // A box the user closed early ends the countdown, so a later box is not closed by a
            // leftover timer.
            if (killBox == null || killBox.IsDisposed || !killBox.Visible)
            {
                timer2.Stop();
            }
            else if (--i <= 0)
            {
                // i falls by one on each tick while the box is open, and at zero the box is
                // closed.
                timer2.Stop();
                killBox.Close();
            }
        }

        /// <summary>
        /// 默认关键词表（keyname, keytype）
        /// </summary>
        public DataTable GetMoKeyWordsAll()
        {
            // Reads pb, bs and CityTable as set by FrmWebsite_Load, so the defaults depend on the
            // saved branch-site cities and the Company row. The serial number is encrypted with
            // spaces turned into '+', as in refresh.
            return GenerateKey.BindFixData(null, user.CID, user.URL, Company.cube.Library.Security.EnCrypto(user.SerialNo).Replace(" ", "+"), pb, bs, CityTable);
        }

        /// <summary>
        /// 默认关键词取前num个，999999为全部
        /// </summary>
        public DataTable GetMoKeyWords(DataTable dt)
        {
            // A null table passes through as null. Otherwise the first num rows come back, so with
            // num '999999' the whole table is returned as the same object.
            return dt == null ? null : DtSelectTop(Convert.ToInt32(num), dt);
        }
    }
}
