/*
 * Data shapes for rank checks, nested inside Rank. SearchConfig holds a name and a MustSearch flag
 * for one engine. ArrayClass carries a result and description plus one SearchConfig per desktop
 * engine and per M_-prefixed mobile engine. KeywordBasex records one keyword's rank, record count
 * and TopCount on one engine for a site.
 */
namespace RankSystem
{
    public class Rank
    {
        public class SearchConfig
        {
            public string ssName { get; set; }
            public bool MustSearch { get; set; }
        }
        public class ArrayClass
        {
            public string result { set; get; }
            public string description { set; get; }
            /// <summary>
            /// Each engine entry is a public field created together with the instance, so none is
            /// null on a new ArrayClass.
            /// </summary>
            public SearchConfig Baidu = new SearchConfig();
            public SearchConfig Sogou = new SearchConfig();
            public SearchConfig S360 = new SearchConfig();
            public SearchConfig Bing = new SearchConfig();
            public SearchConfig Yahu = new SearchConfig();
            public SearchConfig Youdao = new SearchConfig();

            public SearchConfig M_UC = new SearchConfig();
            public SearchConfig M_Baidu = new SearchConfig();
            public SearchConfig M_Sogou = new SearchConfig();
            public SearchConfig M_360 = new SearchConfig();

        }

        public class KeywordBasex
        {
            /// <summary>
            /// 搜索引擎标识如baidu
            /// </summary>
            public string SearchName { get; set; }
            /// <summary>
            /// 关键词
            /// </summary>
            public string Keyword { get; set; }
            /// <summary>
            /// 排名
            /// </summary>
            public int Rank { get; set; }
            public string Site { get; set; }
            
            public int KID { get; set; }
            /// <summary>
            /// 收录
            /// </summary>
            public int RecordCount { get; set; }
            /// <summary>
            /// 指数 目前于来判断站点类型的特征字段
            /// </summary>
            public string TopCount { get; set; }
             
        }

    }
}
