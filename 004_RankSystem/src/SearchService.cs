/*
 * Looks up a domain's ranking for a keyword on several search engines. Each method creates its
 * engine object from HtmlService.SearchEngine and passes it the trimmed keyword, the domain and a
 * URL template. Desktop engines are called through Overshot and the M_ mobile ones through
 * SearchWord. Except in GetRank, a null engine result is replaced by a SearchResult with rank 0,
 * no recommended words, an empty ShotAddress and the trimmed keyword. No state is kept between
 * calls, since each call builds a new engine.
 */
using System;
using System.Collections.Generic;
using HtmlService.SearchEngine;

namespace RankSystem
{
    public class SearchService
    {
        /// <summary>
        /// limit is written straight into the rn query parameter, e.g. rn=50 for the default. This
        /// leaves {0} as the template's only placeholder.
        /// </summary>
        public SearchResult GetRank(string keyword, string domain,int limit=50)
        {
            
            BaiduEngine baiduEngine = new BaiduEngine();
            // A null keyword throws at Trim; the same holds in every method below.
            keyword = keyword.Trim();
            string SearchUrl = "https://www.baidu.com/s?wd={0}&&rn="+ limit.ToString();

            SearchResult searchResult = baiduEngine.Overshot(keyword, domain, SearchUrl);
            // Page text that is null or 100 characters or shorter is replaced by the marker HTML
            // ERROR!, so callers can test for that string. The next line likewise turns a null
            // ShotAddress into an empty string.
            searchResult.HtmlContent = searchResult != null && searchResult.HtmlContent != null && searchResult.HtmlContent.Length > 100 ? searchResult.HtmlContent : "HTML ERROR!";
            searchResult.ShotAddress = searchResult.ShotAddress == null ? "" : searchResult.ShotAddress;
            return searchResult;
        }

        public SearchResult GetRank360(string keyword, string domain)
        {
            SoEngine baiduEngine = new SoEngine();
            keyword = keyword.Trim();
            // Unlike GetRank's template, this one and all the following ones carry a {1}
            // placeholder alongside {0}.
            SearchResult searchResult = baiduEngine.Overshot(keyword, domain, "https://www.haosou.com/s?q={0}&pn={1}");
            // Fallback for a null engine result; every method below builds the same one.
            if(searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }

        public SearchResult GetRankSougo(string keyword, string domain)
        {
            SogouEngine baiduEngine = new SogouEngine();
            keyword = keyword.Trim();
            // Several query parameters are fixed in the template, leaving only {0} and {1} open.
            SearchResult searchResult = baiduEngine.Overshot(keyword, domain, "https://www.sogou.com/sogou?query={0}&ie=utf8&_ast=&_asf=null&w=01029901&pid=&duppid=1&cid=&cid=&num={1}");
            if (searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }
        public SearchResult GetRankYoudao(string keyword, string domain)
        {
            YoudaoEngine baiduEngine = new YoudaoEngine();
            keyword = keyword.Trim();
            SearchResult searchResult = baiduEngine.Overshot(keyword, domain, "http://www.youdao.com/search?q={0}&start={1}");
            if (searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }
        public SearchResult GetRankBing(string keyword, string domain)
        {
            BingEngine baiduEngine = new BingEngine();
            keyword = keyword.Trim();
            SearchResult searchResult = baiduEngine.Overshot(keyword, domain, "http://cn.bing.com/search?q={0}&first={1}&FORM=PERE4");
            if (searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }        
        public SearchResult GetRankYahoo(string keyword,string domain)
        {
            YahooEngine baiduEngine = new YahooEngine();
            keyword = keyword.Trim();
            // This template also fixes its other parameters in place, including pz=100.
            SearchResult searchResult = baiduEngine.Overshot(keyword, domain, "https://search.yahoo.com/search?p={0}&fp=1&ei=UTF-8&fr=yfp-t-901&save=0&&b={1}&pz=100");
            if(searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }

       public SearchResult M_GetRank_UC(string keyword, string domain)
        {
            // Mobile engines are called through SearchWord rather than Overshot, with the same
            // three arguments.
            Mobile_UC baiduEngine = new Mobile_UC();
            keyword = keyword.Trim();
            SearchResult searchResult = baiduEngine.SearchWord(keyword, domain, "http://m.sm.cn/s?q={0}&page={1}");
            if (searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }
        public SearchResult M_GetRank_Baidu(string keyword, string domain)
        {
            Mobile_Baidu baiduEngine = new Mobile_Baidu();
            keyword = keyword.Trim();
            SearchResult searchResult = baiduEngine.SearchWord(keyword, domain, "http://m.baidu.com/s?word={0}&pn={1}");
            if (searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }
        public SearchResult M_GetRank_Sogou(string keyword, string domain)
        {
            Mobile_Sogou baiduEngine = new Mobile_Sogou();
            keyword = keyword.Trim();
            SearchResult searchResult = baiduEngine.SearchWord(keyword, domain, "http://wap.sogou.com/web/searchList.jsp?keyword={0}&p={1}");
            if (searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }

        public SearchResult M_GetRank_360(string keyword, string domain)
        {
            Mobile_360 baiduEngine = new Mobile_360();
            keyword = keyword.Trim();
            SearchResult searchResult = baiduEngine.SearchWord(keyword, domain, "http://m.so.com/s?q={0}&mode=jisu&pn={1}");
            if (searchResult == null)
            {
                searchResult = new SearchResult();
                searchResult.Rank = 0;
                searchResult.RecommendWords = new List<string>();
                searchResult.ShotAddress = "";
                searchResult.KeyWord = keyword;
            }
            return searchResult;
        }
    }
}
