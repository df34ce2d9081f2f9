/*
 * Drives FrmArea's feedback submit through its click handler and checks both the message boxes it
 * shows and the mails written as files under MailDir. Submit fills the three text fields and
 * starts a timer that accepts each message box, recording its caption and text. It then raises the
 * submit image's Click. The static counter FrmArea.i is reset in the constructor. The before
 * snapshot lets each test count only the mails it caused.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RankSystem;
using Xunit;

namespace Tests
{
    /// <summary>FrmArea's submit image with the SMTP stand-in (stubs/smtp) running on 127.0.0.1:25.</summary>
    public class FeedbackTests : IDisposable
    {
        /// <summary>
        /// Each sent mail is expected to appear as a new file here; Mails returns an empty list
        /// while the folder does not exist.
        /// </summary>
        static readonly string MailDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ranksystem-standin", "mail");
        readonly FrmArea form = new FrmArea();
        /// <summary>
        /// Field initializers run before the constructor, so this snapshot is taken before the test
        /// sends anything.
        /// </summary>
        readonly string[] before = Mails();

        public FeedbackTests()
        {
            // i is static and counts submissions, so it must start at 0 for the three-then-refuse
            // sequence to hold.
            FrmArea.i = 0;
            TestConfig.Use();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        static string[] Mails()
        {
            return Directory.Exists(MailDir) ? Directory.GetFiles(MailDir) : new string[0];
        }

        /// <summary>Fills the three fields and clicks the submit image; answers each message box with OK and returns its text.</summary>
        List<string> Submit(string title, string context, string phone)
        {
            form.Controls["stbTitle"].Text = title;
            form.Controls["stbContext"].Text = context;
            form.Controls["stbPhone"].Text = phone;
            var shown = new List<string>();
            // The timer ticks on the UI thread while a modal box runs its own message loop, which
            // is how boxes get answered during the synchronous click.
            using (var timer = new Timer { Interval = 50 })
            {
                // Mono's MessageBox is a modal MessageBoxForm; its UI automation property holds the message.
                timer.Tick += (s, e) =>
                {
                    // Only a box still without a result is picked, so a box already answered but
                    // not yet closed is not recorded twice.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None);
                    if (box != null)
                    {
                        shown.Add(box.Text + ":" + box.GetType().GetProperty("UIAMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        ((IButtonControl)box.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                // OnClick is protected, so reflection raises Click as a user click would; the call
                // returns only after every box it opened has been answered.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Controls["skinPictureBox2"], new object[] { EventArgs.Empty });
            }
            return shown;
        }

        [Fact]
        public void SubmitMailsTheFeedbackThreeTimesThenRefuses()
        {
            // The context holds HTML-special characters, which the mail body is expected to carry
            // HTML-encoded.
            string context = "点击<登录>后 \"没有反应\" & 报错";
            var shown = Submit("无法登录", context, "张先生 13800000000");
            shown.AddRange(Submit("无法登录", context, "张先生 13800000000"));
            shown.AddRange(Submit("无法\r\n登录", context, "张先生 13800000000"));
            shown.AddRange(Submit("无法登录", context, "张先生 13800000000"));

            Assert.Equal(new[] { "消息提示:问题反馈成功！", "消息提示:问题反馈成功！", "消息提示:问题反馈成功！", "消息提示:反馈次数超过三次，请明日在提交！" }, shown);
            string[] sent = Mails().Except(before).ToArray();
            Assert.Equal(3, sent.Length);
            // Max picks the greatest file name, which the test takes to be the third mail, whose
            // title contained CRLF; the subject shows that break as one space.
            string mail = File.ReadAllText(sent.Max());
            Assert.Contains("X-Standin-Login: feedback.sender@mail.example", mail);
            Assert.Contains("X-Standin-Rcpt-To: <feedback.inbox@mail.example>", mail);
            // The subject is Q-encoded UTF-8: turning '=' into '%' and '_' into a space yields a
            // percent-encoded string that UnescapeDataString can decode.
            string subject = Regex.Match(mail, @"^Subject: =\?utf-8\?Q\?(.*)\?=\r?$", RegexOptions.Multiline).Groups[1].Value;
            Assert.Equal("魔方问题反馈-无法 登录", Uri.UnescapeDataString(subject.Replace('=', '%').Replace('_', ' ')));
            // The body starts at the blank line that ends the headers and is Base64 of UTF-8;
            // FromBase64String skips the leading CRLFs as whitespace.
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n"))));
            // The expected body is the HTML-encoded context, two spaces, the contact label, then
            // the HTML-encoded phone.
            Assert.Equal(WebUtility.HtmlEncode(context) + "  联系人：" + WebUtility.HtmlEncode("张先生 13800000000"), body);
        }

        [Theory]
        [InlineData("", "描述", "电话", "请输入问题主题")]
        [InlineData("主题", "", "电话", "请输入问题具体描述")]
        [InlineData("主题", "描述", "", "请输入联系方式")]
        public void EmptyFieldShowsItsMessageAndSendsNothing(string title, string context, string phone, string message)
        {
            // An empty field is caught before anything is sent, and the counter stays at 0, so
            // refused input does not use up a submission.
            Assert.Equal(new[] { "消息提示:" + message }, Submit(title, context, phone));
            Assert.Empty(Mails().Except(before));
            Assert.Equal(0, FrmArea.i);
        }
    }
}
