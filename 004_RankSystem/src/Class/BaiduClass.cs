/*
 * Turns a 收录 result table into one HTML string: an optional hidden time input, a fixed header row,
 * then one row per DataRow read by column position 0–4, with each cell HTML-encoded.
 */
using System;
using System.Data;
using System.Net;
using System.Text;

namespace RankSystem.Class
{
    /// <summary>
    /// 百度收录导出
    /// </summary>
    public class BaiduClass
    {
        /// <summary>
        /// Convert.ToString turns null or DBNull into an empty string before encoding, so empty
        /// cells render blank.
        /// </summary>
        private static string Encode(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// 收录表格: the grid's shown columns by position (序号, URL, 是否收录, 查询时间, 类型); a
        /// non-blank time is kept in a hidden input, as RecordClass does.
        /// </summary>
        public string WriteHtml(DataTable dt, string cid, string time)
        {
            // With no table or no rows nothing is written, not even the hidden time input or the
            // header row.
            if (dt == null || dt.Rows.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(time))
            {
                sb.Append(@"<input type=""hidden"" value='" + Encode(time) + "' />");
            }
            sb.Append(@"<table id=""newtr"" style=""width: 100%; line-height: 24px; font-size: 12px;"" name=""newtable""> <tbody><tr style=""font-size: 12px; background-color: rgb(228, 228, 228);""><td style=""width: 75px; text-align: center;"">序号</td><td style=""width: 282px; text-align: center;"">URL</td><td style=""width: 75px; text-align: center;"">是否收录</td><td style=""width: 141px; text-align: center;"">查询时间</td><td style=""width: 94px; text-align: center;"">类型</td></tr>");
            foreach (DataRow dr in dt.Rows)
            {
                string state = dr[2].ToString();
                // Maps the stored flag to text: "1" becomes 是, "0" becomes 否 and "-1" becomes 未查;
                // any other value, such as an empty cell, is shown as it is.
                state = state == "1" ? "是" : state == "0" ? "否" : state == "-1" ? "未查" : state;
                sb.Append("<tr><td width=\"8%\" align=\"center\">" + Encode(dr[0]) + "</td>");
                // The URL is encoded once for the href attribute and once for the link text, so a
                // quote in it stays inside the attribute.
                sb.Append("<td width=\"30%\" align=\"center\"><a  style=\"color:#3366FF\" href=\"" + Encode(dr[1]) + "\" target=\"_blank\">" + Encode(dr[1]) + "</a></td>");
                sb.Append("<td width=\"8%\" align=\"center\">" + Encode(state) + "</td>");
                sb.Append("<td width=\"15%\" align=\"center\">" + Encode(dr[3]) + "</td>");
                sb.Append("<td width=\"10%\" align=\"center\">" + Encode(dr[4]) + "</td></tr>");
            }
            sb.Append("</tbody></table>");
            return sb.ToString();
        }
    }
}
