using System;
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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (new WebLogin().ShowDialog() == DialogResult.OK)
            {
                Application.Run(new FrmMain());
            }
        }
    }
}
