/*
 * Measures network speed for about eleven seconds and turns the final download reading into a
 * rough keyword-per-hour estimate. Loading deletes the previous test file, fills the hidden
 * adapter list from NetworkMonitor, and shows the public IP, location and OS name. A click on b1
 * or b3 restarts monitoring on the first adapter, zeroes the tick counter, starts the one-second
 * timer and launches Download on a background thread to create traffic. Each tick reads the
 * adapter's current speeds, updates the labels and the needle through Rotate and
 * RotateFormCenter1, and swaps the b1/b2/b3 images. The eleventh tick aborts the thread, stops the
 * timer and shows the estimate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RankSystem.Class;
using System.Net;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Threading;
using Company.cube.Library;
using System.Management;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using RankSystem.Properties;



namespace RankSystem
{
    public class FrmSpeed : Form
    {

        /// <summary>
        /// Taken from monitor.Adapters at load. The tick indexes it by the list's selection, while
        /// the starts always monitor element 0; the hidden list keeps its selection at 0.
        /// </summary>
        private RankSystem.Class.NetworkAdapter[] adapters;
        private RankSystem.Class.NetworkMonitor monitor;
        private System.Windows.Forms.ListBox ListAdapters;
        private System.Windows.Forms.Label LabelDownload;
        private System.Windows.Forms.Label LabelUpload;
        private System.Windows.Forms.Label LableDownloadValue;
        private System.Windows.Forms.Label LabelUploadValue;
        private System.Windows.Forms.Timer TimerCounter;
        private System.Windows.Forms.Label userip;
        private System.Windows.Forms.Label label_CZXT;
        private System.Windows.Forms.Label label_address;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox b1;
        private System.Windows.Forms.PictureBox b2;
        private System.Windows.Forms.PictureBox b3;
        private System.Windows.Forms.LinkLabel llRemark;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Reset to 0 on each start; ticks 1 to 10 show the running state and tick 11 ends the
        /// test.
        /// </summary>
        int i = 0;//计数f
        /// <summary>
        /// Overwritten on every tick, so the estimate shown at the end comes from the last reading
        /// only.
        /// </summary>
        public string tishi = "";//下载提示
        /// <summary>
        /// The download thread of the latest start; only this one is aborted when the test ends.
        /// </summary>
        System.Threading.Thread th = null;
        int value = 1024;
        int heightvalue = 1000;
        private System.ComponentModel.IContainer components = null;

        public FrmSpeed()
        {
            InitializeComponent();
        }
        private void FrmSpeed_Load(object sender, EventArgs e)
        {
            string path = Application.StartupPath;
            string FilePath = path + string.Format("/网速测试文件.rar");
            // Removes a partial file left by an earlier aborted Download, which writes to this
            // same path; File.Delete does not throw when the file is absent.
            File.Delete(FilePath);

            b1.Visible = true;
            b2.Visible = false; ;
            b3.Visible = false;
            monitor = new NetworkMonitor();

            adapters = monitor.Adapters;

            // With no adapters, the list and the b1 image are disabled, so no test starts from b1
            // and adapters[0] is never indexed.
            if (adapters.Length == 0)
            {
                this.ListAdapters.Enabled = false;
                b1.Enabled = false;
                MessageBox.Show("未检测到网卡！.");
            }
            else
            {
                this.ListAdapters.Items.AddRange(adapters);
                this.ListAdapters.SelectedIndex = 0;

                // Offline, or with an answer that is not the expected JSON, the labels keep their
                // designer text.
                try
                {
                    string Url = "http://pv.sohu.com/cityjson";
                    System.Net.WebRequest wReq = System.Net.WebRequest.Create(Url);
                    wReq.Method = "GET";
                    wReq.ContentType = "text/html;charset=UTF-8";
                    System.Net.WebResponse wResp = wReq.GetResponse();
                    System.IO.Stream s = wResp.GetResponseStream();
                    System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.Default);
                    string szhtml = sr.ReadToEnd();
                    sr.Close();
                    wResp.Close();


                    // Cuts from the first '{' through the first '}', so only a flat object
                    // survives; with no braces, IndexOf gives -1 and Substring throws into the
                    // catch.
                    int js = szhtml.IndexOf('{');
                    int je = szhtml.IndexOf('}');
                    szhtml = szhtml.Substring(js, je - js + 1);


                    JObject jo = JObject.Parse(szhtml);
                    // The OS lookup sits after the parse, so it is skipped too when the location
                    // request fails.
                    label_CZXT.Text = "操作系统： " +FrmSpeed.GetSystemName();
                    userip.Text = "IP地址   ： " + jo["cip"].ToString();
                    label_address.Text = "地理位置： " + jo["cname"].ToString();
                }
                catch (Exception)
                {
                }
            }   

        }

        /// <summary>
        /// 网卡选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListAdapters_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Stopping first lets a repeated start reset the monitor instead of stacking a second
            // one; monitoring uses adapters[0] whatever the list shows.
            monitor.StopMonitoring();
            monitor.StartMonitoring(adapters[0]);
            i = 0;
            TimerCounter.Start();
            th = new Thread(new ThreadStart(Download));  
            // Background, so a download still running does not keep the process alive after the
            // forms close.
            th.IsBackground = true;
            th.Start();
            

        }
        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b1_Click(object sender, EventArgs e)
        {
            // Same start sequence as button1_Click; b1 is the image shown at load, before any
            // test.
            monitor.StopMonitoring();
            monitor.StartMonitoring(adapters[0]);
            i = 0;
            TimerCounter.Start();
            th = new Thread(new ThreadStart(Download));  
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b3_Click(object sender, EventArgs e)
        {
            // b3 is shown once a test ends, so this click reruns the test with a fresh counter and
            // thread.
            monitor.StopMonitoring();
            monitor.StartMonitoring(adapters[0]);
            i = 0;
            TimerCounter.Start();
            th = new Thread(new ThreadStart(Download));  
            th.IsBackground = true;
            th.Start();
        }

     

        /// <summary>
        /// 1S计数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerCounter_Tick(object sender, EventArgs e)
        {

            NetworkAdapter adapter = this.adapters[ListAdapters.SelectedIndex];
            // Round-trips through "{0:n}" to round to two decimals in the current culture:
            // 1536.789 becomes "1,536.79" and then 1536.79.
            double Download = Convert.ToDouble(string.Format("{0:n}", adapter.DownloadSpeedKbps));
            double Upload = Convert.ToDouble(string.Format("{0:n}", adapter.UploadSpeedKbps));
            Rotate(Download);//指针转动
            // The three branches split the whole range. At most 1 uses "0.##", so zero prints "0".
            // Values between 1 and 1024 print KB with up to two decimals. Values of 1024 or more
            // are divided by 1024, so 1536.79 shows "1.5MB/S".
            if (Download >= 1024)
            {
                LableDownloadValue.Text = (Download / 1024).ToString(".##") + "MB/S";
            }
            if (Download <= 1)
            {
                LableDownloadValue.Text = Download.ToString("0.##") + "KB/S";
            }
            if (Download < 1024 && Download > 1)
            {

                LableDownloadValue.Text = Download.ToString(".##") + "KB/S";
            }
            //预估查词数量
            if (Download >= 5120)
            {
                tishi = "预估每小时能查询800~3000个关键词；";
            }
            if (Download >= 2048 && Download < 5120)
            {
                tishi = "预估每小时能查询300~800个关键词；";
            }
            if (Download >= 512 && Download < 2048)
            {

                tishi = "预估每小时能查询100~300个关键词；";
            }
            if (Download < 512)
            {

                tishi = "预估每小时能查询0~100个关键词；";
            }
            if (Upload >= 1024)
            {
                LabelUploadValue.Text = (Upload / 1024).ToString(".##") + "MB/S";
            }
            if (Upload <= 1)
            {
                LabelUploadValue.Text = Upload.ToString("0.##") + "KB/S";
            }
            if (Upload < 1024 && Upload > 1)
            {

                LabelUploadValue.Text = Upload.ToString(".##") + "KB/S";
            }
            // The timer interval is 1000 ms, so the test ends on the eleventh tick, roughly eleven
            // seconds after the click.
            i++;
            if (i <= 10)
            {
                b1.Visible = false;
                b2.Visible = true;
                b3.Visible = false;
                label1.Text = "正在计算 ......";
            }
            if (i > 10)
            {
                // Abort raises ThreadAbortException inside Download, whose catch recognises it and
                // shows no message box.
                th.Abort();
                TimerCounter.Stop();
                TimerCounter.Enabled = false;
                b1.Visible = false;
                b2.Visible = false;
                b3.Visible = true;
                label1.Text = tishi;
            }

        }

        /// <summary>
        /// Returns the whole response body as text, read with the system default encoding; request
        /// errors are not caught here.
        /// </summary>
        public static string GetOutIP()
        {
            string Url = "http://www.3322.org/dyndns/getip";
            Uri url = new Uri(Url);
            WebRequest wr = WebRequest.Create(url);
            Stream s = wr.GetResponse().GetResponseStream();
            StreamReader sr = new StreamReader(s, System.Text.Encoding.Default);
            string all = sr.ReadToEnd(); //读取网站的数据
            return all;
        }


        public static string GetSystemName()
        {
            try
            {
                var OS = string.Empty;
                ManagementObjectSearcher searcher = new ManagementObjectSearcher
                ("root\\CIMV2", "SELECT PartComponent FROM Win32_SystemOperatingSystem");
                // The second query overwrites OS whenever it returns a row, so the first query's
                // PartComponent is returned only if Win32_OperatingSystem yields nothing; any WMI
                // error gives "unknown".
                foreach (ManagementObject service in searcher.Get())
                {
                    OS = service["PartComponent"].ToString();
                }
                searcher = new ManagementObjectSearcher
                ("root\\CIMV2", "SELECT Caption FROM Win32_OperatingSystem");
                foreach (ManagementObject service in searcher.Get())
                {
                    OS = service["Caption"].ToString();
                }
                return OS;
            }
            catch
            {
                return "unknown";
            }
        }

        /// <summary>
        /// Maps a download speed in KB/s to a needle angle in 6-degree steps. Bands are 102.4 wide
        /// below 1228.8 (6 to 72), 204.8 wide up to 5120 (78 to 186), 9216 wide up to 51200 (192 to
        /// 216) and 10240 wide up to 92160 (222 to 240), then 246. For example, 700 gives 42.
        /// </summary>
        private void Rotate(double Down)
        {
            // This local i shadows the tick counter field, so rotating never changes the test's
            // progress; a negative speed matches no band and keeps angle 0.
            int i = 0;
            if (Down >= 0 && Down < 102.4)
            {
                i = 6;
            }
            if (Down >= 102.4 && Down < 204.8)
            {
                i = 12;
            }
            if (Down >= 204.8 && Down < 307.2)
            {
                i = 18;
            }
            if (Down >= 307.2 && Down < 409.6)
            {
                i = 24;
            }
            if (Down >= 409.6 && Down < 512)
            {
                i = 30;
            }
            if (Down >= 512 && Down < 614.4)
            {
                i = 36;
            }
            if (Down >= 614.4 && Down < 716.8)
            {
                i = 42;
            }
            if (Down >= 716.8 && Down < 819.2)
            {
                i = 48;
            }
            if (Down >= 819.2 && Down < 921.6)
            {
                i = 54;
            }
            if (Down >= 921.6 && Down < 1024)
            {
                i = 60;
            }
            if (Down >= 1024 && Down < 1126.4)
            {
                i = 66;
            }
            if (Down >= 1126.4 && Down < 1228.8)
            {
                i = 72;
            }
            if (Down >= 1228.8 && Down < 1433.6)
            {
                i = 78;
            }
            if (Down >= 1433.6 && Down < 1638.4)
            {
                i = 84;
            }
            if (Down >= 1638.4 && Down < 1843.2)
            {
                i = 90;
            }
            if (Down >= 1843.2 && Down < 2048)
            {
                i = 96;
            }
            if (Down >= 2048 && Down < 2252.8)
            {
                i = 102;
            }
            if (Down >= 2252.8 && Down < 2457.6)
            {
                i = 108;
            }
            if (Down >= 2457.6 && Down < 2662.4)
            {
                i = 114;
            }
            if (Down >= 2662.4 && Down < 2867.2)
            {
                i = 120;
            }
            if (Down >= 2867.2 && Down < 3072)
            {
                i = 126;
            }

            if (Down >= 3072 && Down < 3276.8)
            {
                i = 132;
            }
            if (Down >= 3276.8 && Down < 3481.4)
            {
                i = 138;
            }
            if (Down >= 3481.4 && Down < 3686.4)
            {
                i = 144;
            }
            if (Down >= 3686.4 && Down < 3891.2)
            {
                i = 150;
            }
            if (Down >= 3891.2 && Down < 4096)
            {
                i = 156;
            }
            if (Down >= 4096 && Down < 4300.8)
            {
                i = 162;
            }
            if (Down >= 4300.8 && Down < 4505.6)
            {
                i = 168;
            }
            if (Down >= 4505.6 && Down < 4710.4)
            {
                i = 174;
            }
            if (Down >= 4710.4 && Down < 4915.2)
            {
                i = 180;
            }
            if (Down >= 4915.2 && Down < 5120)
            {
                i = 186;
            }
            if (Down >= 5120 && Down < 14336)
            {
                i = 192;
            }
            if (Down >= 14336 && Down < 23552)
            {
                i = 198;
            }
            if (Down >= 23552 && Down < 32768)
            {
                i = 204;
            }
            if (Down >= 32768 && Down < 41984)
            {
                i = 210;
            }
            if (Down >= 41984 && Down < 51200)
            {
                i = 216;
            }
            if (Down >= 51200 && Down < 61440)
            {
                i = 222;
            }
            if (Down >= 61440 && Down < 71680)
            {
                i = 228;
            }
            if (Down >= 71680 && Down < 81920)
            {
                i = 234;
            }
            if (Down >= 81920 && Down < 92160)
            {
                i = 240;
            }
            if (Down >= 92160)
            {
                i = 246;
            }
            RotateFormCenter1(this.pictureBox1, i);


        }

        private void llRemark_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows SpeedIndex modally, so this handler returns only after that dialog closes.
            SpeedIndex sp = new SpeedIndex();
            sp.ShowDialog();
        }

        /// <summary>
        /// Empty, so clicking b2, which the tick shows while a test runs, starts nothing.
        /// </summary>
        private void b2_Click(object sender, EventArgs e)
        {

        }

        private void Download()
        {
            // Downloaded only to create traffic for the monitor to measure; the data lands in the
            // test file that the next load deletes.
            string Url = "http://download.microsoft.com/download/3/6/D/36D2717C-2C51-4FFF-897C-866F0C16D38F/CHS/SQLFULL_CHS.iso";
            WebClient webClient = new WebClient();
            WebRequest req = WebRequest.Create(Url);
            string path = Application.StartupPath;
            string FilePath = path + string.Format("/网速测试文件.rar");
            try
            {

                webClient.DownloadFile(Url, FilePath);
            }
            catch (Exception exc)
            {
                // The abort may arrive directly or wrapped, and the message check catches it when
                // neither type test does. Any other failure is shown in a message box raised from
                // this background thread.
                if (exc is ThreadAbortException || exc.Message.Contains("中止") || exc.InnerException is ThreadAbortException)
                {

                }
                else
                {
                    MessageBox.Show(exc.Message);
                }
            }
            finally
            {
                // Disposing in finally releases the WebClient on success, failure and abort alike.
                webClient.Dispose();
            }

        }

        

        /// <summary>
        /// PictureBox围绕中心点旋转Image，旋转角度angle：正：Clockwise， 负值：anticlockwise 
        /// </summary>
        /// <param name="pb"></param>
        /// <param name="angle"></param>
        private void RotateFormCenter1(PictureBox pb, float angle)
        {
            // Reloads the unrotated resource each time, so the angle is absolute rather than added
            // to the previous rotation.
            pb.Image = RankSystem.Properties.Resources.ZZ2;
            Image img = pb.Image;

            int maxSide = Math.Max(img.Height, img.Width);
            // Square canvas on the image's longer side; the turn is about the original image's
            // centre, so parts rotated outside the square are clipped.
            Bitmap bmp = new Bitmap(maxSide, maxSide);

            Graphics gp = Graphics.FromImage(bmp);

            Matrix mtx = new Matrix();
            PointF cp = new PointF(img.Width / 2f, img.Height / 2f);  //此点设置旋转的中心

            mtx.RotateAt(angle, cp);  //设置此次旋转的   中心  和   角度
            gp.Transform = mtx;   //两个方法的顺序不能调换    设置此次旋转的属性

            gp.DrawImage(img, 0, 0);  //把新的Image位图画出来

            gp.Dispose();

            img = bmp;
            pb.Image = img;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// b1, b2 and b3 share one position and size, so the Visible flags set in load and tick
        /// decide which image shows; the hidden list box and the 1000 ms timer are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_address = new System.Windows.Forms.Label();
            this.label_CZXT = new System.Windows.Forms.Label();
            this.userip = new System.Windows.Forms.Label();
            this.LabelUploadValue = new System.Windows.Forms.Label();
            this.LableDownloadValue = new System.Windows.Forms.Label();
            this.LabelUpload = new System.Windows.Forms.Label();
            this.LabelDownload = new System.Windows.Forms.Label();
            this.ListAdapters = new System.Windows.Forms.ListBox();
            this.TimerCounter = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.b1 = new System.Windows.Forms.PictureBox();
            this.b2 = new System.Windows.Forms.PictureBox();
            this.b3 = new System.Windows.Forms.PictureBox();
            this.llRemark = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b3)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_address
            // 
            this.label_address.AutoSize = true;
            this.label_address.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_address.Location = new System.Drawing.Point(23, 90);
            this.label_address.Name = "label_address";
            this.label_address.Size = new System.Drawing.Size(90, 21);
            this.label_address.TabIndex = 7;
            this.label_address.Text = "地理位置：";
            // 
            // label_CZXT
            // 
            this.label_CZXT.AutoSize = true;
            this.label_CZXT.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_CZXT.Location = new System.Drawing.Point(23, 135);
            this.label_CZXT.Name = "label_CZXT";
            this.label_CZXT.Size = new System.Drawing.Size(90, 21);
            this.label_CZXT.TabIndex = 6;
            this.label_CZXT.Text = "操作系统：";
            // 
            // userip
            // 
            this.userip.AutoSize = true;
            this.userip.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.userip.Location = new System.Drawing.Point(23, 45);
            this.userip.Name = "userip";
            this.userip.Size = new System.Drawing.Size(73, 21);
            this.userip.TabIndex = 5;
            this.userip.Text = "IP地址：";
            // 
            // LabelUploadValue
            // 
            this.LabelUploadValue.AutoSize = true;
            this.LabelUploadValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelUploadValue.Location = new System.Drawing.Point(109, 45);
            this.LabelUploadValue.Name = "LabelUploadValue";
            this.LabelUploadValue.Size = new System.Drawing.Size(77, 21);
            this.LabelUploadValue.TabIndex = 3;
            this.LabelUploadValue.Text = "0.00KB/S";
            // 
            // LableDownloadValue
            // 
            this.LableDownloadValue.AutoSize = true;
            this.LableDownloadValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LableDownloadValue.Location = new System.Drawing.Point(109, 90);
            this.LableDownloadValue.Name = "LableDownloadValue";
            this.LableDownloadValue.Size = new System.Drawing.Size(77, 21);
            this.LableDownloadValue.TabIndex = 2;
            this.LableDownloadValue.Text = "0.00KB/S";
            // 
            // LabelUpload
            // 
            this.LabelUpload.AutoSize = true;
            this.LabelUpload.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelUpload.Location = new System.Drawing.Point(23, 45);
            this.LabelUpload.Name = "LabelUpload";
            this.LabelUpload.Size = new System.Drawing.Size(90, 21);
            this.LabelUpload.TabIndex = 1;
            this.LabelUpload.Text = "上传速度：";
            // 
            // LabelDownload
            // 
            this.LabelDownload.AutoSize = true;
            this.LabelDownload.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LabelDownload.Location = new System.Drawing.Point(23, 90);
            this.LabelDownload.Name = "LabelDownload";
            this.LabelDownload.Size = new System.Drawing.Size(90, 21);
            this.LabelDownload.TabIndex = 0;
            this.LabelDownload.Text = "下载速度：";
            // 
            // ListAdapters
            // 
            this.ListAdapters.FormattingEnabled = true;
            this.ListAdapters.ItemHeight = 12;
            this.ListAdapters.Location = new System.Drawing.Point(127, 474);
            this.ListAdapters.Name = "ListAdapters";
            this.ListAdapters.Size = new System.Drawing.Size(283, 76);
            this.ListAdapters.TabIndex = 0;
            this.ListAdapters.Visible = false;
            // 
            // TimerCounter
            // 
            this.TimerCounter.Interval = 1000;
            this.TimerCounter.Tick += new System.EventHandler(this.TimerCounter_Tick);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = RankSystem.Properties.Resources.bg;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(136, 84);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 265);
            this.panel1.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = RankSystem.Properties.Resources.ZZ2;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(265, 265);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // b1
            // 
            this.b1.Image = RankSystem.Properties.Resources.bb1;
            this.b1.Location = new System.Drawing.Point(173, 374);
            this.b1.Name = "b1";
            this.b1.Size = new System.Drawing.Size(200, 48);
            this.b1.TabIndex = 8;
            this.b1.TabStop = false;
            this.b1.Click += new System.EventHandler(this.b1_Click);
            // 
            // b2
            // 
            this.b2.Image = RankSystem.Properties.Resources.bb3;
            this.b2.Location = new System.Drawing.Point(173, 374);
            this.b2.Name = "b2";
            this.b2.Size = new System.Drawing.Size(200, 48);
            this.b2.TabIndex = 9;
            this.b2.TabStop = false;
            this.b2.Click += new System.EventHandler(this.b2_Click);
            // 
            // b3
            // 
            this.b3.Image = RankSystem.Properties.Resources.bb2;
            this.b3.Location = new System.Drawing.Point(173, 374);
            this.b3.Name = "b3";
            this.b3.Size = new System.Drawing.Size(200, 48);
            this.b3.TabIndex = 10;
            this.b3.TabStop = false;
            this.b3.Click += new System.EventHandler(this.b3_Click);
            // 
            // llRemark
            // 
            this.llRemark.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(118)))), ((int)(((byte)(24)))));
            this.llRemark.AutoSize = true;
            this.llRemark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llRemark.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.llRemark.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llRemark.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(157)))), ((int)(((byte)(30)))));
            this.llRemark.Location = new System.Drawing.Point(895, 533);
            this.llRemark.Name = "llRemark";
            this.llRemark.Size = new System.Drawing.Size(107, 20);
            this.llRemark.TabIndex = 54;
            this.llRemark.TabStop = true;
            this.llRemark.Text = "〓测速指标说明";
            this.llRemark.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.llRemark.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llRemark_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.LabelDownload);
            this.groupBox1.Controls.Add(this.LableDownloadValue);
            this.groupBox1.Controls.Add(this.LabelUpload);
            this.groupBox1.Controls.Add(this.LabelUploadValue);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(463, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(429, 207);
            this.groupBox1.TabIndex = 55;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "网速监控：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(129)))), ((int)(((byte)(0)))));
            this.label13.Location = new System.Drawing.Point(23, 168);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(317, 20);
            this.label13.TabIndex = 154;
            this.label13.Text = "注意：实际查词速度根据平均下载网速有所调整。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(23, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 156;
            this.label2.Text = "查词速度：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(109, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 21);
            this.label1.TabIndex = 155;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.userip);
            this.groupBox2.Controls.Add(this.label_address);
            this.groupBox2.Controls.Add(this.label_CZXT);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(463, 275);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(429, 179);
            this.groupBox2.TabIndex = 56;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "配置信息：";
            // 
            // FrmSpeed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1014, 575);
            this.Controls.Add(this.ListAdapters);
            this.Controls.Add(this.llRemark);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.b2);
            this.Controls.Add(this.b1);
            this.Controls.Add(this.b3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "FrmSpeed";
            this.Text = "实时测速";
            this.Load += new System.EventHandler(this.FrmSpeed_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
