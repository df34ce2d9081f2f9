using System.Collections.Generic;

namespace HtmlService.SearchEngine
{
    /// <summary>
    /// 查词结果: Rank is the 1-based position of the domain's first result (0 when not found).
    /// </summary>
    public class SearchResult
    {
        public int Rank { get; set; }
        public List<string> RecommendWords { get; set; }
        public string ShotAddress { get; set; }
        public string KeyWord { get; set; }
        public string HtmlContent { get; set; }
    }
}
