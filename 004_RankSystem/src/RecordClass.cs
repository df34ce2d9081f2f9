/*
 * Renders keyword-ranking results as HTML table strings and reads back the last saved table so
 * each keyword's new rank can be compared with its previous one. WriteHtml and WriteHtmlEn first
 * load history through GetHistoryData, then append one row per DataRow through MultiFunction or
 * MultiFunctionEn, both of which number rows with the shared static index. WriteHtmlForeign
 * instead numbers rows with a local counter passed by reference and skips rows that have no
 * result. GetHistoryData picks the newest saved .html file for a client folder, normalises its
 * markup, converts it to XML and runs an XSLT to get rows of keyword, engine and rank.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace RankSystem
{
    public class RecordClass
    {
        /// <summary>
        /// Row number shared by every instance and every thread, incremented before each row is
        /// written, so the first row shows 1. Only WriteHtml and WriteHtmlEn reset it to 0, and
        /// only after they finish a table.
        /// </summary>
        public static int index = 0;

        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string, and HtmlEncode escapes
        /// quotes and apostrophes, so the result can go into text and into single- or double-quoted
        /// attributes.
        /// </summary>
        private static string Encode(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// 生成词库表格
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string WriteHtml(DataTable dt,string cid, string time)
        {
            // A null or empty table gives an empty string, and the history file is not read at
            // all.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataTable HistoryWordTable = null;
                // Any failure while reading or transforming history is swallowed, so the table is
                // still built and rows are simply compared against an empty history.
                try
                {
                    HistoryWordTable = GetHistoryData(cid);
                }
                catch
                { }
                finally
                {
                    // GetHistoryData can return null when ProcessTable's transform yields no
                    // table. This empty table has the three columns MultiFunction filters on, so
                    // Select still works.
                    if (HistoryWordTable == null)
                    {
                        HistoryWordTable = new DataTable();
                        HistoryWordTable.Columns.Add("_关键词", typeof(string));
                        HistoryWordTable.Columns.Add("搜索引擎", typeof(string));
                        HistoryWordTable.Columns.Add("排名", typeof(string));
                    }
                }
                StringBuilder sb = new StringBuilder();
                // The hidden input goes before the table. ProcessTable later wraps both in one
                // root element when this output is read back as history.
                if (!string.IsNullOrWhiteSpace(time))
                {
                    //保存生成时间以供对比信息生成
                    sb.Append(@"<input type=""hidden"" value='" + Encode(time) + "' />");
                }
                // The name="newtable" marker is what GetHistoryData looks for to send a saved file
                // of this layout to ProcessTable.
                sb.Append(@"<table id=""newtr"" style=""width: 100%; line-height: 24px; font-size: 12px;"" name=""newtable""> <tbody><tr style=""font-size: 12px; background-color: rgb(228, 228, 228);""><td style=""width: 75px; text-align: center;"">序号</td><td style=""width: 282px; text-align: center;"">关键词</td><td style=""width: 75px; text-align: center;"">搜索引擎</td><td style=""width: 141px; text-align: center;"">排名</td><td style=""width: 94px; text-align: center;"">排名变化</td><td style=""width: 169px; text-align: center;"">预估带来流量(IP)</td><td style=""width: 104px; text-align: center;"">查看</td></tr>");
                // Each call raises the static index, so rows are numbered 1..n in table order.
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    sb.Append(MultiFunction(dt.Rows[j], HistoryWordTable));
                }

                sb.Append("</tbody></table>");
                // Reset so the next table starts again at 1.
                index = 0;
                return sb.ToString();
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// 国际版本表格
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cid">客户编号</param>
        /// <param name="time"></param>
        /// <returns></returns>
        public string WriteHtmlEn(DataTable dt, string cid, string time)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                DataTable HistoryWordTable = null;
                try
                {
                    // Loaded the same way as in WriteHtml, but MultiFunctionEn never reads the
                    // table, so its contents do not affect the output.
                    HistoryWordTable = GetHistoryData(cid);
                }
                catch
                { }
                finally
                {
                    if (HistoryWordTable == null)
                    {
                        // These columns exist only so a non-null table can be passed on.
                        // MultiFunctionEn does not use them.
                        HistoryWordTable = new DataTable();
                        HistoryWordTable.Columns.Add("No.", typeof(string));
                        HistoryWordTable.Columns.Add("keyword ", typeof(string));
                        HistoryWordTable.Columns.Add("yahoo ", typeof(string));
                        HistoryWordTable.Columns.Add("google ", typeof(string));
                        HistoryWordTable.Columns.Add("aol ", typeof(string));
                        HistoryWordTable.Columns.Add("bing ", typeof(string));
                    }
                }
                StringBuilder sb = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(time))
                {
                    //保存生成时间以供对比信息生成
                    sb.Append(@"<input type=""hidden"" value='" + Encode(time) + "' />");
                }
                // Seven header cells: number, keyword and five engines, matching the seven cells
                // MultiFunctionEn writes for an eight-column row.
                sb.Append(@"<table id=""newtr"" style=""BORDER-TOP: thin dashed; BORDER-RIGHT: thin dashed; WIDTH: 100%; BORDER-BOTTOM: thin dashed; BORDER-LEFT: thin dashed"" name=""newtable""> <tbody><tr style=""BACKGROUND-COLOR: #bdf0fd""><td style=""WIDTH: 5%"" index=""0"" count=""0"">No.</td><td style=""WIDTH: 45%"" index=""0"" count=""0"">keyword </td><td style=""WIDTH: 10%"" index=""1"" count=""0"">yahoo </td><td style=""WIDTH: 10%"" index=""2"" count=""0"">google</td><td style=""WIDTH: 10%"" index=""3"" count=""0"">aol </td><td style=""WIDTH: 10%"" index=""4"" count=""0"">ask </td><td style=""WIDTH: 10%"" index=""5"" count=""0"">bing </td></tr>");

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    sb.Append(MultiFunctionEn(dt.Rows[j], HistoryWordTable));
                }

                sb.Append("</tbody></table>");
                // Same reset as in WriteHtml, because MultiFunctionEn shares the static counter.
                index = 0;
                return sb.ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 扎根版本搜索结果
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string WriteHtmlForeign(DataTable dt, string cid)
        {
            // No history lookup and no hidden time input here. Only the current results are shown.
            if (dt != null && dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(@"<TABLE id=newtr style=""BORDER-TOP: thin dashed; BORDER-RIGHT: thin dashed; WIDTH: 100%; BORDER-BOTTOM: thin dashed; BORDER-LEFT: thin dashed""><TBODY><TR style=""BACKGROUND-COLOR: #bdf0fd""><TD style=""WIDTH: 5%"" index=""0"" count=""0"">No.</TD><TD style=""WIDTH: 45%"" index=""0"" count=""0"">keyword </TD><TD style=""WIDTH: 10%"" index=""1"" count=""0"">yahoo </TD><TD style=""WIDTH: 10%"" index=""2"" count=""0"">google </TD><TD style=""WIDTH: 10%"" index=""3"" count=""0"">aol </TD><TD style=""WIDTH: 10%"" index=""4"" count=""0"">ask </TD><TD style=""WIDTH: 10%"" index=""5"" count=""0"">bing </TD></TR>");

                // Local counter, raised only when a row is actually emitted, so skipped rows leave
                // no gaps in the numbering.
                int i = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    sb.Append(MultiFunction(dt.Rows[j], ref i));
                }

                sb.Append("</TBODY></TABLE>");
                return sb.ToString();
            }
            else
                return string.Empty;
        }


        /// <summary>
        /// 替换搜索引擎名称，添加详细搜索结果链接
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected string MultiFunction(DataRow dr, DataTable HistoryWordTable)
        {
            string str = "";
            // Column layout expected in dr: 1 keyword, 2 engine name, 3 current rank, 5 estimated
            // traffic, 7 result link. Other indexes are not read.
            str += "<tr><td width=\"8%\" align=\"center\">" + (++index) + "</td><td width=\"30%\" align=\"center\">" + Encode(dr[1]) + "</td>";
            str += "<td width=\"8%\" align=\"center\">" + Encode(dr[2]) + "</td>";
            str += "<td width=\"15%\" align=\"center\" result=\"" + Encode(dr[3]) + "\">" + Encode(dr[3]) + "</td>";

            // Single quotes are doubled because Select takes a filter expression in which string
            // literals are single-quoted. The match needs both keyword and engine to be equal to
            // the history row's values.
            DataRow[] drsTmp = HistoryWordTable.Select("_关键词='" + dr[1].ToString().Replace("'", "''") + "'and 搜索引擎='" + dr[2].ToString().Replace("'", "''") + "'");
            if (drsTmp.Length > 0)
            {
                // If the history holds duplicates, only the first matching row's rank is compared.
                string historyVal = drsTmp[0]["排名"].ToString();

                // "无" means not ranked. Both ranked: compare numerically. Both unranked: no
                // change. Only one unranked: ranking was gained or lost.
                if (historyVal != "无" && dr[3].ToString() != "无")
                {
                    // The sign of GetRankNum decides the arrow: positive shows a red down arrow,
                    // zero an orange dash and negative a green up arrow.
                    int sub = GatherClass.GetRankNum(dr[3].ToString(), historyVal);
                    if (sub > 0)
                    {
                        str += "<td width=\"10%\" align=\"center\"><label style=\"color:red;font-weight:bolder;\">↓</label></td>";
                    }
                    else if (sub == 0)
                    {
                        str += "<td width=\"10%\" align=\"center\"><label style=\"color:rgb(255,108,0);font-weight:bolder;\">—</label></td>";
                    }
                    else
                    {
                        str += "<td width=\"10%\" align=\"center\"><label style=\"color:green;font-weight:bolder;\">↑</label></td>";
                    }
                }
                else if (historyVal == "无" && dr[3].ToString() == "无")
                {
                    str += "<td width=\"10%\" align=\"center\"><label style=\"color:rgb(255,108,0);font-weight:bolder;\">—</label></td>";
                }
                else if (historyVal == "无")
                {
                    // Previously unranked and ranked now counts as a rise.
                    str += "<td width=\"10%\" align=\"center\"><label style=\"color:green;font-weight:bolder;\">↑</label></td>";
                }
                else
                {
                    // Only reached when the current rank is "无" and the history one is not, i.e.
                    // the ranking was lost.
                    str += "<td width=\"10%\" align=\"center\"><label style=\"color:red;font-weight:bolder;\">↓</label></td>";
                }
            }
            else
            {
                // A keyword/engine pair with no history row is treated as a rise, so a first
                // report shows green up arrows throughout.
                str += "<td width=\"10%\" align=\"center\"><label style=\"color:green;font-weight:bolder;\">↑</label></td>";
            }
            str += "<td width=\"18%\" align=\"center\">" + Encode(dr[5]) + "</td>";

            //搜索结果链接
            str += "<td width=\"11%\" align=\"center\"><a  style=\"color:#3366FF\" href=\"" + Encode(dr[7]) + "\" target=\"_blank\">查看结果</a> </td></tr>";
            return str;
        }

        /// <summary>
        /// 每一行关键词
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected string MultiFunctionEn(DataRow dr, DataTable HistoryWordTable)
        {
            string str = "";
            str += "<tr><td>" + (++index) + "</td><td>" + Encode(dr[1]) + "</td>";
            // An eight-item row has a fixed layout: 2 to 6 are engine cells and 7 holds the links
            // for cells 3 and 6, separated by "|".
            if (dr.ItemArray.Length == 8)
            {
                str += "<td>" + Encode(dr[2]) + "</td>";
                if (dr[3].ToString() != "无")
                {
                    // Cell 3 links to the text before the first "|". Without a "|" the whole of
                    // dr[7] is the link. Example: dr[7] "a|b|c" gives href "a".
                    if (dr[7].ToString().Contains("|"))
                    {
                        str += "<td><a target='_blank' href='" + Encode(dr[7].ToString().Substring(0, dr[7].ToString().IndexOf("|"))) + "'>" + Encode(dr[3]) + "</a></td>";
                    }
                    else
                    {
                        str += "<td><a target='_blank' href='" + Encode(dr[7]) + "'>" + Encode(dr[3]) + "</a></td>";
                    }
                }
                else
                {
                    str += "<td>" + Encode(dr[3]) + "</td>";
                }
                str += "<td>" + Encode(dr[4]) + "</td>";
                str += "<td>" + Encode(dr[5]) + "</td>";
                if (dr[6].ToString() != "无")
                {
                    // Text after the last "|". With "a|b|c" the href is "c". With no "|",
                    // LastIndexOf gives -1, so the whole string is used.
                    str += "<td><a target='_blank' href='" + Encode(dr[7].ToString().Substring(dr[7].ToString().LastIndexOf("|") + 1, dr[7].ToString().Length - dr[7].ToString().LastIndexOf("|") - 1)) + "'>" + Encode(dr[6]) + "</a></td></tr>";
                }
                else
                {
                    str += "<td>" + Encode(dr[6]) + "</td></tr>";
                }
            }
            else
            {
                // Any other width: every column from 2 on becomes a cell, and a value of the form
                // link|text becomes an anchor.
                for (int i = 2; i < dr.ItemArray.Length; i++)
                {
                    if (dr[i].ToString()!="无" && dr[i].ToString().Contains("|"))
                    {
                        // The order here is link first, then text. Example: "u|5" gives href "u"
                        // and text "5". Segments after the second are dropped.
                        str += "<td><a target='_blank' href='" + Encode(dr[i].ToString().Split('|')[0]) + "'>" + Encode(dr[i].ToString().Split('|')[1]) + "</a></td>";
                    }
                    else
                    {
                        str += "<td>" + Encode(dr[i]) + "</td>";
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// 国际版替换搜索引擎名称，添加详细搜索结果链接
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected string MultiFunction(DataRow dr, ref int row_id)
        {
            string row_str = string.Empty;

            // Replace removes every "无", so a value made only of "无" characters, or an empty one,
            // counts as no result. The row is written only if at least one of the five engines has
            // something else.
            if (!dr["yahoo"].ToString().Replace("无", "").Equals("") || !dr["google"].ToString().Replace("无", "").Equals("") ||
                !dr["aol"].ToString().Replace("无", "").Equals("") || !dr["ask"].ToString().Replace("无", "").Equals("") ||
                !dr["bing"].ToString().Replace("无", "").Equals(""))
            {
                // KeyType "9" adds the "(商机)" suffix to the displayed keyword. The comparison is
                // on the string form of the value.
                string keyword = dr["KeyType"].ToString().Equals("9") ? (dr["Key"].ToString() + "(商机)") : dr["Key"].ToString();
                // row_id is raised only inside this branch, so the caller's count equals the
                // number of emitted rows.
                row_str = row_str + "<TR><TD>" + (++row_id) + "</TD><TD>" + Encode(keyword) + "</TD><TD>"
                    + showforeignresult(dr["yahoo"].ToString()) + "</TD><TD>" + showforeignresult(dr["google"].ToString())
                    + "</TD><TD>" + showforeignresult(dr["aol"].ToString()) + "</TD><TD>"
                    + showforeignresult(dr["ask"].ToString()) + "</TD><TD>" + showforeignresult(dr["bing"].ToString())
                    + "</TD></TR>";
            }
            return row_str;
        }
        /// <summary>
        /// 搜索引擎词组转成中文名称
        /// </summary>
        /// <param name="eng"></param>
        /// <returns></returns>
        protected string checkengine(string eng)
        {
            // Unknown codes, including lowercase variants of the listed ones, return null, so
            // callers must handle a missing name.
            switch (eng)
            {
                case "Baidu":
                    return "百度";
                case "Baidum":
                    return "百度(移动)";
                case "Sogou":
                    return "搜狗";
                case "Sogoum":
                    return "搜狗(移动)";
                case "360":
                    return "360";
                case "sm":
                    return "神马(移动)";
                default:
                    return null;
            }
        }

        /// <summary>
        /// 生成或获取超链接
        /// 
        /// 原记录数据格式：国外版搜索引擎必须显示成超链接形式
        /// 显示名称 + "|" + 链接
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        protected string showforeignresult(string res)
        {
            // The order here is display text first, then link. Example: "3|u" gives href "u" and
            // text "3". Anything after a second "|" is ignored.
            if (res.Contains("|"))
            {
                string[] spl = res.Split('|');
                return "<a target='_blank' href='" + Encode(spl[1]) + "'>" + Encode(spl[0]) + "</a>";
            }
            else
            {
                return Encode(res);
            }
        }


        /// <summary>
        /// 获取上次保存的记录，如果表格不规范，执行专用方法进行处理
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static DataTable GetHistoryData(string cid)
        {
            // History is kept per client in a folder named by cid under the application's start-up
            // directory.
            string tpath = Application.StartupPath.ToString() + "/" + cid + "/";
            DataTable dt = new DataTable("Table");
            dt.Columns.Add("_关键词",typeof(string));
            dt.Columns.Add("搜索引擎", typeof(string));
            dt.Columns.Add("排名", typeof(string));
            // No folder means an empty three-column table, not null.
            if (Directory.Exists(tpath))
            {
                DirectoryInfo theFolder = new DirectoryInfo(tpath);
                // A default DateTime has year 1 and marks "no file chosen yet", so the first .html
                // file is always taken and later ones replace it only if they were written more
                // recently.
                DateTime maxTime = new DateTime();
                string path = string.Empty;
                foreach (FileInfo NextFile in theFolder.GetFiles("*.html"))
                {
                    if (maxTime.Year == 1)
                    {
                        maxTime = NextFile.LastWriteTime;
                        path = NextFile.FullName;
                    }
                    else
                    {
                        if (maxTime.CompareTo(NextFile.LastWriteTime) < 0)
                        {
                            maxTime = NextFile.LastWriteTime;
                            path = NextFile.FullName;
                        }
                    }
                }
                // Empty if the folder has no .html files.
                if (string.IsNullOrEmpty(path))
                    return dt;

                string content = string.Empty;

                // Read with the system default encoding, not UTF-8.
                using (StreamReader sr = new StreamReader(path, Encoding.Default))
                {
                    content = sr.ReadToEnd();
                }
                // A file naming all five international engines is an international table. Its rows
                // cannot be compared by keyword and engine, so the history is left empty.
                if (content.Contains("yahoo") && content.Contains("google") && content.Contains("aol") && content.Contains("ask") && content.Contains("bing"))
                {
                    return dt;
                }

                // Upper-case tags and unquoted attributes are normalised so the markup can be
                // parsed as XML. These are plain substring replacements and apply to text as well
                // as tags.
                content = content.Replace("id=newtr", "").Replace("TABLE", "table").Replace("TBODY", "tbody").Replace("TR", "tr").Replace("TD", "td").Replace("id=simplenewtr", "").Replace("align=center", "").Replace("align=middle", "").Replace("class=mf_list", "");
                // Row ids like "id=tr12>" are removed, leaving a bare ">".
                Regex r = new Regex("id=tr\\d+>");
                MatchCollection mc = r.Matches(content);
                foreach (Match m in mc)
                {
                    content = content.Replace(m.Value, ">");
                }
                //老自动优化系统数据格式转换
                if (content.Contains("name=\"newtable\""))
                {
                    // Files with the "newtable" marker are WriteHtml's own layout and are handled
                    // by ProcessTable.
                    return ProcessTable(content);
                }
                // The longer names "百度移动" and "搜狗移动" must be replaced before "百度" and "搜狗".
                // Otherwise they would become "baidu移动" and "sogou移动". These tokens are the column
                // names read below.
                content = content.Replace("360", "so360").Replace("神马（UC）", "sm").Replace("百度移动", "mbaidu").Replace("搜狗移动", "msogou").Replace("百度", "baidu").Replace("搜狗", "sogou");

                DataSet ds = new DataSet();
                // ReadXml needs well-formed XML. Malformed content throws here, and WriteHtml
                // catches it.
                ds.ReadXml(new MemoryStream(Encoding.UTF8.GetBytes(content)));

                // Create the XmlDataDocument
                XmlDataDocument xmlDataDoc = new XmlDataDocument(ds);
                // Create the XslCompiledTransform class
                System.Xml.Xsl.XslCompiledTransform t = new System.Xml.Xsl.XslCompiledTransform();
                // Stays true, so the mobile-engine columns below are always checked.
                bool isHalf = true;
                //半年记录表格进行转换

                // Load the XslTransform.
                if (content.Contains("name=\"newsimpletable\""))
                {
                    // The stylesheet is loaded only for files with the "newsimpletable" marker.
                    t.Load(Application.StartupPath.ToString() + "/XSLTFile4.xslt");
                }

                // Execute the transform and output the results.
                MemoryStream sourceStream = new MemoryStream();
                XmlTextWriter writer = new XmlTextWriter(sourceStream, System.Text.Encoding.UTF8);
                // The transform writes its output into sourceStream, which is then parsed back
                // into a DataSet.
                t.Transform(xmlDataDoc, null, writer);

                // Rewound so ReadXml starts at the beginning of what the transform just wrote.
                sourceStream.Position = 0;
                ds = new DataSet();
                ds.ReadXml(sourceStream);
                DataRow dr = dt.NewRow();
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Each transformed row becomes one history row per engine with a non-empty
                    // value. Example: keyword "x", baidu "5", and every other engine empty gives
                    // exactly one row: ("x", "百度", "5").
                    foreach (DataRow tdr in ds.Tables[0].Rows)
                    {
                        if (tdr["baidu"].ToString() != "")
                        {
                            // Desktop engines are stored under their Chinese names ("百度", "360",
                            // "搜狗"), which MultiFunction matches against dr[2].
                            dr = dt.NewRow();
                            dr["_关键词"] = tdr["关键词"];
                            dr["搜索引擎"] = "百度";
                            dr["排名"] = tdr["baidu"];
                            dt.Rows.Add(dr);
                        }


                        if (tdr["so360"].ToString() != "")
                        {
                            dr = dt.NewRow();
                            dr["_关键词"] = tdr["关键词"];
                            dr["搜索引擎"] = "360";
                            dr["排名"] = tdr["so360"];
                            dt.Rows.Add(dr);
                        }
                        if (tdr["sogou"].ToString() != "")
                        {
                            dr = dt.NewRow();
                            dr["_关键词"] = tdr["关键词"];
                            dr["搜索引擎"] = "搜狗";
                            dr["排名"] = tdr["sogou"];
                            dt.Rows.Add(dr);
                        }
                        //半年记录表格可能会有移动端数据
                        if (isHalf && tdr["mbaidu"].ToString() != "")
                        {
                            dr = dt.NewRow();
                            dr["_关键词"] = tdr["关键词"];
                            // Mobile engines keep their tokens ("mbaidu", "msogou", "sm"), so they
                            // only match current rows whose engine column holds the same token.
                            dr["搜索引擎"] = "mbaidu";
                            dr["排名"] = tdr["mbaidu"];
                            dt.Rows.Add(dr);
                        }
                        if (isHalf && tdr["msogou"].ToString() != "")
                        {
                            dr = dt.NewRow();
                            dr["_关键词"] = tdr["关键词"];
                            dr["搜索引擎"] = "msogou";
                            dr["排名"] = tdr["msogou"];
                            dt.Rows.Add(dr);
                        }
                        if (isHalf && tdr["sm"].ToString() != "")
                        {
                            dr = dt.NewRow();
                            dr["_关键词"] = tdr["关键词"];
                            dr["搜索引擎"] = "sm";
                            dr["排名"] = tdr["sm"];
                            dt.Rows.Add(dr);
                        }
                    }
                }
                return dt;
            }
            else
                return dt;
        }

        /// <summary>
        /// 不规范表格转换
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private static DataTable ProcessTable(string content)
        {
            // Removes label elements such as the change arrows WriteHtml writes. The match is lazy
            // and case-insensitive, and Singleline lets it span line breaks.
            Regex r = new Regex(@"<LABEL(.*?)</LABEL>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection mc = r.Matches(content);
            foreach (Match m in mc)
            {
                content = content.Replace(m.Value, "");
            }
            // Removes anchors as well, such as the "查看结果" link cells, before the markup is read as
            // XML.
            r = new Regex(@"<A(.*?)</A>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            mc = r.Matches(content);
            foreach (Match m in mc)
            {
                content = content.Replace(m.Value, "");
            }
            // The XSLT that follows turns the parsed table into rows whose columns match those
            // GetHistoryData builds.
            DataSet ds = new DataSet();
            // One root over WriteHtml's hidden time input and its table.
            ds.ReadXml(new MemoryStream(Encoding.UTF8.GetBytes("<div>" + content + "</div>")));

            // Create the XmlDataDocument
            XmlDataDocument xmlDataDoc = new XmlDataDocument(ds);
            // Create the XslCompiledTransform class
            System.Xml.Xsl.XslCompiledTransform t = new System.Xml.Xsl.XslCompiledTransform();
            // Load the XslTransform.
            t.Load(Application.StartupPath.ToString() + "/XSLTFile2.xslt");

            // Execute the transform and output the results.
            MemoryStream sourceStream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(sourceStream, System.Text.Encoding.UTF8);
            // The transform writes to sourceStream. The stream is rewound before it is read back.
            t.Transform(xmlDataDoc, null, writer);

            sourceStream.Position = 0;
            ds = new DataSet();
            ds.ReadXml(sourceStream);
            // Returns the first table produced. A null result is replaced in WriteHtml by the
            // empty fallback table.
            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            else
                return null;
        }
    }
}
