/*
 * Resolves a site's current host name and then pulls data from or pushes data to that site, either
 * through a generated SOAP proxy or by fetching XML and text files directly. Each web service
 * method first passes the given host through checkurl, points the single static clientservice
 * proxy at https, attaches a credential header built from the caller's two strings and makes the
 * call. Any exception sends the method back through the same setup over http, and a second failure
 * yields null or false. Payloads come back as compressed byte arrays that CompressClass turns into
 * a DataSet, while outgoing commands are first encrypted with SecurityClass. The file readers use
 * plain web requests, decode text as GB2312 and build small DataTables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Management;
using System.Net;
using System.Security;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SecurityHelper;
using CompressHelper;



namespace Company.cube.Library
{
    /// <summary>
    /// WebClient whose generated requests carry a configurable timeout, so checkurl can bound how
    /// long a probe waits.
    /// </summary>
    public class NewWebClient : WebClient
    {
        /// <summary>
        /// 设置超时报错处理
        /// </summary>
        private int _timeout;
        /// <summary>
        /// Timeout in milliseconds, copied onto each request in GetWebRequest; changing it affects
        /// only requests created afterwards.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        public NewWebClient()
        {
            // Default of 3000 ms, that is 3 seconds; checkurl passes 30000 ms (30 seconds)
            // instead.
            this._timeout = 3000;
        }
        public NewWebClient(int timeout)
        {
            this._timeout = timeout;
        }
        /// <summary>
        /// WebClient builds a new WebRequest for every download, so overriding this hook applies
        /// the timeout to each request, not just the first.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            result.Timeout = this._timeout;
            return result;
        }
    }
    /// <summary>
    /// Static helpers that share the one proxy instance in clientservice, so every web service
    /// method rewrites Url and the header before calling it.
    /// </summary>
    public class CmsHelper
    {
        /// <summary>
        /// Asks the site itself for its preferred host: the geturl.aspx page is queried over http
        /// and then https, and the trimmed reply replaces url. Any failure returns url unchanged,
        /// so callers always get a usable string back and never see an exception from here.
        /// </summary>
        public static string checkurl(string url)
        {
            try
            {
                using (NewWebClient wc = new NewWebClient(30000))
                {
                    // The host is used both as the request host and as the query value, for
                    // example host "a.b" becomes a request to a.b's geturl.aspx with url=a.b.
                    string result = wc.DownloadString("http://" + url + "/geturl.aspx?url=" + url);
                    // The length test is on the untrimmed body, so a 51-character reply throws
                    // even if it is mostly whitespace; the throw is caught below and triggers the
                    // https attempt.
                    if (result.Length > 50)
                    {
                        throw new Exception("url error");
                    }
                    // A blank reply keeps the original host; otherwise a body such as "  x.y \r\n"
                    // trims to "x.y" and becomes the new host.
                    return result.Trim().Equals("") ? url : result.Trim();
                }
            }
            catch (Exception ex)
            {
                // Same probe over https with the same 30-second timeout, used after any http
                // error, oversized reply or timeout.
                try
                {
                    using (NewWebClient wc = new NewWebClient(30000))
                    {
                        string result = wc.DownloadString("https://" + url + "/geturl.aspx?url=" + url);
                        if (result.Length > 50)
                        {
                            throw new Exception("url error");
                        }
                        return result.Trim().Equals("") ? url : result.Trim();
                    }
                }
                catch (Exception ex2)
                {
                    // Both probes failed, so the caller falls back to the host it passed in.
                    return url;
                }
            }
        }

        /// <summary>
        /// Sends an encrypted command to the service and returns the decompressed DataSet it
        /// answers with, trying https first and then http. Returns null when both attempts throw;
        /// cid and xlh become the UserID and Password of the SOAP header.
        /// </summary>
        public static System.Data.DataSet GetServiceData(string url, string cid, string xlh,string command,int pb)
        {
            //Web服务通过一个自定义SoapHeader强制用户身份验证，
            Company.cube.Library.ClientServiceT.CredentialSoapHeader ch;
            // checkurl catches its own errors, so this guard mainly records unexpected failures;
            // an empty or null result leaves url as given.
            try{
                string newurl = checkurl(url);
                if (newurl != null && newurl.ToString() != "")
                    url = newurl.ToString();
            }
            catch (Exception ex) {
                ToolUtilHelper.WriteLogs("GetServiceData失败1" + ex.ToString());
            }
            // The static proxy keeps whatever Url the previous call left, so it must be set here
            // before every call.
            clientservice.Url = "https://" + url + "/pages/seo/WebService.asmx";
                      
            // A fresh header object is built and assigned so the call carries this caller's
            // credentials rather than those left on the shared proxy.
            ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
            ch.UserID = cid;
            ch.Password = xlh;
            ch.ServerUri = "";
            clientservice.CredentialSoapHeaderValue = ch;

            //使用所在线程的属性中包含的由应用程序提供的凭据进行Web服务器身份验证。
            clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;

            //指定默认情况下是否使用Expect:100-Continue
            System.Net.ServicePointManager.Expect100Continue = false;
            // 执行原正常操作
            try
            {
                // The command is encrypted before sending; the reply is expected to be a byte
                // array, and a reply of another type throws here and leads to the http retry.
                object serivcedata = clientservice.GetServiceData(SecurityClass.EncryptString(command));
                // The byte array is decompressed back into a DataSet; a decompression failure is
                // handled like a network failure.
                DataSet ds =(DataSet)CompressClass.UnCompressData((byte[])serivcedata);

                return ds;
            }
            catch (Exception ex1)
            {
                //获取Web服务的统一资源定位符(URL)（WebService .Url 属性）
                clientservice.Url = "http://" + url + "/pages/seo/WebService.asmx";

                //不论原来传的是http还是将要传入的是https，都执行
                ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
                ch.UserID = cid;
                ch.Password = xlh;
                ch.ServerUri = "";
                clientservice.CredentialSoapHeaderValue = ch;
                clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.ServicePointManager.Expect100Continue = false;
                try
                {
                    object serivcedata = clientservice.GetServiceData(SecurityClass.EncryptString(command));
                    DataSet ds = (DataSet)CompressClass.UnCompressData((byte[])serivcedata);
                    return ds;
                }
                catch (Exception ex2)
                {
                    // Reached only when the https and the http attempts both threw; the null
                    // return tells the caller no data arrived.
                    ToolUtilHelper.WriteLogs("GetServiceData失败2" + ex1.ToString());
                    return null;
                }                
            }
        }
        /// <summary>
        /// 获取产品热词
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataSet GetProLtWords(string url, string cid, string xlh)
        {
            // Fetches the product word data as a whole DataSet using the same https-then-http
            // pattern, without sending any command; yields null when both attempts fail.
            Company.cube.Library.ClientServiceT.CredentialSoapHeader ch;
            try{
                string newurl = checkurl(url);
                if (newurl != null && newurl.ToString() != "")
                    url = newurl.ToString();}
            catch (Exception ex) {
            }
            // The lower-case webservice.asmx path is used by every method except GetServiceData.
            clientservice.Url = "https://" + url + "/pages/seo/webservice.asmx";
            ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
            ch.UserID = cid;
            ch.Password = xlh;
            ch.ServerUri = "";
            clientservice.CredentialSoapHeaderValue = ch;
            clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
            // Setting Expect100Continue to false is process-wide in ServicePointManager, so it
            // makes later POSTs from any code send their body without waiting for a 100-Continue
            // reply.
            System.Net.ServicePointManager.Expect100Continue = false;
            // Starts as null so the method returns null if neither attempt assigns it.
            DataSet ds=null;
            try
            {
                // Calls the parameterless service method; the header set above is what carries cid
                // and xlh.
                object Prosetip = clientservice.GetProLtWords();
                ds =(DataSet)CompressClass.UnCompressData((byte[])Prosetip);                
                
            }
            catch (Exception ex)
            {
                // Any failure of the https call, including a bad cast or failed decompression,
                // repeats the full proxy setup over http.
                clientservice.Url = "http://" + url + "/pages/seo/webservice.asmx";
                ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
                ch.UserID = cid;
                ch.Password = xlh;
                ch.ServerUri = "";
                clientservice.CredentialSoapHeaderValue = ch;
                clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.ServicePointManager.Expect100Continue = false;
                try
                {
                    object Prosetip = clientservice.GetProLtWords();
                    ds = (DataSet)CompressClass.UnCompressData((byte[])Prosetip);
                    
                }
                catch (Exception e) { ds = null; }
            }

            // Holds the https result, the http result, or null.
            return ds;
            
        }
        /// <summary>
        /// 获取产品热词
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetProLtWordsOld(string url, string cid, string xlh)
        {
            // Same call as GetProLtWords but returns only the first table of the DataSet, or null
            // when both attempts fail.
            Company.cube.Library.ClientServiceT.CredentialSoapHeader ch;
            try{
                string newurl = checkurl(url);
                if (newurl != null && newurl.ToString() != "")
                    url = newurl.ToString();}
            catch (Exception ex) {
            }
            clientservice.Url = "https://" + url + "/pages/seo/webservice.asmx";
            ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
            ch.UserID = cid;
            ch.Password = xlh;
            ch.ServerUri = "";
            clientservice.CredentialSoapHeaderValue = ch;
            clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.ServicePointManager.Expect100Continue = false;
            DataTable dt=null;
            try
            {
                object Prosetip = clientservice.GetProLtWords();
                // A DataSet with no tables throws on Tables[0], which is caught and treated like a
                // failed call.
                dt =(DataTable)CompressClass.UnCompressData((byte[])Prosetip).Tables[0];
            }
            catch (Exception ex)
            {
                clientservice.Url = "http://" + url + "/pages/seo/webservice.asmx";
                ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
                ch.UserID = cid;
                ch.Password = xlh;
                ch.ServerUri = "";
                clientservice.CredentialSoapHeaderValue = ch;
                clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.ServicePointManager.Expect100Continue = false;
                try
                {
                    object Prosetip = clientservice.GetProLtWords();
                    dt = (DataTable)CompressClass.UnCompressData((byte[])Prosetip).Tables[0];
                }
                catch (Exception ex2) { dt = null; }
            }

            return dt;
            
        }
        /// <summary>
        /// 获取产品分类热词
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetProTypeLtWordsOld(string url, string cid, string xlh)
        {
            // Fetches the product category word data and returns the first table, following the
            // same https-then-http pattern; null when both attempts fail.
            Company.cube.Library.ClientServiceT.CredentialSoapHeader ch;
            try{
                string newurl = checkurl(url);
                if (newurl != null && newurl.ToString() != "")
                    url = newurl.ToString();}
            catch (Exception ex) {
            }
            clientservice.Url = "https://" + url + "/pages/seo/webservice.asmx";
            ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
            ch.UserID = cid;
            ch.Password = xlh;
            ch.ServerUri = "";
            clientservice.CredentialSoapHeaderValue = ch;
            clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.ServicePointManager.Expect100Continue = false;
            DataTable dt = null;
            try
            {
                // Calls GetProTypeLtWords rather than GetProLtWords; everything else matches
                // GetProLtWordsOld.
                object Prosetip = clientservice.GetProTypeLtWords();
                dt =(DataTable)CompressClass.UnCompressData((byte[])Prosetip).Tables[0];
            }
            catch (Exception ex)
            {
                clientservice.Url = "http://" + url + "/pages/seo/webservice.asmx";
                ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
                ch.UserID = cid;
                ch.Password = xlh;
                ch.ServerUri = "";
                clientservice.CredentialSoapHeaderValue = ch;
                clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.ServicePointManager.Expect100Continue = false;
                try
                {
                    object Prosetip = clientservice.GetProTypeLtWords();
                    dt =(DataTable)CompressClass.UnCompressData((byte[])Prosetip).Tables[0];
                }
                catch (Exception ex2) { dt = null; }
            }

            return dt;
            
        }
        /// <summary>
        /// Web服务调用iCMS的添加数据接口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public static bool PostServiceData(string url, string username, string password, string command)
        {
            // Sends an encrypted command to the service's posting method and returns the service's
            // bool. Here the header uses the username and password arguments.
            Company.cube.Library.ClientServiceT.CredentialSoapHeader ch;

            try{
                string newurl = checkurl(url);
                if (newurl != null && newurl.ToString() != "")
                    url = newurl.ToString();}
            catch (Exception ex) {
            }
            clientservice.Url = "https://" + url + "/pages/seo/webservice.asmx"; 
           
            ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
            ch.UserID = username;
            ch.Password = password;
            ch.ServerUri = "";
            clientservice.CredentialSoapHeaderValue = ch;

            clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.ServicePointManager.Expect100Continue = false;
            try
            {
                // The reply is cast to bool; a non-bool reply throws and leads to the http retry.
                return (bool)clientservice.PostServiceData(SecurityHelper.SecurityClass.EncryptString(command));

            }
            catch(Exception ex)
            {
                //获取Web服务的统一资源定位符(URL)（WebService .Url 属性）
                clientservice.Url = "http://" + url + "/pages/seo/webservice.asmx";

                //不论原来传的是http还是将要传入的是https，都执行
                ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
                ch.UserID = username;
                ch.Password = password;
                ch.ServerUri = "";
                clientservice.CredentialSoapHeaderValue = ch;
                clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.ServicePointManager.Expect100Continue = false;
                try
                {
                    return (bool)clientservice.PostServiceData(SecurityHelper.SecurityClass.EncryptString(command));
                }
                catch(Exception ex1){}
                // Returned only when both attempts threw, so a false result cannot tell a failed
                // call from a service that answered false.
                return false;

            }
        }

        /// <summary>
        /// 产品图片上传iCMS
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cid"></param>
        /// <param name="xlh"></param>
        /// <param name="imgeByte"></param>
        /// <returns></returns>
        public static object UploadImage(string url, string cid, string xlh,byte[] imgeByte)
        {
            // Sends raw image bytes to the service and returns whatever object it answers with, or
            // null when both https and http attempts throw.
            Company.cube.Library.ClientServiceT.CredentialSoapHeader ch;
            try{
                string newurl = checkurl(url);
                if (newurl != null && newurl.ToString() != "")
                    url = newurl.ToString();}
            catch (Exception ex) {
            }
            clientservice.Url = "https://" + url + "/pages/seo/webservice.asmx";
            ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
            ch.UserID = cid;
            ch.Password = xlh;
            ch.ServerUri = "";
            clientservice.CredentialSoapHeaderValue = ch;
            clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.ServicePointManager.Expect100Continue = false;
            try
            {
                // The bytes go out as given, with no encryption or compression, unlike the command
                // strings elsewhere.
                object result = clientservice.UploadImage(imgeByte);
                return result;
            }
            catch (Exception ex)
            {
                clientservice.Url = "http://" + url + "/pages/seo/webservice.asmx";
                ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
                ch.UserID = cid;
                ch.Password = xlh;
                ch.ServerUri = "";
                clientservice.CredentialSoapHeaderValue = ch;
                clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.ServicePointManager.Expect100Continue = false;
                try
                {
                    object result = clientservice.UploadImage(imgeByte);
                    return result;
                }
                catch (Exception ex2) { }
                // Reached only after the http retry also threw.
                return null;
            }

        }
        /// <summary>
        /// 通过web方式获取相关词
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cid"></param>
        /// <param name="xlh"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetRelatedWords(string url, string cid, string xlh)
        {
            // Fetches the related word data as a decompressed DataSet over https, then http; ds
            // stays null when both fail.
            Company.cube.Library.ClientServiceT.CredentialSoapHeader ch;
            try{
                string newurl = checkurl(url);
                if (newurl != null && newurl.ToString() != "")
                    url = newurl.ToString();}
            catch (Exception ex) {
            }
            clientservice.Url = "https://" + url + "/pages/seo/webservice.asmx";
            ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
            ch.UserID = cid;
            ch.Password = xlh;
            ch.ServerUri = "";
            clientservice.CredentialSoapHeaderValue = ch;
            clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
            System.Net.ServicePointManager.Expect100Continue = false;
            // Stays null unless one of the two attempts decompresses a reply.
            DataSet ds=null;
            
            try
            {
                object objRelated = clientservice.GetRelatedWords();
                ds = (DataSet)CompressClass.UnCompressData((byte[])objRelated);
            }
            catch (Exception ex)
            {
                clientservice.Url = "http://" + url + "/pages/seo/webservice.asmx";
                ch = new Company.cube.Library.ClientServiceT.CredentialSoapHeader();
                ch.UserID = cid;
                ch.Password = xlh;
                ch.ServerUri = "";
                clientservice.CredentialSoapHeaderValue = ch;
                clientservice.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.Net.ServicePointManager.Expect100Continue = false;
                try
                {
                    object objRelated = clientservice.GetRelatedWords();
                    ds = (DataSet)CompressClass.UnCompressData((byte[])objRelated);
                }
                catch (Exception ex2) { }
            }
            // Returns the https result, the http result, or null.
            return ds;
        }
        /// <summary>
        /// 通过网络获取xml数据的方法
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetXmlData(string url)
        {
            // Reads seoinfo.xml from the site, http first and https second, and returns one
            // HotWord row per child of the CityWords element; null when both loads fail.
            DataTable dtblD = new DataTable();
            dtblD.Columns.Add(new DataColumn("HotWord", typeof(String)));
            try
            {
                // Unlike the web service methods, this reader tries http before https.
                XDocument doc = XDocument.Load("http://" + url + "/pages/seo/seoinfo.xml");
                
                XElement xmlRoot = doc.Root;
                // If the root has no CityWords element this is null, and the next line throws,
                // which sends control to the https attempt.
                XElement xElements = xmlRoot.Element("CityWords");
                IEnumerable<XElement> childList = xElements.Elements();
                foreach (XElement child in childList)
                {
                    // Each child's Value is its concatenated text, so two children holding "X" and
                    // "Y" give the rows "X" and "Y" in document order.
                    dtblD.Rows.Add(child.Value);
                }
                dtblD.AcceptChanges();
                return dtblD;
            }
            catch (Exception ex)
            {
                try
                {
                    // A new table is built so rows added before the http failure do not carry over
                    // into the https result.
                    DataTable dtblD2 = new DataTable();
                    dtblD2.Columns.Add(new DataColumn("HotWord", typeof(String)));
                    XDocument doc = XDocument.Load("https://" + url + "/pages/seo/seoinfo.xml");

                    XElement xmlRoot = doc.Root;
                    XElement xElements = xmlRoot.Element("CityWords");
                    IEnumerable<XElement> childList = xElements.Elements();
                    foreach (XElement child in childList)
                    {
                        dtblD2.Rows.Add(child.Value);
                    }
                    dtblD2.AcceptChanges();
                    return dtblD2;
                }
                catch (Exception ex2)
                {
                    // Both loads failed or lacked CityWords.
                    return null;
                }
            }
        }
        /// <summary>
        /// 通过网络获取xml数据的方法
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetXmlData(string url, string cid)
        {
            // Reads the per-cid SeoInfo.xml as GB2312 text and pulls the first HotWord1, HotWord2
            // and HotWord3 values into a PreciseWord column, giving zero to three rows in that
            // order. Tries http then https and returns null when both fail.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add(new DataColumn("PreciseWord", typeof(String)));
            WebResponse myResponse = null;
            // The path puts cid as a directory between the host and staticdata.
            WebRequest myRequest = System.Net.WebRequest.Create("http://" + url + "/" + cid + "/staticdata/SeoInfo.xml");
            try
            {
                myResponse = myRequest.GetResponse();
                // The file is decoded as GB2312, so Chinese text in other encodings would not be
                // read correctly.
                System.IO.StreamReader sr = new System.IO.StreamReader(myResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("gb2312"));
                string doc = sr.ReadToEnd();
                myResponse.Close();
                // The lazy group stops at the first closing tag, and since "." does not cross
                // newlines, a value split over lines is not matched.
                Regex re1 = new Regex(@"<HotWord1>(.*?)<\/HotWord1>");
                if (re1.IsMatch(doc))
                {
                    MatchCollection m1 = re1.Matches(doc);
                    // IsMatch guarantees at least one match, so m1[0] exists; later duplicates of
                    // the tag are ignored.
                    dtbl.Rows.Add(m1[0].Groups[1].ToString());
                }
                Regex re2 = new Regex(@"<HotWord2>(.*?)<\/HotWord2>");
                if (re2.IsMatch(doc))
                {
                    MatchCollection m2 = re2.Matches(doc);
                    dtbl.Rows.Add(m2[0].Groups[1].ToString());
                }
                Regex re3 = new Regex(@"<HotWord3>(.*?)<\/HotWord3>");
                if (re3.IsMatch(doc))
                {
                    MatchCollection m3 = re3.Matches(doc);
                    dtbl.Rows.Add(m3[0].Groups[1].ToString());
                }
                // For a body holding only HotWord1 "a" and HotWord3 "c", the table holds the rows
                // "a" and "c", with no row for the missing tag.
                dtbl.AcceptChanges();
                return dtbl;
            }
            catch (Exception ex)
            {
                // Rows are added only after the whole body is read, so a failed download leaves
                // dtbl empty for this https retry.
                myRequest = System.Net.WebRequest.Create("https://" + url + "/" + cid + "/staticdata/SeoInfo.xml");
                try
                {
                    myResponse = myRequest.GetResponse();
                    System.IO.StreamReader sr = new System.IO.StreamReader(myResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("gb2312"));
                    string doc2 = sr.ReadToEnd();
                    myResponse.Close();
                    Regex re1 = new Regex(@"<HotWord1>(.*?)<\/HotWord1>");
                    if (re1.IsMatch(doc2))
                    {
                        MatchCollection m1 = re1.Matches(doc2);
                        dtbl.Rows.Add(m1[0].Groups[1].ToString());
                    }
                    Regex re2 = new Regex(@"<HotWord2>(.*?)<\/HotWord2>");
                    if (re2.IsMatch(doc2))
                    {
                        MatchCollection m2 = re2.Matches(doc2);
                        dtbl.Rows.Add(m2[0].Groups[1].ToString());
                    }
                    Regex re3 = new Regex(@"<HotWord3>(.*?)<\/HotWord3>");
                    if (re3.IsMatch(doc2))
                    {
                        MatchCollection m3 = re3.Matches(doc2);
                        dtbl.Rows.Add(m3[0].Groups[1].ToString());
                    }
                    dtbl.AcceptChanges();
                    return dtbl;
                }
                catch (Exception ex2)
                {
                    // Both attempts failed.
                    return null;
                }
            }
        }
        /// <summary>
        /// Builds a City/PZ table: first the names in citytable with an empty PZ, then "name|value"
        /// lines from four site files, skipping names already present. Every file is fetched over
        /// http only; a file that fails or has no "|" counts as empty. Returns null if anything
        /// outside the per-file reads throws.
        /// </summary>
        public static System.Data.DataTable GetServiceData(string url, string cid,System.Data.DataTable citytable)
        {
            try
            {
                System.IO.StreamReader sr = null;
                string doc = "";
                string doc2 = "";
                string doc3 = "";
                string doc4 = "";
                WebResponse myResponse = null;
                // Source doc, merged second in the order below.
                WebRequest myRequest = System.Net.WebRequest.Create("http://" + url + "/product/city.txt");
                try
                {
                    myResponse = myRequest.GetResponse();
                    sr = new System.IO.StreamReader(myResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("gb2312"));
                    doc = sr.ReadToEnd();
                    myResponse.Close();
                    // A body without any "|" cannot hold a "name|value" line, so it is dropped
                    // entirely.
                    if (doc.IndexOf("|") == -1)
                        doc = "";
                }
                catch (Exception ex)
                {
                    doc = "";
                }
                // Source doc2, merged first, right after the citytable rows.
                myRequest = System.Net.WebRequest.Create("http://" + url + "/pages/customarea/customarea.txt");
                try
                {
                    myResponse = myRequest.GetResponse();
                    sr = new System.IO.StreamReader(myResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("gb2312"));
                    doc2 = sr.ReadToEnd();
                    myResponse.Close();
                    if (doc2.IndexOf("|") == -1)
                        doc2 = "";
                }
                catch (Exception ex)
                {
                    doc2 = "";
                }
                // Source doc3, per-cid file merged third.
                myRequest = System.Net.WebRequest.Create("http://" + url + "/" + cid + "/staticdata/customarea.txt");
                try
                {
                    myResponse = myRequest.GetResponse();
                    sr = new System.IO.StreamReader(myResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("gb2312"));
                    doc3 = sr.ReadToEnd();
                    myResponse.Close();
                    // Text from the first "<!DOCTYPE" onward is cut off and carriage returns
                    // removed, so only the plain list before any appended HTML page is parsed.
                    if (doc3.Contains("<!DOCTYPE"))
                        doc3 = doc3.Substring(0, doc3.IndexOf("<!DOCTYPE")).Replace("\r", "");
                    if (doc3.IndexOf("|") == -1)
                        doc3 = "";
                }
                catch (Exception ex)
                {
                    doc3 = "";
                }
                // Source doc4, per-cid file merged last.
                myRequest = System.Net.WebRequest.Create("http://" + url + "/" + cid + "/staticdata/city.txt");
                try
                {
                    myResponse = myRequest.GetResponse();
                    sr = new System.IO.StreamReader(myResponse.GetResponseStream(), System.Text.Encoding.GetEncoding("gb2312"));
                    doc4 = sr.ReadToEnd();
                    myResponse.Close();
                    if (doc4.Contains("<!DOCTYPE"))
                        doc4 = doc4.Substring(0, doc4.IndexOf("<!DOCTYPE")).Replace("\r", "");
                    if (doc4.IndexOf("|") == -1)
                        doc4 = "";
                }
                catch (Exception ex)
                {
                    doc4 = "";
                }
                // sr and myResponse hold only the last reader and response assigned above.
                sr?.Close();
                sr?.Dispose();
                myResponse?.Close();
                // Split on '\n' alone, so lines from doc and doc2 keep a trailing '\r' when the
                // file uses CRLF; that '\r' ends up in PZ.
                string[] strarray = doc2.Split('\n');
                DataTable dtbl = new DataTable();
                dtbl.Columns.Add(new DataColumn("City", typeof(String)));
                dtbl.Columns.Add(new DataColumn("PZ", typeof(String)));
                // Names from citytable come first, so a file line with the same name is skipped
                // and the PZ stays empty.
                if (citytable != null && citytable.Rows.Count > 0)
                {
                    for (int i = 0; i < citytable.Rows.Count; i++)
                    {                       
                        // All spaces are removed from the name, so "A B" is stored as "AB" and
                        // only matches file lines written without spaces.
                        string city = citytable.Rows[i][0].ToString().Replace(" ", "");
                        dtbl.Rows.Add(city, "");
                    }
                }           
                // Merge order decides which PZ wins for a name: doc2, then doc, then doc3, then
                // doc4.
                if (strarray.Length > 0)
                {
                    for (int i = 0; i < strarray.Length; i++)
                    {
                        // Blank lines and lines without "|" are ignored.
                        if (!String.IsNullOrEmpty(strarray[i]) && strarray[i].Contains("|"))
                        {
                            // Single quotes in the name are doubled so the filter literal stays
                            // well formed; the line is skipped when exactly one row already has
                            // that City.
                            if (dtbl.Select("City = '" + strarray[i].Substring(0, strarray[i].IndexOf('|')).Replace("'", "''") + "'").Length == 1)
                                continue;
                            // Splits at the first "|": "A|b|c" adds City "A" with PZ "b|c", and
                            // "A|" adds City "A" with an empty PZ.
                            dtbl.Rows.Add(strarray[i].Substring(0, strarray[i].IndexOf('|')), strarray[i].Substring(strarray[i].IndexOf('|') + 1, strarray[i].Length - strarray[i].IndexOf('|') - 1));
                        }
                    }
                    dtbl.AcceptChanges();
                }
                // Same merge for doc, after doc2's lines are in the table.
                strarray = doc.Split('\n');
                if (strarray.Length > 0)
                {
                    for (int i = 0; i < strarray.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(strarray[i]) && strarray[i].Contains("|"))
                        {
                            if (dtbl.Select("City = '" + strarray[i].Substring(0, strarray[i].IndexOf('|')).Replace("'", "''") + "'").Length == 1)
                                continue;
                            dtbl.Rows.Add(strarray[i].Substring(0, strarray[i].IndexOf('|')), strarray[i].Substring(strarray[i].IndexOf('|') + 1, strarray[i].Length - strarray[i].IndexOf('|') - 1));
                        }
                    }
                    dtbl.AcceptChanges();
                }
                // Same merge for doc3, whose '\r' characters were already removed.
                strarray = doc3.Split('\n');
                if (strarray.Length > 0)
                {
                    for (int i = 0; i < strarray.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(strarray[i]) && strarray[i].Contains("|"))
                        {
                            if (dtbl.Select("City = '" + strarray[i].Substring(0, strarray[i].IndexOf('|')).Replace("'", "''") + "'").Length == 1)
                                continue;
                            dtbl.Rows.Add(strarray[i].Substring(0, strarray[i].IndexOf('|')), strarray[i].Substring(strarray[i].IndexOf('|') + 1, strarray[i].Length - strarray[i].IndexOf('|') - 1));
                        }
                    }
                    dtbl.AcceptChanges();
                }
                // Same merge for doc4, the last source.
                strarray = doc4.Split('\n');
                if (strarray.Length > 0)
                {
                    for (int i = 0; i < strarray.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(strarray[i]) && strarray[i].Contains("|"))
                        {
                            if (dtbl.Select("City = '" + strarray[i].Substring(0, strarray[i].IndexOf('|')).Replace("'", "''") + "'").Length == 1)
                                continue;
                            dtbl.Rows.Add(strarray[i].Substring(0, strarray[i].IndexOf('|')), strarray[i].Substring(strarray[i].IndexOf('|') + 1, strarray[i].Length - strarray[i].IndexOf('|') - 1));
                        }
                    }
                    dtbl.AcceptChanges();
                }
                // Row order follows citytable first and then the four sources in merge order.
                return dtbl;
            }
            catch (Exception ex)
            {
                // Reached for errors outside the per-file reads, such as a citytable row without
                // columns.
                return null;
            }
        }


        /// <summary>
        /// One proxy instance shared by all web service methods in the class; each method
        /// overwrites Url, the header and Credentials before calling, since values from the
        /// previous call stay on this object.
        /// </summary>
        static Company.cube.Library.ClientServiceT.WebService clientservice = new Company.cube.Library.ClientServiceT.WebService();

        /// <summary>
        /// Same host probe as checkurl, but with a plain WebClient and no custom timeout, and the
        /// host string returned typed as object.
        /// </summary>
        public static object newcheckurl(string url)
        {
            try
            {
                // A plain WebClient has no Timeout setting, so each probe waits for the underlying
                // request's default timeout rather than checkurl's 30 seconds.
                using (WebClient wc = new WebClient())
                {
                    string result = wc.DownloadString("http://" + url + "/geturl.aspx?url=" + url);
                    if (result.Length > 50)
                    {
                        throw new Exception("url error");
                    }
                    return result.Trim().Equals("") ? url : result.Trim();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    using (WebClient wc = new WebClient())
                    {
                        string result = wc.DownloadString("https://" + url + "/geturl.aspx?url=" + url);
                        if (result.Length > 50)
                        {
                            throw new Exception("url error");
                        }
                        return result.Trim().Equals("") ? url : result.Trim();
                    }
                }
                catch (Exception ex2)
                {
                    return url;
                }
            }
        }
       
    }
   
}
