// Stand-in for the customer site's CMS web service (Company.cube.Library.ClientServiceT.WebService,
// used by CmsHelper): runs 001's XML query/post protocol (CommonLibrary.XmlSql) on the stand-in
// store, scoped to the header's CID (its password: the account's encrypted SerialNo); commands come
// encrypted with SecurityHelper, DataSets go back compressed with CompressHelper.
using System;
using System.Data;
using System.Net;
using System.Xml;
using CommonLibrary;
using CompressHelper;
using Mono.Data.Sqlite;
using SecurityHelper;
using Stubs;

namespace Company.cube.Library.ClientServiceT
{
    public class CredentialSoapHeader
    {
        public string UserID { get; set; }
        public string Password { get; set; }
        public string ServerUri { get; set; }
    }

    public class WebService
    {
        public string Url { get; set; }
        public CredentialSoapHeader CredentialSoapHeaderValue { get; set; }
        public ICredentials Credentials { get; set; }

        /// <summary>The header's CID once its password checks out (the service's header check).</summary>
        private string Cid
        {
            get { return StandInStore.Account(CredentialSoapHeaderValue?.UserID, CredentialSoapHeaderValue?.Password); }
        }

        /// <summary>An element without a CID gets the header's, so every table is read and written for that company only.</summary>
        private static XmlElement Scoped(XmlElement e, string cid)
        {
            if (!e.HasAttribute("CID"))
            {
                e.SetAttribute("CID", cid);
            }
            return e;
        }

        private static SqliteCommand Command(SqliteConnection c, XmlSqlCommand x)
        {
            SqliteCommand cmd = new SqliteCommand(x.Text, c);
            foreach (var p in x.Parameters)
            {
                cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>The query request's tables, one per element in order, in a DataSet "SQL", compressed.</summary>
        public byte[] GetServiceData(string command)
        {
            string cid = Cid;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(SecurityClass.DecryptString(command));
            XmlNodeList items = doc.DocumentElement.SelectNodes("*");
            if (items.Count == 0)
            {
                Scoped(doc.DocumentElement, cid);
            }
            foreach (XmlElement e in items)
            {
                Scoped(e, cid);
            }
            DataSet ds = new DataSet("SQL");
            using (SqliteConnection c = StandInStore.Open())
            {
                foreach (XmlSqlCommand x in XmlSql.BuildQuery(doc))
                {
                    using (SqliteCommand cmd = Command(c, x))
                    using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
                    {
                        da.Fill(ds.Tables.Add(ds.Tables.Contains(x.Table) ? null : x.Table));
                    }
                }
            }
            return CompressClass.CompressData(ds);
        }

        /// <summary>The post request's elements in one transaction ("@@" = the last insert's ID); false and nothing kept on a failure.</summary>
        public bool PostServiceData(string command)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(SecurityClass.DecryptString(command));
            string cid = Cid;
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("*[@OperateType='1']"))
            {
                Scoped(e, cid);
            }
            using (SqliteConnection c = StandInStore.Open())
            {
                return XmlSqlRunner.Post(c, doc, false, "select last_insert_rowid()") == DbReturnType.Succeed;
            }
        }

        private byte[] Tables(string table, string items)
        {
            DataSet ds = new DataSet("SQL");
            DataTable dt = StandInStore.Table("select " + items + " from " + table + " where CID = @0 and IsDel = 0 order by ID", Cid);
            dt.TableName = table;
            ds.Tables.Add(dt);
            return CompressClass.CompressData(ds);
        }

        public byte[] GetProLtWords()
        {
            return Tables("ProLtWords", "*");
        }

        public byte[] GetProTypeLtWords()
        {
            return Tables("ProTypeLtWords", "*");
        }

        public byte[] GetRelatedWords()
        {
            return Tables("RelatedWords", "Words");
        }

        /// <summary>Stores the image for the header's company and answers its file name.</summary>
        public string UploadImage(byte[] image)
        {
            string name = "uploadfile/" + Cid + "/" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 4) + ".jpg";
            StandInStore.Execute("insert into Images (CID, FileName, Data, UpdateTime) values (@0, @1, @2, @3)", Cid, name, image, StandInStore.Now());
            return name;
        }
    }
}
