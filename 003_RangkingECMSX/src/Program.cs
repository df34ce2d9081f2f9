/*
 * Starts ten worker threads that each run the same keyword-ranking loop. Each thread fetches a
 * task list from a handler by shop id, takes the first entry, and starts a search for it. It then
 * waits up to about three minutes for six rank fields to be filled, reports the ranks back, and
 * takes the report's response as the next task list. When no work is left, a thread polls shop id
 * "0" every five minutes. Each thread builds its own service client and handler; they write to a
 * common log file and console.
 */
using Company.cube.Library;
using BusinessEntitys.Entitys;
using Newtonsoft.Json;
using Rangking.ECMSX.CMSX;
using Rangking.ECMSX.RankingService;
using Ranking.EngineeReal.SearchEngine;
using System;
using System.Collections.Generic;
using System.Threading;

namespace  Rangking.ECMSX
{
    class Program
    {
        /// <summary>
        /// Main returns right after starting the threads. They are foreground threads, so the
        /// process keeps running while any of them does.
        /// </summary>
        static void Main(string[] args)
        {///启动查词
            if (args.Length==0)
            {

                // This default is used when no argument is given. Only the third "|"-separated
                // part, here 1635, is read later, as the shop id.
                args = new string[] { "111|111|1635" };
            }
            // All ten threads get the same args array, so they all start on the same shop id.
            for (int i = 0; i < 10; i++)
            {
                Thread tt = new Thread(new ParameterizedThreadStart(SearChWord));
                tt.Start(args);
            }
            
        }
        public static void SearChWord(object obj)
        {
            Rangking.ECMSX.RankingService.RankingService webService = new Rangking.ECMSX.RankingService.RankingService();
            // heherao is passed unchanged to every SearchEngine call this thread makes.
            string[] heherao = webService.GetCMXUrl();
            Rangking.ECMSX.CMSX.rankinghandler CmsxHander = new Rangking.ECMSX.CMSX.rankinghandler();
            // When flag is true, the current cc holds work to process; when false, the thread goes
            // to the idle polling loop below.
            bool flag = true;
            string id = "0";
            string[] strs = (string[])obj;
            if (strs != null && strs.Length > 0)
            {
                try
                {
                    string url2 = strs[0].ToString();
                    // RemoveEmptyEntries drops empty parts, so the input needs at least three
                    // non-empty parts. Otherwise s1[2] throws, and the catch below ends this
                    // thread's work.
                    string[] s1 = url2.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    CmsxKeyWords cc = JsonConvert.DeserializeObject<CmsxKeyWords>(CmsxHander.getkslistdetailbyshopid(s1[2]));
                    id = s1[2];
                    while (true)
                    {

                        while (flag)
                        {
                            if (cc != null)
                            {
                                // State 0 or 2, a null response, an empty list or an empty url
                                // each leave the inner loop with flag false.
                                if (cc.state == 0)
                                {
                                    flag = false;
                                    break;
                                }
                                if (cc.state == 1)
                                {
                                    if (cc.obj == null)
                                    {
                                        // A null obj is treated as an empty list, which takes the
                                        // else branch below and sets flag false.
                                        cc.obj = "[]";
                                    }
                                    ToolUtilHelper.WriteLogs(string.Format("获取到的关键词：{0}", cc.obj));
                                    var words = JsonConvert.DeserializeObject<List<CmsxRanking>>(cc.obj);
                                    if (words != null && words.Count > 0)
                                    {
                                        var word = words[0];
                                        if (string.IsNullOrWhiteSpace(word.url))
                                        {
                                            ToolUtilHelper.WriteLogs("域名为空" + DateTime.Now.ToString());
                                            Console.WriteLine("域名为空," + DateTime.Now.ToString());
                                            flag = false;
                                            break;
                                        }
                                        // -1 marks a rank not yet filled. The wait loop below ends
                                        // early only once all six fields are above -1.
                                        CmsxRanking kswords = new CmsxRanking() { baidu = -1, sogou = -1, so = -1, mbaidu = -1, msogou = -1, sm = -1 };
                                        string xzname = "";
                                        if (word.xzname != null)
                                        {
                                            xzname = word.xzname.ToString();
                                        }
                                        SearchHelper._.SearchEngine(word, xzname, heherao, kswords, word.pages);
                                        int whilecount = 0;
                                        while (true)
                                        {
                                            // whilecount counts one-second sleeps. The break comes
                                            // when it reaches 181, so the wait lasts about three
                                            // minutes.
                                            if (whilecount > 3*60)
                                            {
                                                break;
                                            }
                                            if (kswords.baidu > -1 && kswords.sogou > -1 && kswords.so > -1 && kswords.mbaidu > -1 && kswords.msogou > -1 && kswords.sm > -1)
                                            {
                                                ToolUtilHelper.WriteLogs("更新的内容：" + word.id + "|" + kswords.baidu + "|" + kswords.sogou + "|" + kswords.so + "|" + kswords.mbaidu + "|" + kswords.sm + "|" + kswords.msogou + "|" + kswords.baiduurl + "|" + kswords.sogouurl + "|" + kswords.sourl + "|" + kswords.mbaiduurl + "|" + kswords.smurl + "|" + kswords.msogouurl + "|" + word.shopid.ToString());
                                                // The report carries id, the shop id the current
                                                // list came from. Its response replaces cc, so it
                                                // also supplies the next task list.
                                                var s2 = CmsxHander.upkslistdetailstate(word.id, kswords.baidu, kswords.sogou, kswords.so, kswords.mbaidu, kswords.sm, kswords.msogou, kswords.baiduurl, kswords.sogouurl, kswords.sourl, kswords.mbaiduurl, kswords.smurl, kswords.msogouurl, id);
                                                cc = JsonConvert.DeserializeObject<CmsxKeyWords>(s2);
                                                ToolUtilHelper.WriteLogs("更新获取的结果2：" + word.ksid + cc.msg + cc.obj + cc.state + xzname);
                                                ToolUtilHelper.WriteLogs(string.Format("查词成功,Id为{0},关键词{1},时间{2},查询状态{3},任务{4}", word.id, word.keyname, DateTime.Now, JsonConvert.SerializeObject(kswords), word.ksid, xzname));
                                                //熊掌号
                                                Console.WriteLine(string.Format("查词成功,Id为{0},关键词{1},时间{2},查询状态{3},任务{4},熊掌号{5}", word.id, word.keyname, DateTime.Now, JsonConvert.SerializeObject(kswords), word.ksid, xzname));
                                                break;
                                            }
                                            Thread.Sleep(1000);
                                            whilecount++;
                                        }
                                        if (whilecount > 3 * 60)
                                        {
                                            ToolUtilHelper.WriteLogs(string.Format("查词有失败的,Id为{0},关键词{1},时间{2},查询状态{3},任务{4},熊掌号{5}", word.id, word.keyname, DateTime.Now, JsonConvert.SerializeObject(kswords), word.ksid, xzname));
                                            Console.WriteLine(string.Format("查词有失败的,Id为{0},关键词{1},时间{2},查询状态{3},任务{4},熊掌号{5}", word.id, word.keyname, DateTime.Now, JsonConvert.SerializeObject(kswords), word.ksid, xzname));
                                            // On timeout, ranks still at -1 are sent as 0, while
                                            // the url fields are sent as they are.
                                            var s3 = CmsxHander.upkslistdetailstate(word.id, (kswords.baidu != -1 ? kswords.baidu : 0), (kswords.sogou != -1 ? kswords.sogou : 0), (kswords.so != -1 ? kswords.so : 0), (kswords.mbaidu != -1 ? kswords.mbaidu : 0), (kswords.sm != -1 ? kswords.sm : 0), (kswords.msogou != -1 ? kswords.msogou : 0), kswords.baiduurl, kswords.sogouurl,
                                                kswords.sourl, kswords.mbaiduurl, kswords.smurl, kswords.msogouurl, id);
                                            cc = JsonConvert.DeserializeObject<CmsxKeyWords>(s3);
                                            ToolUtilHelper.WriteLogs("更新失败获取的结果2：" + word.ksid + cc.msg + cc.obj + cc.state + xzname);
                                        }
                                        // When the response holds no further tasks, the list for
                                        // the original shop id is fetched again, then the list for
                                        // shop id "0". The thread goes idle only if both are
                                        // empty.
                                        if ((cc.obj == null ||
                                            cc.obj == "[]" ||
                                            JsonConvert.DeserializeObject<List<CmsxRanking>>(cc.obj).Count == 0)
                                            )
                                        {
                                            cc = JsonConvert.DeserializeObject<CmsxKeyWords>(CmsxHander.getkslistdetailbyshopid(s1[2]));
                                            id = s1[2];
                                            if (cc.obj == "[]")
                                            {
                                                cc = JsonConvert.DeserializeObject<CmsxKeyWords>(CmsxHander.getkslistdetailbyshopid("0"));
                                                id = "0";
                                            }

                                            if (cc.obj == "[]")
                                            {
                                                ToolUtilHelper.WriteLogs(string.Format("查词结束,时间{0}", DateTime.Now));
                                                flag = false;
                                                break;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                                // This check reads cc after the state 1 branch may have replaced
                                // it, so a report response with state 2 also stops the loop.
                                if (cc.state == 2)
                                {
                                    flag = false;
                                    break;
                                }
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            // Polls shop id "0" every 300000 ms, which is five minutes, until it
                            // returns a list whose first entry has a url. flag then becomes true
                            // and id stays "0", and the outer loop resumes processing with that
                            // cc.
                            while (!flag)
                            {
                                cc = JsonConvert.DeserializeObject<CmsxKeyWords>(CmsxHander.getkslistdetailbyshopid("0"));
                                id = "0";
                                if (cc.obj != null &&
                                       cc.obj != "[]" &&
                                       JsonConvert.DeserializeObject<List<CmsxRanking>>(cc.obj).Count > 0 &&
                                       !string.IsNullOrWhiteSpace(JsonConvert.DeserializeObject<List<CmsxRanking>>(cc.obj)[0].url))
                                {
                                    flag = true;
                                    break;
                                }
                                Console.WriteLine(DateTime.Now.ToString()+"——————开始循环等待任务！");
                                Thread.Sleep(300000);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the processing loop. Console.Read then blocks this thread
                    // until console input arrives, after which the method returns.
                    ToolUtilHelper.WriteLogs(ex.ToString());
                    Console.WriteLine(ex.ToString());
                    Console.Read();
                }

            }
        }
    }
}
