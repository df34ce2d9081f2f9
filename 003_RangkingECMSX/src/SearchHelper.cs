using BusinessEntitys.Entitys;
using Company.cube.Library;
using HtmlService.SearchEngine;
using System;
using System.Threading;

namespace Ranking.EngineeReal.SearchEngine
{
    /// <summary>
    /// 查词: ranks a task's site on the six engines, each in a background thread.
    /// </summary>
    public class SearchHelper
    {
        public static readonly SearchHelper _ = new SearchHelper();

        /// <summary>
        /// Returns at once; urls are GetCMXUrl's templates (baidu, sogou, so, mbaidu, msogou, sm).
        /// Each engine sets its *url field, then its rank field on result (0 when not found or failing).
        /// </summary>
        public void SearchEngine(CmsxRanking word, string xzname, string[] urls, CmsxRanking result, int pages)
        {
            BaiduEngine baidu = new BaiduEngine();
            SogouEngine sogou = new SogouEngine();
            SoEngine so = new SoEngine();
            Mobile_Baidu mbaidu = new Mobile_Baidu();
            Mobile_Sogou msogou = new Mobile_Sogou();
            Mobile_UC sm = new Mobile_UC();
            Run(baidu, baidu.Overshot, urls, 0, word, pages, (r, u) => { result.baiduurl = u; result.baidu = r; });
            Run(sogou, sogou.Overshot, urls, 1, word, pages, (r, u) => { result.sogouurl = u; result.sogou = r; });
            Run(so, so.Overshot, urls, 2, word, pages, (r, u) => { result.sourl = u; result.so = r; });
            Run(mbaidu, mbaidu.SearchWord, urls, 3, word, pages, (r, u) => { result.mbaiduurl = u; result.mbaidu = r; });
            Run(msogou, msogou.SearchWord, urls, 4, word, pages, (r, u) => { result.msogouurl = u; result.msogou = r; });
            Run(sm, sm.SearchWord, urls, 5, word, pages, (r, u) => { result.smurl = u; result.sm = r; });
        }

        private static void Run(EngineBase engine, Func<string, string, string, SearchResult> search, string[] urls, int index, CmsxRanking word, int pages, Action<int, string> set)
        {
            new Thread(() =>
            {
                SearchResult r = null;
                try
                {
                    engine.Pages = pages;
                    r = search(word.keyname, word.url, urls[index]);
                }
                catch (Exception ex)
                {
                    ToolUtilHelper.WriteLogs(string.Format("查词失败,关键词{0},引擎{1},{2}", word.keyname, index, ex.Message));
                }
                set(r == null ? 0 : r.Rank, r?.ShotAddress);
            }) { IsBackground = true }.Start();
        }
    }
}
