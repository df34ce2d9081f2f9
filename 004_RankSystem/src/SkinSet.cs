using System;
using System.Drawing;
using System.Windows.Forms;

namespace RankSystem
{
    /// <summary>
    /// 换肤：skin1 … skin10，存入 Set/baseinfo.ini
    /// </summary>
    public class SkinSet : Form
    {
        IniFile baseset = new IniFile(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Set\\baseinfo.ini");

        public SkinSet()
        {
            FlowLayoutPanel panskin = new FlowLayoutPanel();
            panskin.Dock = DockStyle.Fill;
            panskin.Padding = new Padding(10);
            for (int i = 1; i <= 10; i++)
            {
                Button btnskin = new Button();
                btnskin.BackgroundImage = (Image)Properties.Resources.ResourceManager.GetObject(string.Format("skin{0}", i));
                btnskin.BackgroundImageLayout = ImageLayout.Stretch;
                btnskin.Size = new Size(100, 60);
                btnskin.Tag = i.ToString();
                btnskin.Text = string.Format("皮肤{0}", i);
                btnskin.Click += new EventHandler(this.btnskin_Click);
                panskin.Controls.Add(btnskin);
            }
            this.ClientSize = new Size(570, 160);
            this.Controls.Add(panskin);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkinSet";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "换肤";
        }

        private void btnskin_Click(object sender, EventArgs e)
        {
            string skin = (string)((Button)sender).Tag;
            baseset.IniWriteValue("baseinfo", "skin", skin);
            if (FrmMain.ParentForm != null)
            {
                FrmMain.ParentForm.BackgroundImage = (Bitmap)Properties.Resources.ResourceManager.GetObject(string.Format("skin{0}", skin));
            }
            this.Close();
        }
    }
}
