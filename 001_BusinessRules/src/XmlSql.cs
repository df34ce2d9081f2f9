using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CommonLibrary
{
    /// <summary>One SQL command built from one element of a request.</summary>
    public class XmlSqlCommand
    {
        public string Table;
        public string Text;
        public List<KeyValuePair<string, object>> Parameters;
        public bool IsInsert;
    }

    /// <summary>
    /// The XML request protocol as SQL, shared by SqlDataAccess, OleDbDataAccess and the servers' stand-in.
    /// An element names a table; its attributes name columns, their values go as parameters @p0, @p1, ...
    /// </summary>
    public static class XmlSql
    {
        /// <summary>
        /// One SELECT per child element of the request in document order (a request with no child
        /// elements is itself the one query): needitem is the select list, orderby the ORDER BY,
        /// every other attribute an equality filter.
        /// </summary>
        public static List<XmlSqlCommand> BuildQuery(XmlNode request)
        {
            XmlNode root = request is XmlDocument ? ((XmlDocument)request).DocumentElement : request;
            List<XmlNode> items = root.ChildNodes.Cast<XmlNode>().Where(n => n.NodeType == XmlNodeType.Element).ToList();
            if (items.Count == 0)
            {
                items.Add(root);
            }
            List<XmlSqlCommand> commands = new List<XmlSqlCommand>();
            foreach (XmlNode e in items)
            {
                XmlSqlCommand c = New(e);
                string select = "*", order = null;
                List<string> where = new List<string>();
                foreach (XmlAttribute a in e.Attributes)
                {
                    if (a.Name == "needitem")
                        select = a.Value;
                    else if (a.Name == "orderby")
                        order = a.Value;
                    else
                        where.Add("[" + a.Name + "] = " + Add(c, a.Value));
                }
                c.Text = "SELECT " + select + " FROM [" + c.Table + "]"
                    + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "")
                    + (order != null ? " ORDER BY " + order : "");
                commands.Add(c);
            }
            return commands;
        }

        /// <summary>
        /// INSERT (OperateType="1") of the other attributes, or UPDATE (OperateType="2") of the row
        /// whose ID is given; "@@" in a value is replaced by lastIdentity.
        /// </summary>
        public static XmlSqlCommand BuildPost(XmlNode element, string lastIdentity)
        {
            XmlSqlCommand c = New(element);
            string op = ((XmlElement)element).GetAttribute("OperateType");
            if (op != "1" && op != "2")
            {
                throw new NotSupportedException("OperateType \"" + op + "\" of " + c.Table);
            }
            c.IsInsert = op == "1";
            List<string> columns = new List<string>(), values = new List<string>();
            string id = null;
            foreach (XmlAttribute a in element.Attributes)
            {
                string value = a.Value.Replace("@@", lastIdentity);
                if (a.Name == "OperateType")
                    continue;
                if (!c.IsInsert && a.Name == "ID")
                    id = value;
                else
                {
                    columns.Add("[" + a.Name + "]");
                    values.Add(Add(c, value));
                }
            }
            c.Text = c.IsInsert
                ? "INSERT INTO [" + c.Table + "] (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ")"
                : "UPDATE [" + c.Table + "] SET " + string.Join(", ", columns.Select((col, i) => col + " = " + values[i])) + " WHERE [ID] = " + Add(c, id);
            return c;
        }

        private static XmlSqlCommand New(XmlNode e)
        {
            return new XmlSqlCommand { Table = e.Name, Parameters = new List<KeyValuePair<string, object>>() };
        }

        private static string Add(XmlSqlCommand c, object value)
        {
            string name = "@p" + c.Parameters.Count;
            c.Parameters.Add(new KeyValuePair<string, object>(name, value));
            return name;
        }
    }
}
