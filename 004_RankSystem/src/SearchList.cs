using System.Collections.Generic;

namespace RankSystem
{
    /// <summary>
    /// 站点检测的一个检测项（DetectionY 列出，CheckInfo 显示）
    /// </summary>
    public class SearchList
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Result { get; set; }
        public List<string> ErrorList { get; set; } = new List<string>();
    }
}
