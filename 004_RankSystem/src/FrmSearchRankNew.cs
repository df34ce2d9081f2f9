/*
 * Hosts an embedded Chromium page for the current user's site and, for some sites, also starts a
 * separate ranking executable. The load handler first ends running processes by name. It then
 * builds the browser on a URL carrying the user's encoded URL and CNAME, exposes a
 * ScriptCallbackManager to page script, and docks the browser over the borderless form. Next it
 * asks rankinghandler for a site id, packs URL, CID and that id into the arguments field, and
 * calls runProcess only when RankingService.RestrictedWeb accepts the URL. An exception anywhere
 * in that sequence is logged, and the form keeps whatever was added so far.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Company.cube.Library;
using System.Configuration;
using System.IO;
using System.Diagnostics;
using RankSystem.CMSX;
using RankSystem.WebRanking;
using CefSharp.WinForms;
using CefSharp;

namespace RankSystem
{
    public class FrmSearchRankNew : Form
    {
        public static string ProjectPath = System.Windows.Forms.Application.StartupPath.ToString();
        /// <summary>
        /// Read once when the form is constructed, so later changes to UserConfigCache.config are
        /// not seen by this form.
        /// </summary>
        public UserConfig user = UserConfigCache.config;
        /// <summary>
        /// Filled in the load handler and passed unchanged to RangkingCMS.exe by runProcess, so it
        /// must be set before runProcess runs.
        /// </summary>
        public string arguments = string.Empty;
        ChromiumWebBrowser webBrowser = null;
        IniFile ini = new IniFile(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set\\baseinfo.ini");
        Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
        private System.ComponentModel.IContainer components = null;
        public FrmSearchRankNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 资源授权 
        /// </summary>
        public void getkey()
        {
            byte[] keyBytes = null;
            // Startup folder, then the user's CID, then a file named key; CID 12 gives
            // "<startup>\12\key".
            string text = FrmSearchRankNew.ProjectPath + "\\" + this.user.CID + "\\key";
            if (File.Exists(text))
            {
                FileInfo fileInfo = new FileInfo(text);
                FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read);
                byte[] array = new byte[fileInfo.Length];
                fileStream.Read(array, 0, array.Length);
                fileStream.Close();
                keyBytes = array;
            }
        }
        /// <summary>
        /// 加载调用内核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSearchRankNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Matches every process on the machine by name, not only ones this program
                // started, and runs before the browser below starts its own CefSharp subprocess.
                Process[] processes = Process.GetProcesses();
                foreach (Process p in processes)
                {
                    if (p.ProcessName == "RangkingCMS")
                    {
                        p.Kill();
                    }
                    if (p.ProcessName == "CefSharp.BrowserSubprocess")
                    {
                        p.Kill();
                    }
                }

               // UrlEncode escapes the site URL and shop name, so an & or a space in them cannot
               // split the query string.
               string url= "http://ecms.example//Pages/cmsx/kwstat.aspx?weburl=" + System.Web.HttpUtility.UrlEncode(this.user.URL) + "&shopname=" + System.Web.HttpUtility.UrlEncode(this.user.CNAME);
               webBrowser = new ChromiumWebBrowser(url); ;
               webBrowser.Dock = DockStyle.Fill;
               // CefSharp's legacy RegisterJsObject binding needs this flag on before
               // registration; CamelCaseJavascriptNames false keeps .NET member names as written
               // when script calls googleBrower.
               CefSharpSettings.LegacyJavascriptBindingEnabled = true;
               webBrowser.RegisterJsObject("googleBrower", new ScriptCallbackManager(),
                     new BindingOptions
                     {
                         CamelCaseJavascriptNames = false
                     });
               this.Controls.Add(webBrowser);

                rankinghandler cMService = new rankinghandler();
                string siteid = cMService.getshopidbyurl(user.URL).ToString();
                arguments = string.Format("{0}|{1}|{2}", user.URL, user.CID, siteid);
                RankingService rankingServices = new RankingService();
                if (rankingServices.RestrictedWeb(user.URL))
                {
                    runProcess();
                }
            }
            catch (Exception ex)
            {
                ToolUtilHelper.WriteLogs("load失败" + ex.ToString());
            }
        }

        /// <summary>
        /// 调用软件内核
        /// </summary>
        private void runProcess()
        {
            string path = Application.StartupPath.ToString();
            Process p = new Process();
            p.StartInfo.FileName = path + "/CMSX/RangkingCMS.exe";
            // CreateNoWindow only takes effect when UseShellExecute is false; nothing is
            // redirected, and Start returns without waiting for the child.
            p.StartInfo.UseShellExecute = false;        //是否使用操作系统shell启动
            p.StartInfo.RedirectStandardInput = false; //接受来自调用程序的输入
            p.StartInfo.RedirectStandardOutput = false; //由调用程序获取输出信息
            p.StartInfo.RedirectStandardError = false;  //重定向标准错误输出
            p.StartInfo.CreateNoWindow = true;          //不创建窗口
            p.StartInfo.Arguments = arguments;
            p.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a borderless 1016x543 form and wires Load, the only path into the load handler
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 543);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSearchRankNew";
            this.Text = "排名查询";
            this.Load += new System.EventHandler(this.FrmSearchRankNew_Load);
            this.ResumeLayout(false);
        }

    }
}
