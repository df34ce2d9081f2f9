using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;

namespace RankSystem
{
    partial class FrmWebsite
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.sbQzc = new SkinButton();
            this.sbCpc = new SkinButton();
            this.sbHzc = new SkinButton();
            this.sbGzpz = new SkinButton();
            this.spQzc = new SkinPanel();
            this.skinPictureBox1 = new SkinPictureBox();
            this.sdvQCreate = new SkinDataGridView();
            this.sdvQcCreate = new SkinDataGridView();
            this.skinLabel1 = new SkinLabel();
            this.skinLabel2 = new SkinLabel();
            this.skinLabel3 = new SkinLabel();
            this.skinLabel4 = new SkinLabel();
            this.stbCreate = new SkinTextBox();
            this.stbAdd = new SkinTextBox();
            this.sbCreate = new SkinButton();
            this.sbAdd = new SkinButton();
            this.sbAddList = new SkinButton();
            this.Id = new DataGridViewTextBoxColumn();
            this.names = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewImageColumn();
            this.Column3 = new DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new DataGridViewImageColumn();
            this.spCP = new SkinPanel();
            this.skinPictureBox2 = new SkinPictureBox();
            this.sdvCP = new SkinDataGridView();
            this.sdvCPc = new SkinDataGridView();
            this.skinLabel18 = new SkinLabel();
            this.skinLabel17 = new SkinLabel();
            this.skinLabel10 = new SkinLabel();
            this.skinLabel5 = new SkinLabel();
            this.stbCPGroup = new SkinTextBox();
            this.stbCPKeyword = new SkinTextBox();
            this.sbCPCreate = new SkinButton();
            this.sbCPccCreate = new SkinButton();
            this.sbCPList = new SkinButton();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn3 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn5 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn6 = new DataGridViewImageColumn();
            this.spHZ = new SkinPanel();
            this.skinPictureBox3 = new SkinPictureBox();
            this.sdvHZ = new SkinDataGridView();
            this.sdvHZc = new SkinDataGridView();
            this.skinLabel22 = new SkinLabel();
            this.skinLabel21 = new SkinLabel();
            this.skinLabel20 = new SkinLabel();
            this.skinLabel19 = new SkinLabel();
            this.stbHZCreate = new SkinTextBox();
            this.stbHZcCreate = new SkinTextBox();
            this.sbHZCreate = new SkinButton();
            this.sbHZcCreate = new SkinButton();
            this.sbHZList = new SkinButton();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn7 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn8 = new DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn9 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn10 = new DataGridViewImageColumn();
            this.spGZ = new SkinPanel();
            this.panel5 = new Panel();
            this.panel3 = new Panel();
            this.skinLabel11 = new SkinLabel();
            this.skinLabel23 = new SkinLabel();
            this.stbKeyWordGZ = new SkinTextBox();
            this.sbAuto = new SkinButton();
            this.sbSave = new SkinButton();
            this.panel1 = new Panel();
            this.panel6 = new Panel();
            this.panel2 = new Panel();
            this.skinLabel8 = new SkinLabel();
            this.skinLabel9 = new SkinLabel();
            this.slCount = new SkinLabel();
            this.skinLabel24 = new SkinLabel();
            this.skinLabel15 = new SkinLabel();
            this.skinLabel16 = new SkinLabel();
            this.skinLabel6 = new SkinLabel();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            this.cbKeyWords = new ComboBox();
            this.chk_base = new SkinCheckBox();
            this.chk_zdy = new SkinCheckBox();
            this.check_fz = new SkinCheckBox();
            this.sbRefsu = new SkinButton();
            this.sbRefsuun = new SkinButton();
            this.spbOutExcel = new SkinPictureBox();
            this.timer1 = new Timer(this.components);
            this.timer2 = new Timer(this.components);
            this.SuspendLayout();
            // 栏目按钮
            this.label1.AutoSize = true;
            this.label1.Font = new Font(this.Font.FontFamily, 10.5F, FontStyle.Bold);
            this.label1.Location = new Point(15, 15);
            this.label1.Text = "词组管理";
            Place(this.sbQzc, "地区词组", 110, 8, 90, 30);
            Place(this.sbCpc, "产品词组", 205, 8, 90, 30);
            Place(this.sbHzc, "后缀词组", 300, 8, 90, 30);
            Place(this.sbGzpz, "组合规则", 395, 8, 90, 30);
            this.sbQzc.Click += new System.EventHandler(this.sbQzc_Click);
            this.sbCpc.Click += new System.EventHandler(this.sbCpc_Click);
            this.sbHzc.Click += new System.EventHandler(this.sbHzc_Click);
            this.sbGzpz.Click += new System.EventHandler(this.sbGzpz_Click);
            this.label2.AutoSize = false;
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label2.BackColor = Color.Silver;
            this.label2.Location = new Point(10, 44);
            this.label2.Size = new Size(1008, 1);
            // 三个词组面板
            GroupPanel(this.spQzc, this.skinPictureBox1, this.sdvQCreate, this.sdvQcCreate, this.skinLabel1, this.stbCreate, this.sbCreate, this.skinLabel2, this.stbAdd, this.sbAdd, this.sbAddList, this.skinLabel3, this.skinLabel4, "地区");
            Grid(this.sdvQCreate, this.Id, this.names, this.Column2, this.Column3, "组名");
            Grid(this.sdvQcCreate, this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn2, this.dataGridViewImageColumn1, this.dataGridViewImageColumn2, "关键词");
            this.spQzc.Click += new System.EventHandler(this.spQzc_Click);
            this.sbCreate.Click += new System.EventHandler(this.sbCreate_Click);
            this.sbAdd.Click += new System.EventHandler(this.sbAdd_Click);
            this.sdvQCreate.CellClick += new DataGridViewCellEventHandler(this.sdvQCreate_CellClick);
            this.sdvQCreate.CellEndEdit += new DataGridViewCellEventHandler(this.sdvQCreate_CellEndEdit);
            this.sdvQCreate.SelectionChanged += new System.EventHandler(this.sdvQCreate_SelectionChanged);
            this.sdvQcCreate.CellClick += new DataGridViewCellEventHandler(this.sdvQcCreate_CellClick);
            this.sdvQcCreate.CellEndEdit += new DataGridViewCellEventHandler(this.sdvQcCreate_CellEndEdit);
            GroupPanel(this.spCP, this.skinPictureBox2, this.sdvCP, this.sdvCPc, this.skinLabel18, this.stbCPGroup, this.sbCPCreate, this.skinLabel17, this.stbCPKeyword, this.sbCPccCreate, this.sbCPList, this.skinLabel10, this.skinLabel5, "产品");
            Grid(this.sdvCP, this.dataGridViewTextBoxColumn3, this.dataGridViewTextBoxColumn4, this.dataGridViewImageColumn3, this.dataGridViewImageColumn4, "组名");
            Grid(this.sdvCPc, this.dataGridViewTextBoxColumn5, this.dataGridViewTextBoxColumn6, this.dataGridViewImageColumn5, this.dataGridViewImageColumn6, "关键词");
            this.spCP.Click += new System.EventHandler(this.spCP_Click);
            this.sbCPCreate.Click += new System.EventHandler(this.sbCPCreate_Click);
            this.sbCPccCreate.Click += new System.EventHandler(this.sbCPccCreate_Click);
            this.sdvCP.CellClick += new DataGridViewCellEventHandler(this.sdvCP_CellClick);
            this.sdvCP.CellEndEdit += new DataGridViewCellEventHandler(this.sdvCP_CellEndEdit);
            this.sdvCP.SelectionChanged += new System.EventHandler(this.sdvCP_SelectionChanged);
            this.sdvCPc.CellClick += new DataGridViewCellEventHandler(this.sdvCPc_CellClick);
            this.sdvCPc.CellEndEdit += new DataGridViewCellEventHandler(this.sdvCPc_CellEndEdit);
            GroupPanel(this.spHZ, this.skinPictureBox3, this.sdvHZ, this.sdvHZc, this.skinLabel22, this.stbHZCreate, this.sbHZCreate, this.skinLabel21, this.stbHZcCreate, this.sbHZcCreate, this.sbHZList, this.skinLabel20, this.skinLabel19, "后缀");
            Grid(this.sdvHZ, this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8, this.dataGridViewImageColumn7, this.dataGridViewImageColumn8, "组名");
            Grid(this.sdvHZc, this.dataGridViewTextBoxColumn9, this.dataGridViewTextBoxColumn10, this.dataGridViewImageColumn9, this.dataGridViewImageColumn10, "关键词");
            this.spHZ.Click += new System.EventHandler(this.spHZ_Click);
            this.sbHZCreate.Click += new System.EventHandler(this.sbHZCreate_Click);
            this.sbHZcCreate.Click += new System.EventHandler(this.sbHZcCreate_Click);
            this.sdvHZ.CellClick += new DataGridViewCellEventHandler(this.sdvHZ_CellClick);
            this.sdvHZ.CellEndEdit += new DataGridViewCellEventHandler(this.sdvHZ_CellEndEdit);
            this.sdvHZ.SelectionChanged += new System.EventHandler(this.sdvHZ_SelectionChanged);
            this.sdvHZc.CellClick += new DataGridViewCellEventHandler(this.sdvHZc_CellClick);
            this.sdvHZc.CellEndEdit += new DataGridViewCellEventHandler(this.sdvHZc_CellEndEdit);
            // 规则面板
            this.spGZ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.spGZ.Location = new Point(10, 50);
            this.spGZ.Size = new Size(1008, 400);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Height = 40;
            this.skinLabel11.AutoSize = true;
            this.skinLabel11.Location = new Point(0, 13);
            this.skinLabel11.Text = "组合规则（每行一条）：";
            Place(this.sbAuto, "自动生成", 200, 6, 90, 28);
            Place(this.sbSave, "保存规则", 300, 6, 90, 28);
            this.sbAuto.Click += new System.EventHandler(this.sbAuto_Click);
            this.sbSave.Click += new System.EventHandler(this.sbSave_Click);
            this.panel5.Controls.AddRange(new Control[] { this.skinLabel11, this.sbAuto, this.sbSave });
            this.panel3.Dock = DockStyle.Fill;
            this.stbKeyWordGZ.Dock = DockStyle.Fill;
            this.stbKeyWordGZ.Multiline = true;
            this.stbKeyWordGZ.ScrollBars = ScrollBars.Vertical;
            this.panel3.Controls.Add(this.stbKeyWordGZ);
            this.skinLabel23.Dock = DockStyle.Bottom;
            this.skinLabel23.Height = 24;
            this.skinLabel23.TextAlign = ContentAlignment.MiddleLeft;
            this.skinLabel23.Text = "例：[地区-城市]+[产品-水箱]+[后缀-价格]，不带标签的行原样作为关键词";
            this.spGZ.Controls.AddRange(new Control[] { this.panel3, this.panel5, this.skinLabel23 });
            // 关键词数量、刷新、导出
            this.panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new Point(10, 458);
            this.panel1.Size = new Size(1008, 108);
            this.skinLabel8.AutoSize = true;
            this.skinLabel8.Location = new Point(10, 15);
            this.skinLabel8.Text = "关键词数量：";
            this.cbKeyWords.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbKeyWords.Items.AddRange(new object[] { "100", "200", "500", "1000", "2000", "全部" });
            this.cbKeyWords.Location = new Point(95, 11);
            this.cbKeyWords.Size = new Size(80, 20);
            this.cbKeyWords.SelectedIndexChanged += new System.EventHandler(this.cbKeyWords_SelectedIndexChanged);
            this.skinLabel9.AutoSize = true;
            this.skinLabel9.Location = new Point(190, 15);
            this.skinLabel9.Text = "已上传关键词：";
            this.slCount.AutoSize = true;
            this.slCount.Location = new Point(285, 15);
            this.slCount.Text = "";
            this.chk_base.Location = new Point(400, 11);
            this.chk_base.Size = new Size(90, 24);
            this.chk_base.Text = "基础关键词";
            this.chk_zdy.Location = new Point(495, 11);
            this.chk_zdy.Size = new Size(90, 24);
            this.chk_zdy.Text = "自定义规则";
            this.check_fz.Location = new Point(590, 11);
            this.check_fz.Size = new Size(90, 24);
            this.check_fz.Text = "分站城市";
            Place(this.sbRefsu, "刷新关键词", 700, 8, 100, 28);
            Place(this.sbRefsuun, "正在刷新…", 700, 8, 100, 28);
            this.sbRefsu.Click += new System.EventHandler(this.sbRefsu_Click);
            this.sbRefsuun.Enabled = false;
            this.sbRefsuun.Visible = false;
            this.skinLabel24.AutoSize = true;
            this.skinLabel24.Location = new Point(820, 15);
            this.skinLabel24.Text = "导出Excel：";
            this.spbOutExcel.Cursor = Cursors.Hand;
            this.spbOutExcel.Image = global::RankSystem.Properties.Resources.btn_dc;
            this.spbOutExcel.Location = new Point(900, 8);
            this.spbOutExcel.Size = new Size(80, 28);
            this.spbOutExcel.Click += new System.EventHandler(this.spbOutExcel_Click);
            this.panel6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel6.BackColor = Color.Silver;
            this.panel6.Location = new Point(10, 44);
            this.panel6.Size = new Size(986, 1);
            this.panel2.Location = new Point(10, 50);
            this.panel2.Size = new Size(986, 50);
            this.pictureBox1.Image = global::RankSystem.Properties.Resources.btn_warn;
            this.pictureBox1.Location = new Point(0, 2);
            this.pictureBox1.Size = new Size(18, 18);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(22, 4);
            this.label3.Text = "说明：";
            this.skinLabel15.AutoSize = true;
            this.skinLabel15.Location = new Point(62, 4);
            this.skinLabel15.Text = "1. 刷新关键词：按所选项生成关键词（基础关键词、组合规则、分站城市）并上传，排名查询即按此查询。";
            this.skinLabel16.AutoSize = true;
            this.skinLabel16.Location = new Point(62, 20);
            this.skinLabel16.Text = "2. 关键词数量：每次查询的关键词上限。";
            this.skinLabel6.AutoSize = true;
            this.skinLabel6.Location = new Point(62, 36);
            this.skinLabel6.Text = "3. 导出Excel：把已上传的关键词保存为 .xls 文件。";
            this.panel2.Controls.AddRange(new Control[] { this.pictureBox1, this.label3, this.skinLabel15, this.skinLabel16, this.skinLabel6 });
            this.panel1.Controls.AddRange(new Control[] { this.skinLabel8, this.cbKeyWords, this.skinLabel9, this.slCount, this.chk_base, this.chk_zdy, this.check_fz, this.sbRefsu, this.sbRefsuun, this.skinLabel24, this.spbOutExcel, this.panel6, this.panel2 });
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // FrmWebsite
            this.BackColor = Color.White;
            this.ClientSize = new Size(1028, 573);
            this.Controls.AddRange(new Control[] { this.label1, this.sbQzc, this.sbCpc, this.sbHzc, this.sbGzpz, this.label2, this.spQzc, this.spCP, this.spHZ, this.spGZ, this.panel1 });
            this.Name = "FrmWebsite";
            this.Text = "词组管理";
            this.Load += new System.EventHandler(this.FrmWebsite_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void Place(Button button, string text, int x, int y, int width, int height)
        {
            button.Location = new Point(x, y);
            button.Size = new Size(width, height);
            button.Text = text;
        }

        /// <summary>
        /// 词组面板：左边组名列表，右边所选组的关键词
        /// </summary>
        private static void GroupPanel(Panel panel, PictureBox line, DataGridView groups, DataGridView words, Label groupLabel, SkinTextBox groupText, Button groupButton,
            Label wordLabel, SkinTextBox wordText, Button wordButton, Button listButton, Label groupsTitle, Label wordsTitle, string kind)
        {
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel.Location = new Point(10, 50);
            panel.Size = new Size(1008, 400);
            groupLabel.AutoSize = true;
            groupLabel.Location = new Point(0, 13);
            groupLabel.Text = kind + "组名：";
            groupText.Location = new Point(75, 8);
            groupText.Size = new Size(200, 24);
            Place(groupButton, "创建分组", 285, 7, 80, 26);
            groupsTitle.AutoSize = true;
            groupsTitle.Location = new Point(0, 44);
            groupsTitle.Text = kind + "分组";
            groups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            groups.Location = new Point(0, 62);
            groups.Size = new Size(420, 336);
            line.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            line.BackColor = Color.Silver;
            line.Location = new Point(435, 8);
            line.Size = new Size(1, 390);
            wordLabel.AutoSize = true;
            wordLabel.Location = new Point(450, 13);
            wordLabel.Text = "关键词：";
            wordText.Location = new Point(510, 8);
            wordText.Size = new Size(200, 24);
            Place(wordButton, "添加关键词", 720, 7, 90, 26);
            Place(listButton, "批量添加", 820, 7, 80, 26);
            listButton.Enabled = false;
            wordsTitle.AutoSize = true;
            wordsTitle.Location = new Point(450, 44);
            wordsTitle.Text = "所选分组的关键词";
            words.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            words.Location = new Point(450, 62);
            words.Size = new Size(556, 336);
            panel.Controls.AddRange(new Control[] { groupLabel, groupText, groupButton, groupsTitle, groups, line, wordLabel, wordText, wordButton, listButton, wordsTitle, words });
        }

        /// <summary>
        /// 列表的四列：ID（隐藏）、名称、编辑、删除
        /// </summary>
        private static void Grid(DataGridView grid, DataGridViewTextBoxColumn id, DataGridViewTextBoxColumn name, DataGridViewImageColumn edit, DataGridViewImageColumn delete, string title)
        {
            id.HeaderText = "ID";
            id.Visible = false;
            name.HeaderText = title;
            name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            edit.HeaderText = "编辑";
            edit.Width = 50;
            delete.HeaderText = "删除";
            delete.Width = 50;
            grid.Columns.AddRange(new DataGridViewColumn[] { id, name, edit, delete });
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.BackgroundColor = Color.White;
            grid.MultiSelect = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }
    }
}
