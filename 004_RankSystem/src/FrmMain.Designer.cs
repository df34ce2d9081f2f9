namespace RankSystem
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            CCWin.CmSysButton cmSysButton1 = new CCWin.CmSysButton();
            CCWin.CmSysButton cmSysButton2 = new CCWin.CmSysButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.skinTabControl1 = new CCWin.SkinControl.SkinTabControl();
            this.tabPageEx1 = new CCWin.SkinControl.SkinTabPage();
            this.tabPageEx2 = new CCWin.SkinControl.SkinTabPage();
            this.tabPageEx3 = new CCWin.SkinControl.SkinTabPage();
            this.tabPageEx4 = new CCWin.SkinControl.SkinTabPage();
            this.tabPageEx5 = new CCWin.SkinControl.SkinTabPage();
            this.tabPageEx6 = new CCWin.SkinControl.SkinTabPage();
            this.tabPageEx7 = new CCWin.SkinControl.SkinTabPage();
            this.panindex = new System.Windows.Forms.Panel();
            this.pbuserstop = new System.Windows.Forms.PictureBox();
            this.pbge = new System.Windows.Forms.PictureBox();
            this.pbshi = new System.Windows.Forms.PictureBox();
            this.pbbai = new System.Windows.Forms.PictureBox();
            this.lblSmallTitle = new System.Windows.Forms.Label();
            this.lblBigTitle = new System.Windows.Forms.Label();
            this.pbBigScore = new System.Windows.Forms.PictureBox();
            this.pbcheckinfo = new System.Windows.Forms.PictureBox();
            this.pbStartCheck = new System.Windows.Forms.PictureBox();
            this.panparent = new System.Windows.Forms.Panel();
            this.MobileMenu = new CCWin.SkinControl.SkinContextMenuStrip();
            this.tlm_zx = new System.Windows.Forms.ToolStripMenuItem();
            this.tlm_zhgl = new System.Windows.Forms.ToolStripMenuItem();
            this.tlm_cjwt = new System.Windows.Forms.ToolStripMenuItem();
            this.tlm_gxrz = new System.Windows.Forms.ToolStripMenuItem();
            this.tlm_sz = new System.Windows.Forms.ToolStripMenuItem();
            this.tlm_xbxz = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.lklalComapany = new System.Windows.Forms.LinkLabel();
            this.skinTabControl1.SuspendLayout();
            this.panindex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbuserstop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbshi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbbai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBigScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbcheckinfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartCheck)).BeginInit();
            this.MobileMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "hover_360MobileMgr1.png");
            this.imageList.Images.SetKeyName(1, "ico_AdvTools.png");
            this.imageList.Images.SetKeyName(2, "ico_diannaomenzhen.png");
            this.imageList.Images.SetKeyName(3, "ico_dsmain.png");
            this.imageList.Images.SetKeyName(4, "ico_Examine.png");
            this.imageList.Images.SetKeyName(5, "ico_expert.png");
            this.imageList.Images.SetKeyName(6, "ico_rescue.png");
            this.imageList.Images.SetKeyName(7, "ico_softmgr.png");
            this.imageList.Images.SetKeyName(8, "ico_SpeedupOpt.png");
            this.imageList.Images.SetKeyName(9, "ico_SysRepair.png");
            this.imageList.Images.SetKeyName(10, "ico_TraceCleaner.png");
            this.imageList.Images.SetKeyName(11, "ico_VulRepair.png");
            this.imageList.Images.SetKeyName(12, "站点检测.png");
            this.imageList.Images.SetKeyName(13, "网站管理.png");
            this.imageList.Images.SetKeyName(14, "精准营销.png");
            this.imageList.Images.SetKeyName(15, "排名查询.png");
            this.imageList.Images.SetKeyName(16, "询盘信息.png");
            this.imageList.Images.SetKeyName(17, "流量统计.png");
            this.imageList.Images.SetKeyName(18, "bdsl.png");
            this.imageList.Images.SetKeyName(19, "czgl.png");
            this.imageList.Images.SetKeyName(20, "zdjc.png");
            this.imageList.Images.SetKeyName(21, "sscs.png");
            this.imageList.Images.SetKeyName(22, "pmcx.png");
            this.imageList.Images.SetKeyName(23, "wzgl.png");
            this.imageList.Images.SetKeyName(24, "plsc.png");
            this.imageList.Images.SetKeyName(25, "shouye.png");
            // 
            // skinTabControl1
            // 
            this.skinTabControl1.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.skinTabControl1.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.skinTabControl1.Controls.Add(this.tabPageEx1);
            this.skinTabControl1.Controls.Add(this.tabPageEx2);
            this.skinTabControl1.Controls.Add(this.tabPageEx3);
            this.skinTabControl1.Controls.Add(this.tabPageEx4);
            this.skinTabControl1.Controls.Add(this.tabPageEx5);
            this.skinTabControl1.Controls.Add(this.tabPageEx6);
            this.skinTabControl1.Controls.Add(this.tabPageEx7);
            this.skinTabControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinTabControl1.HeadBack = null;
            this.skinTabControl1.ImageList = this.imageList;
            this.skinTabControl1.ImgSize = new System.Drawing.Size(48, 48);
            this.skinTabControl1.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.skinTabControl1.ItemSize = new System.Drawing.Size(80, 83);
            this.skinTabControl1.Location = new System.Drawing.Point(4, 26);
            this.skinTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.skinTabControl1.Name = "skinTabControl1";
            this.skinTabControl1.Padding = new System.Drawing.Point(0, 0);
            this.skinTabControl1.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowDown")));
            this.skinTabControl1.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowHover")));
            this.skinTabControl1.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageCloseHover")));
            this.skinTabControl1.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageCloseNormal")));
            this.skinTabControl1.PageDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageDown")));
            this.skinTabControl1.PageDownTxtColor = System.Drawing.Color.White;
            this.skinTabControl1.PageHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageHover")));
            this.skinTabControl1.PageHoverTxtColor = System.Drawing.Color.White;
            this.skinTabControl1.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Top;
            this.skinTabControl1.PageNorml = null;
            this.skinTabControl1.PageNormlTxtColor = System.Drawing.Color.White;
            this.skinTabControl1.PageTextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.skinTabControl1.SelectedIndex = 0;
            this.skinTabControl1.Size = new System.Drawing.Size(829, 83);
            this.skinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.skinTabControl1.TabIndex = 140;
            this.skinTabControl1.SelectedIndexChanged += new System.EventHandler(this.skinTabControl1_SelectedIndexChanged);
            // 
            // tabPageEx1
            // 
            this.tabPageEx1.BackColor = System.Drawing.Color.White;
            this.tabPageEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEx1.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.tabPageEx1.ForeColor = System.Drawing.Color.White;
            this.tabPageEx1.ImageIndex = 20;
            this.tabPageEx1.Location = new System.Drawing.Point(0, 83);
            this.tabPageEx1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEx1.Name = "tabPageEx1";
            this.tabPageEx1.Size = new System.Drawing.Size(829, 0);
            this.tabPageEx1.TabIndex = 0;
            this.tabPageEx1.TabItemImage = null;
            this.tabPageEx1.Text = "站点检测";
            // 
            // tabPageEx2
            // 
            this.tabPageEx2.BackColor = System.Drawing.Color.White;
            this.tabPageEx2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageEx2.BackgroundImage")));
            this.tabPageEx2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEx2.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.tabPageEx2.ForeColor = System.Drawing.Color.White;
            this.tabPageEx2.ImageIndex = 19;
            this.tabPageEx2.Location = new System.Drawing.Point(0, 83);
            this.tabPageEx2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEx2.Name = "tabPageEx2";
            this.tabPageEx2.Size = new System.Drawing.Size(829, 0);
            this.tabPageEx2.TabIndex = 1;
            this.tabPageEx2.TabItemImage = null;
            this.tabPageEx2.Text = "词组管理";
            // 
            // tabPageEx3
            // 
            this.tabPageEx3.BackColor = System.Drawing.Color.White;
            this.tabPageEx3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEx3.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.tabPageEx3.ForeColor = System.Drawing.Color.White;
            this.tabPageEx3.ImageIndex = 22;
            this.tabPageEx3.Location = new System.Drawing.Point(0, 83);
            this.tabPageEx3.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEx3.Name = "tabPageEx3";
            this.tabPageEx3.Size = new System.Drawing.Size(829, 0);
            this.tabPageEx3.TabIndex = 3;
            this.tabPageEx3.TabItemImage = null;
            this.tabPageEx3.Text = "排名查询";
            // 
            // tabPageEx4
            // 
            this.tabPageEx4.BackColor = System.Drawing.Color.White;
            this.tabPageEx4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEx4.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.tabPageEx4.ForeColor = System.Drawing.Color.White;
            this.tabPageEx4.ImageIndex = 18;
            this.tabPageEx4.Location = new System.Drawing.Point(0, 83);
            this.tabPageEx4.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEx4.Name = "tabPageEx4";
            this.tabPageEx4.Size = new System.Drawing.Size(829, 0);
            this.tabPageEx4.TabIndex = 2;
            this.tabPageEx4.TabItemImage = null;
            this.tabPageEx4.Text = "百度收录";
            // 
            // tabPageEx5
            // 
            this.tabPageEx5.BackColor = System.Drawing.Color.White;
            this.tabPageEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEx5.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.tabPageEx5.ForeColor = System.Drawing.Color.White;
            this.tabPageEx5.ImageIndex = 24;
            this.tabPageEx5.Location = new System.Drawing.Point(0, 83);
            this.tabPageEx5.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEx5.Name = "tabPageEx5";
            this.tabPageEx5.Size = new System.Drawing.Size(829, 0);
            this.tabPageEx5.TabIndex = 6;
            this.tabPageEx5.TabItemImage = null;
            this.tabPageEx5.Text = "批量上传";
            // 
            // tabPageEx6
            // 
            this.tabPageEx6.BackColor = System.Drawing.Color.White;
            this.tabPageEx6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEx6.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.tabPageEx6.ImageIndex = 21;
            this.tabPageEx6.Location = new System.Drawing.Point(0, 83);
            this.tabPageEx6.Name = "tabPageEx6";
            this.tabPageEx6.Size = new System.Drawing.Size(829, 0);
            this.tabPageEx6.TabIndex = 7;
            this.tabPageEx6.TabItemImage = null;
            this.tabPageEx6.Text = "实时测速";
            // 
            // tabPageEx7
            // 
            this.tabPageEx7.BackColor = System.Drawing.Color.White;
            this.tabPageEx7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageEx7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageEx7.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.tabPageEx7.ForeColor = System.Drawing.Color.White;
            this.tabPageEx7.ImageIndex = 23;
            this.tabPageEx7.Location = new System.Drawing.Point(0, 83);
            this.tabPageEx7.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEx7.Name = "tabPageEx7";
            this.tabPageEx7.Size = new System.Drawing.Size(829, 0);
            this.tabPageEx7.TabIndex = 4;
            this.tabPageEx7.TabItemImage = null;
            this.tabPageEx7.Text = "网站管理";
            // 
            // panindex
            // 
            this.panindex.BackColor = System.Drawing.Color.White;
            this.panindex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panindex.Controls.Add(this.pbuserstop);
            this.panindex.Controls.Add(this.pbge);
            this.panindex.Controls.Add(this.pbshi);
            this.panindex.Controls.Add(this.pbbai);
            this.panindex.Controls.Add(this.lblSmallTitle);
            this.panindex.Controls.Add(this.lblBigTitle);
            this.panindex.Controls.Add(this.pbBigScore);
            this.panindex.Controls.Add(this.pbcheckinfo);
            this.panindex.Controls.Add(this.pbStartCheck);
            this.panindex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panindex.Location = new System.Drawing.Point(0, 110);
            this.panindex.Name = "panindex";
            this.panindex.Size = new System.Drawing.Size(1030, 575);
            this.panindex.TabIndex = 144;
            // 
            // pbuserstop
            // 
            this.pbuserstop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(220)))), ((int)(((byte)(121)))));
            this.pbuserstop.Image = global::RankSystem.Properties.Resources.userstop;
            this.pbuserstop.Location = new System.Drawing.Point(327, 224);
            this.pbuserstop.Name = "pbuserstop";
            this.pbuserstop.Size = new System.Drawing.Size(38, 57);
            this.pbuserstop.TabIndex = 48;
            this.pbuserstop.TabStop = false;
            this.pbuserstop.Visible = false;
            // 
            // pbge
            // 
            this.pbge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(220)))), ((int)(((byte)(121)))));
            this.pbge.Image = global::RankSystem.Properties.Resources.score_0;
            this.pbge.Location = new System.Drawing.Point(353, 225);
            this.pbge.Name = "pbge";
            this.pbge.Size = new System.Drawing.Size(38, 57);
            this.pbge.TabIndex = 45;
            this.pbge.TabStop = false;
            // 
            // pbshi
            // 
            this.pbshi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(220)))), ((int)(((byte)(121)))));
            this.pbshi.Image = global::RankSystem.Properties.Resources.score_0;
            this.pbshi.Location = new System.Drawing.Point(308, 225);
            this.pbshi.Name = "pbshi";
            this.pbshi.Size = new System.Drawing.Size(38, 57);
            this.pbshi.TabIndex = 44;
            this.pbshi.TabStop = false;
            // 
            // pbbai
            // 
            this.pbbai.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(220)))), ((int)(((byte)(121)))));
            this.pbbai.Image = global::RankSystem.Properties.Resources.score_1;
            this.pbbai.Location = new System.Drawing.Point(272, 225);
            this.pbbai.Name = "pbbai";
            this.pbbai.Size = new System.Drawing.Size(38, 57);
            this.pbbai.TabIndex = 43;
            this.pbbai.TabStop = false;
            // 
            // lblSmallTitle
            // 
            this.lblSmallTitle.AutoSize = true;
            this.lblSmallTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.lblSmallTitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSmallTitle.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblSmallTitle.Location = new System.Drawing.Point(475, 211);
            this.lblSmallTitle.Name = "lblSmallTitle";
            this.lblSmallTitle.Size = new System.Drawing.Size(191, 20);
            this.lblSmallTitle.TabIndex = 42;
            this.lblSmallTitle.Text = "建议您立即进行完整的检测。";
            // 
            // lblBigTitle
            // 
            this.lblBigTitle.AutoSize = true;
            this.lblBigTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblBigTitle.Font = new System.Drawing.Font("黑体", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBigTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblBigTitle.Location = new System.Drawing.Point(471, 171);
            this.lblBigTitle.Name = "lblBigTitle";
            this.lblBigTitle.Size = new System.Drawing.Size(236, 27);
            this.lblBigTitle.TabIndex = 41;
            this.lblBigTitle.Text = "网站尚未检测哦！";
            // 
            // pbBigScore
            // 
            this.pbBigScore.BackColor = System.Drawing.Color.Transparent;
            this.pbBigScore.Image = global::RankSystem.Properties.Resources.first;
            this.pbBigScore.Location = new System.Drawing.Point(241, 148);
            this.pbBigScore.Name = "pbBigScore";
            this.pbBigScore.Size = new System.Drawing.Size(207, 199);
            this.pbBigScore.TabIndex = 39;
            this.pbBigScore.TabStop = false;
            this.pbBigScore.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbStartCheck_MouseMove);
            // 
            // pbcheckinfo
            // 
            this.pbcheckinfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.pbcheckinfo.Image = global::RankSystem.Properties.Resources.btn_seoinfo;
            this.pbcheckinfo.Location = new System.Drawing.Point(476, 265);
            this.pbcheckinfo.Name = "pbcheckinfo";
            this.pbcheckinfo.Size = new System.Drawing.Size(199, 58);
            this.pbcheckinfo.TabIndex = 46;
            this.pbcheckinfo.TabStop = false;
            this.pbcheckinfo.Visible = false;
            this.pbcheckinfo.Click += new System.EventHandler(this.pbStartCheck_Click);
            this.pbcheckinfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbStartCheck_MouseMove);
            // 
            // pbStartCheck
            // 
            this.pbStartCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.pbStartCheck.Image = global::RankSystem.Properties.Resources.btn_startseo;
            this.pbStartCheck.Location = new System.Drawing.Point(476, 265);
            this.pbStartCheck.Name = "pbStartCheck";
            this.pbStartCheck.Size = new System.Drawing.Size(199, 58);
            this.pbStartCheck.TabIndex = 40;
            this.pbStartCheck.TabStop = false;
            this.pbStartCheck.Click += new System.EventHandler(this.pbStartCheck_Click);
            this.pbStartCheck.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbStartCheck_MouseMove);
            // 
            // panparent
            // 
            this.panparent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panparent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panparent.Location = new System.Drawing.Point(0, 110);
            this.panparent.Name = "panparent";
            this.panparent.Size = new System.Drawing.Size(1030, 575);
            this.panparent.TabIndex = 145;
            this.panparent.Visible = false;
            this.panparent.Click += new System.EventHandler(this.panparent_Click);
            // 
            // MobileMenu
            // 
            this.MobileMenu.Arrow = System.Drawing.Color.Gray;
            this.MobileMenu.Back = System.Drawing.Color.White;
            this.MobileMenu.BackRadius = 4;
            this.MobileMenu.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.MobileMenu.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.MobileMenu.Fore = System.Drawing.Color.Black;
            this.MobileMenu.HoverFore = System.Drawing.Color.White;
            this.MobileMenu.ImageScalingSize = new System.Drawing.Size(11, 11);
            this.MobileMenu.ItemAnamorphosis = false;
            this.MobileMenu.ItemBorder = System.Drawing.Color.BlueViolet;
            this.MobileMenu.ItemBorderShow = false;
            this.MobileMenu.ItemHover = System.Drawing.Color.BlueViolet;
            this.MobileMenu.ItemPressed = System.Drawing.Color.BlueViolet;
            this.MobileMenu.ItemRadius = 4;
            this.MobileMenu.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.MobileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlm_zx,
            this.tlm_zhgl,
            this.tlm_cjwt,
            this.tlm_gxrz,
            this.tlm_sz,
            this.tlm_xbxz});
            this.MobileMenu.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.MobileMenu.Name = "MenuState";
            this.MobileMenu.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.MobileMenu.Size = new System.Drawing.Size(125, 136);
            this.MobileMenu.SkinAllColor = true;
            this.MobileMenu.TitleAnamorphosis = true;
            this.MobileMenu.TitleColor = System.Drawing.Color.MediumPurple;
            this.MobileMenu.TitleRadius = 4;
            this.MobileMenu.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // tlm_zx
            // 
            this.tlm_zx.Image = global::RankSystem.Properties.Resources.切换账户;
            this.tlm_zx.Name = "tlm_zx";
            this.tlm_zx.Size = new System.Drawing.Size(124, 22);
            this.tlm_zx.Text = "切换账户";
            this.tlm_zx.Click += new System.EventHandler(this.tlm_zx_Click);
            // 
            // tlm_zhgl
            // 
            this.tlm_zhgl.Image = global::RankSystem.Properties.Resources.问题反馈1;
            this.tlm_zhgl.Name = "tlm_zhgl";
            this.tlm_zhgl.Size = new System.Drawing.Size(124, 22);
            this.tlm_zhgl.Text = "问题反馈";
            this.tlm_zhgl.Click += new System.EventHandler(this.tlm_zhgl_Click);
            // 
            // tlm_cjwt
            // 
            this.tlm_cjwt.Image = global::RankSystem.Properties.Resources.常见问题;
            this.tlm_cjwt.Name = "tlm_cjwt";
            this.tlm_cjwt.Size = new System.Drawing.Size(124, 22);
            this.tlm_cjwt.Text = "常见问题";
            this.tlm_cjwt.Click += new System.EventHandler(this.tlm_cjwt_Click);
            // 
            // tlm_gxrz
            // 
            this.tlm_gxrz.Image = global::RankSystem.Properties.Resources.更新日志;
            this.tlm_gxrz.Name = "tlm_gxrz";
            this.tlm_gxrz.Size = new System.Drawing.Size(124, 22);
            this.tlm_gxrz.Text = "更新日志";
            this.tlm_gxrz.Click += new System.EventHandler(this.tlm_gxrz_Click);
            // 
            // tlm_sz
            // 
            this.tlm_sz.Image = global::RankSystem.Properties.Resources.基本设置;
            this.tlm_sz.Name = "tlm_sz";
            this.tlm_sz.Size = new System.Drawing.Size(124, 22);
            this.tlm_sz.Text = "基本设置";
            this.tlm_sz.Visible = false;
            this.tlm_sz.Click += new System.EventHandler(this.tlm_sz_Click);
            // 
            // tlm_xbxz
            // 
            this.tlm_xbxz.Image = global::RankSystem.Properties.Resources.新版下载;
            this.tlm_xbxz.Name = "tlm_xbxz";
            this.tlm_xbxz.Size = new System.Drawing.Size(124, 22);
            this.tlm_xbxz.Text = "新版下载";
            this.tlm_xbxz.Click += new System.EventHandler(this.tlm_xbxz_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "点击可重新打开魔方";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // lklalComapany
            // 
            this.lklalComapany.ActiveLinkColor = System.Drawing.Color.WhiteSmoke;
            this.lklalComapany.BackColor = System.Drawing.Color.Transparent;
            this.lklalComapany.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lklalComapany.ForeColor = System.Drawing.Color.White;
            this.lklalComapany.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lklalComapany.LinkColor = System.Drawing.Color.White;
            this.lklalComapany.Location = new System.Drawing.Point(820, 83);
            this.lklalComapany.Name = "lklalComapany";
            this.lklalComapany.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lklalComapany.Size = new System.Drawing.Size(200, 17);
            this.lklalComapany.TabIndex = 147;
            this.lklalComapany.VisitedLinkColor = System.Drawing.Color.White;
            this.lklalComapany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklalComapany_LinkClicked);
            // 
            // FrmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::RankSystem.Properties.Resources.skin5;
            this.BackShade = false;
            this.CanResize = false;
            this.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CaptionHeight = 22;
            this.ClientSize = new System.Drawing.Size(1030, 685);
            this.CloseBoxSize = new System.Drawing.Size(27, 22);
            this.CloseDownBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseDownBack")));
            this.CloseMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseMouseBack")));
            this.CloseNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.CloseNormlBack")));
            this.Controls.Add(this.lklalComapany);
            this.Controls.Add(this.skinTabControl1);
            this.Controls.Add(this.panindex);
            this.Controls.Add(this.panparent);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EffectBack = System.Drawing.Color.Black;
            this.EffectCaption = CCWin.TitleType.EffectTitle;
            this.EffectWidth = 0;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaxDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxDownBack")));
            this.MaximizeBox = false;
            this.MaxMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxMouseBack")));
            this.MaxNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxNormlBack")));
            this.MaxSize = new System.Drawing.Size(27, 22);
            this.MiniDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniDownBack")));
            this.MiniMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniMouseBack")));
            this.MiniNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MiniNormlBack")));
            this.MiniSize = new System.Drawing.Size(27, 22);
            this.Name = "FrmMain";
            this.Radius = 1;
            this.RestoreDownBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreDownBack")));
            this.RestoreMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreMouseBack")));
            this.RestoreNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreNormlBack")));
            this.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.Shadow = false;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.SkinOpacity = 0.99D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            cmSysButton1.Bounds = new System.Drawing.Rectangle(943, 0, 27, 22);
            cmSysButton1.BoxState = CCWin.ControlBoxState.Normal;
            cmSysButton1.Location = new System.Drawing.Point(943, 0);
            cmSysButton1.Name = "SysTool";
            cmSysButton1.OwnerForm = this;
            cmSysButton1.Size = new System.Drawing.Size(27, 22);
            cmSysButton1.SysButtonDown = ((System.Drawing.Image)(resources.GetObject("cmSysButton1.SysButtonDown")));
            cmSysButton1.SysButtonMouse = ((System.Drawing.Image)(resources.GetObject("cmSysButton1.SysButtonMouse")));
            cmSysButton1.SysButtonNorml = ((System.Drawing.Image)(resources.GetObject("cmSysButton1.SysButtonNorml")));
            cmSysButton1.ToolTip = "切换账号";
            cmSysButton2.Bounds = new System.Drawing.Rectangle(916, 0, 27, 22);
            cmSysButton2.BoxState = CCWin.ControlBoxState.Normal;
            cmSysButton2.Location = new System.Drawing.Point(916, 0);
            cmSysButton2.Name = "SysSkin";
            cmSysButton2.OwnerForm = this;
            cmSysButton2.Size = new System.Drawing.Size(27, 22);
            cmSysButton2.SysButtonDown = ((System.Drawing.Image)(resources.GetObject("cmSysButton2.SysButtonDown")));
            cmSysButton2.SysButtonMouse = ((System.Drawing.Image)(resources.GetObject("cmSysButton2.SysButtonMouse")));
            cmSysButton2.SysButtonNorml = ((System.Drawing.Image)(resources.GetObject("cmSysButton2.SysButtonNorml")));
            cmSysButton2.ToolTip = "换肤";
            this.SysButtonItems.AddRange(new CCWin.CmSysButton[] {
            cmSysButton1,
            cmSysButton2});
            this.Text = "筑巢魔方v7.0.1";
            this.TitleColor = System.Drawing.Color.White;
            this.TitleOffset = new System.Drawing.Point(13, 4);
            this.SysBottomClick += new CCWin.CCSkinMain.SysBottomEventHandler(this.FrmMain_SysBottomClick);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.SizeChanged += new System.EventHandler(this.FrmMain_SizeChanged);
            this.skinTabControl1.ResumeLayout(false);
            this.panindex.ResumeLayout(false);
            this.panindex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbuserstop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbshi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbbai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBigScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbcheckinfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartCheck)).EndInit();
            this.MobileMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageList;
        private CCWin.SkinControl.SkinTabControl skinTabControl1;
        private CCWin.SkinControl.SkinTabPage tabPageEx1;
        private CCWin.SkinControl.SkinTabPage tabPageEx2;
        private CCWin.SkinControl.SkinTabPage tabPageEx4;
        private CCWin.SkinControl.SkinTabPage tabPageEx3;
        private CCWin.SkinControl.SkinTabPage tabPageEx5;
        private System.Windows.Forms.Panel panindex;
        private System.Windows.Forms.PictureBox pbcheckinfo;
        private System.Windows.Forms.PictureBox pbge;
        private System.Windows.Forms.PictureBox pbshi;
        private System.Windows.Forms.PictureBox pbbai;
        private System.Windows.Forms.Label lblSmallTitle;
        private System.Windows.Forms.Label lblBigTitle;
        private System.Windows.Forms.PictureBox pbStartCheck;
        private System.Windows.Forms.PictureBox pbBigScore;
        private System.Windows.Forms.Panel panparent;
        private System.Windows.Forms.PictureBox pbuserstop;
        private CCWin.SkinControl.SkinContextMenuStrip MobileMenu;
        private System.Windows.Forms.ToolStripMenuItem tlm_sz;
        private System.Windows.Forms.ToolStripMenuItem tlm_zhgl;
        private System.Windows.Forms.ToolStripMenuItem tlm_zx;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem tlm_cjwt;
        private System.Windows.Forms.ToolStripMenuItem tlm_gxrz;
        private System.Windows.Forms.ToolStripMenuItem tlm_xbxz;
        private System.Windows.Forms.ToolTip toolTip2;
        private CCWin.SkinControl.SkinTabPage tabPageEx6;
        private System.Windows.Forms.LinkLabel lklalComapany;
        private CCWin.SkinControl.SkinTabPage tabPageEx7;
    }
}
