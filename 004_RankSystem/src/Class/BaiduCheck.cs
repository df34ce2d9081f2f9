using System;
using System.Data;
using HtmlService.SearchEngine;

namespace RankSystem.Class
{
    /// <summary>
    /// 百度收录检查
    /// </summary>
    public class BaiduCheck
    {
        /// <summary>
        /// Asks Baidu for each row's URL (column 1) and writes "1" (收录) or "0" into 是否收录 and
        /// the time into 查询时间. Frmbaidu passes type "2"; every type asks by the URL.
        /// </summary>
        public void CheckUrlIsRecord(string type, DataTable dt)
        {
            BaiduEngine engine = new BaiduEngine();
            foreach (DataRow dr in dt.Rows)
            {
                string url = dr[1].ToString().Trim();
                Uri uri;
                bool record = Uri.TryCreate(url, UriKind.Absolute, out uri)
                    && engine.Overshot(url, uri.Host, "https://www.baidu.com/s?wd={0}&&rn=50").Rank > 0;
                dr["是否收录"] = record ? "1" : "0";
                dr["查询时间"] = DateTime.Now.ToString();
            }
        }
    }
}
