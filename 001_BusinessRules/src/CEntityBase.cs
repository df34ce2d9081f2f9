using System;
using System.Configuration;
using CommonLibrary;

namespace BusinessEntitys
{
    /// <summary>The data source of CFactory, from the calling program's appSettings.</summary>
    public class CEntityBase
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["ConnectionString"]; }
        }

        /// <summary>SqlServer (when unset) or OleDB.</summary>
        public static DbClientType DbClientType
        {
            get { return (DbClientType)Enum.Parse(typeof(DbClientType), ConfigurationManager.AppSettings["DbClientType"] ?? "SqlServer", true); }
        }
    }
}
