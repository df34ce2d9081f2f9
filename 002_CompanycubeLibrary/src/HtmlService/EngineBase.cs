/*
 * Finds a domain's position in a search engine's results. It fetches result pages from a URL
 * template one after another and counts the outside result links until one is on the domain. Each
 * engine subclass chooses how the paging value {1} is computed and whether a miss answers null.
 * DesktopEngine and MobileEngine both call the same Search under different names.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace HtmlService.SearchEngine
{
    /// <summary>
    /// 引擎基类: fetches the result pages of a URL template ({0} the URL-encoded keyword, {1} the
    /// paging value in the engine's unit) in turn and finds the first result on the domain.
    /// </summary>
    public abstract class EngineBase
    {
        /// <summary>
        /// Offset0 is the number of results already counted, Offset1 is that number plus one, Page
        /// is the 1-based page number, and Count asks for Pages*10 results in one request.
        /// </summary>
        protected enum Paging { Offset0, Offset1, Page, Count }

        private readonly Paging unit;
        private readonly bool nullWhenNotFound;
        /// <summary>Result link of the page; group "url" is the address.</summary>
        protected string LinkPattern = "<li><a href=\"(?<url>[^\"]+)\"";
        protected string RelatedPattern = "<div id=\"related\">(?<words>.*?)</div>";

        /// <summary>Depth in result pages of 10 (5 = 50 results).</summary>
        public int Pages { get; set; } = 5;

        protected EngineBase(Paging unit, bool nullWhenNotFound = true)
        {
            this.unit = unit;
            this.nullWhenNotFound = nullWhenNotFound;
        }

        /// <summary>
        /// Answers null when the domain is not found, except where the engine says otherwise.
        /// </summary>
        protected SearchResult Search(string keyword, string domain, string urlTemplate)
        {
            SearchResult result = new SearchResult { KeyWord = keyword, RecommendWords = new List<string>() };
            string ownHost = new Uri(urlTemplate).Host;
            string site = domain.Trim().ToLower();
            int offset = 0;
            // offset counts the outside results seen so far, so the loop ends once Pages*10 are
            // counted; with Pages 5 it ends after 50.
            for (int page = 1; offset < Pages * 10; page++)
            {
                // For example, with 10 results counted before page 2, Offset0 gives 10, Offset1
                // gives 11 and Page gives 2, while Count always gives 50 when Pages is 5.
                string paging = (unit == Paging.Offset0 ? offset : unit == Paging.Offset1 ? offset + 1 : unit == Paging.Page ? page : Pages * 10).ToString();
                string html;
                try
                {
                    WebClient wc = new WebClient();
                    wc.Credentials = CredentialCache.DefaultCredentials;
                    wc.Encoding = Encoding.UTF8;
                    html = wc.DownloadString(string.Format(urlTemplate, HttpUtility.UrlEncode(keyword), paging));
                }
                catch (Exception)
                {
                    // A failed download ends the search, and it is then treated as not found.
                    break;
                }
                result.HtmlContent = html;
                // Reset on every page, so the related words come only from the last page fetched.
                result.RecommendWords = new List<string>();
                Match related = Regex.Match(html, RelatedPattern, RegexOptions.Singleline);
                foreach (Match m in Regex.Matches(related.Groups["words"].Value, "<a [^>]*>(?<w>[^<]+)</a>"))
                {
                    result.RecommendWords.Add(HttpUtility.HtmlDecode(m.Groups["w"].Value));
                }
                int rank = offset;
                foreach (Match m in Regex.Matches(html, LinkPattern))
                {
                    Uri uri;
                    string address = HttpUtility.HtmlDecode(m.Groups["url"].Value);
                    // Links that are not absolute http(s) addresses, and links to the engine's own
                    // host, are skipped and take no rank.
                    if (!Uri.TryCreate(address, UriKind.Absolute, out uri) || !uri.Scheme.StartsWith("http") || uri.Host == ownHost)
                    {
                        continue;
                    }
                    rank++;
                    string host = uri.Host.ToLower();
                    if (host == site || host.EndsWith("." + site))
                    {
                        result.Rank = rank;
                        result.ShotAddress = address;
                        return result;
                    }
                }
                // Stops when a page had no counted links, when Count already fetched everything at
                // once, or when the template has no paging slot, since the same page would come
                // back again.
                if (rank == offset || unit == Paging.Count || !urlTemplate.Contains("{1}"))
                {
                    break;
                }
                // The next page's paging value continues from the results counted so far.
                offset = rank;
            }
            // On a miss, a kept result has Rank 0 and holds the last page's HTML.
            return nullWhenNotFound ? null : result;
        }
    }

    /// <summary>PC端引擎, called through Overshot.</summary>
    public abstract class DesktopEngine : EngineBase
    {
        protected DesktopEngine(Paging unit, bool nullWhenNotFound = true) : base(unit, nullWhenNotFound)
        {
        }

        public SearchResult Overshot(string keyword, string domain, string urlTemplate)
        {
            return Search(keyword, domain, urlTemplate);
        }
    }

    /// <summary>移动端引擎, called through SearchWord.</summary>
    public abstract class MobileEngine : EngineBase
    {
        protected MobileEngine(Paging unit) : base(unit)
        {
        }

        public SearchResult SearchWord(string keyword, string domain, string urlTemplate)
        {
            return Search(keyword, domain, urlTemplate);
        }
    }
}
