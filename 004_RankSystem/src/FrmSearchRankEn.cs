/*
 * Hosts a borderless form filled by an embedded Chromium browser that opens a rank-statistics page
 * for the signed-in site.
 */
using System.Windows.Forms;
using Company.cube.Library;
using CefSharp.WinForms;

namespace RankSystem
{
    /// <summary>
    /// 排名查询（企业版）: shows the rank page of the signed-in site.
    /// </summary>
    public class FrmSearchRankEn : Form
    {
        public FrmSearchRankEn()
        {
            this.ClientSize = new System.Drawing.Size(1016, 543);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSearchRankEn";
            this.Text = "排名查询";
            UserConfig user = UserConfigCache.config;
            // The site URL and CNAME are read from UserConfigCache.config once here, so a later
            // change of user does not reload this page.
            ChromiumWebBrowser webBrowser = new ChromiumWebBrowser("http://ecms.example//Pages/cmsx/kwstat.aspx?weburl=" + user.URL + "&shopname=" + user.CNAME);
            webBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(webBrowser);
        }
    }
}
