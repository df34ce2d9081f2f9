/*
 * Shows a one-button dialog; pressing 确定 or Enter closes it and then raises ChangeColor with the
 * form's TopMost value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RankSystem
{
    /// <summary>
    /// 基本设置：确认后打开所选栏目
    /// </summary>
    public class DepthSet : Form
    {
        public delegate void ChangeFormColor(bool topmost);
        public event ChangeFormColor ChangeColor;
        private Label lblinfo;
        private Button btnok;

        public DepthSet()
        {
            InitializeComponent();
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            // ChangeColor is raised only from this button, not when the dialog is closed in
            // another way.
            this.Close();
            if (ChangeColor != null)
            {
                ChangeColor(this.TopMost);
            }
        }

        private void InitializeComponent()
        {
            this.lblinfo = new Label();
            this.btnok = new Button();
            this.SuspendLayout();
            this.lblinfo.AutoSize = true;
            this.lblinfo.Location = new Point(30, 30);
            this.lblinfo.Text = "点击“确定”进入。";
            this.btnok.Location = new Point(110, 70);
            this.btnok.Size = new Size(80, 28);
            this.btnok.Text = "确定";
            this.btnok.Click += new EventHandler(this.btnok_Click);
            this.AcceptButton = this.btnok;
            this.ClientSize = new Size(300, 120);
            this.Controls.Add(this.lblinfo);
            this.Controls.Add(this.btnok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DepthSet";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "基本设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
