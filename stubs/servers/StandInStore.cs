// Stand-in for the company's database servers: one SQLite file (appSettings "StandInDatabase",
// relative to the program's folder; default standin.db), made from standin.sql when missing.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using SecurityHelper;

namespace Stubs
{
    internal static class StandInStore
    {
        private static readonly object CreateLock = new object();

        public static string DatabasePath
        {
            get
            {
                string path = ConfigurationManager.AppSettings["StandInDatabase"];
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(path) ? "standin.db" : path);
            }
        }

        public static SqliteConnection Open()
        {
            string path = DatabasePath;
            lock (CreateLock)
            {
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    string temp = path + "." + Guid.NewGuid().ToString("N");
                    using (SqliteConnection c = Connect(temp))
                    using (StreamReader sr = new StreamReader(typeof(StandInStore).Assembly.GetManifestResourceStream("standin.sql")))
                    using (SqliteCommand cmd = new SqliteCommand(sr.ReadToEnd(), c))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    if (!File.Exists(path))
                    {
                        File.Move(temp, path);
                    }
                    File.Delete(temp);
                }
            }
            return Connect(path);
        }

        private static SqliteConnection Connect(string path)
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + path + ";Version=3;");
            c.Open();
            return c;
        }

        public static SqliteCommand Command(SqliteConnection c, string sql, params object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, c);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>Runs a query with @0, @1, … bound to values.</summary>
        public static DataTable Table(string sql, params object[] values)
        {
            using (SqliteConnection c = Open())
            using (SqliteCommand cmd = Command(c, sql, values))
            using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
            {
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (SqliteConnection c = Open())
            {
                return Scalar(c, sql, values);
            }
        }

        public static object Scalar(SqliteConnection c, string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(c, sql, values))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection c = Open())
            {
                return Execute(c, sql, values);
            }
        }

        public static int Execute(SqliteConnection c, string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(c, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The header check of the services: cid when password is its SerialNo encrypted with SecurityClass, else throws.</summary>
        public static string Account(string cid, string password)
        {
            string serial = null;
            try
            {
                serial = SecurityClass.DecryptString(password);
            }
            catch (Exception)
            {
            }
            if (serial == null || Convert.ToInt64(Scalar("select count(*) from Company where CID = @0 and SerialNo = @1 and IsDel = 0", cid, serial)) == 0)
            {
                throw new UnauthorizedAccessException("身份验证失败");
            }
            return cid;
        }

        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
