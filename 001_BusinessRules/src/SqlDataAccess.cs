using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using CommonLibrary;

namespace SqlDataAccess
{
    /// <summary>Runs an XML query request (XmlSql) on SQL Server; the DataSet is named "SQL".</summary>
    public class CDataAccess : IDisposable
    {
        protected SqlConnection _Connection;

        public XmlNode FilterNode { get; set; }

        public void Init(string connection)
        {
            _Connection = new SqlConnection(connection);
        }

        public DataSet GetDataSet()
        {
            return XmlSqlRunner.Query(_Connection, new SqlDataAdapter(), FilterNode, "SQL", false);
        }

        public void Dispose()
        {
            if (_Connection != null)
                _Connection.Dispose();
        }
    }

    /// <summary>Runs a post request (root nestdb, XmlSql.BuildPost) on SQL Server in one transaction.</summary>
    public class CTrans : CDataAccess
    {
        public XmlNode SourceData { get; set; }

        public DbReturnType TransCommit()
        {
            return XmlSqlRunner.Post(_Connection, SourceData, false);
        }
    }
}
