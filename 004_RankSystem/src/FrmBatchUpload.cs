/*
 * Uploads a batch of local images as products, one product per image, filed under a category
 * chosen from two linked dropdowns. On load, a background thread fetches the product categories
 * and fills dit1 and dit2, whose keys have the form "parentId|childId". Picked files go into
 * listView1, each item holding its full path in Tag. The upload button passes each item to
 * PostData, which shrinks and posts the image through UploadImage and SmallImage, then posts a
 * Products XML. Successful items are removed and failed ones are relabelled, and the totals are
 * then added to a per-user, per-day upload-history row. The isdsp flag, set during load, selects
 * the XML shape and which DataSetName counts as text mode.
 */
using Company.cube.Library;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using CommonLibrary;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace RankSystem
{
    public class FrmBatchUpload : Form
    {
        /// <summary>
        /// Shared service client, used here only to look up the user's Company row during load.
        /// </summary>
        public static WMService.UserService us = new WMService.UserService();
        /// <summary>
        /// Full paths from the most recent file dialog pick.
        /// </summary>
        private string[] files;
        private delegate void myinvoke();
        /// <summary>
        /// Backs fenlei1: a "0" placeholder at index 0, then one "id|0" key per top-level category.
        /// </summary>
        System.Collections.Generic.List<KeyValuePair<string, object>> dit1 = new List<KeyValuePair<string, object>>();
        /// <summary>
        /// Backs fenlei2, with keys "parentId|childId"; it is rebuilt on every fenlei1 selection
        /// change.
        /// </summary>
        System.Collections.Generic.List<KeyValuePair<string, object>> dit2 = new List<KeyValuePair<string, object>>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private CCWin.SkinControl.SkinComboBox fenlei1;
        private CCWin.SkinControl.SkinComboBox fenlei2;
        private System.Windows.Forms.PictureBox btn_xzwj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox btn_sc;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox btn_deletepic;
        private System.Windows.Forms.PictureBox btn_qk1;
        private System.Windows.Forms.PictureBox btn_qk2;
        private System.Windows.Forms.LinkLabel llRemark;

        public FrmBatchUpload()
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // Turns off WinForms' check for control access from other threads; the loader thread
            // in Load still routes its UI updates through Invoke.
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        private void FrmBatchUpload_Load(object sender, EventArgs e)
        {
            Tag = UserConfigCache.config;
            long cid;
            // The Company lookup runs only when CID parses as a long; otherwise qk is null and the
            // else branch sets isdsp.
            DataSet qk = long.TryParse(UserConfigCache.config.CID, out cid)
                ? us.GetDataSet(@"select * from Company where cid =" + cid, @"Server=sqlserver.example,3433;Pwd=YOUR_PASSWORD;UID=YOUR_USER;Database=cms_db;")
                : null;
            // isdsp becomes 1 when a Company row exists and 0 otherwise, except that CID "113"
            // always yields 0 and "31781" always yields 1. For example, "113" with a matching row
            // still gives 0.
            if (qk != null && qk.Tables[0].Rows.Count > 0)
            {
                isdsp = 1;
                if (UserConfigCache.config.CID == "113")
                {
                    isdsp = 0;
                }
                if (UserConfigCache.config.CID == "31781")
                {
                    isdsp = 1;
                }
            }
            else
            {
                isdsp = 0;
                if (UserConfigCache.config.CID == "113")
                {
                    isdsp = 0;
                }
                if (UserConfigCache.config.CID == "31781")
                {
                    isdsp = 1;
                }
            }
            btn_qk1.Visible = false;
            btn_qk2.Visible = true;
            // Categories load off the UI thread; every control change inside goes through Invoke,
            // while dit1 and dit2 are filled on this thread before they are bound.
            Thread t = new Thread(() =>
            {
                try
                {
                    this.Invoke(new myinvoke(() =>
                    {
                        fenlei1.DataSource = null;
                        lblMessage.Text = "获取产品类别中...";
                    }));
                    // The "0" placeholders sit at index 0, which btn_sc_Click rejects for fenlei1.
                    dit1.Add(new KeyValuePair<string, object>("0", "一级分类"));
                    dit2.Add(new KeyValuePair<string, object>("0", "二级分类"));

                    DataSet ds = ServiceEntry.GetServiceData((UserConfig)Tag, @"<ProductType IsDel=""0"" orderby=""tj desc"" />");
                    if (ds != null)
                    {
                        using (ds)
                        {
                            this.Invoke(new myinvoke(() =>
                            {
                                // The DataSetName is kept in fenlei1.Tag; PostData compares it
                                // with "OLEDB" or "SQL" to decide the text mode.
                                fenlei1.Tag = ds.DataSetName;
                            }));
                            foreach (var c in ds.Tables[0].Select("parentid=0"))
                            {
                                dit1.Add(new KeyValuePair<string, object>(c["id"].ToString() + "|0", c["typename"].ToString()));
                                // Each top-level category's children are appended with a composite
                                // key, e.g. parent 5 and child 12 give "5|12".
                                foreach (var c2 in ds.Tables[0].Select("parentid=" + c["id"]))
                                {
                                    dit2.Add(new KeyValuePair<string, object>(c["id"].ToString() + "|" + c2["id"].ToString(), c2["typename"].ToString()));
                                }
                            }
                        }
                    }
                    this.Invoke(new myinvoke(() =>
                    {
                        fenlei1.DataSource = dit1;
                        fenlei1.DisplayMember = "Value";
                        fenlei1.ValueMember = "Key";
                        fenlei1.DropDownStyle = ComboBoxStyle.DropDownList;

                        fenlei2.DataSource = dit2;
                        fenlei2.DisplayMember = "Value";
                        fenlei2.ValueMember = "Key";
                        fenlei2.DropDownStyle = ComboBoxStyle.DropDownList;
                        lblMessage.Text = "";
                    }));
                }
                catch (Exception ex)
                {
                    // On failure the message is shown, and fenlei1 keeps the null DataSource set
                    // at the start.
                    this.Invoke(new myinvoke(() =>
                    {
                        lblMessage.Text = ex.Message;
                    }));
                    return;
                }
            });
            t.Start();
        }
        /// <summary>
        /// Rejects the whole pick if any chosen file lacks one of the listed extensions; only when
        /// all pass are thumbnails and list items added.
        /// </summary>
        private void btn_xzwj_Click(object sender, EventArgs e)
        {
            //选择要上传的文件，并获取文件的详细信息
            lblMessage.Text = "";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;//允许选择多个文件
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string ss = Path.GetExtension(dialog.FileName);
                string[] file = new string[] { ".gif", ".jpeg", ".jpg", ".png" }; //限制上传文件类型
                if (!file.Contains(ss))
                {
                    MessageBox.Show("仅能上传gif,jpge,jpg格式的图片！");
                    return;
                }
                files = dialog.FileNames;
                //判断上传文件是否符合上传文件类型
                for (int k = 0; k < files.Length; k++)
                {
                    if (!file.Contains(Path.GetExtension(files[k])))
                    {
                        MessageBox.Show("仅能上传gif,jpge,jpg格式的图片！");
                        return;
                    }
                }
                for (int i = 0; i < files.Length; i++)
                {
                    // The thumbnail is added before its item so that index m points at this image.
                    imageList1.Images.Add(Image.FromFile(files[i]));
                    // The text must keep the exact " --  " separator (two spaces after the
                    // dashes), because PostData cuts the file name off at its last occurrence. m
                    // is the icon index in imageList1 and keeps growing across picks.
                    // Each item keeps its file's full path in Tag, which PostData uploads.
                    listView1.Items.Add("" + files[i].Substring(files[i].LastIndexOf("\\") + 1) + " --  未上传", m).Tag = files[i];
                    m++;
                }
                // btn_qk1 and btn_qk2 share one position; btn_qk1 (which clears the list) shows
                // only while items exist, and btn_qk2 takes its place otherwise.
                if (listView1.Items.Count < 1)
                {
                    btn_qk1.Visible = false;
                    btn_qk2.Visible = true;
                }
                else
                {
                    btn_qk1.Visible = true;
                    btn_qk2.Visible = false;
                }
            }
        }

        /// <summary>
        /// Uploads every listed item in order, reports the counts, then records them in the upload
        /// history; only fenlei1 is checked for a selection here.
        /// </summary>
        private void btn_sc_Click(object sender, EventArgs e)
        {
            if (fenlei1.SelectedIndex == 0)
            {
                lblMessage.Text ="请选择产品分类!";
                return;
            }
            if (listView1.Items.Count < 1)
            {
                lblMessage.Text = "请选择要上传的文件!";
                return;
            }
            btn_qk1.Visible = false;
            btn_qk2.Visible = true;
            try
            {
                int m = 0;
                int n = 0;
                // The total is captured up front, because PostData removes each item that
                // succeeds.
                int iAll = listView1.Items.Count;
                int failNum = 0;
                int susNum = 0;

                // over a copy: under Mono the item after a removed one is skipped
                foreach (ListViewItem item in listView1.Items.Cast<ListViewItem>().ToArray())
                {
                    //进度显示
                    lblMessage.Text = ("文件上传中...(" + (++n) + "/" + iAll + ")");
                    // Forces a repaint, since the loop runs on the UI thread and would otherwise
                    // block the label update.
                    lblMessage.Refresh();
                    PostData(item);
                }

                // Only successes are removed, so the items still listed are the failures. For
                // example, 5 files with 2 left give "成功3个，失败2个".
                if (listView1.Items.Count < 1)
                {
                    lblMessage.Text = "共上传" + iAll.ToString() + "个文件，全部上传成功!";
                    failNum = 0;
                    susNum = iAll;
                    btn_qk1.Visible = false;
                    btn_qk2.Visible = true;
                }
                else
                {
                    failNum = listView1.Items.Count;
                    susNum = iAll - failNum;
                    lblMessage.Text = "共上传" + iAll.ToString() + "个文件，成功" + susNum.ToString() + "个，失败" + failNum.ToString() + "个。";
                    btn_qk1.Visible = true;
                    btn_qk2.Visible = false;
                }

                //记录上传历史
                string strConn = "Server = sqlserver.example, 3433; Pwd=YOUR_PASSWORD;UID=YOUR_USER;Database=cms_db;Max Pool Size = 512";
                // An "UploadHistoryConnection" app setting, when present, replaces the built-in
                // connection string.
                strConn = System.Configuration.ConfigurationManager.AppSettings["UploadHistoryConnection"] ?? strConn;
                SqlConnection conn = new SqlConnection(strConn);
                conn.Open();
                // The short date string in the current culture forms part of the history row's
                // key, together with the user URL.
                string datetime = DateTime.Now.ToShortDateString().ToString();

                int v3 = iAll;//上传数量
                int v4 = susNum;//成功数量
                int v5 = failNum;//失败数量
                string v6 = UserConfigCache.config.URL;
                // Inserts a row for this user and day, or adds to the existing one. For example,
                // an existing row of 4/3/1 plus a batch of 5/5/0 becomes 9/8/1.
                SqlCommand co = new SqlCommand(@"  IF NOT EXISTS (SELECT * FROM uploadhistory WHERE userurl=@userurl and  uploaddate=@uploaddate )  BEGIN insert into uploadhistory (uploaddate, uploadsum, uploadsuss, uploadfail, userurl) values(@uploaddate, @uploadsum, @uploadsuss, @uploadfail, @userurl) END  ELSE   BEGIN UPDATE uploadhistory SET uploadsum = uploadsum+@uploadsum, uploadsuss = uploadsuss+@uploadsuss, uploadfail =uploadfail+ @uploadfail WHERE userurl = @userurl  and  uploaddate = @uploaddate END  ", conn);
                co.Parameters.AddWithValue("@userurl", v6 ?? string.Empty);
                co.Parameters.AddWithValue("@uploaddate", datetime);
                co.Parameters.AddWithValue("@uploadsum", v3);
                co.Parameters.AddWithValue("@uploadsuss", v4);
                co.Parameters.AddWithValue("@uploadfail", v5);
                co.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                // Any exception, whether from an upload or from the history write, ends the method
                // with its message shown; items not yet reached stay listed.
                lblMessage.Text = ex.Message;
                return;
            }
        }



        /// <summary>
        /// Posts one list item as a product: uploads the image, builds the keywords and type IDs
        /// from the dropdowns, and sends the XML; it removes the item on success and relabels it on
        /// failure.
        /// </summary>
        public void PostData(object obj)
        {
            ListViewItem item = (ListViewItem)obj;
            bool v = true;
            // Recovers the displayed file name by cutting the label at its last separator.
            string filename = item.Text.Substring(0, item.Text.LastIndexOf(" --  "));//图片
            string sFile = (string)item.Tag;//图片路径
            string sTitle = System.IO.Path.GetFileNameWithoutExtension(sFile);//图片名称
            // Images are first fitted into an 800×800 box.
            string sPath = UploadImage(sFile, 800, 800);
            // An empty path from the image post counts as failure, and the item stays in the list.
            if (string.IsNullOrEmpty(sPath))
            {
                item.Text = (filename + " --  上传失败");
                return;
            }
            // Product remark HTML: an img tag pointing at the uploaded path under the user's site
            // /uploads/cp/ folder, with the title as alt text.
            string sComments = ("<p><img src=\"http://" + UserConfigCache.config.URL + "/uploads/cp/" + sPath + "\" alt=\"" + sTitle + "\"/></p>");
            // For a file titled "chair", this gives "chair价格,chair批发" before the category names
            // are prefixed.
            string key_word = sTitle + "价格," + sTitle + "批发";

            // The second-level name is added only when it is not empty and not the placeholder,
            // e.g. "Furniture,Chairs,chair价格,chair批发".
            if (fenlei2.Text != "" && fenlei2.Text != "二级分类")
            {
                string fe2 = fenlei2.Text;
                key_word = fenlei1.Text + "," + fe2 + "," + key_word;
            }
            else
            {
                key_word = fenlei1.Text + "," + key_word;
            }

            // Strips leading hyphens, so "--Furniture,..." becomes "Furniture,...".
            while (key_word.StartsWith("-"))
            {
                key_word = key_word.Substring(1);
            }

            // Text mode is on when the DataSetName stored in fenlei1.Tag is "OLEDB" (isdsp 0) or
            // "SQL" (isdsp 1).
            bool Istxt = true;
            string ssTypeID1 = fenlei1.SelectedValue.ToString();
            string ssTypeID2 = fenlei2.SelectedValue.ToString();


            if (isdsp == 0)
            {
                Istxt = fenlei1.Tag.ToString().Equals("OLEDB");
            }
            else
            {
                Istxt = fenlei1.Tag.ToString().Equals("SQL");
            }
            // Outside text mode, only the first comma segment is kept, which is the first-level
            // category name.
            if (!Istxt)
            {
                key_word = key_word.Split(',')[0];
            }
            // Category keys split on '|': fenlei1's "5|0" gives TypeID1 "5", and fenlei2's "5|12"
            // gives TypeID2 "12".
            string[] ss1 = ssTypeID1.Split('|');
            string[] ss2 = ssTypeID2.Split('|');


            // The two branches build the same two Products elements; the isdsp 1 branch also adds
            // a CID attribute.
            if (isdsp == 0)
            {
                //接口XML
                XmlNode tXml = CommonClass.GetSysXmlNode("nestdb");
                XmlNode productsNode = CommonClass.AddChildXmlNode(tXml, "Products");
                CommonClass.AddNodeAttribute(productsNode, "OperateType", "1");
                CommonClass.AddNodeAttribute(productsNode, "Path", sPath);
                CommonClass.AddNodeAttribute(productsNode, "ProductName", sTitle);
                //添加字段值
                CommonClass.AddNodeAttribute(productsNode, "TypeID1", ss1[0]);
                CommonClass.AddNodeAttribute(productsNode, "TypeID2", ss2[1]);
                CommonClass.AddNodeAttribute(productsNode, "Remark", sComments);
                CommonClass.AddNodeAttribute(productsNode, "xg", key_word);
                // A second Products element with OperateType "2" carries "@@" values; contents
                // gets a ".html" suffix only in text mode.
                productsNode = CommonClass.AddChildXmlNode(tXml, "Products");
                CommonClass.AddNodeAttribute(productsNode, "OperateType", "2");
                CommonClass.AddNodeAttribute(productsNode, "ID", "@@");
                CommonClass.AddNodeAttribute(productsNode, "indextjpx", "@@");
                CommonClass.AddNodeAttribute(productsNode, "typetjpx", "@@");
                CommonClass.AddNodeAttribute(productsNode, "px", "@@");
                if (Istxt)
                {
                    CommonClass.AddNodeAttribute(productsNode, "contents", "@@.html");
                }
                else
                {
                    CommonClass.AddNodeAttribute(productsNode, "contents", "@@");
                }
                v = Company.cube.Library.ServiceEntry.PostServiceData(UserConfigCache.config, tXml.OuterXml);
            }
            else
            {
                //接口XML
                XmlNode tXml = CommonClass.GetSysXmlNode("nestdb");
                XmlNode productsNode = CommonClass.AddChildXmlNode(tXml, "Products");
                CommonClass.AddNodeAttribute(productsNode, "OperateType", "1");
                CommonClass.AddNodeAttribute(productsNode, "Path", sPath);
                CommonClass.AddNodeAttribute(productsNode, "ProductName", sTitle);
                //添加字段值
                CommonClass.AddNodeAttribute(productsNode, "TypeID1", ss1[0]);
                CommonClass.AddNodeAttribute(productsNode, "TypeID2", ss2[1]);

                CommonClass.AddNodeAttribute(productsNode, "Remark", sComments);
                //添加修改关键字
                CommonClass.AddNodeAttribute(productsNode, "xg", key_word);
                //存储CID
               CommonClass.AddNodeAttribute(productsNode, "CID", UserConfigCache.config.CID);
            
                productsNode = CommonClass.AddChildXmlNode(tXml, "Products");
                CommonClass.AddNodeAttribute(productsNode, "OperateType", "2");
                CommonClass.AddNodeAttribute(productsNode, "ID", "@@");
                CommonClass.AddNodeAttribute(productsNode, "indextjpx", "@@");
                CommonClass.AddNodeAttribute(productsNode, "typetjpx", "@@");
                CommonClass.AddNodeAttribute(productsNode, "px", "@@");
                if (Istxt)
                {
                    CommonClass.AddNodeAttribute(productsNode, "contents", "@@.html");
                }
                else
                {
                    CommonClass.AddNodeAttribute(productsNode, "contents", "@@");
                }
                v = Company.cube.Library.ServiceEntry.PostServiceData(UserConfigCache.config, tXml.OuterXml);
            }
            // Removing successes here is what lets btn_sc_Click count the remaining items as
            // failures.
            if (!v)
            {
                item.Text = (filename + " --  上传失败");
                return;
            }
            else
            {
                listView1.Items.RemoveAt(item.Index);
                listView1.Refresh();
            }
        }
        //上传图片
        private string UploadImage(string file, double templateWidth, double templateHeight)
        {
            byte[] bytFile;
            Image sFile = SmallImage(Image.FromFile(file), templateWidth, templateHeight);
            //图片转换成二进制(方法直接从文件目录读取文件时用的方法)
            using (MemoryStream ms = new MemoryStream())
            {
                sFile.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                // Rewinds after Save, which leaves the position at the end, so that Read copies
                // from the first byte.
                ms.Position = 0;
                bytFile = new byte[ms.Length];
                ms.Read(bytFile, 0, Convert.ToInt32(ms.Length));
                ms.Flush();
                // Disposes the image SmallImage returned: either the original loaded from disk, or
                // the resized copy once SmallImage has disposed the original.
                sFile.Dispose();
            }
            return Company.cube.Library.ServiceEntry.PostImageData(UserConfigCache.config, bytFile);
        }
        //动态改变图片的大小
        private Image SmallImage(Image myImage, double templateWidth, double templateHeight)
        {
            double newWidth;
            double newHeight;
            newWidth = myImage.Width;
            newHeight = myImage.Height;
            if (myImage.Width <= templateWidth && myImage.Height <= templateHeight)
            {
                return myImage;
            }

            if (myImage.Width > myImage.Height || myImage.Width == myImage.Height)
            {
                if (myImage.Width > templateWidth)
                {
                    //宽大于高或宽等于高（横图或正方）
                    newWidth = templateWidth;
                    //宽按模版，高按比例缩放
                    newHeight = myImage.Height * (newWidth / myImage.Width);
                }
            }
            else
            {
                if (myImage.Height > templateHeight)
                {
                    //宽小于高（竖图）
                    newHeight = templateHeight;
                    //高按模版，宽按比例缩放
                    newWidth = myImage.Width * (newHeight / myImage.Height);
                }
            }

            // The doubles are truncated to whole pixels.
            System.Drawing.Size mySize = new System.Drawing.Size((int)newWidth, (int)newHeight);
            Image resized = new Bitmap(mySize.Width, mySize.Height);
            Graphics g = Graphics.FromImage(resized);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Clearing to white first means transparent areas of PNG or GIF sources come out white
            // in the JPEG.
            g.Clear(Color.White);
            g.DrawImage(myImage, new Rectangle(0, 0, resized.Width, resized.Height), new Rectangle(0, 0, myImage.Width, myImage.Height), GraphicsUnit.Pixel);
            g.Dispose();
            // The source is disposed only on the resize path, so the caller must use the returned
            // image instead.
            myImage.Dispose();
            return resized;
        }

        private void btn_qx_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads a whole text file using Encoding.Default.
        /// </summary>
        public static string ReadFromFile(string file)
        {
            using (StreamReader reader = new StreamReader(file, Encoding.Default))
            {
                return reader.ReadToEnd();
            };
        }

        /// <summary>
        /// Rebuilds fenlei2 with the children of the chosen first-level category, adding a
        /// placeholder entry when there are none.
        /// </summary>
        private void fenlei1_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            //清空二级分类
            if (fenlei2.Items.Count > 0)
            {
                fenlei2.DataSource = null;
                // DataSource is cleared first, because a bound ComboBox does not allow
                // Items.Clear.
                fenlei2.Items.Clear();
                dit2.Clear();
            }
            // KeyValuePair.ToString gives "[key, value]"; the parent id lies between '[' and '|'.
            // For example, "[5|0, Furniture]" gives "5".
            string sValue = fenlei1.SelectedItem.ToString();

            if (sValue != "[0, 一级分类]" && sValue != "null")
            {
                int start_index = sValue.IndexOf("[");
                int end_index = sValue.IndexOf("|");
                string id = sValue.Substring(start_index + 1, end_index - start_index - 1);
                Tag = UserConfigCache.config;
                // Fetches the full category set again and filters it locally by parentid.
                DataSet ds = ServiceEntry.GetServiceData((UserConfig)Tag, @"<ProductType IsDel=""0"" orderby=""tj desc"" />");
                using (ds)
                {
                    if (ds != null)
                        foreach (DataRow dr in ds.Tables[0].Select("parentid=" + id))
                        {
                            dit2.Add(new KeyValuePair<string, object>(id + "|" + dr["id"].ToString(), dr["typename"].ToString()));
                        }
                    if (dit2.Count > 0)
                    {
                        fenlei2.DataSource = dit2;
                    }
                    else
                    {                        
                        // A parent with no children gets a single placeholder keyed "id|0", so
                        // PostData sends TypeID2 "0".
                        dit2.Add(new KeyValuePair<string, object>(id + "|" + 0, "二级分类"));
                        fenlei2.DataSource = dit2;
                    }
                    fenlei2.DisplayMember = "Value";
                    fenlei2.ValueMember = "Key";
                    fenlei2.DropDownStyle = ComboBoxStyle.DropDownList;
                }
              
            }
            else
            {                
                // The first-level placeholder gets a "0|0" entry, so fenlei2's value always
                // contains '|'.
                dit2.Add(new KeyValuePair<string, object>(0 + "|" + 0, "二级分类"));
                fenlei2.DataSource = dit2;
                fenlei2.DisplayMember = "Value";
                fenlei2.ValueMember = "Key";
                fenlei2.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }
        /// <summary>
        /// Removes the selected list items and then refreshes the clear-button state; imageList1 is
        /// left untouched, so the icon indexes of the remaining items stay valid.
        /// </summary>
        private void btn_deletepic_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (listView1.SelectedItems.Count > 1)
            {
                foreach (ListViewItem lvi in listView1.Items)
                {
                    if (lvi.Selected)
                    {
                        if (lvi.Index < listView1.Items.Count)
                        {
                            listView1.Items.RemoveAt(lvi.Index);
                        }
                        else
                        {
                            var indexs = listView1.Items.Count;
                            listView1.Items.RemoveAt(indexs - 1);
                        }
                    }
                }
            }
            else if (listView1.SelectedItems.Count == 1)
            {
                // The index is read before Remove, because a removed item no longer belongs to the
                // list.
                index = listView1.SelectedItems[0].Index; //获取listView1的索引值，用于找同索引的图标
                listView1.Items[index].Remove();
            }
            else
            {
                MessageBox.Show("请选择要删除的文件！", "提示");
            }
            if (listView1.Items.Count < 1)
            {
                btn_qk1.Visible = false;
                btn_qk2.Visible = true;
            }
            else
            {
                btn_qk1.Visible = true;
                btn_qk2.Visible = false;
            }
        }

        /// <summary>
        /// Clears the list items and columns; imageList1 and m are unchanged, so later picks keep
        /// appending icons.
        /// </summary>
        private void btn_qk1_Click(object sender, EventArgs e)
        {
            listView1.Clear();
        }

        /// <summary>
        /// m is the next free icon index in imageList1; isdsp is set in Load and read in PostData.
        /// </summary>
        int m = 0;
        int isdsp = 0;

        /// <summary>
        /// Opens the upload-history form modally.
        /// </summary>
        private void llRemark_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmUploadHis fh = new FrmUploadHis();
            fh.ShowDialog();
        }

        /// <summary>
        /// Releases designer components such as imageList1 before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events; btn_qk2 gets no click handler and
        /// sits at the same spot as btn_qk1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.fenlei1 = new CCWin.SkinControl.SkinComboBox();
            this.fenlei2 = new CCWin.SkinControl.SkinComboBox();
            this.btn_xzwj = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_sc = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btn_deletepic = new System.Windows.Forms.PictureBox();
            this.btn_qk1 = new System.Windows.Forms.PictureBox();
            this.btn_qk2 = new System.Windows.Forms.PictureBox();
            this.llRemark = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.btn_xzwj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_sc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_deletepic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_qk1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_qk2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label1.Location = new System.Drawing.Point(21, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "产品分类：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label2.Location = new System.Drawing.Point(21, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "产品图片：";
            // 
            // fenlei1
            // 
            this.fenlei1.ArrowColor = System.Drawing.Color.White;
            this.fenlei1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fenlei1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fenlei1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fenlei1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.fenlei1.FormattingEnabled = true;
            this.fenlei1.ItemBorderColor = System.Drawing.Color.White;
            this.fenlei1.Location = new System.Drawing.Point(106, 20);
            this.fenlei1.MouseColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei1.MouseGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei1.Name = "fenlei1";
            this.fenlei1.Size = new System.Drawing.Size(100, 24);
            this.fenlei1.TabIndex = 249;
            this.fenlei1.Text = "一级分类";
            this.fenlei1.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei1.WaterText = "";
            this.fenlei1.SelectedIndexChanged += new System.EventHandler(this.fenlei1_SelectedIndexChanged);
            // 
            // fenlei2
            // 
            this.fenlei2.ArrowColor = System.Drawing.Color.White;
            this.fenlei2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fenlei2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fenlei2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fenlei2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.fenlei2.FormattingEnabled = true;
            this.fenlei2.ItemBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei2.Location = new System.Drawing.Point(231, 20);
            this.fenlei2.MouseColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei2.MouseGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei2.Name = "fenlei2";
            this.fenlei2.Size = new System.Drawing.Size(100, 24);
            this.fenlei2.TabIndex = 250;
            this.fenlei2.Text = "二级分类";
            this.fenlei2.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.fenlei2.WaterText = "";
            // 
            // btn_xzwj
            // 
            this.btn_xzwj.Image = global::RankSystem.Properties.Resources.btn_xzwj;
            this.btn_xzwj.Location = new System.Drawing.Point(106, 68);
            this.btn_xzwj.Name = "btn_xzwj";
            this.btn_xzwj.Size = new System.Drawing.Size(100, 30);
            this.btn_xzwj.TabIndex = 151;
            this.btn_xzwj.TabStop = false;
            this.btn_xzwj.Click += new System.EventHandler(this.btn_xzwj_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(129)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(350, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(429, 17);
            this.label3.TabIndex = 152;
            this.label3.Text = "注意：支持jpg、png、gif格式，一张图片对应一个产品，图片名称即产品名称 ";
            // 
            // btn_sc
            // 
            this.btn_sc.Image = global::RankSystem.Properties.Resources.btn_sc;
            this.btn_sc.Location = new System.Drawing.Point(390, 518);
            this.btn_sc.Name = "btn_sc";
            this.btn_sc.Size = new System.Drawing.Size(88, 32);
            this.btn_sc.TabIndex = 154;
            this.btn_sc.TabStop = false;
            this.btn_sc.Click += new System.EventHandler(this.btn_sc_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblMessage.Location = new System.Drawing.Point(350, 25);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 17);
            this.lblMessage.TabIndex = 252;
            // 
            // listView1
            // 
            this.listView1.GridLines = true;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(106, 123);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(801, 376);
            this.listView1.TabIndex = 253;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(150, 85);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btn_deletepic
            // 
            this.btn_deletepic.Image = global::RankSystem.Properties.Resources.btn_S;
            this.btn_deletepic.Location = new System.Drawing.Point(231, 68);
            this.btn_deletepic.Name = "btn_deletepic";
            this.btn_deletepic.Size = new System.Drawing.Size(100, 30);
            this.btn_deletepic.TabIndex = 255;
            this.btn_deletepic.TabStop = false;
            this.btn_deletepic.Click += new System.EventHandler(this.btn_deletepic_Click);
            // 
            // btn_qk1
            // 
            this.btn_qk1.Image = global::RankSystem.Properties.Resources.btn_qk1;
            this.btn_qk1.Location = new System.Drawing.Point(521, 518);
            this.btn_qk1.Name = "btn_qk1";
            this.btn_qk1.Size = new System.Drawing.Size(88, 32);
            this.btn_qk1.TabIndex = 256;
            this.btn_qk1.TabStop = false;
            this.btn_qk1.Click += new System.EventHandler(this.btn_qk1_Click);
            // 
            // btn_qk2
            // 
            this.btn_qk2.Image = global::RankSystem.Properties.Resources.btn_qk2;
            this.btn_qk2.Location = new System.Drawing.Point(521, 518);
            this.btn_qk2.Name = "btn_qk2";
            this.btn_qk2.Size = new System.Drawing.Size(88, 32);
            this.btn_qk2.TabIndex = 257;
            this.btn_qk2.TabStop = false;
            // 
            // llRemark
            // 
            this.llRemark.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(129)))), ((int)(((byte)(0)))));
            this.llRemark.AutoSize = true;
            this.llRemark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.llRemark.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.llRemark.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.llRemark.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(129)))), ((int)(((byte)(0)))));
            this.llRemark.Location = new System.Drawing.Point(103, 518);
            this.llRemark.Name = "llRemark";
            this.llRemark.Size = new System.Drawing.Size(92, 17);
            this.llRemark.TabIndex = 258;
            this.llRemark.TabStop = true;
            this.llRemark.Text = "〓历史上传记录";
            this.llRemark.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.llRemark.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llRemark_LinkClicked);
            // 
            // FrmBatchUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1014, 572);
            this.Controls.Add(this.llRemark);
            this.Controls.Add(this.btn_qk2);
            this.Controls.Add(this.btn_qk1);
            this.Controls.Add(this.btn_deletepic);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btn_sc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_xzwj);
            this.Controls.Add(this.fenlei2);
            this.Controls.Add(this.fenlei1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "FrmBatchUpload";
            this.Text = "批量上传";
            this.Load += new System.EventHandler(this.FrmBatchUpload_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btn_xzwj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_sc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_deletepic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_qk1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_qk2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
