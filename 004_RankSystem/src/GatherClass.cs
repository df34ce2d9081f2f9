/*
 * Static helpers that download a page as a string, cut text between start and end markers, resolve
 * links against a base address, strip HTML tags, check whether an address answers, and turn rank
 * text of the form 第P页 第N条 into numbers, differences and range labels. Failures are returned as
 * values, not exceptions. The string helpers return sentinels such as $UrlIsFalse$, $GetFalse$,
 * $StartFalse$, $EndFalse$ or $False$, list results carry one sentinel element, and the rank
 * helpers return 0 or an empty string, so callers must test for these first. No member calls
 * another, and the class holds no state.
 */
using System;
using System.Text;
using Company.cube.Library;
using System.Collections;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace RankSystem
{
    public class GatherClass
    {
        /// <summary>
        /// 抓取页面内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="EnCodeType"></param>
        /// <returns></returns>
        public static string GetHttpPage(string url, Encoding EnCodeType)
        {
            string strReturn = string.Empty;
            // Any address shorter than 10 characters is rejected without a request, returning
            // $UrlIsFalse$.
            if (url.Length < 10)
            {
                return "$UrlIsFalse$";
            }

            try
            {
                WebClient wc = new WebClient();
                // Sends the logged-on user's default network credentials, so a host that asks for
                // Windows authentication receives that identity.
                wc.Credentials = CredentialCache.DefaultCredentials;
                // The encoding decides how the downloaded bytes become the returned string; a
                // wrong choice gives garbled text, not an error.
                wc.Encoding = EnCodeType;
                strReturn = wc.DownloadString(url);
            }
            catch (Exception)
            {
                // Every failure, whether network, HTTP status or decoding, becomes the same
                // $GetFalse$, so the cause is not kept.
                strReturn = "$GetFalse$";
            }
            return strReturn;
        }


        /// <summary>
        /// Cuts the page after the first start marker and before the next end marker, optionally
        /// putting the markers back. Example: pageStr "a&lt;b&gt;x&lt;/b&gt;c", start "&lt;b&gt;",
        /// end "&lt;/b&gt;", inStart false, inEnd true: after the start cut "x&lt;/b&gt;c", after
        /// the end cut "x", result "x&lt;/b&gt;".
        /// </summary>
        public static string GetBody(string pageStr, string strStart, string strEnd, bool inStart, bool inEnd)
        {
            pageStr = pageStr.Trim();

            // A blank or whitespace-only start marker skips the cut, so the text is kept from its
            // beginning; the end marker below follows the same rule.
            if (strStart.Trim() != "")
            {
                int stBegin = pageStr.IndexOf(strStart);
                if ((strStart.Length == 0) || (stBegin < 0))
                {
                    return "$StartFalse$";
                }
                pageStr = pageStr.Substring(stBegin + strStart.Length, pageStr.Length - stBegin - strStart.Length);
            }
            if (strEnd.Trim() != "")
            {
                int stEnd = pageStr.IndexOf(strEnd);
                if ((strEnd.Length == 0) || (stEnd < 0))
                {
                    return "$EndFalse$";
                }
                // The end marker is searched in the already-cut remainder, so only an end that
                // follows the start counts.
                pageStr = pageStr.Substring(0, stEnd);
            }
            string str = pageStr;
            // The markers are put back even when one was blank and no cut was made; the final Trim
            // removes any whitespace that adds.
            if (inStart == true)
            {
                str = strStart + str;
            }
            if (inEnd == true)
            {
                str = str + strEnd;
            }
            return str.Trim();
        }


        /// <summary>
        /// 获取字符串中间内容
        /// </summary>
        public static string GetPaing(string pageStr, string strStart, string strEnd)
        {
            // Works backwards from the end marker: the page is cut before the first end marker,
            // and then the last start marker before that point is found. The result is therefore
            // the text just in front of the end marker.
            int stEnd = pageStr.IndexOf(strEnd);
            if ((strEnd.Length == 0) || (stEnd < 0))
            {
                return "$EndFalse$";
            }
            pageStr = pageStr.Substring(0, stEnd);

            // Example: "href=\"a\" href=\"p2\">next" with start "href=" and end ">next" is cut to
            // "href=\"a\" href=\"p2\"". The last "href=" leaves "\"p2\"", and the quote removal
            // below turns that into p2.
            int stBegin = pageStr.LastIndexOf(strStart);
            if ((strStart.Length == 0) || (stBegin < 0) || (stBegin > stEnd))
            {
                return "$StartFalse$";
            }
            pageStr = pageStr.Substring(stBegin + strStart.Length);

            // Double quotes, pairs of single quotes and every space are removed; a single quote
            // standing alone stays.
            pageStr = pageStr.Replace("\"", "");
            pageStr = pageStr.Replace("''", "");
            pageStr = pageStr.Replace(" ", "");

            pageStr = pageStr.Trim();
            return pageStr;
        }


        /// <summary>
        /// 分析出符合要求源码
        /// </summary>
        public static ArrayList GetArray(string pageStr, string strStart, string strEnd, bool inStart, bool inEnd)
        {
            // The returned list holds either the matched fragments or exactly one sentinel string,
            // so check its first element before use.
            ArrayList arr = new ArrayList();
          
            int stBegin = pageStr.IndexOf(strStart);
            if ((strStart.Length == 0) || (stBegin < 0))
            {
                arr.Add("$StartFalse$");
                return arr;
            }
            // Each marker is only checked to occur somewhere in the page. An end marker that
            // appears only before the start marker passes this test and leads to $NoneLink$ below.
            int stEnd = pageStr.IndexOf(strEnd);
            if ((strEnd.Length == 0) || (stEnd < 0))
            {
                arr.Add("$EndFalse$");
                return arr;
            }

            // Both markers are escaped so they match literally. The lazy .+? takes the shortest
            // run of at least one character up to the next end marker. Matching ignores case, and
            // because . excludes newlines, a fragment never spans lines. Example: start "<a" and
            // end "</a>" on "<a href=1>x</a><a href=2>y</a>" give two fragments.
            string aa = "(" + Regex.Escape(strStart) + ").+?(" + Regex.Escape(strEnd) + ")";
            Regex regex = new Regex(aa, RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(pageStr);
            foreach (Match match in matches)
            {
                arr.Add(match.ToString());
            }

            if (arr.Count == 0)
            {
                arr.Add("$NoneLink$");
                return arr;
            }

            string outstr = string.Empty;
            for (int i = 0; i < arr.Count; i++)
            {
                outstr = arr[i].ToString();
                // Replace removes every occurrence of the marker inside the fragment, not only the
                // ones at its ends.
                if (inStart == false)
                {
                    outstr = outstr.Replace(strStart, "");
                }
                if (inEnd == false)
                {
                    outstr = outstr.Replace(strEnd, "");
                }
                arr[i] = outstr;
            }
            return arr;
        }


        /// <summary>
        /// 将网址转换成真实网址
        /// </summary>
        public static string DefiniteUrl(string PrimitiveUrl, string ConsultUrl)
        {
            if (!ConsultUrl.StartsWith("http://") && !ConsultUrl.StartsWith("https://"))
            {
                ConsultUrl = "http://" + ConsultUrl;
            }

            ConsultUrl = ConsultUrl.Replace("\\", "/");
            // The separator :// is swapped for :\\ so that splitting on '/' and the final collapse
            // of // leave it alone; it is restored just before returning.
            ConsultUrl = ConsultUrl.Replace("://", ":\\\\");
            PrimitiveUrl = PrimitiveUrl.Replace("\\", "/");

            if (ConsultUrl.Substring(ConsultUrl.Length - 1) != "/")
            {
                if (ConsultUrl.IndexOf('/') > 0)
                {
                    if (ConsultUrl.Substring(ConsultUrl.LastIndexOf("/"), ConsultUrl.Length - ConsultUrl.LastIndexOf("/")).IndexOf('.') == -1) ConsultUrl = ConsultUrl + "/";
                }
                else ConsultUrl = ConsultUrl + "/";
            }

            // cluUrl[0] holds the scheme and host. For example, http:\\a.com/b/c/ splits into
            // http:\\a.com, b, c and an empty last part.
            string[] cluUrl = ConsultUrl.Split('/');
            string strReturn = string.Empty;

            // Absolute links are kept, and a link starting with '/' is joined to the scheme and
            // host.
            if (PrimitiveUrl.StartsWith("http://") || PrimitiveUrl.StartsWith("https://")) strReturn = PrimitiveUrl.Replace("://", ":\\\\");
            else if (PrimitiveUrl.StartsWith("/")) strReturn = cluUrl[0] + PrimitiveUrl;
            else if (PrimitiveUrl.StartsWith("./"))
            {
                PrimitiveUrl = PrimitiveUrl.Substring(2);
                if (ConsultUrl.Substring(ConsultUrl.Length - 1) == "/") strReturn = ConsultUrl + PrimitiveUrl;
                else strReturn = ConsultUrl.Substring(0, ConsultUrl.LastIndexOf('/')) + "/" + PrimitiveUrl;
            }
            else if (PrimitiveUrl.StartsWith("../"))
            {
                // Each leading ../ climbs one directory. Example: the base http:\\a.com/b/c/ has 4
                // parts; ../d.html keeps the parts below index 4-1-1=2, giving
                // http:\\a.com/b/d.html. Climbing more levels than the base has keeps no parts,
                // leaving only the bare remaining path.
                int Int_IfElseBack = 0;
                while (PrimitiveUrl.StartsWith("../"))
                {
                    PrimitiveUrl = PrimitiveUrl.Substring(3);
                    Int_IfElseBack = Int_IfElseBack + 1;
                }

                string a = "";

                for (int i = 0; i < cluUrl.Length - 1 - Int_IfElseBack; i++)
                {
                    a = a + cluUrl[i] + "/";
                }

                strReturn = a + PrimitiveUrl;
            }
            else
            {
                if (PrimitiveUrl.IndexOf('/') > -1)
                {
                    string[] b = PrimitiveUrl.Split('/');

                    if (b[0].IndexOf('.') > -1)
                    {
                        if (PrimitiveUrl.Substring(PrimitiveUrl.Length - 1) == "/") strReturn = "http://" + PrimitiveUrl;
                        if (b[b.Length - 1].IndexOf('.') > -1) strReturn = "http:\\\\" + PrimitiveUrl; else strReturn = "http:\\\\" + PrimitiveUrl + "/";
                    }
                    else
                    {
                        if (ConsultUrl.Substring(ConsultUrl.Length - 1) == "/") strReturn = ConsultUrl + PrimitiveUrl;
                        else strReturn = ConsultUrl.Substring(0, ConsultUrl.LastIndexOf('/')) + "/" + PrimitiveUrl;
                    }
                }
                else
                {
                    if (PrimitiveUrl.IndexOf('.') > -1)
                    {
                        // When the link has no slash but has a dot, the text after the base's last
                        // dot is compared with com, cn, net and org. On a match the link is taken
                        // as a host name; otherwise it is a file beside the base.
                        string nameCheck = ConsultUrl.Substring(ConsultUrl.LastIndexOf('.') + 1);
                        if (ConsultUrl.Substring(ConsultUrl.Length - 1) == "/")
                        {
                            if (nameCheck == "com" || nameCheck == "cn" || nameCheck == "net" || nameCheck == "org") strReturn = "http:\\\\" + PrimitiveUrl + "/";
                            else strReturn = ConsultUrl + PrimitiveUrl;
                        }
                        else
                        {
                            if (nameCheck == "com" || nameCheck == "cn" || nameCheck == "net" || nameCheck == "org") strReturn = "http:\\\\" + PrimitiveUrl + "/";
                            else strReturn = ConsultUrl.Substring(0, ConsultUrl.LastIndexOf('/')) + "/" + PrimitiveUrl;
                        }
                    }
                    else
                    {
                        // A link with neither slash nor dot is taken as a directory name and gains
                        // a trailing slash.
                        if (ConsultUrl.Substring(ConsultUrl.Length - 1) == "/") strReturn = ConsultUrl + PrimitiveUrl + "/";
                        else strReturn = ConsultUrl.Substring(0, ConsultUrl.LastIndexOf('/')) + "/" + PrimitiveUrl + "/";
                    }
                }
            }

            // A leading '/' is dropped. One pass of Replace then turns each // into /, the swapped
            // separator goes back to ://, and an empty result becomes $False$.
            if (strReturn.Substring(0, 1) == "/") strReturn = strReturn.Substring(1);

            if (strReturn.Length > 0)
            {
                strReturn = strReturn.Replace("//", "/");
                strReturn = strReturn.Replace(":\\\\", "://");
            }
            else strReturn = "$False$";

            return strReturn;
        }


        /// <summary>
        /// 过滤掉特定HTML标签
        /// </summary>
        public static string ScriptHtml(string ConStr, string TagName, int FType)
        {
            // FType picks the mode; any value other than 1, 2 or 3 returns the text unchanged.
            // TagName goes into the pattern unescaped, so it is read as regex syntax.
            Regex regex;
            switch (FType)
            {
                case (1):    //保留标签内文本 把标签及属性过滤掉
                    // Removes only opening tags with their attributes; closing tags such as </b>
                    // don't match because of the slash, so they stay.
                    regex = new Regex("<" + TagName + "([^>])*>", RegexOptions.IgnoreCase);
                    ConStr = regex.Replace(ConStr, "");
                    break;

                case (2):    //同时过滤标签之间的文本
                    // Removes whole elements, content included, up to the nearest closing tag.
                    // Without Singleline, an element whose content crosses a newline is not
                    // matched.
                    regex = new Regex("<" + TagName + "([^>])*>.*?</" + TagName + "([^>])*>", RegexOptions.IgnoreCase);
                    ConStr = regex.Replace(ConStr, "");
                    break;

                case (3):    //过滤标签不过滤其文本内容
                    // Opening tags are removed first and closing tags second, which keeps the text
                    // between them.
                    regex = new Regex("<" + TagName + "([^>])*>", RegexOptions.IgnoreCase);
                    ConStr = regex.Replace(ConStr, "");
                    regex = new Regex("</" + TagName + "([^>])*>", RegexOptions.IgnoreCase);
                    ConStr = regex.Replace(ConStr, "");
                    break;
            }
            return ConStr;
        }


        /// <summary>
        /// 过滤掉所有HTML标签
        /// </summary>
        public static string NoHtml(string ConStr)
        {
            // Removes each span from '<' plus one character up to the next '>' with no '<' in
            // between. This covers opening, closing and self-closing tags, and also plain text
            // such as "< b >" in "a < b > c".
            Regex regex = new Regex("(\\<.[^\\<]*\\>)", RegexOptions.IgnoreCase);
            ConStr = regex.Replace(ConStr, "");

            //获取结束标签
            regex = new Regex("(\\<\\/[^\\<]*\\>)", RegexOptions.IgnoreCase);
            ConStr = regex.Replace(ConStr, "");

            return ConStr;
        }


        /// <summary>
        /// 判断网站是否存在
        /// </summary>
        public bool UrlIsExist(string url)
        {
            // This is an instance method, unlike the rest of the class, so it needs an object to
            // call it. A string that isn't an absolute URI gives false without a request.
            Uri uri = null;
            try
            {
                uri = new Uri(url);
            }
            catch
            {
                return false;
            }

            bool isExists = false;
            HttpWebRequest req = WebRequest.Create(uri) as HttpWebRequest;
            // HEAD asks for headers only, so no body is downloaded.
            req.Method = "HEAD";
            try
            {
                // Only status 200 counts here; any other non-error status leaves the result false.
                using (HttpWebResponse response = req.GetResponse() as HttpWebResponse)
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        isExists = true;
                    }
            }
            catch (WebException ex)
            {
                try
                {
                    // Error statuses arrive as WebException, and every status except 404, such as
                    // 403 or 500, counts as existing.
                    using (HttpWebResponse response = ex.Response as HttpWebResponse)
                        isExists = (response.StatusCode != HttpStatusCode.NotFound);
                }
                catch
                {
                    // With no response, as on a name lookup or connection failure, reading
                    // StatusCode throws. The exception's own status then decides, and for such
                    // failures it is not Success, so the result is false.
                    isExists = ex.Status == WebExceptionStatus.Success;
                }
            }
            return isExists;
        }
        public static bool RemoteFileExists(string fileUrl)
        {

            // Uses the scheme's default request method, GET for HTTP, and treats any response as
            // existing. Every exception, including HTTP error statuses, gives false. The body is
            // never read, and finally closes the response whether or not the check succeeded.
            bool result = false;
            System.Net.WebResponse response = null;
            try
            {

                System.Net.WebRequest req = System.Net.WebRequest.Create(fileUrl);
                response = req.GetResponse();
                result = response != null ? true : false;
            }
            catch (Exception)
            {

                result = false;
            }
            finally
            {

                if (response != null)
                {
                    response.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 从百度源代码页面分析
        /// </summary>
        public static int GetRankNum(string content)
        {
            // Reads the first match of 第P页 第N条 (page P, item N) and converts it to an overall
            // position, assuming ten results per page. For example, 第3页 第5条 gives (3-1)*10+5 = 25.
            Regex rgx = new Regex("第(.*?)页 第(.*?)条", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            try
            {
                string page = rgx.Match(content).Result("$1");
                string num = rgx.Match(content).Result("$2");
                int pageNum = Int32.Parse(page);
                int num_ = Int32.Parse(num);
                return ((pageNum - 1) * 10 + num_);
            }
            catch
            {
                // Missing or non-numeric captures land here. A result of 0 therefore means no
                // usable rank, never a position.
                return 0;
            }
        }

        /// <summary>
        /// Returns the position of content1 minus that of content2. Each string is in page form 第P页
        /// 第N条 or item form 第N条, and a 页 anywhere in it selects page form. Example: 第2页 第3条 (13)
        /// against 第20条 gives 13-20 = -7; a negative value means content1 is nearer the top.
        /// </summary>
        public static int GetRankNum(string content1, string content2)
        {
            Regex rgx = new Regex("第(.*?)页 第(.*?)条", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Regex rgx1 = new Regex("第(.*?)条", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            try
            {
                //两个数据都是页面排名
                if (content1.Contains("页") && content2.Contains("页"))
                {
                    string page1 = rgx.Match(content1).Result("$1");
                    string num1 = rgx.Match(content1).Result("$2");
                    string page2 = rgx.Match(content2).Result("$1");
                    string num2 = rgx.Match(content2).Result("$2");

                    int pageNum1 = Int32.Parse(page1);
                    int pageNum2 = Int32.Parse(num1);
                    int pageOld1 = Int32.Parse(page2);
                    int pageOld2 = Int32.Parse(num2);
                    return ((pageNum1 - 1) * 10 + pageNum2) - ((pageOld1 - 1) * 10 + pageOld2);
                }
                //content1为页面排名
                else if (content1.Contains("页"))
                {
                    string page1 = rgx.Match(content1).Result("$1");
                    string num1 = rgx.Match(content1).Result("$2");
                    string num2 = rgx1.Match(content2).Result("$1");
                    // An item-form capture with several comma-separated numbers is cut to its
                    // first one, so 第5,9条 counts as 5.
                    if (num2.Contains(","))
                        num2 = rgx1.Match(content2).Result("$1").Split(',')[0];

                    int pageNum1 = Int32.Parse(page1);
                    int pageNum2 = Int32.Parse(num1);
                    int pageOld = Int32.Parse(num2);
                    return ((pageNum1 - 1) * 10 + pageNum2) - pageOld;
                }
                //content2为页面排名
                else if (content2.Contains("页"))
                {
                    string num1 = rgx1.Match(content1).Result("$1");
                    if (num1.Contains(","))
                        num1 = rgx1.Match(content1).Result("$1").Split(',')[0];

                    string page2 = rgx.Match(content2).Result("$1");
                    string num2 = rgx.Match(content2).Result("$2");
                    int pageNum = Int32.Parse(num1);
                    int pageOld1 = Int32.Parse(page2);
                    int pageOld2 = Int32.Parse(num2);
                    return pageNum - ((pageOld1 - 1) * 10 + pageOld2);
                }
                else
                {
                    string num1 = rgx1.Match(content1).Result("$1");
                    if (num1.Contains(","))
                        num1 = rgx1.Match(content1).Result("$1").Split(',')[0];
                    string num2 = rgx1.Match(content2).Result("$1");
                    if (num2.Contains(","))
                        num2 = rgx1.Match(content2).Result("$1").Split(',')[0];
                    int pageNum = Int32.Parse(num1);
                    int pageOld = Int32.Parse(num2);
                    return pageNum - pageOld;
                }
            }
            catch
            {
                // Any parse failure returns 0, the same value an unchanged rank produces.
                return 0;
            }
        }

        /// <param name="key">关键词</param>
        /// <param name="rank">当前实际排名</param>
        /// <returns></returns>
        public static string GetProspectIP(string key, string rank)
        {
            // The row is chosen by keyword length and the column by rank depth; the cell is
            // returned as text.
            string[,] ipArray = new string[3, 3] { { "60 ~ 100", "20 ~ 60", "10 ~ 20" }, { "30 ~ 60", "7 ~ 30", "1 ~ 7" }, { "10 ~ 30", "3 ~ 10", "1 ~ 3" } };
            try
            {
                // The rank 无 (none) returns "-" without a lookup. Any exception, including a null
                // key or rank, returns an empty string.
                if (rank.Equals("无")) return "-";
                Regex rgx = new Regex("第(.*?)页 第(.*?)条", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                Regex rgx1 = new Regex("第(.*?)条", RegexOptions.IgnoreCase | RegexOptions.Singleline);

                int keyword = 0; int IPchecked = 0;
                int keyLength = key.Length;
                // Up to 3 characters selects row 0, 4 to 6 selects row 1, and 7 or more selects
                // row 2.
                if (keyLength <= 3)
                {
                    keyword = 0;
                }
                else if (keyLength <= 6)
                {
                    keyword = 1;
                }
                else
                {
                    keyword = 2;
                }
                if (rank.Contains("页"))
                {
                    int pageNum = Int32.Parse(rgx.Match(rank).Result("$1"));
                    // In page form only the page number counts: pages 1-2 give column 0, 3-5
                    // column 1 and later pages column 2. Example: a 5-character key with 第4页 第2条
                    // gives row 1, column 1, "7 ~ 30".
                    if (pageNum <= 2)
                    {
                        IPchecked = 0;
                    }
                    else if (pageNum <= 5)
                    {
                        IPchecked = 1;
                    }
                    else
                    {
                        IPchecked = 2;
                    }
                }
                else
                {
                    string numStr = rgx1.Match(rank).Result("$1");
                    int num = 0;
                    // In item form the last of several comma-separated numbers is used, whereas
                    // GetRankNum takes the first. Up to 20 gives column 0, 21-50 column 1 and
                    // above 50 column 2.
                    if (numStr.Contains(","))
                    {
                        string[] numArr = numStr.Split(',');
                        num = Int32.Parse(numArr[numArr.Length - 1]);
                    }
                    else num = Int32.Parse(numStr);
                    if (num <= 20)
                    {
                        IPchecked = 0;
                    }
                    else if (num <= 50)
                    {
                        IPchecked = 1;
                    }
                    else
                    {
                        IPchecked = 2;
                    }
                }
                string result = ipArray[keyword, IPchecked];
                return result;
            }
            catch
            {
                return "";
            }
        }
    }
}
