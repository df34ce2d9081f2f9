/*
 * Sends the logged-in account's requests to the company services: site data and images go through
 * CmsHelper, and keyword tables and rank reports go through RankingService. Every call sends the
 * account's CID along with its serial number encrypted by Security.EnCrypto. Each RankingService
 * call builds a new client that carries these credentials in its SOAP header.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using RankSystem.WebRanking;

namespace Company.cube.Library
{
    /// <summary>
    /// 公司服务入口：客户网站数据（CmsHelper）、关键词表与排名报告（RankingService），以账户的 CID 和加密序列号验证
    /// </summary>
    public class ServiceEntry
    {
        /// <summary>
        /// A new client is built for each call, so changes to UserConfig apply from the next
        /// request.
        /// </summary>
        private static RankingService Ranking(UserConfig config)
        {
            RankingService rws = new RankingService();
            rws.CredentialSoapHeaderValue = new CredentialSoapHeader { UserID = config.CID, Password = Security.EnCrypto(config.SerialNo) };
            rws.Credentials = CredentialCache.DefaultCredentials;
            return rws;
        }

        public static DataSet GetServiceData(UserConfig config, string xml)
        {
            return CmsHelper.GetServiceData(config.URL, config.CID, Security.EnCrypto(config.SerialNo), xml, 1);
        }

        public static bool PostServiceData(UserConfig config, string xml)
        {
            return CmsHelper.PostServiceData(config.URL, config.CID, Security.EnCrypto(config.SerialNo), xml);
        }

        /// <summary>The stored image's file name; null on failure.</summary>
        public static string PostImageData(UserConfig config, byte[] data)
        {
            // The as cast yields null when the service answers anything other than a string.
            return CmsHelper.UploadImage(config.URL, config.CID, Security.EnCrypto(config.SerialNo), data) as string;
        }

        /// <summary>The stored keyword table (BinaryFormatter DataTable) and its date; null when there is none.</summary>
        public static byte[] Downloadkeyword(UserConfig config, ref DateTime date)
        {
            // date is passed by reference and comes back as the stored table's date.
            return Ranking(config).DownloadKeywordData(ref date);
        }

        /// <summary>The keyword list the ranking service holds, as a DataSet; null when there is none.</summary>
        public static DataSet Downloadyunkeyword(UserConfig config)
        {
            byte[] data = Ranking(config).GetKeyInfo(config.CID);
            if (data == null)
            {
                return null;
            }
            DataSet ds = new DataSet();
            using (MemoryStream ms = new MemoryStream(data))
            {
                // The binder allows only DataTable and the types its serialized form needs; any
                // other type throws SerializationException.
                ds.Tables.Add((DataTable)new BinaryFormatter { Binder = new DataTableBinder() }.Deserialize(ms));
            }
            return ds;
        }

        public static void Uploadkeyword(UserConfig config, byte[] data)
        {
            Ranking(config).UploadKeywordData(data);
        }

        /// <summary>The saved rank reports' file names, "a.html|b.html|".</summary>
        public static string GetString(UserConfig config)
        {
            // Each name ends with '|', so splitting on it leaves an empty last entry.
            return Ranking(config).GetReportFiles();
        }

        public static string DownloadString(UserConfig config, string file)
        {
            return Ranking(config).GetReport(file);
        }
    }
}
