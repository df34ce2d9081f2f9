namespace RankSystem
{
    partial class Frmbaidu
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.PictureBox btn_testcol;
        private System.Windows.Forms.PictureBox btn_export;
        private System.Windows.Forms.PictureBox btn_loadurl;
        private CCWin.SkinControl.SkinDataGridView DataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columns0;
        private System.Windows.Forms.DataGridViewLinkColumn Columns1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columns2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columns3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columns4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columns5;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label rowcount;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox unbtn_export;
        private System.Windows.Forms.PictureBox unbtn_testcol;
        private System.Windows.Forms.PictureBox unbtn_loadurl;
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rowcount = new System.Windows.Forms.Label();
            this.DataGridView1 = new CCWin.SkinControl.SkinDataGridView();
            this.Columns0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columns1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Columns2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columns3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columns4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columns5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_export = new System.Windows.Forms.PictureBox();
            this.btn_loadurl = new System.Windows.Forms.PictureBox();
            this.btn_testcol = new System.Windows.Forms.PictureBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.unbtn_loadurl = new System.Windows.Forms.PictureBox();
            this.unbtn_testcol = new System.Windows.Forms.PictureBox();
            this.unbtn_export = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_export)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_loadurl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_testcol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unbtn_loadurl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unbtn_testcol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unbtn_export)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.rowcount);
            this.panel1.Controls.Add(this.DataGridView1);
            this.panel1.Controls.Add(this.btn_export);
            this.panel1.Controls.Add(this.btn_loadurl);
            this.panel1.Controls.Add(this.btn_testcol);
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.unbtn_loadurl);
            this.panel1.Controls.Add(this.unbtn_testcol);
            this.panel1.Controls.Add(this.unbtn_export);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1030, 574);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.BackgroundImage = global::RankSystem.Properties.Resources.BKzzxz;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(430, 242);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(126, 48);
            this.panel2.TabIndex = 304;
            this.panel2.Visible = false;
            // 
            // rowcount
            // 
            this.rowcount.AutoSize = true;
            this.rowcount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rowcount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(129)))), ((int)(((byte)(0)))));
            this.rowcount.Location = new System.Drawing.Point(307, 25);
            this.rowcount.Name = "rowcount";
            this.rowcount.Size = new System.Drawing.Size(0, 17);
            this.rowcount.TabIndex = 303;
            // 
            // DataGridView1
            // 
            this.DataGridView1.AllowUserToAddRows = false;
            this.DataGridView1.AllowUserToDeleteRows = false;
            this.DataGridView1.AllowUserToResizeRows = false;
            this.DataGridView1.AutoGenerateColumns = false;
            this.DataGridView1.AlternatingCellBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.DataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.DataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.DataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView1.ColumnFont = null;
            this.DataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView1.ColumnHeadersHeight = 30;
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Columns0,
            this.Columns1,
            this.Columns2,
            this.Columns3,
            this.Columns4,
            this.Columns5});
            this.DataGridView1.ColumnSelectBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(188)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView1.DefaultCellStyle = dataGridViewCellStyle4;
            this.DataGridView1.EnableHeadersVisualStyles = false;
            this.DataGridView1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DataGridView1.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.DataGridView1.HeadFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DataGridView1.HeadSelectBackColor = System.Drawing.Color.White;
            this.DataGridView1.Location = new System.Drawing.Point(0, 62);
            this.DataGridView1.Margin = new System.Windows.Forms.Padding(10);
            this.DataGridView1.MouseCellBackColor = System.Drawing.Color.White;
            this.DataGridView1.MultiSelect = false;
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.DataGridView1.RowHeadersVisible = false;
            this.DataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.DataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.DataGridView1.RowTemplate.Height = 30;
            this.DataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView1.Size = new System.Drawing.Size(1030, 512);
            this.DataGridView1.SkinGridColor = System.Drawing.SystemColors.WindowFrame;
            this.DataGridView1.TabIndex = 157;
            this.DataGridView1.TitleBack = null;
            this.DataGridView1.TitleBackColorBegin = System.Drawing.Color.White;
            this.DataGridView1.TitleBackColorEnd = System.Drawing.SystemColors.Control;
            this.DataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellContentClick);
            this.DataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView1_CellFormatting);
            // 
            // Columns0
            // 
            this.Columns0.DataPropertyName = "序号";
            this.Columns0.HeaderText = "序号";
            this.Columns0.MinimumWidth = 130;
            this.Columns0.Name = "Columns0";
            this.Columns0.Width = 130;
            // 
            // Columns1
            // 
            this.Columns1.ActiveLinkColor = System.Drawing.SystemColors.WindowText;
            this.Columns1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Columns1.DataPropertyName = "URL";
            this.Columns1.HeaderText = "URL";
            this.Columns1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.Columns1.LinkColor = System.Drawing.SystemColors.WindowText;
            this.Columns1.MinimumWidth = 384;
            this.Columns1.Name = "Columns1";
            this.Columns1.ReadOnly = true;
            this.Columns1.VisitedLinkColor = System.Drawing.SystemColors.WindowText;
            // 
            // Columns2
            // 
            this.Columns2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Columns2.DataPropertyName = "是否收录";
            this.Columns2.HeaderText = "      是否收录";
            this.Columns2.MinimumWidth = 128;
            this.Columns2.Name = "Columns2";
            // 
            // Columns3
            // 
            this.Columns3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Columns3.DataPropertyName = "查询时间";
            this.Columns3.HeaderText = "    查询时间";
            this.Columns3.MinimumWidth = 256;
            this.Columns3.Name = "Columns3";
            // 
            // Columns4
            // 
            this.Columns4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Columns4.DataPropertyName = "类型";
            this.Columns4.HeaderText = "类型";
            this.Columns4.MinimumWidth = 128;
            this.Columns4.Name = "Columns4";
            // 
            // Columns5
            // 
            this.Columns5.DataPropertyName = "标题";
            this.Columns5.HeaderText = "标题";
            this.Columns5.Name = "Columns5";
            this.Columns5.Visible = false;
            this.Columns5.Width = 56;
            // 
            // btn_export
            // 
            this.btn_export.Image = global::RankSystem.Properties.Resources.btn_dc;
            this.btn_export.Location = new System.Drawing.Point(211, 19);
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(80, 28);
            this.btn_export.TabIndex = 156;
            this.btn_export.TabStop = false;
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // btn_loadurl
            // 
            this.btn_loadurl.Image = global::RankSystem.Properties.Resources.btn_jzurl;
            this.btn_loadurl.Location = new System.Drawing.Point(17, 19);
            this.btn_loadurl.Name = "btn_loadurl";
            this.btn_loadurl.Size = new System.Drawing.Size(80, 28);
            this.btn_loadurl.TabIndex = 155;
            this.btn_loadurl.TabStop = false;
            this.btn_loadurl.Click += new System.EventHandler(this.btn_loadurl_Click);
            // 
            // btn_testcol
            // 
            this.btn_testcol.Image = global::RankSystem.Properties.Resources.btn_jcsl;
            this.btn_testcol.Location = new System.Drawing.Point(114, 19);
            this.btn_testcol.Name = "btn_testcol";
            this.btn_testcol.Size = new System.Drawing.Size(80, 28);
            this.btn_testcol.TabIndex = 154;
            this.btn_testcol.TabStop = false;
            this.btn_testcol.Click += new System.EventHandler(this.btn_testcol_Click);
            // 
            // comboBox2
            // 
            this.comboBox2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox2.ForeColor = System.Drawing.Color.DimGray;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "全部",
            "是",
            "否",
            "未查"});
            this.comboBox2.Location = new System.Drawing.Point(896, 21);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(105, 25);
            this.comboBox2.TabIndex = 301;
            this.comboBox2.Text = "是否收录";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox1.ForeColor = System.Drawing.Color.DimGray;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "全部",
            "产品",
            "新闻",
            "分站",
            "首页"});
            this.comboBox1.Location = new System.Drawing.Point(785, 21);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(105, 25);
            this.comboBox1.TabIndex = 300;
            this.comboBox1.Text = "URL类型";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label3.Location = new System.Drawing.Point(741, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 20);
            this.label3.TabIndex = 149;
            this.label3.Text = "查找:";
            // 
            // unbtn_loadurl
            // 
            this.unbtn_loadurl.Image = global::RankSystem.Properties.Resources.unbtn_jzurl;
            this.unbtn_loadurl.Location = new System.Drawing.Point(17, 19);
            this.unbtn_loadurl.Name = "unbtn_loadurl";
            this.unbtn_loadurl.Size = new System.Drawing.Size(80, 28);
            this.unbtn_loadurl.TabIndex = 305;
            this.unbtn_loadurl.TabStop = false;
            // 
            // unbtn_testcol
            // 
            this.unbtn_testcol.Image = global::RankSystem.Properties.Resources.unbtn_jcsl;
            this.unbtn_testcol.Location = new System.Drawing.Point(114, 19);
            this.unbtn_testcol.Name = "unbtn_testcol";
            this.unbtn_testcol.Size = new System.Drawing.Size(80, 28);
            this.unbtn_testcol.TabIndex = 306;
            this.unbtn_testcol.TabStop = false;
            // 
            // unbtn_export
            // 
            this.unbtn_export.Image = global::RankSystem.Properties.Resources.unbtn_dc;
            this.unbtn_export.Location = new System.Drawing.Point(211, 19);
            this.unbtn_export.Name = "unbtn_export";
            this.unbtn_export.Size = new System.Drawing.Size(80, 28);
            this.unbtn_export.TabIndex = 307;
            this.unbtn_export.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Frmbaidu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 574);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Frmbaidu";
            this.Text = "百度收录";
            this.Load += new System.EventHandler(this.Frmbaidu_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_export)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_loadurl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_testcol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unbtn_loadurl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unbtn_testcol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unbtn_export)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
