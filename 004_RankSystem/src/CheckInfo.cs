/*
 * Shows one check result from a SearchList model in a borderless dialog with a read-only text box.
 * The constructor keeps the model, builds the controls and then sets the title-bar background from
 * the skin number in the ini file. The Load handler later fills the text from the model's
 * ErrorList or Result, chosen by its ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

namespace RankSystem
{
    /// <summary>
    /// 排名体检查询结果
    /// </summary>
    public class CheckInfo : System.Windows.Forms.Form
    {
        private SearchList _infomodel;
        /// <summary>
        /// Settings file Set\baseinfo.ini under the application base directory; its baseinfo
        /// section supplies the skin number.
        /// </summary>
        readonly IniFile baseset = new IniFile(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Set\baseinfo.ini");

        public CheckInfo(SearchList model)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            _infomodel = model;
            InitializeComponent();
            // Falls back to skin "1" when reading the ini value throws. The resource name is
            // "skin" plus the value, so "3" loads skin3; a value with no matching resource makes
            // GetObject return null and leaves the panel without a background.
            string skin = "1";
            try
            {
                skin = baseset.IniReadValue("baseinfo", "skin");
            }
            catch (Exception)
            {
            }
            // Runs after InitializeComponent, which assigns skin10 first, so this line replaces
            // that image.
            this.panel2.BackgroundImage = (Image)RankSystem.Properties.Resources.ResourceManager.GetObject(string.Format("skin{0}", skin), RankSystem.Properties.Resources.Culture);
        }
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtmsg;
        private System.Windows.Forms.Label lbltitle;
        private System.Windows.Forms.Label lblinfo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pbclose;
        private System.ComponentModel.IContainer components = null;

        private void pbclose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pbclose_MouseMove(object sender, MouseEventArgs e)
        {
            pbclose.Cursor = Cursors.Hand;

        }

        private void CheckInfo_Load(object sender, EventArgs e)
        {
            this.Icon = UnitUtility.GetIcon();
            // IDs 11 and 17 list each ErrorList entry on its own line: 11 prefixes the entry's
            // length, so "abc" shows as 长度3： abc, and 17 numbers entries from 1. Both fall back to
            // Result when ErrorList is empty, as every other ID always does.
            switch (_infomodel.ID)
            {
                case 11:
                    if (_infomodel.ErrorList.Any())
                    {
                        for (int i = 0; i < _infomodel.ErrorList.Count; i++)
                        {
                            this.txtmsg.Text += String.Format("长度{0}： {1}\r\n", _infomodel.ErrorList[i].Length, _infomodel.ErrorList[i]);
                        }
                    }
                    else
                    {
                        this.txtmsg.Text = _infomodel.Result;
                    }
                    break;
                case 17:
                    if (_infomodel.ErrorList.Any())
                    {
                        for (int i = 0; i < _infomodel.ErrorList.Count; i++)
                        {
                            this.txtmsg.Text += String.Format("死链{0}： {1}\r\n", i + 1, _infomodel.ErrorList[i]);
                        }
                    }
                    else
                    {
                        this.txtmsg.Text = _infomodel.Result;
                    }
                    break;
                default:
                    this.txtmsg.Text = _infomodel.Result;
                    break;
            }
            // Any "|" in the collected text, whether from Result or from error entries, becomes a
            // line break.
            this.txtmsg.Text = this.txtmsg.Text.Replace("|", "\r\n");
        }

        private void CheckInfo_Activated(object sender, EventArgs e)
        {
            // Clears any text selection in the read-only box each time the form is activated.
            this.txtmsg.SelectionLength = 0;
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckInfo));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblinfo = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtmsg = new System.Windows.Forms.TextBox();
            this.lbltitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pbclose = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbclose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(730, 461);
            this.panel1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Menu;
            this.panel5.Controls.Add(this.lblinfo);
            this.panel5.Location = new System.Drawing.Point(1, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(728, 63);
            this.panel5.TabIndex = 5;
            // 
            // lblinfo
            // 
            this.lblinfo.AutoSize = true;
            this.lblinfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblinfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblinfo.Location = new System.Drawing.Point(12, 19);
            this.lblinfo.Name = "lblinfo";
            this.lblinfo.Size = new System.Drawing.Size(250, 21);
            this.lblinfo.TabIndex = 3;
            this.lblinfo.Text = "以下为体检问题，请根据提示处理";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.txtmsg);
            this.panel3.Location = new System.Drawing.Point(1, 63);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(728, 397);
            this.panel3.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new System.Drawing.Point(0, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(46, 383);
            this.panel4.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RankSystem.Properties.Resources.btn_warn;
            this.pictureBox1.Location = new System.Drawing.Point(13, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // txtmsg
            // 
            this.txtmsg.BackColor = System.Drawing.Color.White;
            this.txtmsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtmsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.txtmsg.Location = new System.Drawing.Point(52, 20);
            this.txtmsg.Multiline = true;
            this.txtmsg.Name = "txtmsg";
            this.txtmsg.ReadOnly = true;
            this.txtmsg.Size = new System.Drawing.Size(665, 367);
            this.txtmsg.TabIndex = 2;
            // 
            // lbltitle
            // 
            this.lbltitle.AutoSize = true;
            this.lbltitle.BackColor = System.Drawing.Color.Transparent;
            this.lbltitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltitle.ForeColor = System.Drawing.Color.White;
            this.lbltitle.Location = new System.Drawing.Point(4, 6);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(92, 17);
            this.lbltitle.TabIndex = 0;
            this.lbltitle.Text = "体检问题项详情";
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::RankSystem.Properties.Resources.skin10;
            this.panel2.Controls.Add(this.pbclose);
            this.panel2.Controls.Add(this.lbltitle);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(730, 29);
            this.panel2.TabIndex = 1;
            // 
            // pbclose
            // 
            this.pbclose.BackColor = System.Drawing.Color.Transparent;
            this.pbclose.ErrorImage = global::RankSystem.Properties.Resources.btn_close_disable;
            this.pbclose.Image = global::RankSystem.Properties.Resources.btn_close_disable;
            this.pbclose.InitialImage = global::RankSystem.Properties.Resources.btn_close_disable;
            this.pbclose.Location = new System.Drawing.Point(687, 2);
            this.pbclose.Name = "pbclose";
            this.pbclose.Size = new System.Drawing.Size(39, 27);
            this.pbclose.TabIndex = 44;
            this.pbclose.TabStop = false;
            this.pbclose.Click += new System.EventHandler(this.pbclose_Click);
            this.pbclose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbclose_MouseMove);
            // 
            // CheckInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(730, 490);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CheckInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "体检问题";
            this.Activated += new System.EventHandler(this.CheckInfo_Activated);
            this.Load += new System.EventHandler(this.CheckInfo_Load);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbclose)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
