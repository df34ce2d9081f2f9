/*
 * Routes client requests to one rule object that reads from or writes to the database. Each entry
 * point normalises the request through RuleBase into XML held on a new CCommonRule, sets the rule
 * to Common_Get or Common_Post, and returns whatever HandleRule produces. Overloads that take a
 * connection string fall back to CEntityBase.ConnectionString when it is empty. The handler
 * overloads run the same synchronous call on a BackgroundWorker and pass its result to a callback.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Data;
using CommonLibrary;
using BusinessRules.Rules;
using BusinessEntitys;

using AjaxPro;

namespace BusinessRules
{
    /// <summary>
    /// 控制器类,根据传入参数不同，创建具体的业务规则对象来实现数据查询及操作
    /// </summary>
    public class CFactory
    {

        /// <summary>
        /// 数据请求通用方法
        /// </summary>
        /// <param name="node">客户端请求的原始数据</param>
        /// <returns>返回给客户端请求的通用数据</returns>
        [AjaxMethod()]
        public static object CGetData(object node)
        {
            // RuleName must be set after RuleBase and before HandleRule, because CCommonRule picks
            // the query or commit path from it and returns null for any other value.
            CRuleBase rule = RuleBase(node, CEntityBase.ConnectionString);
            rule.RuleName = RuleType.Common_Get;
            return rule.HandleRule();
        }

        /// <summary>
        /// This overload lacks AjaxMethod, so AjaxPro does not expose it to client script; only an
        /// exact empty string selects the default connection string, and any other value is used as
        /// given.
        /// </summary>
        public static object CGetData(object node, string conn)
        {
            CRuleBase rule = RuleBase(node, (String.Compare(conn, string.Empty) == 0) ? CEntityBase.ConnectionString : conn);
            rule.RuleName = RuleType.Common_Get;
            return rule.HandleRule();
        }

        /// <summary>
        /// 一般请求方式
        /// </summary>
        /// <param name="node">客户端请求的原始数据</param>
        /// <returns>返回给客户端请求的通用数据</returns>
        [AjaxMethod()]
        public static object CPostData(object node)
        {
            // Same flow as CGetData, but marked Common_Post, so the rule commits the XML and
            // returns the commit status as an int instead of a data set.
            CRuleBase rule = RuleBase(node, CEntityBase.ConnectionString);
            rule.RuleName = RuleType.Common_Post;
            return rule.HandleRule();
        }

        public static object CPostData(object node, string conn)
        {
            CRuleBase rule = RuleBase(node, (String.Compare(conn, string.Empty)==0) ? CEntityBase.ConnectionString : conn);
            rule.RuleName = RuleType.Common_Post;
            return rule.HandleRule();
        }

        #region private method

        /// <summary>
        /// 返回一个规则基类(对象，属性赋值的入口)
        /// </summary>
        /// <param name="node">客户端请求的原始数据</param>
        /// <param name="conn">连接字符串</param>
        /// <returns>规则基类</returns>
        private static CRuleBase RuleBase(object node, string conn)
        {
            // The checks run in sequence on the current value: a string is parsed into XML, a node
            // array becomes its first node, and a byte array is read as UTF-16 text and then
            // parsed. A null node throws on GetType, and an empty array throws on index 0.
            if(node.GetType() == typeof(string))
                node = CommonClass.GetXmlFromString(node as string);
            // Exact type equality is used, so any other type passes through unchanged and must
            // already be an XmlNode for the cast in CCommonRule.
            if(node.GetType() == typeof(XmlNode[]))
                node = (node as XmlNode[])[0];
            // For example, the bytes 3C 00 61 00 decode as "<a" under little-endian UTF-16.
            if (node.GetType() == typeof(Byte[]))
                node = CommonClass.GetXmlFromString(System.Text.UnicodeEncoding.Unicode.GetString(node as Byte[]));
            CRuleBase objRule = new CCommonRule();
            objRule.SourceData = node;
            objRule.ConnectionString = conn;
            return objRule;
        }
        #endregion

        #region 实行异步处理
        public delegate void FactoryHandler(object result);

        public static void CGetData(object node, FactoryHandler handler)
        {
            // DoWork runs the synchronous overload on a thread-pool thread, and RunWorkerCompleted
            // is raised through the synchronization context captured by RunWorkerAsync; this
            // method returns before the result exists.
            using (BackgroundWorker task = new BackgroundWorker())
            {
                task.DoWork += delegate(object o, DoWorkEventArgs workerEventArgs)
                {
                    workerEventArgs.Result = CGetData(node);
                };
                task.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs workerEventArgs)
                {
                    // If the work threw, reading Result rethrows that error wrapped in a
                    // TargetInvocationException inside this handler.
                    handler.Invoke(workerEventArgs.Result);
                };
                task.RunWorkerAsync();
            }
        }

        public static void CGetData(object node, string conn, FactoryHandler handler)
        {
            using (BackgroundWorker task = new BackgroundWorker())
            {
                task.DoWork += delegate(object o, DoWorkEventArgs workerEventArgs)
                {
                    workerEventArgs.Result = CGetData(node, conn);
                };
                task.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs workerEventArgs)
                {
                    handler.Invoke(workerEventArgs.Result);
                };
                task.RunWorkerAsync();
            }
        }

        public static void CPostData(object node, FactoryHandler handler)
        {
            using (BackgroundWorker task = new BackgroundWorker())
            {
                task.DoWork += delegate(object o, DoWorkEventArgs workerEventArgs)
                {
                    workerEventArgs.Result = CPostData(node);
                };
                task.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs workerEventArgs)
                {
                    handler.Invoke(workerEventArgs.Result);
                };
                task.RunWorkerAsync();
            }
        }

        public static void CPostData(object node, string conn, FactoryHandler handler)
        {
            using (BackgroundWorker task = new BackgroundWorker())
            {
                task.DoWork += delegate(object o, DoWorkEventArgs workerEventArgs)
                {
                    workerEventArgs.Result = CPostData(node, conn);
                };
                task.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs workerEventArgs)
                {
                    handler.Invoke(workerEventArgs.Result);
                };
                task.RunWorkerAsync();
            }
        }
        #endregion
    }
}
