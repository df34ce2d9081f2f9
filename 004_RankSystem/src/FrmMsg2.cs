/*
 * Builds a fixed modal message box, with one OK button, saying that keyword refresh is still
 * running.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RankSystem
{
    /// <summary>
    /// 提示：排名程序正在运行，关键词刷新已在进行中
    /// </summary>
    public class FrmMsg2 : Form
    {
        public FrmMsg2()
        {
            Label lblinfo = new Label();
            Button btnok = new Button();
            lblinfo.AutoSize = true;
            lblinfo.Location = new Point(30, 30);
            lblinfo.Text = "关键词正在刷新中，请稍后再试！";
            // DialogResult.OK makes the button close a ShowDialog call and return OK; AcceptButton
            // lets Enter do the same.
            btnok.DialogResult = DialogResult.OK;
            btnok.Location = new Point(110, 70);
            btnok.Size = new Size(80, 28);
            btnok.Text = "确定";
            this.AcceptButton = btnok;
            this.ClientSize = new Size(300, 120);
            this.Controls.Add(lblinfo);
            this.Controls.Add(btnok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // Kept off the taskbar; CenterParent centres it on the owner when shown with
            // ShowDialog.
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "消息提示";
        }
    }
}
