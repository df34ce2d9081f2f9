/*
 * Concrete rule created by CFactory: HandleRule passes the source XML node to the base read helper
 * for Common_Get or to the commit helper for Common_Post, and returns that result.
 */
using System.Xml;
using CommonLibrary;

namespace BusinessRules.Rules
{
    #region 一般请求数据的方式
    /// <summary>
    /// 一般请求方式
    /// </summary>
    internal class CCommonRule : CRuleBase
    {
        #region Public Method
        /// <summary>
        /// 处理具体的规则
        /// </summary>
        public override object HandleRule()
        {
            // Clearing BackData first means any RuleName other than the two handled cases returns
            // null instead of a result left from an earlier call.
            BackData = null;

            switch (RuleName)
            {
                case RuleType.Common_Get:
                    BackData = GetDBData();
                    break;
                case RuleType.Common_Post:
                    BackData = PostDBData();
                    break;
            }
            return BackData;
        }
        #endregion

        #region 具体GET与POST方法
        /// <summary>
        /// 获取客户端请求
        /// </summary>
        protected object GetDBData()
        {
            // The cast throws InvalidCastException if RuleBase left a value that is not an
            // XmlNode.
            XmlNode objData = (XmlNode)SourceData;
            return GetQueryData(objData);
        }

        /// <summary>
        /// 将请求提交数据库进行操作
        /// </summary>
        protected object PostDBData()
        {
            XmlNode objData = (XmlNode)SourceData;
            return PostOperateData(objData);
        }

        #endregion
    }
    #endregion
}
