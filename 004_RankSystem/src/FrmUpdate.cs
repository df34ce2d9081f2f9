/*
 * Builds a small modal dialog showing the current version, with an OK button that closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RankSystem
{
    /// <summary>
    /// 新版下载：当前版本
    /// </summary>
    public class FrmUpdate : Form
    {
        public FrmUpdate()
        {
            Label lblversion = new Label();
            lblversion.AutoSize = true;
            lblversion.Location = new Point(30, 30);
            // The version is the Text of FrmMain.ParentForm, read once here; if that form is null,
            // the label shows an empty version.
            lblversion.Text = string.Format("当前版本：{0}", FrmMain.ParentForm == null ? "" : FrmMain.ParentForm.Text);
            Button btnok = new Button();
            // DialogResult.OK closes a ShowDialog call with OK, and AcceptButton maps Enter to the
            // same button.
            btnok.DialogResult = DialogResult.OK;
            btnok.Location = new Point(110, 70);
            btnok.Size = new Size(80, 28);
            btnok.Text = "确定";
            this.AcceptButton = btnok;
            this.ClientSize = new Size(300, 120);
            this.Controls.Add(lblversion);
            this.Controls.Add(btnok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdate";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新版下载";
        }
    }
}
