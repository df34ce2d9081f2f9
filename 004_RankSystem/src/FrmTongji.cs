/*
 * Shows a fixed web page in a borderless form filled by an embedded Chromium browser.
 */
using System.Drawing;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace RankSystem
{
    /// <summary>
    /// 常见问题：公司网站的页面
    /// </summary>
    public class FrmTongji : Form
    {
        public FrmTongji() : this("FrmTongji", "常见问题", "http://ecms.example/Pages/cmsx/question.aspx")
        {
        }

        /// <summary>
        /// Subclasses such as FrmTongjiZ reuse this layout by passing their own form name, title
        /// and page address.
        /// </summary>
        protected FrmTongji(string name, string text, string url)
        {
            this.ClientSize = new Size(1016, 543);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = name;
            this.Text = text;
            ChromiumWebBrowser webBrowser = new ChromiumWebBrowser(url);
            webBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(webBrowser);
        }
    }
}
