/*
 * Holds the request payload, connection string and rule type for one rule, and gives subclasses
 * two database helpers: GetQueryData reads a data set and PostOperateData commits a transaction.
 * Both choose the SQL Server or OleDb access classes from the global CEntityBase.DbClientType.
 * They initialise that object with the rule's connection string and XML node, and dispose it
 * before returning. Callers set SourceData, ConnectionString and RuleName before calling
 * HandleRule.
 */
using System.Xml;
using CommonLibrary;
using SqlDataAccess;
using BusinessEntitys;

namespace BusinessRules
{
    #region 规则基类
    /// <summary>
    /// 规则基类，所有规则基于此类
    /// </summary>
    internal abstract class CRuleBase
    {
        /// <summary>
        /// 该规则的类型
        /// </summary>
        protected RuleType _RuleType;

        /// <summary>
        /// 传给该规则的原始数据
        /// </summary>
        protected object _SourceData;

        /// <summary>
        /// 该规则返回的数据
        /// </summary>
        protected object _BackData;

        /// <summary>
        /// 该规则处理数据所用的连接字符串
        /// </summary>
        protected string _ConnectionString;

        #region Public Method
        /// <summary>
        /// Implementations dispatch on RuleName, store their result in BackData and return it;
        /// CFactory calls this once per rule after filling in the properties.
        /// </summary>
        public abstract object HandleRule();
        #endregion

        #region 属性
        /// <summary>
        /// 该规则处理数据所用的连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        public object SourceData
        {
            get { return _SourceData; }
            set { _SourceData = value; }
        }

        public object BackData
        {
            get { return _BackData; }
            set { _BackData = value; }
        }

        public RuleType RuleName
        {
            get { return _RuleType; }
            set { _RuleType = value; }
        }
        #endregion
        #region 用于处理数据库访问及提交

        /// <summary>
        /// Sql Server数据访问对象类
        /// </summary>
        private CDataAccess dSqlAccess = null;
        /// <summary>
        /// OleDb数据访问对象类
        /// </summary>
        private OleDbDataAccess.CDataAccess dOleDbAccess = null;

        /// <summary>
        /// Sql Server数据提交处理对象类
        /// </summary>
        private CTrans SqlTrans = null;
        /// <summary>
        /// OleDb数据提交处理对象类
        /// </summary>
        private OleDbDataAccess.CTrans OleDbTrans = null;

        /// <summary>
        /// 根据客户端类型，获取查询数据
        /// </summary>
        /// <returns>请求的数据</returns>
        protected object GetQueryData(XmlNode objData)
        {
            object lsData = null;
            // Only SqlServer selects the SQL Server classes; OleDB and every other value fall
            // through to the OleDb classes.
            switch (CEntityBase.DbClientType)
            {
                case DbClientType.SqlServer:
                    // The access object is stored in the instance field and disposed when the
                    // using block ends, so after return the field refers to a disposed object.
                    // Init and FilterNode are set before GetDataSet reads.
                    using (dSqlAccess = new CDataAccess())
                    {
                        dSqlAccess.Init(_ConnectionString);
                        dSqlAccess.FilterNode = objData;
                        lsData = dSqlAccess.GetDataSet();
                    }
                    break;
                case DbClientType.OleDB:
                default:
                    using (dOleDbAccess = new OleDbDataAccess.CDataAccess())
                    {
                        dOleDbAccess.Init(_ConnectionString);
                        dOleDbAccess.FilterNode = objData;
                        lsData = dOleDbAccess.GetDataSet();
                    }
                    break;
            }
            return lsData;
        }

        /// <summary>
        /// 根据客户端类型，提交数据进行操作
        /// </summary>
        /// <returns>数据操作的结果</returns>
        protected object PostOperateData(XmlNode objData)
        {
            // Both switch branches overwrite this with the TransCommit status cast to int, which
            // is returned boxed as object.
            object lsData = DbReturnType.Warn;
            switch (CEntityBase.DbClientType)
            {
                case DbClientType.SqlServer:
                    using (SqlTrans = new CTrans())
                    {
                        SqlTrans.Init(_ConnectionString);
                        SqlTrans.SourceData = objData;
                        lsData = (int)SqlTrans.TransCommit();
                    }
                    break;
                case DbClientType.OleDB:
                default:
                    using (OleDbTrans = new OleDbDataAccess.CTrans())
                    {
                        // The OleDb transaction gets the same connection string and node as the
                        // SQL Server branch, so both client types are fed identically.
                        OleDbTrans.Init(_ConnectionString);
                        OleDbTrans.SourceData = objData;
                        lsData = (int)OleDbTrans.TransCommit();
                    }
                    break;
            }
            return lsData;
        }
        #endregion
    }
    #endregion
}
