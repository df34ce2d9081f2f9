// Stand-in for the company's SQL web service (RankSystem.WMService.UserService): runs the SQL it
// is given on the stand-in store; the connection string names a server that isn't here.
using System;
using System.Data;
using System.Text.RegularExpressions;
using Stubs;

namespace RankSystem.WMService
{
    public class UserService
    {
        /// <summary>T-SQL's "delete X where …" becomes SQLite's "delete from X where …".</summary>
        private static string Adapt(string sql)
        {
            return Regex.Replace(sql, @"^(\s*delete)(?>\s+)(?!from\s)", "$1 from ", RegexOptions.IgnoreCase);
        }

        public DataSet GetDataSet(string sql, string connection)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(GetTable(sql, connection));
            return ds;
        }

        public DataTable GetTable(string sql, string connection)
        {
            return StandInStore.Table(Adapt(sql));
        }

        public int ExecuteSql(string sql, string connection)
        {
            return StandInStore.Execute(Adapt(sql));
        }

        public int GetSHSLInt(string sql, string connection)
        {
            object v = StandInStore.Scalar(Adapt(sql));
            return v == null || v == DBNull.Value ? 0 : Convert.ToInt32(v);
        }
    }
}
