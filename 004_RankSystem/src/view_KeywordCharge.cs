using System;

namespace RankSystem
{
    /// <summary>
    /// One row for one keyword of one domain, with its rank, record date, snapshot link and price.
    /// Price is a decimal so money amounts stay exact.
    /// </summary>
    public class view_KeywordCharge
    {
        /// <summary>
        /// 域名
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 排名
        /// </summary>
        public int RankCount { get; set; }

        /// <summary>
        /// 记录日期
        /// </summary>
        public DateTime RecordDate { get; set; }

        /// <summary>
        /// 快照链接
        /// </summary>
        public string SnapshotUrl { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        public string serverid { get; set; }
    }
}
