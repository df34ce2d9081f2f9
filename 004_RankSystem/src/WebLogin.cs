using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Company.cube.Library;
using RankSystem.WMService;

namespace RankSystem
{
    /// <summary>
    /// 登录：网站域名和序列号
    /// </summary>
    public class WebLogin : Form
    {
        private Label lblurl;
        private Label lblserial;
        private TextBox txturl;
        private TextBox txtserial;
        private Button btnlogin;

        public WebLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 验证账户，成功时设置 UserConfigCache.config 并返回 null，否则返回提示
        /// </summary>
        internal string SignIn(string url, string serialNo)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(serialNo))
            {
                return "请输入网站域名和序列号！";
            }
            DataTable dt = new LoginService().CheckLogin(url, serialNo);
            if (dt.Rows.Count == 0)
            {
                return "网站域名或序列号错误！";
            }
            DataRow row = dt.Rows[0];
            UserConfigCache.config = new UserConfig
            {
                CID = row["CID"].ToString(),
                URL = row["URL"].ToString(),
                CNAME = row["CNAME"].ToString(),
                SerialNo = row["SerialNo"].ToString(),
                CmsType = Convert.ToInt32(row["CmsType"])
            };
            return null;
        }

        private void WebLogin_Load(object sender, EventArgs e)
        {
            UserConfig user = this.Tag as UserConfig;
            if (user != null)
            {
                txturl.Text = user.URL;
            }
        }

        private void btnlogin_Click(object sender, EventArgs e)
        {
            string msg = SignIn(txturl.Text.Trim(), txtserial.Text.Trim());
            if (msg != null)
            {
                MessageBox.Show(msg, "登录");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblurl = new Label();
            this.lblserial = new Label();
            this.txturl = new TextBox();
            this.txtserial = new TextBox();
            this.btnlogin = new Button();
            this.SuspendLayout();
            this.lblurl.AutoSize = true;
            this.lblurl.Location = new Point(30, 33);
            this.lblurl.Text = "网站域名：";
            this.txturl.Location = new Point(110, 30);
            this.txturl.Size = new Size(200, 21);
            this.lblserial.AutoSize = true;
            this.lblserial.Location = new Point(30, 73);
            this.lblserial.Text = "序列号：";
            this.txtserial.Location = new Point(110, 70);
            this.txtserial.Size = new Size(200, 21);
            this.btnlogin.Location = new Point(140, 115);
            this.btnlogin.Size = new Size(80, 28);
            this.btnlogin.Text = "登录";
            this.btnlogin.Click += new EventHandler(this.btnlogin_Click);
            this.AcceptButton = this.btnlogin;
            this.ClientSize = new Size(350, 170);
            this.Controls.Add(this.lblurl);
            this.Controls.Add(this.txturl);
            this.Controls.Add(this.lblserial);
            this.Controls.Add(this.txtserial);
            this.Controls.Add(this.btnlogin);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.Load += new EventHandler(this.WebLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
