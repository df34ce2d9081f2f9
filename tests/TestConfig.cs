using System;
using System.Configuration;
using System.Reflection;

namespace Tests
{
    /// <summary>
    /// Under Mono, System.Web (HttpUtility, which the program's code calls) swaps in its web config
    /// system the first time it runs in the test runner's AppDomain, hiding Tests.dll.config's
    /// appSettings. Let that swap happen once here, then put the client config system back.
    /// </summary>
    static class TestConfig
    {
        static TestConfig()
        {
            System.Web.HttpUtility.HtmlDecode("&amp;");
            Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { Activator.CreateInstance(client, true) });
            // An exception in a form's Load reaches the test instead of Mono's modal error dialog.
            System.Windows.Forms.Application.ThreadException += (s, e) => { throw e.Exception; };
        }

        public static void Use()
        {
        }
    }
}
