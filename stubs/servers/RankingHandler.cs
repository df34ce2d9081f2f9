// Stand-in for the company's rank-task handler (RankSystem.CMSX.rankinghandler, and
// Rangking.ECMSX.CMSX.rankinghandler of the rank worker): hands out the rank tasks of the
// stand-in store one at a time and stores their results. Shop "0" is the shared queue (any shop).
using System;
using System.Collections.Generic;
using System.Data;
using BusinessEntitys.Entitys;
using Newtonsoft.Json;
using Stubs;

namespace RankSystem.CMSX
{
    public class rankinghandler
    {
        /// <summary>A task handed out and not answered within this time is handed out again.</summary>
        private static readonly TimeSpan Lease = TimeSpan.FromMinutes(10);

        public int getshopidbyurl(string url)
        {
            object v = StandInStore.Scalar("select ShopID from Company where URL = @0 and IsDel = 0", url);
            return v == null || v == DBNull.Value ? 0 : Convert.ToInt32(v);
        }

        /// <summary>JSON of CmsxKeyWords: state 1 and the next waiting task of the shop, else state 0 and "[]".</summary>
        public string getkslistdetailbyshopid(string shopid)
        {
            long shop;
            if (!long.TryParse(shopid, out shop))
            {
                return JsonConvert.SerializeObject(new CmsxKeyWords { state = 0, msg = "店铺编号有误", obj = "[]" });
            }
            string lease = Guid.NewGuid().ToString("N");
            StandInStore.Execute("update RankTask set state = 1, lease = @0, taketime = @1 where ID = (select ID from RankTask where (state = 0 or (state = 1 and taketime < @2)) and (@3 = 0 or shopid = @3) order by ID limit 1)",
                lease, StandInStore.Now(), DateTime.Now.Subtract(Lease).ToString("yyyy-MM-dd HH:mm:ss"), shop);
            List<CmsxRanking> tasks = new List<CmsxRanking>();
            foreach (DataRow r in StandInStore.Table("select * from RankTask where lease = @0", lease).Rows)
            {
                tasks.Add(new CmsxRanking
                {
                    id = Convert.ToInt32(r["ID"]), keyname = r["keyname"].ToString(), url = r["url"].ToString(), xzname = r["xzname"].ToString(),
                    ksid = Convert.ToInt32(r["ksid"]), shopid = Convert.ToInt32(r["shopid"]), pages = Convert.ToInt32(r["pages"]),
                    baidu = -1, sogou = -1, so = -1, mbaidu = -1, msogou = -1, sm = -1
                });
            }
            return JsonConvert.SerializeObject(new CmsxKeyWords { state = tasks.Count > 0 ? 1 : 0, msg = tasks.Count > 0 ? "获取成功" : "暂无任务", obj = JsonConvert.SerializeObject(tasks) });
        }

        /// <summary>Stores the six ranks of task id, marks it done, and answers the shop's next task.</summary>
        public string upkslistdetailstate(int id, int baidu, int sogou, int so, int mbaidu, int sm, int msogou, string baiduurl, string sogouurl, string sourl, string mbaiduurl, string smurl, string msogouurl, string shopid)
        {
            StandInStore.Execute("update RankTask set state = 2, updatetime = @0, baidu = @1, sogou = @2, so = @3, mbaidu = @4, sm = @5, msogou = @6, baiduurl = @7, sogouurl = @8, sourl = @9, mbaiduurl = @10, smurl = @11, msogouurl = @12 where ID = @13",
                StandInStore.Now(), baidu, sogou, so, mbaidu, sm, msogou, baiduurl, sogouurl, sourl, mbaiduurl, smurl, msogouurl, id);
            return getkslistdetailbyshopid(shopid);
        }
    }
}

namespace Rangking.ECMSX.CMSX
{
    public class rankinghandler : global::RankSystem.CMSX.rankinghandler
    {
    }
}
