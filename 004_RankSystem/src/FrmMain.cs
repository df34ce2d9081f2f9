/*
 * Runs the main skinned window, whose tab strip swaps a home panel (panindex) for a container
 * panel (panparent) that UnitUtility.ShowSubForm fills with subforms named as strings. The form's
 * own Load starts background lookups for the signed-in site. Load also fills the home panel from
 * the last check result in a per-domain INI file, and the 站点检测 tab reruns that fill. The system
 * buttons and the context menu open dialogs, restart the executable to switch account, or end the
 * process. Static helpers replace a site's local HTML history with server copies in a folder named
 * by CID and keep the five with the highest numeric names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using CCWin;
using CCWin.SkinControl;
using RankSystem.WebRanking;
using Company.cube.Library;
using System.Diagnostics;
using System.Resources;
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RankSystem
{
    public partial class FrmMain : CCWin.CCSkinMain
    {
        /// <summary>
        /// Gates the 词组管理 and 批量上传 tabs: while it is 0 they first open a modal DepthSet dialog and
        /// load their subform from its ChangeColor event; any other value loads the subform
        /// directly.
        /// </summary>
        public static int show = 0;
        public static int MainLoginStateId { get; set; }
        /// <summary>
        /// Created on first use in picsetup_Click and reused for every later login prompt.
        /// </summary>
        private WebLogin _loginfrm = null;
        private UserConfig user;
        /// <summary>
        /// Static handle to the live main window; FrmMain_Load sets it each time it runs.
        /// </summary>
        public static FrmMain ParentForm = null;

        /// <summary>
        /// 确认是否检测
        /// </summary>
        public static bool IsCheck = true;
        /// <summary>
        /// 实际网址
        /// </summary>
        string realurl = null;

        /// <summary>
        /// 基本配置文件类
        /// </summary>
        IniFile baseset = new IniFile(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set\\baseinfo.ini");
        /// <summary>
        /// 域名配置文件类
        /// </summary>
        IniFile inicheck = new IniFile(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set\\" + string.Format("{0}.ini", Company.cube.Library.UserConfigCache.config.URL));
        /// <summary>
        /// Points at the same baseinfo.ini as baseset; FrmMain_FormClosing uses this instance to
        /// edit the domains key.
        /// </summary>
        IniFile ini = new IniFile(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set\\baseinfo.ini");
        private ContextMenu notifyiconMnu;
        public FrmMain()
        {
            // Set before InitializeComponent so the designer's 6x12 AutoScaleDimensions scale
            // against the font.
            this.AutoScaleMode = AutoScaleMode.Font;
            InitializeComponent();
            // Falls back to skin1 when reading the INI throws; otherwise the stored value selects
            // the skinN bitmap resource.
            string skin = "1";
            try
            {
                skin = baseset.IniReadValue("baseinfo", "skin");
            }
            catch (Exception) { }
            this.BackgroundImage = (Bitmap)Properties.Resources.ResourceManager.GetObject(string.Format("skin{0}", skin));
            notifyIcon1.Visible = false;
            // Index 6 (网站管理) is removed before index 3 (百度收录) so the second index still names the
            // intended page. This leaves 站点检测, 词组管理, 排名查询, 批量上传 and 实时测速 at 0 to 4, the indexes
            // skinTabControl1_SelectedIndexChanged switches on.
            skinTabControl1.TabPages.RemoveAt(6);
            skinTabControl1.TabPages.RemoveAt(3);
        }
        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the whole process, including the threads that InitLinkurl starts, instead of
            // only closing this window.
            Environment.Exit(0);
        }
        /// <summary>
        /// 栏目切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cases are positions after the constructor removed two pages, not designer
            // TabIndex values. Setting SelectedIndex to -1 elsewhere lands in default and does
            // nothing.
            switch (skinTabControl1.SelectedIndex)
            {
                case 0:
                    // While IsCheck is false, a check form named DetectionY is already open, so it
                    // is maximized and raised instead of the home panel being rebuilt.
                    if (!IsCheck)
                    {
                        foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
                        {
                            if (frm.Name == "DetectionY")
                            {
                                frm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                                frm.Activate();
                                frm.BringToFront();
                                break;
                            }
                        }

                    }
                    else
                    {
                        panindex.Show();
                        panparent.Hide();
                        // The tab control is passed as sender, so the sender == this guards in
                        // FrmMain_Load skip the wheel handler and the background work and only the
                        // home panel is refilled.
                        FrmMain_Load(sender, e);
                    }
                    break;
                case 1:
                    panindex.Hide();
                    panparent.Show();
                    if (FrmMain.show == 0)
                    {
                        DepthSet set = new DepthSet();
                        set.ChangeColor += new DepthSet.ChangeFormColor(f_ChangeColor);
                        set.ShowDialog();
                    }
                    else
                    {
                        UnitUtility.ShowSubForm("RankSystem.FrmWebsite", panparent);
                    }
                    break;
                case 2:
                    RankingService rk = new RankingService();
                    // Sites that pass CheckVersion for their CID get the FrmSearchRankEn view; the
                    // rest are checked by the order type of their URL.
                    if (rk.CheckVersion(Company.cube.Library.UserConfigCache.config.CID))
                    {
                        panindex.Hide();
                        panparent.Show();
                        UnitUtility.ShowSubForm("RankSystem.FrmSearchRankEn", panparent);

                    }
                    else
                    {
                        // Single quotes in the URL are doubled so the value stays inside the SQL
                        // string literal; a null URL becomes an empty string.
                        string sql = "  select cmstype from VIEW_OrderList where web in ('" + (Company.cube.Library.UserConfigCache.config.URL ?? "").Replace("'", "''") + "')";
                        WMService.UserService user = new WMService.UserService();
                        //是否为企业关键词定制服务
                        int cmstype = user.GetSHSLInt(sql, "server=db.example,3433;uid=<db-user>;pwd=<db-password>;database=<db-name>;");
                        // The empty branch falls through to FrmSearchRankNew. cmstype 3 loads
                        // FrmSearchRankEn, and its break leaves the switch before the lines below.
                        if (cmstype != 3)
                        {

                        }
                        else
                        {
                            panindex.Hide();
                            panparent.Show();
                            UnitUtility.ShowSubForm("RankSystem.FrmSearchRankEn", panparent);
                            break;
                        }
                        panindex.Hide();
                        panparent.Show();
                        UnitUtility.ShowSubForm("RankSystem.FrmSearchRankNew", panparent);
                    }
                    break;
                case 3:
                    panindex.Hide();
                    panparent.Show();
                    if (FrmMain.show == 0)
                    {
                        DepthSet bset = new DepthSet();
                        bset.ChangeColor += new DepthSet.ChangeFormColor(f_ChangeColor_B);
                        bset.ShowDialog();
                    }
                    else
                    {
                        UnitUtility.ShowSubForm("RankSystem.FrmBatchUpload", panparent);
                    }
                    break;
                case 4:
                    panindex.Hide();
                    panparent.Show();
                    UnitUtility.ShowSubForm("RankSystem.FrmSpeed", panparent);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 常见问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlm_cjwt_Click(object sender, EventArgs e)
        {
            panindex.Hide();
            panparent.Show();
            UnitUtility.ShowSubForm("RankSystem.FrmTongji", panparent);
        }
        /// <summary>
        /// 更新日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlm_gxrz_Click(object sender, EventArgs e)
        {
            panindex.Hide();
            panparent.Show();
            UnitUtility.ShowSubForm("RankSystem.FrmTongjiZ", panparent);
        }
        //菜单滚轮响应事件
        void FormSample_MouseWheel(object sender, MouseEventArgs e)
        {
            // The mouse position is shifted by the form's screen location to compare it with
            // panparent's on-screen rectangle; this ignores the title bar and border.
            Point ps = new Point(e.X, e.Y);
            ps.Offset(Location.X, Location.Y);
            if (panparent.RectangleToScreen(panparent.DisplayRectangle).Contains(ps))
            {
                // Subtracting Delta scrolls against the wheel direction: at Value 300 a wheel-down
                // Delta of -120 gives 420, so the content moves up.
                panparent.AutoScrollPosition = new Point(0, panparent.VerticalScroll.Value - e.Delta);
            }
        }

        void FrmMain_Load(object sender, EventArgs e)
        {
            // The 站点检测 tab calls this again to refresh the home panel; the wheel handler and
            // the background work start only with the form's own Load.
            if (sender == this)
                panparent.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.FormSample_MouseWheel);
            // Assigned on every call, including the refresh from the 站点检测 tab.
            FrmMain.ParentForm = this;
            if (sender == this)
                CheckUserConfig();
            this.Icon = UnitUtility.GetIcon();
            panparent.BringToFront();
            // The cached config is read again on every call, so a refresh picks up the current
            // account.
            this.Tag = Company.cube.Library.UserConfigCache.config;
            user = (UserConfig)this.Tag;

            lklalComapany.Text = string.Format("您好！{0}", user.CNAME);
            //控制企业名称
            if (lklalComapany.Text.Length < 20)
            {
                lklalComapany.Text = string.Format("您好！{0}", user.CNAME);
            }
            else
            {
                lklalComapany.Text = string.Format("{0}...", string.Format("您好！{0}", user.CNAME).Substring(0, 20));
            }

            toolTip2.SetToolTip(this.lklalComapany, string.Format("您好！{0}", user.CNAME));

            //判断上次检测的情况
            List<IniKey> checkinfo = inicheck.GetSectionIniList(Company.cube.Library.UserConfigCache.config.URL);
            // The section for the current URL is read by position. Item 1 is the state ("0" never
            // checked, "1" finished, anything else cancelled), item 2 the check time, item 3 the
            // score and item 4 the headline text.
            if (checkinfo.Count > 1)
            {
                // With state, time and score all empty the method returns and leaves the panel as
                // it was.
                if (string.IsNullOrEmpty(checkinfo[1].Value) && string.IsNullOrEmpty(checkinfo[2].Value) && string.IsNullOrEmpty(checkinfo[3].Value))
                    return;
                if (checkinfo[1].Value != "0")
                {
                    string time = checkinfo[2].Value;
                    TimeSpan Difference = DateTime.Now.Subtract(DateTime.Parse(time));
                    // Days is tested first, so the Hours branch sees totals under a day. For
                    // example, 2 h 30 min ago reads as 2 hours and 40 seconds ago as 1 minute.
                    if (Difference.Days >= 1)
                    {
                        this.lblSmallTitle.Text = string.Format("上次检测是{0}天前，建议您立即检测，参考检测结果完善改进。", Difference.Days);
                    }
                    else if (Difference.Hours >= 1 && Difference.Days < 1)
                    {
                        this.lblSmallTitle.Text = string.Format("上次检测是{0}小时前，建议您参考检测结果完善改进。", Difference.Hours);
                    }
                    else if (Difference.Hours < 1 && Difference.Minutes > 0)
                    {
                        this.lblSmallTitle.Text = string.Format("上次检测是{0}分钟前，建议您参考检测结果完善改进。", Difference.Minutes);
                    }
                    else if (Difference.Minutes < 1)
                    {
                        this.lblSmallTitle.Text = "上次检测是1分钟前，建议您参考检测结果完善改进。";
                    }
                    string str = checkinfo[4].Value;
                    this.lblBigTitle.Text = str;
                    if (checkinfo[1].Value == "1")
                    {
                        int score = int.Parse(checkinfo[3].Value);
                        // For scores under 100 the hundreds digit is hidden. Tiers are 85 and up,
                        // 75–84, 60–74 and below 60, and the two lower tiers turn the digit
                        // backgrounds orange.
                        if (score != 100)
                        {
                            pbbai.Visible = false;
                            if (score >= 85)
                            {
                                lblBigTitle.Text = "网站质量优秀，请继续保持！";
                                this.pbBigScore.Image = RankSystem.Properties.Resources.first;
                            }
                            else if (score < 85 && score >= 75)
                            {
                                lblBigTitle.Text = "网站质量良好，但仍需改进！";
                                this.pbBigScore.Image = RankSystem.Properties.Resources.second;
                            }
                            else if (score < 75 && score >= 60)
                            {
                                lblBigTitle.Text = "网站质量仅及格，请及时改进！";
                                this.pbBigScore.Image = RankSystem.Properties.Resources.third;
                                pbshi.BackColor = Color.FromArgb(255, 168, 49);
                                pbge.BackColor = pbshi.BackColor;
                            }
                            else
                            {
                                lblBigTitle.Text = "网站质量不及格，请立即改进！";
                                this.pbBigScore.Image = RankSystem.Properties.Resources.four;
                                pbshi.BackColor = Color.FromArgb(255, 168, 49);
                                pbge.BackColor = pbshi.BackColor;
                            }
                            // "00" pads single digits, so 7 gives "07" and loads score_0 and
                            // score_7, while 92 loads score_9 and score_2.
                            pbshi.Image = (Bitmap)Properties.Resources.ResourceManager.GetObject(string.Format("score_{0}", score.ToString("00").Substring(0, 1)));
                            pbge.Image = (Bitmap)Properties.Resources.ResourceManager.GetObject(string.Format("score_{0}", score.ToString("00").Substring(1, 1)));
                            // The big image and the two remaining digits are moved to these
                            // positions when the hundreds box is hidden.
                            pbBigScore.Location = new Point(241, 149);
                            pbshi.Location = new Point(305, 225);
                            pbge.Location = new Point(347, 225);
                        }
                        else
                        {
                            // At 100 the hundreds box is shown beside the tens and ones boxes,
                            // which keep their current images; the designer sets score_1, score_0
                            // and score_0.
                            this.pbbai.Visible = true;

                        }
                        this.pbcheckinfo.Show();
                        this.pbStartCheck.Hide();
                        pbshi.Visible = true;
                        pbge.Visible = true;
                        pbuserstop.Visible = false;
                    }
                    else
                    {
                        // Any state other than "0" or "1" counts as a cancelled check: the digits
                        // are hidden and pbuserstop is shown instead.
                        this.pbBigScore.Image = RankSystem.Properties.Resources.first;
                        pbbai.Visible = false;
                        pbshi.Visible = false;
                        pbge.Visible = false;
                        pbuserstop.Visible = true;
                        this.lblBigTitle.Text = "检测中途取消，无法给出分数哦！";
                        this.lblSmallTitle.Text = "建议您重新检测，完整的检测可以帮你了解网站质量得分。";
                    }
                }
                else
                {
                    this.lblBigTitle.Text = "网站尚未检测哦！";
                    this.lblSmallTitle.Text = "建议您立即进行完整的检测。";
                    this.pbBigScore.Image = RankSystem.Properties.Resources.first;
                    pbbai.Visible = false;
                    pbshi.Visible = false;
                    pbge.Visible = false;
                    pbuserstop.Visible = true;
                }
            }
            else
            {
                this.pbBigScore.Image = RankSystem.Properties.Resources.first;
                pbbai.Visible = false;
                pbshi.Visible = false;
                pbge.Visible = false;
                pbuserstop.Visible = true;
            }


        }

        private void CheckUserConfig()
        {
            // A null cached config opens the login dialog instead of starting the background
            // lookups.
            this.Tag = UserConfigCache.config;
            if (this.Tag == null)
            {
                this.picsetup_Click(null, null);
            }
            else
            {
                InitLinkurl();
            }
        }

        void f_ChangeColor(bool topmost)
        {
            panindex.Hide();
            panparent.Show();
            UnitUtility.ShowSubForm("RankSystem.FrmWebsite", panparent);
        }
        void f_ChangeColor_T(bool topmost)
        {
            panindex.Hide();
            panparent.Show();
            UnitUtility.ShowSubForm("RankSystem.DetectionY", panparent);
        }
        void f_ChangeColor_B(bool topmost)
        {
            panindex.Hide();
            panparent.Show();
            UnitUtility.ShowSubForm("RankSystem.FrmBatchUpload", panparent);
        }
        /// <summary>
        /// 广告链接
        /// </summary>
        private void InitLinkurl()
        {
            try
            {
                Thread t = new Thread(new ThreadStart(() =>
                {
                    realurl = ((UserConfig)this.Tag).URL.StartsWith("www.") ? ((UserConfig)this.Tag).URL : Company.cube.Library.ServiceEntry.GetServiceData((UserConfig)this.Tag, "<Company needitem=\"url\"/>").Tables[0].Rows[0][0].ToString();
                }));
                t.Start();
                Thread tw = new Thread(new ThreadStart(() =>
                {
                    KeywordClass.StartGetKeys((UserConfig)this.Tag);
                }));
                tw.Start();
            }
            catch
            {

            }

        }

        void picsetup_Click(object sender, EventArgs e)
        {
            // The login form is built once and keeps the Tag it was given then; later calls only
            // show it again.
            if (_loginfrm == null)
            {
                _loginfrm = new WebLogin();
                _loginfrm.Icon = this.Icon;
                _loginfrm.Tag = this.Tag as UserConfig;
            }
            // The lookups restart only when login returns OK and the form's Tag is set.
            if (_loginfrm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (this.Tag != null)
                {
                    this.InitLinkurl();
                }
            }
            else
            {
                if (this.Tag == null)
                {
                }
            }
        }
        /// <summary>
        /// 开始检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbStartCheck_Click(object sender, EventArgs e)
        {
            panindex.Hide();
            panparent.Show();
            PictureBox pb = (PictureBox)sender;
            // Dispatch is by the sender's Name. In this form the designer wires only pbStartCheck
            // and pbcheckinfo here, and both go to SelectedIndex -1, the default case that does
            // nothing.
            switch (pb.Name)
            {
                case "pbStartCheck":
                    this.skinTabControl1.SelectedIndex = -1;
                    UnitUtility.ShowSubForm("RankSystem.DetectionY", panparent);
                    break;
                case "pbcheckinfo":
                    this.skinTabControl1.SelectedIndex = -1;
                    // ChangeColor is static, so removing before adding keeps exactly one
                    // subscription however many times history is opened; the event then loads
                    // DetectionY into panparent.
                    CheckHistory.ChangeColor -= new CheckHistory.ChangeFormColor(f_ChangeColor_T);
                    CheckHistory.ChangeColor += new CheckHistory.ChangeFormColor(f_ChangeColor_T);
                    UnitUtility.ShowSubForm("RankSystem.CheckHistory", panparent);
                    break;
                case "pictureBox2":
                    // Setting index 1 can first run the 词组管理 case, which may show the DepthSet
                    // dialog, before FrmWebsite is loaded below.
                    this.skinTabControl1.SelectedIndex = 1;
                    UnitUtility.ShowSubForm("RankSystem.FrmWebsite", panparent);
                    break;
                case "pictureBox3":
                    this.skinTabControl1.SelectedIndex = 1;
                    UnitUtility.ShowSubForm("RankSystem.FrmWebsite", panparent);
                    break;
                case "pictureBox4":
                    this.skinTabControl1.SelectedIndex = 1;
                    UnitUtility.ShowSubForm("RankSystem.FrmWebsite", panparent);
                    break;
                case "pictureBox5":
                    this.skinTabControl1.SelectedIndex = -1;
                    UnitUtility.ShowSubForm(Helper.User.CmsType == 1 ? "RankSystem.DetectionY" : "RankSystem.DetectionN" , panparent);
                    break;
                case "pictureBox6":
                    this.skinTabControl1.SelectedIndex = -1;
                    UnitUtility.ShowSubForm("RankSystem.FrmExtractLongWord", panparent);
                    break;
                case "pictureBox7":
                    this.skinTabControl1.SelectedIndex = -1;
                    UnitUtility.ShowSubForm("RankSystem.FrmImportSearch", panparent);
                    break;
            }
        }
        /// <summary>
        /// 开始检测移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbStartCheck_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            pb.Cursor = Cursors.Hand;
        }
        /// <summary>
        /// 新功能说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnklblInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            panindex.Hide();
            panparent.Show();
            UnitUtility.ShowSubForm("RankSystem.FrmKouFei", panparent);
        }
        /// <summary>
        /// 系统菜单栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_SysBottomClick(object sender, SysButtonEventArgs e)
        {
            // SysSkin and SysTool are the Name values the designer gives the two CmSysButton
            // items.
            switch (e.SysButton.Name)
            {
                case "SysSkin":
                    Form frmFz = new SkinSet();
                    frmFz.ShowDialog();
                    break;
                case "SysTool":
                    // For example, a button at client (943, 0) with height 22 is converted to
                    // screen coordinates and moved 23 pixels down.
                    Point showPoint = this.PointToScreen(e.SysButton.Location);
                    //调整菜单要弹出的位置，使它在按钮的下方弹出
                    showPoint.Y += (e.SysButton.Size.Height + 1);
                    MobileMenu.Show(showPoint);//展示菜单
                    break;
                case "QuesSubmit":
                    Form frms = new FrmArea();
                    frms.ShowDialog();
                    break;
                default:
                    break;
            }
        }

        private Image byteArrayToImage(byte[] Bytes)
        {
            using (MemoryStream ms = new MemoryStream(Bytes))
            {
                Image outputImg = Image.FromStream(ms);
                return outputImg;
            }
        }
        /// <summary>
        /// 切换账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlm_zx_Click(object sender, EventArgs e)
        {
            // Restart sleeps one second on this thread and then launches a new copy of the
            // executable; ExitThread then ends this thread's message loop.
            Relogin rs = new Relogin();
            rs.Restart();
            Application.ExitThread();
        }
        /// <summary>
        /// 基本设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlm_sz_Click(object sender, EventArgs e)
        {
            Form frmFz = new DepthSet();
            frmFz.ShowDialog();
        }
        /// <summary>
        /// 问题反馈
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlm_zhgl_Click(object sender, EventArgs e)
        {
            Form frms = new FrmArea();
            frms.ShowDialog();
        }
        /// <summary>
        /// 系统更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlm_xbxz_Click(object sender, EventArgs e)
        {
            Form frms = new FrmUpdate();
            frms.ShowDialog();
        }

        public static void DownloadString(UserConfig userconfig)
        {
            try
            {
                // All *.html files in <startup>/<CID>/ are deleted before the download, so a
                // failed fetch leaves the folder without them.
                string fpath = Application.StartupPath.ToString() + "/" + userconfig.CID + "/";
                if (Directory.Exists(fpath))
                {
                    DirectoryInfo files = new DirectoryInfo(fpath);//文件目录对象
                    foreach (FileInfo file in files.GetFiles("*.html"))
                    {
                        file.Attributes = FileAttributes.Normal;
                        file.Delete();
                    }
                }
                string downloadfiles = Company.cube.Library.ServiceEntry.GetString(userconfig);//从服务器取得最新的所有需要更新的文件名
                // A reply without "|" is skipped. "a.html|b.html|" splits into two names because
                // empty entries are dropped.
                if (!string.IsNullOrEmpty(downloadfiles) && downloadfiles.Contains("|"))
                {
                    string[] file = downloadfiles.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string f in file)
                    {
                        string data = Company.cube.Library.ServiceEntry.DownloadString(userconfig, f);
                        UploadHtml(userconfig.CID, data, f, Application.StartupPath.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from UploadHtml, stops the remaining downloads and
                // is only logged.
                ToolUtilHelper.WriteLogs("从服务器下载最新的历史记录:" + ex.ToString());
            }

        }
        public static void UploadHtml(string cid, string data, string file, string fpath)
        {
            string path = fpath + @"\" + cid + @"\";
            string local = path + file;
            // The resolved file path must sit strictly inside the CID folder. The base keeps its
            // trailing separator, so a name like ..\x.html or a sibling folder such as 123 beside
            // 12 fails the prefix test, and an empty name fails the length test; either way
            // nothing is written.
            string fullBase = Path.GetFullPath(path);
            string fullLocal = Path.GetFullPath(local);
            if (!fullLocal.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase) || fullLocal.Length <= fullBase.Length)
            {
                return;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            File.WriteAllText(fullLocal, data, Encoding.UTF8);

            DataTable dtce = new DataTable();
            dtce.Columns.Add(new DataColumn("file"));
            dtce.Columns.Add(new DataColumn("updatetime", typeof(int)));
            DirectoryInfo folder = new DirectoryInfo(path);
            // Each .html name must be an integer before the extension, or int.Parse throws to the
            // caller.
            foreach (FileInfo file1 in folder.GetFiles("*.html"))
            {
                DataRow dr = dtce.NewRow();
                dr["file"] = file1.Name;
                dr["updatetime"] = int.Parse( file1.Name.Replace(".html", ""));
                dtce.Rows.Add(dr);
            }
            // Only the five files with the highest numbers survive: with 1.html to 7.html, sorting
            // descending keeps 7, 6, 5, 4 and 3 and deletes 2 and 1. A failed delete is skipped
            // without stopping the rest.
            if (dtce != null && dtce.Rows.Count > 5)
            {
                DataRow[] rows = dtce.Select("1=1", "updatetime desc");
                for (int i = 0; i < rows.Length; i++)
                {
                    try
                    {
                        if (i > 4)
                        {
                            FileInfo f = new FileInfo(path + rows[i]["file"]);
                            f.Attributes = FileAttributes.Normal;
                            File.Delete(f.FullName);
                        }

                    }
                    catch { }

                }
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {

            FrmSearchRankNew sr = new FrmSearchRankNew();
            // A visible window closes for good. It first removes ",<URL>1" from the domains value:
            // "a.com1,b.com1" with URL b.com becomes "a.com1". It then exits the process.
            if (this.Visible)
            {
                try
                {
                    ini.IniWriteValue("baseinfo", "domains", ini.IniReadValue("baseinfo", "domains").Replace("," + Company.cube.Library.UserConfigCache.config.URL.Trim() + "1", ""));
                }
                catch { }
                Environment.Exit(0);
            }
            else
            {
                System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                Form frm = (Form)currentAssembly.CreateInstance("RankSystem.FrmSearchRankNew");
                foreach (Form c in panparent.Controls)
                {
                    if (c.Name == frm.Name)
                        sr = (FrmSearchRankNew)c;
                }
                // A hidden window cancels the close, so the process keeps running.
                e.Cancel = true;
            }

        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
        }

        private void FrmMain_SizeChanged(object sender, EventArgs e)
        {
        }
        private void Initializenotifyicon()
        {
            MenuItem[] Mainnotify = new MenuItem[3];  //定义菜单数组

            Mainnotify[0] = new MenuItem();
            Mainnotify[0].Text = "显示窗口";
            Mainnotify[0].Click += new EventHandler(notifyIcon1_showfrom);

            Mainnotify[1] = new MenuItem("-");      //添加菜单分割线

            Mainnotify[2] = new MenuItem();
            Mainnotify[2].Text = "退出系统";
            Mainnotify[2].Click += new EventHandler(ExitSelect); //添加单击菜单事件
            Mainnotify[2].DefaultItem = true;        //设置为默认菜单
            notifyiconMnu = new System.Windows.Forms.ContextMenu(Mainnotify);

            this.notifyIcon1.ContextMenu = notifyiconMnu;               //设置有上下菜单
        }

        public void notifyIcon1_showfrom(object sender, EventArgs e)
        {

            // Restores the window only when it is minimized and hides the tray icon again.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Show();
                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Normal;
                notifyIcon1.Visible = false;//恢复原大小 并且把notifyIcon1.Visible 设置为false
            }
        }

        public void ExitSelect(object sender, EventArgs e)
        {
            // The tray icon is hidden before exiting so it does not stay in the notification area.
            notifyIcon1.Visible = false;
            // Close raises FrmMain_FormClosing, which exits the process when the window is
            // visible, so the file deletion below runs only if the window was hidden.
            this.Close();   //关闭主窗体
            string appPath = Application.StartupPath;
            string pathspeed = appPath + string.Format(@"/网速测试文件.rar");
            File.Delete(pathspeed);
            this.Dispose(true);
            Environment.Exit(0);
        }

        private void panparent_Click(object sender, EventArgs e)
        {
            this.panparent.Focus();
        }

        private void panparent_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.panparent.CreateGraphics();
            g.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
            g.Dispose();
            // Sets the scroll minimum of the form itself, not of panparent.
            this.AutoScrollMinSize = new Size(1030, 130);
        }

        private void lklalComapany_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("iexplore.exe", "http://" + user.URL);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Form frms = new FrmUpdate();
            frms.ShowDialog();
        }

        private class Relogin
        {
            public void Restart()
            {
                Thread newThread = new Thread(new ParameterizedThreadStart(run));// 线程也需要thread类型哦
                object data = Application.ExecutablePath;//参数传递 相当于 args
                // The one-second pause runs on the calling thread before the new process starts.
                Thread.Sleep(1000);
                newThread.Start(data);
            }
            private void run(object obj)
            {
                Process pro = new Process();
                pro.StartInfo.FileName = obj.ToString();
                pro.Start();
            }
        }
    }
}
