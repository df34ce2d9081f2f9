/*
 * Shows the last site check, read from the account's ini file under Set, which is named after the
 * site URL. It passes a new check to FrmMain through the static ChangeColor event. The load step
 * reads the section's keys by position, and the button clears the event, closes the form and then
 * calls the saved handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Company.cube.Library;

namespace RankSystem
{
    /// <summary>
    /// 检测记录：上次检测的结果（Set/网址.ini）
    /// </summary>
    public class CheckHistory : Form
    {
        public delegate void ChangeFormColor(bool topmost);
        public static event ChangeFormColor ChangeColor;
        /// <summary>
        /// The path is fixed when the form is constructed, so UserConfigCache.config.URL must be
        /// set before this form is created.
        /// </summary>
        IniFile inicheck = new IniFile(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set\\" + string.Format("{0}.ini", UserConfigCache.config.URL));
        private Label lbltitle;
        private Label lblinfo;
        private Button btncheck;

        public CheckHistory()
        {
            InitializeComponent();
        }

        private void CheckHistory_Load(object sender, EventArgs e)
        {
            // the order FrmMain_Load reads: [1] state, [2] time, [3] score, [4] summary
            List<IniKey> checkinfo = inicheck.GetSectionIniList(UserConfigCache.config.URL);
            // At least five keys are needed. A state of "0", or too few keys, means the site was
            // never checked, and any state other than "1" is shown as cancelled.
            if (checkinfo.Count > 4 && checkinfo[1].Value != "0")
            {
                lbltitle.Text = checkinfo[1].Value == "1" ? string.Format("上次检测得分：{0}分", checkinfo[3].Value) : "上次检测中途取消";
                lblinfo.Text = string.Format("检测时间：{0}\r\n{1}", checkinfo[2].Value, checkinfo[4].Value);
            }
            else
            {
                lbltitle.Text = "网站尚未检测哦！";
            }
        }

        /// <summary>
        /// 重新检测：FrmMain 打开检测窗口
        /// </summary>
        private void btncheck_Click(object sender, EventArgs e)
        {
            // FrmMain subscribes each time it opens this form, so one press starts one check.
            // This form closes first: closing brings another open screen forward, and the new check must be in front.
            ChangeFormColor handler = ChangeColor;
            ChangeColor = null;
            this.Close();
            if (handler != null)
            {
                handler(this.TopMost);
            }
        }

        private void InitializeComponent()
        {
            this.lbltitle = new Label();
            this.lblinfo = new Label();
            this.btncheck = new Button();
            this.SuspendLayout();
            this.lbltitle.AutoSize = true;
            this.lbltitle.Font = new Font("黑体", 20.25F);
            this.lbltitle.Location = new Point(240, 150);
            this.lblinfo.AutoSize = true;
            this.lblinfo.Font = new Font("微软雅黑", 10.5F);
            this.lblinfo.Location = new Point(244, 200);
            this.btncheck.Font = new Font("微软雅黑", 10.5F);
            this.btncheck.Location = new Point(244, 280);
            this.btncheck.Size = new Size(140, 36);
            this.btncheck.Text = "重新检测";
            this.btncheck.Click += new EventHandler(this.btncheck_Click);
            this.BackColor = Color.White;
            this.ClientSize = new Size(1016, 543);
            this.Controls.Add(this.lbltitle);
            this.Controls.Add(this.lblinfo);
            this.Controls.Add(this.btncheck);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CheckHistory";
            this.Text = "检测记录";
            this.Load += new EventHandler(this.CheckHistory_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
