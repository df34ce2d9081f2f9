// Stand-in for CefSharp (embedded Chromium, not served here): a plain control that keeps and shows
// its address and keeps the script objects registered with it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CefSharp
{
    public static class CefSharpSettings
    {
        public static bool LegacyJavascriptBindingEnabled { get; set; }
    }

    public class BindingOptions
    {
        public bool CamelCaseJavascriptNames { get; set; }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public ChromiumWebBrowser(string address)
        {
            this.Address = address;
            this.Text = address;
        }

        public string Address { get; }

        /// <summary>The objects registered for page scripts, by name.</summary>
        public Dictionary<string, object> JsObjects { get; } = new Dictionary<string, object>();

        public void RegisterJsObject(string name, object objectToBind, BindingOptions options = null)
        {
            this.JsObjects[name] = objectToBind;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(4, 4), this.ForeColor, TextFormatFlags.NoPrefix);
            base.OnPaint(e);
        }
    }
}
