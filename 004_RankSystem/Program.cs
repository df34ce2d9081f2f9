using System;
using System.Linq;
using System.Windows.Forms;

namespace RankSystem
{
    static class Program
    {
        /// <summary>
        /// 登录后打开主窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Mono leaves each shown message box undisposed and owned by its form; dispose them before System.Drawing shuts GDI+ down at exit
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    foreach (Form owned in form.OwnedForms)
                        owned.Dispose();
            };
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (new WebLogin().ShowDialog() == DialogResult.OK)
            {
                Application.Run(new FrmMain());
            }
        }
    }
}
