using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Xml;

namespace CommonLibrary
{
    /// <summary>
    /// Runs XmlSql's commands on an ADO.NET connection for SqlDataAccess, OleDbDataAccess and the
    /// company-servers stand-in. oleDb: positional "?" parameters and SELECT @@IDENTITY; else named
    /// ones and SCOPE_IDENTITY(), or identityQuery run after each insert where one is given.
    /// </summary>
    public static class XmlSqlRunner
    {
        /// <summary>One table per query of the request, in order, in a DataSet of the given name.</summary>
        public static DataSet Query(DbConnection conn, DbDataAdapter adapter, XmlNode request, string name, bool oleDb)
        {
            DataSet ds = new DataSet(name);
            foreach (XmlSqlCommand c in XmlSql.BuildQuery(request))
            {
                adapter.SelectCommand = Command(conn, null, c.Text, c, oleDb);
                adapter.Fill(ds.Tables.Add());
            }
            return ds;
        }

        /// <summary>The children of the request's root in one transaction; any failure rolls back.</summary>
        public static DbReturnType Post(DbConnection conn, XmlNode request, bool oleDb, string identityQuery = null)
        {
            XmlNode root = request is XmlDocument ? ((XmlDocument)request).DocumentElement : request;
            if (conn.State != ConnectionState.Open)
                conn.Open();
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    string identity = null;
                    foreach (XmlNode e in root.ChildNodes)
                    {
                        if (e.NodeType != XmlNodeType.Element)
                            continue;
                        XmlSqlCommand c = XmlSql.BuildPost(e, identity);
                        if (!c.IsInsert)
                            Command(conn, tran, c.Text, c, oleDb).ExecuteNonQuery();
                        else if (oleDb || identityQuery != null)
                        {
                            Command(conn, tran, c.Text, c, oleDb).ExecuteNonQuery();
                            identity = Command(conn, tran, identityQuery ?? "SELECT @@IDENTITY", null, oleDb).ExecuteScalar().ToString();
                        }
                        else
                            identity = Command(conn, tran, c.Text + "; SELECT SCOPE_IDENTITY()", c, false).ExecuteScalar().ToString();
                    }
                    tran.Commit();
                    return DbReturnType.Succeed;
                }
                catch (Exception)
                {
                    tran.Rollback();
                    return DbReturnType.Fail;
                }
            }
        }

        private static DbCommand Command(DbConnection conn, DbTransaction tran, string text, XmlSqlCommand c, bool oleDb)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.Transaction = tran;
            cmd.CommandText = oleDb ? Regex.Replace(text, @"@p\d+", "?") : text;
            if (c != null)
            {
                foreach (var p in c.Parameters)
                {
                    DbParameter prm = cmd.CreateParameter();
                    prm.ParameterName = p.Key;
                    prm.Value = p.Value ?? DBNull.Value;
                    cmd.Parameters.Add(prm);
                }
            }
            return cmd;
        }
    }
}
