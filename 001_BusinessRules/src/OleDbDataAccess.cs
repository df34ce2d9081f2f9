using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using CommonLibrary;

namespace OleDbDataAccess
{
    /// <summary>Runs an XML query request (XmlSql) on an OLE DB source; the DataSet is named "OLEDB".</summary>
    public class CDataAccess : IDisposable
    {
        protected OleDbConnection _Connection;

        public XmlNode FilterNode { get; set; }

        public void Init(string connection)
        {
            _Connection = new OleDbConnection(connection);
        }

        public DataSet GetDataSet()
        {
            return XmlSqlRunner.Query(_Connection, new OleDbDataAdapter(), FilterNode, "OLEDB", true);
        }

        public void Dispose()
        {
            if (_Connection != null)
                _Connection.Dispose();
        }
    }

    /// <summary>Runs a post request (root nestdb, XmlSql.BuildPost) on an OLE DB source in one transaction.</summary>
    public class CTrans : CDataAccess
    {
        public XmlNode SourceData { get; set; }

        public DbReturnType TransCommit()
        {
            return XmlSqlRunner.Post(_Connection, SourceData, true);
        }
    }
}
