/*
 * A borderless WinForms dialog collects a feedback title, description and contact detail, then
 * emails them through SMTP. The submit handler checks the three fields in order and stops at the
 * first empty one. It sends only while a static success counter is below three, and SendMailUse
 * raises that counter only after a send succeeds. InitializeComponent builds the controls and
 * wires two picture boxes as the close and submit buttons.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Text;

namespace RankSystem
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Windows.Forms;

    using CCWin;
    using CCWin.SkinClass;
    using CCWin.SkinControl;

    /// <summary>
    /// Feedback form. Its send limit is held in a static field, so it spans every instance opened
    /// during the process.
    /// </summary>
    public class FrmArea : Form
    {
        /// <summary>
        /// Counts successful sends for the whole process, shared by all FrmArea instances. A failed
        /// send leaves it unchanged.
        /// </summary>
        public static int i = 0;

        private SkinTextBox stbTitle;
        private SkinTextBox stbContext;
        private SkinTextBox stbPhone;
        private SkinPictureBox skinPictureBox1;
        private SkinPictureBox skinPictureBox2;

        /// <summary>
        /// 地名字典
        /// </summary>
        private readonly Dictionary<string, string> Dictionary = new Dictionary<string, string>();

        private IContainer components = null;
        
        public FrmArea()
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.InitializeComponent();
        }

        private void FrmArea_Load(object sender, EventArgs e)
        {

        }

        private void sbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each empty field shows its own prompt. The sent-count check runs only once all three
        /// fields are filled.
        /// </summary>
        private void sbSubmit_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.stbTitle.Text))
            {
                MessageBoxEx.Show("请输入问题主题", "消息提示");
            }
            else if (string.IsNullOrEmpty(this.stbContext.Text))
            {
                MessageBoxEx.Show("请输入问题具体描述", "消息提示");
            }
            else if (string.IsNullOrEmpty(this.stbPhone.Text))
            {
                MessageBoxEx.Show("请输入联系方式", "消息提示");
            }
            else
            {
                // After three successful sends, i is 3, so 3 < 3 is false and the limit message is
                // shown instead.
                if (FrmArea.i < 3)
                {
                    this.SendMailUse(this.stbContext.Text, this.stbTitle.Text, this.stbPhone.Text);
                }
                else
                {
                    MessageBoxEx.Show("反馈次数超过三次，请明日在提交！", "消息提示");
                }
            }
        }

        /// <summary>
        /// 问题反馈
        /// </summary>
        /// <param name="Message">内容</param>
        /// <param name="Title">标题</param>
        /// <param name="Phone">电话</param>
        public void SendMailUse(string Message,string Title,string Phone)
        {
            //邮箱SMTP服务器
            string smtpServer = System.Configuration.ConfigurationManager.AppSettings["SmtpServer"] ?? "smtp.126.com";
            string smtpUs = "feedback.sender@mail.example";
            string smtpPassword = "<SMTP_PASSWORD>";
        //构造SMTP对象
            SmtpClient client = new SmtpClient();
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.Host = smtpServer;
            // This must come before Credentials is set. Setting UseDefaultCredentials to false
            // clears Credentials, so the reverse order would send without a login.
            client.UseDefaultCredentials = false;
            //邮箱用户名和密码
            client.Credentials = new NetworkCredential(smtpUs, smtpPassword);
            //设置发件人地址
            string strFrom = smtpUs;
            //设置收件人地址
            string strTo = "feedback.inbox@mail.example";
            //设置主题
            string strSubject = "魔方问题反馈-"+ Title.Replace("\r", "").Replace("\n", " ");
            //设置主体
            string strBody = WebUtility.HtmlEncode(Message)+"  联系人："+ WebUtility.HtmlEncode(Phone);

            //构造整个邮件
            MailMessage message = new MailMessage();
            //发件人信息
            message.From = new MailAddress(strFrom, "问题反馈");
            //收件人信息
            message.To.Add(strTo);
            //邮件主题
            message.Subject = strSubject;
            //邮件内容
            message.Body = strBody;
            //邮件编码格式
            message.BodyEncoding = Encoding.UTF8;
            //邮件是否支持Html格式
            message.IsBodyHtml = true;
            //邮件优先级
            message.Priority = MailPriority.High;

            // Only SmtpException is caught. Any other exception from Send propagates to the
            // caller.
            try
            {
                client.Send(message);
                // The counter is incremented after Send returns, so failed attempts do not use up
                // the limit.
                FrmArea.i++;
                MessageBoxEx.Show("问题反馈成功！","消息提示");
            }
            catch (SmtpException)
            {
                MessageBoxEx.Show("问题反馈失败！", "消息提示");
            }
        }

        private void skinPictureBox1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form has no border, so skinPictureBox1 acts as its close button. skinPictureBox2 is
        /// wired to the same handler as submit.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmArea));
            this.stbTitle = new SkinTextBox();
            this.stbContext = new SkinTextBox();
            this.stbPhone = new SkinTextBox();
            this.skinPictureBox1 = new SkinPictureBox();
            this.skinPictureBox2 = new SkinPictureBox();
            ((ISupportInitialize)this.skinPictureBox1).BeginInit();
            ((ISupportInitialize)this.skinPictureBox2).BeginInit();
            this.SuspendLayout();
            // 
            // stbTitle
            // 
            this.stbTitle.AccessibleDescription = "";
            this.stbTitle.BackColor = Color.Transparent;
            this.stbTitle.DownBack = null;
            this.stbTitle.Icon = null;
            this.stbTitle.IconIsButton = false;
            this.stbTitle.IconMouseState = ControlState.Normal;
            this.stbTitle.IsPasswordChat = '\0';
            this.stbTitle.IsSystemPasswordChar = false;
            this.stbTitle.Lines = new string[0];
            this.stbTitle.Location = new Point(46, 102);
            this.stbTitle.Margin = new Padding(0, 3, 0, 0);
            this.stbTitle.MaxLength = 32767;
            this.stbTitle.MinimumSize = new Size(28, 28);
            this.stbTitle.MouseBack = null;
            this.stbTitle.MouseState = ControlState.Normal;
            this.stbTitle.Multiline = true;
            this.stbTitle.Name = "stbTitle";
            this.stbTitle.NormlBack = null;
            this.stbTitle.Padding = new Padding(5, 12, 5, 5);
            this.stbTitle.ReadOnly = false;
            this.stbTitle.ScrollBars = ScrollBars.None;
            this.stbTitle.Size = new Size(403, 42);
            this.stbTitle.SkinTxt.BorderStyle = BorderStyle.None;
            this.stbTitle.SkinTxt.Dock = DockStyle.Fill;
            this.stbTitle.SkinTxt.Font = new Font("微软雅黑", 9.75F);
            this.stbTitle.SkinTxt.Location = new Point(5, 12);
            this.stbTitle.SkinTxt.Multiline = true;
            this.stbTitle.SkinTxt.Name = "BaseText";
            this.stbTitle.SkinTxt.Size = new Size(393, 25);
            this.stbTitle.SkinTxt.TabIndex = 0;
            this.stbTitle.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.stbTitle.SkinTxt.WaterText = "问题主题";
            this.stbTitle.TabIndex = 2;
            this.stbTitle.TextAlign = HorizontalAlignment.Left;
            this.stbTitle.WaterColor = Color.FromArgb(127, 127, 127);
            this.stbTitle.WaterText = "问题主题";
            this.stbTitle.WordWrap = true;
            // 
            // stbContext
            // 
            this.stbContext.AccessibleDescription = "";
            this.stbContext.BackColor = Color.Transparent;
            this.stbContext.DownBack = null;
            this.stbContext.Icon = null;
            this.stbContext.IconIsButton = false;
            this.stbContext.IconMouseState = ControlState.Normal;
            this.stbContext.IsPasswordChat = '\0';
            this.stbContext.IsSystemPasswordChar = false;
            this.stbContext.Lines = new string[0];
            this.stbContext.Location = new Point(46, 152);
            this.stbContext.Margin = new Padding(0);
            this.stbContext.MaxLength = 32767;
            this.stbContext.MinimumSize = new Size(28, 28);
            this.stbContext.MouseBack = null;
            this.stbContext.MouseState = ControlState.Normal;
            this.stbContext.Multiline = true;
            this.stbContext.Name = "stbContext";
            this.stbContext.NormlBack = null;
            this.stbContext.Padding = new Padding(5, 12, 5, 5);
            this.stbContext.ReadOnly = false;
            this.stbContext.ScrollBars = ScrollBars.Both;
            this.stbContext.Size = new Size(403, 101);
            this.stbContext.SkinTxt.BorderStyle = BorderStyle.None;
            this.stbContext.SkinTxt.Dock = DockStyle.Fill;
            this.stbContext.SkinTxt.Font = new Font("微软雅黑", 9.75F);
            this.stbContext.SkinTxt.Location = new Point(5, 12);
            this.stbContext.SkinTxt.Multiline = true;
            this.stbContext.SkinTxt.Name = "BaseText";
            this.stbContext.SkinTxt.ScrollBars = ScrollBars.Both;
            this.stbContext.SkinTxt.Size = new Size(393, 84);
            this.stbContext.SkinTxt.TabIndex = 0;
            this.stbContext.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.stbContext.SkinTxt.WaterText = "问题描述";
            this.stbContext.TabIndex = 3;
            this.stbContext.TextAlign = HorizontalAlignment.Left;
            this.stbContext.WaterColor = Color.FromArgb(127, 127, 127);
            this.stbContext.WaterText = "问题描述";
            this.stbContext.WordWrap = true;
            // 
            // stbPhone
            // 
            this.stbPhone.AccessibleDescription = "";
            this.stbPhone.BackColor = Color.Transparent;
            this.stbPhone.DownBack = null;
            this.stbPhone.Icon = null;
            this.stbPhone.IconIsButton = false;
            this.stbPhone.IconMouseState = ControlState.Normal;
            this.stbPhone.IsPasswordChat = '\0';
            this.stbPhone.IsSystemPasswordChar = false;
            this.stbPhone.Lines = new string[0];
            this.stbPhone.Location = new Point(46, 263);
            this.stbPhone.Margin = new Padding(0);
            this.stbPhone.MaxLength = 32767;
            this.stbPhone.MinimumSize = new Size(28, 28);
            this.stbPhone.MouseBack = null;
            this.stbPhone.MouseState = ControlState.Normal;
            this.stbPhone.Multiline = true;
            this.stbPhone.Name = "stbPhone";
            this.stbPhone.NormlBack = null;
            this.stbPhone.Padding = new Padding(5, 12, 5, 5);
            this.stbPhone.ReadOnly = false;
            this.stbPhone.ScrollBars = ScrollBars.None;
            this.stbPhone.Size = new Size(403, 42);
            this.stbPhone.SkinTxt.BorderStyle = BorderStyle.None;
            this.stbPhone.SkinTxt.Dock = DockStyle.Fill;
            this.stbPhone.SkinTxt.Font = new Font("微软雅黑", 9.75F);
            this.stbPhone.SkinTxt.Location = new Point(5, 12);
            this.stbPhone.SkinTxt.Multiline = true;
            this.stbPhone.SkinTxt.Name = "BaseText";
            this.stbPhone.SkinTxt.Size = new Size(393, 25);
            this.stbPhone.SkinTxt.TabIndex = 0;
            this.stbPhone.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
            this.stbPhone.SkinTxt.WaterText = "联系方式";
            this.stbPhone.TabIndex = 5;
            this.stbPhone.TextAlign = HorizontalAlignment.Left;
            this.stbPhone.WaterColor = Color.FromArgb(127, 127, 127);
            this.stbPhone.WaterText = "联系方式";
            this.stbPhone.WordWrap = true;
            // 
            // skinPictureBox1
            // 
            this.skinPictureBox1.BackColor = Color.Transparent;
            this.skinPictureBox1.Cursor = Cursors.Hand;
            this.skinPictureBox1.Location = new Point(473, 7);
            this.skinPictureBox1.Name = "skinPictureBox1";
            this.skinPictureBox1.Size = new Size(15, 15);
            this.skinPictureBox1.TabIndex = 7;
            this.skinPictureBox1.TabStop = false;
            this.skinPictureBox1.Click += new EventHandler(this.skinPictureBox1_Click);
            // 
            // skinPictureBox2
            // 
            this.skinPictureBox2.BackColor = Color.Transparent;
            this.skinPictureBox2.Cursor = Cursors.Hand;
            this.skinPictureBox2.Location = new Point(148, 321);
            this.skinPictureBox2.Name = "skinPictureBox2";
            this.skinPictureBox2.Size = new Size(201, 39);
            this.skinPictureBox2.TabIndex = 8;
            this.skinPictureBox2.TabStop = false;
            this.skinPictureBox2.Click += new EventHandler(this.sbSubmit_Click);
            // 
            // FrmArea
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImage = RankSystem.Properties.Resources.jiemian;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(495, 383);
            this.Controls.Add(this.skinPictureBox2);
            this.Controls.Add(this.skinPictureBox1);
            this.Controls.Add(this.stbPhone);
            this.Controls.Add(this.stbContext);
            this.Controls.Add(this.stbTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.ImeMode = ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmArea";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "问题反馈";
            this.Load += new EventHandler(this.FrmArea_Load);
            ((ISupportInitialize)this.skinPictureBox1).EndInit();
            ((ISupportInitialize)this.skinPictureBox2).EndInit();
            this.ResumeLayout(false);
        }
    }
}
