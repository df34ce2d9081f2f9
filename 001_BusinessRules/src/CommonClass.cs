using System.Xml;

namespace CommonLibrary
{
    public enum RuleType
    {
        Common_Get,
        Common_Post
    }

    public enum DbClientType
    {
        SqlServer,
        OleDB
    }

    /// <summary>Result of a post: Succeed (committed), Fail (rolled back); Warn before anything ran.</summary>
    public enum DbReturnType
    {
        Warn,
        Succeed,
        Fail
    }

    /// <summary>Builds and reads the XML requests of the protocol (see XmlSql).</summary>
    public static class CommonClass
    {
        /// <summary>The root element of the XML text.</summary>
        public static XmlNode GetXmlFromString(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        /// <summary>The root element of a new document.</summary>
        public static XmlNode GetSysXmlNode(string root)
        {
            XmlDocument doc = new XmlDocument();
            return doc.AppendChild(doc.CreateElement(root));
        }

        public static XmlNode AddChildXmlNode(XmlNode parent, string name)
        {
            return parent.AppendChild(parent.OwnerDocument.CreateElement(name));
        }

        public static void AddNodeAttribute(XmlNode node, string name, string value)
        {
            ((XmlElement)node).SetAttribute(name, value);
        }
    }
}
