using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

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
        public string num = "999999";
        /// <summary>
        /// 关键词数
        /// </summary>
        DataTable KeyWordTable = new DataTable();
        /// <summary>
        /// 是否配置基础信息
        /// </summary>
        int pb = 0;

        public DataTable CityTable = null;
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
        public FrmWebsite()
        {
            AutoScaleMode = AutoScaleMode.Font;
            InitializeComponent();
        }

        private void FrmWebsite_Load(object sender, EventArgs e)
        {

            user = Company.cube.Library.UserConfigCache.config;
            string readlog = Readlog(user.URL);
            
            if (!string.IsNullOrWhiteSpace(readlog))
            {
                csh = false;
                string base1 = readlog.Substring(readlog.IndexOf("B") + 1, readlog.IndexOf("Z") - 1);
                string jj = readlog.Substring(readlog.IndexOf("Z") + 1);
                string zdy1 = jj.Substring(0, jj.IndexOf("C"));
                string fz1 = jj.Substring(jj.IndexOf("C") + 1);
                chk_base.Checked = Convert.ToBoolean(base1);
                chk_zdy.Checked = Convert.ToBoolean(zdy1);
                check_fz.Checked = Convert.ToBoolean(fz1);
                if (check_fz.Checked)
                {
                    string readlogCon = Readlogcon();
                    string cityrl = "";
                    string bbc = "";
                    string gg = "";
                    string hot = "";
                    if (readlogCon.Length > 1)
                    {
                        cityrl = readlogCon.Substring(readlogCon.LastIndexOf("N") + 1); //收录信息
                        bbc = readlogCon.Substring(0, readlogCon.IndexOf("N")); //地区信息
                    }
                    if (cityrl == Company.cube.Library.UserConfigCache.config.URL)
                    {
                        if (bbc.Length > 1)
                        {
                            gg = bbc.Substring(0, bbc.IndexOf("B")); //城市
                            hot = bbc.Substring(bbc.IndexOf("B") + 1); //热门
                            hot = hot.Replace(" ", "");
                            if (gg.Length > 1)
                            {
                                string[] ggs = gg.Split(',');
                                DataTable dt = new DataTable();
                                dt.Columns.Add("city", Type.GetType("System.String"));
                                for (int i = 0; i < ggs.Length - 1; i++)
                                {
                                    dt.Rows.Add(ggs[i]);
                                    if (!ggs[i].Contains("省") && ggs[i] != "" && ggs[i] != null)
                                    {
                                        string conStr = "Server = cmsdb.example, 3433; Pwd=<password>;UID=<user>;Database=sq_cms;Max Pool Size = 512";
                                        System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(conStr);
                                        string sqlstr = " SELECT* FROM citychild where cityid = (SELECT cityid FROM cities WHERE city like '%' + @city + '%')";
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

                                if (hot.Length > 1)
                                {
                                    string[] hots = hot.Split(',');
                                    for (int i = 0; i < hots.Length - 1; i++)
                                    {
                                        dt.Rows.Add(hots[i]);
                                    }
                                }

                                CityTable = dt;
                            }
                        }
                    }
                }
            }
            else
            {
                chk_base.Checked = true;
                chk_zdy.Checked = false;
                check_fz.Checked = false;
            }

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


            sbQzc.BackColor = System.Drawing.Color.Gray;

            //初始化控件
            RefultData();
            RefultDataCP();
            RefultDataHZ();
            stbKeyWordGZ.WaterText = "规则说明：\r\n1.支持标签: [前缀 - 组名] [产品 - 组名] [后缀 - 组名] \r\n2.每行一个规则 \r\n3.若使用标签，请用英文中括号标明，如([前缀 - 组名] +[产品 - 组名]) ";
            DataTable tables = new DataTable();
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
            if (null != dataSet && dataSet.Tables[0].Rows.Count > 0)
            {
                pb = 1;
            }


            timer1.Start();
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
            if (string.IsNullOrEmpty(stbCreate.Text))
            {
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
                if (count == 1)
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("添加分组成功！", "消息提示");

                    RefultData();
                }
                stbCreate.Text = "";
            }
        }


        /// <summary>
        /// 组别列表
        /// </summary>
        private void sdvQCreate_CellClick(object sender, DataGridViewCellEventArgs e)
        {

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

                        text = text.Substring(0, text.IndexOf('('));
                        sdvQCreate.Rows[e.RowIndex].Cells[1].Value = text;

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

                string sql = $@"Update SeoGroup set GroupTitle = '{content.Replace("'", "''")}' where id = {sdvQCreate.Rows[e.RowIndex].Cells[0].Value}";
                if (us.ExecuteSql(sql, con) == 1)
                {
                    if (sdvQCreate.Rows[e.RowIndex].Cells[1].Value.ToString().IndexOf("(") == -1)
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

            string sql = $@"select * from SeoGroupDetail where ContentTitle ='{stbAdd.Text.Trim().Replace("'", "''")}' and Cid={user.CID} and GroupTypeID= {sdvQCreate.SelectedRows[0].Cells[0].Value} and IsDel=0 ";
            DataTable dt = us.GetTable(sql, con);
            if (dt.Rows.Count > 0)
            {
                CCWin.MessageBoxEx.Show("该关键词已经存在！", "消息提示");
                return;

            }
            else
            {
                sql = $@"insert into SeoGroupDetail(GroupTypeId,Cid,Url,ContentTitle) values({sdvQCreate.SelectedRows[0].Cells[0].Value},{user.CID},'{(user.URL ?? "").Replace("'", "''")}','{stbAdd.Text.Trim().Replace("'", "''")}') ";

                int count = us.ExecuteSql(sql, con);
                if (count == 1)
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("添加关键词成功！", "消息提示");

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
                if (content.Contains("+") || content.Contains("/") || content.Contains("\\") || content.Contains("<") || content.Contains(">"))
                {
                    StartKiller(1);
                    CCWin.MessageBoxEx.Show("请删除特殊字符！", "消息提示");
                    return;
                }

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
                sdvQCreate.SelectedRows[0].Cells[1].Value = title.Substring(0, title.IndexOf('(')) + "(" + count + ")";
            }
            else
            {
                sdvQCreate.SelectedRows[0].Cells[1].Value = title.Substring(0, title.IndexOf('(')) + "(0)";
            }
        }


    }
}
