// Stand-in for the company's ranking web service (RankSystem.WebRanking.RankingService, and
// Rangking.ECMSX.RankingService.RankingService of the rank worker): keyword lists, rank tasks and
// saved rank reports on the stand-in store; calls with a header need the account's encrypted SerialNo.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using Mono.Data.Sqlite;
using Stubs;

namespace RankSystem.WebRanking
{
    public class CredentialSoapHeader
    {
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class RankingService
    {
        /// <summary>The edition check's answer: false (unpaid) unless a test sets it.</summary>
        public static bool EditionPaid;

        public CredentialSoapHeader CredentialSoapHeaderValue { get; set; }
        public ICredentials Credentials { get; set; }

        /// <summary>The header's CID once its password checks out (the service's header check).</summary>
        private long Cid
        {
            get { return Convert.ToInt64(StandInStore.Account(CredentialSoapHeaderValue?.UserID, CredentialSoapHeaderValue?.Password)); }
        }

        public bool CheckVersion(string cid)
        {
            return EditionPaid;
        }

        public bool RestrictedWeb(string url)
        {
            return Convert.ToInt64(StandInStore.Scalar("select count(*) from RestrictedWeb where Web = @0", url)) > 0;
        }

        public string[] GetCMXUrl()
        {
            return StandInStore.Table("select Url from CmxUrl order by ID").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>Drops the header's company's keyword list and its waiting rank tasks.</summary>
        public bool DeleteKeywordData()
        {
            StandInStore.Execute("delete from KeywordList where CID = @0", Cid);
            StandInStore.Execute("delete from RankTask where CID = @0 and state < 2", Cid);
            return true;
        }

        /// <summary>
        /// Stores a BinaryFormatter DataTable (keyname, keytype) as the header's company's list and
        /// queues one rank task per keyword for that company's shop and site.
        /// </summary>
        public bool UploadKeywordData(byte[] data)
        {
            DataTable dt;
            using (MemoryStream ms = new MemoryStream(data))
            {
                dt = (DataTable)new BinaryFormatter().Deserialize(ms);
            }
            DeleteKeywordData();
            using (SqliteConnection c = StandInStore.Open())
            using (SqliteTransaction t = c.BeginTransaction())
            {
                object ksid = StandInStore.Scalar(c, "insert into KeywordList (CID, Data, UpdateTime) values (@0, @1, @2); select last_insert_rowid();", Cid, data, StandInStore.Now());
                string site = "select @0, CID, ShopID, @1, @2, URL from Company where CID = @3 and IsDel = 0";
                foreach (DataRow row in dt.Rows)
                {
                    StandInStore.Execute(c, "insert into RankTask (ksid, CID, shopid, keyname, keytype, url) " + site,
                        ksid, row["keyname"].ToString(), dt.Columns.Contains("keytype") ? row["keytype"].ToString() : "", Cid);
                }
                t.Commit();
            }
            return true;
        }

        /// <summary>The stored list of that company as uploaded, null when there is none.</summary>
        public byte[] GetKeyInfo(string cid)
        {
            StandInStore.Account(CredentialSoapHeaderValue?.UserID, CredentialSoapHeaderValue?.Password);
            return StandInStore.Scalar("select Data from KeywordList where CID = @0 order by ID desc limit 1", cid) as byte[];
        }

        /// <summary>The header's company's stored list and the time it was stored; null (time kept) when there is none.</summary>
        public byte[] DownloadKeywordData(ref DateTime updateTime)
        {
            DataTable dt = StandInStore.Table("select Data, UpdateTime from KeywordList where CID = @0 order by ID desc limit 1", Cid);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            updateTime = DateTime.Parse(dt.Rows[0]["UpdateTime"].ToString());
            return (byte[])dt.Rows[0]["Data"];
        }

        /// <summary>The header's company's saved rank reports, each file name followed by "|".</summary>
        public string GetReportFiles()
        {
            return string.Concat(StandInStore.Table("select FileName from RankReport where CID = @0 order by ID", Cid).Rows.Cast<DataRow>().Select(r => r[0] + "|"));
        }

        /// <summary>The saved rank report of that name of the header's company, null when there is none.</summary>
        public string GetReport(string file)
        {
            return StandInStore.Scalar("select Content from RankReport where CID = @0 and FileName = @1 order by ID desc limit 1", Cid, file) as string;
        }
    }
}

namespace Rangking.ECMSX.RankingService
{
    public class RankingService : global::RankSystem.WebRanking.RankingService
    {
    }
}
