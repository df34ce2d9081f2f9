/*
 * Checks how XmlSql turns XML requests into parameterized SQL. BuildQuery makes one SELECT per
 * child of a wrapper element, or one SELECT for a lone element. There, needitem gives the column
 * list, orderby an ORDER BY, and the other attributes equality tests with parameters numbered from
 * @p0. BuildPost reads OperateType 1 as an INSERT and 2 as an UPDATE keyed on ID, replacing @@ in
 * values with the identity passed in. Without an OperateType it throws NotSupportedException.
 */
using System;
using System.Linq;
using System.Xml;
using CommonLibrary;
using Xunit;

namespace Tests
{
    public class XmlSqlTests
    {
        private static object[] Values(XmlSqlCommand c)
        {
            return c.Parameters.Select(p => p.Value).ToArray();
        }

        [Fact]
        public void QueryGivesOneSelectPerChildInOrder()
        {
            // GenerateKey's kind of request, plus a child with no attributes.
            var q = XmlSql.BuildQuery(CommonClass.GetXmlFromString(
                "<common><Keyinfo needitem=\"keyname,1 as keytype\" IsDel=\"0\" /><Company needitem=\"Address\" IsDel=\"0\" CID=\"2046\"/><Products /></common>"));
            Assert.Equal(new[]
            {
                "SELECT keyname,1 as keytype FROM [Keyinfo] WHERE [IsDel] = @p0",
                "SELECT Address FROM [Company] WHERE [IsDel] = @p0 AND [CID] = @p1",
                "SELECT * FROM [Products]"
            }, q.Select(c => c.Text));
            // Numbering restarts for each command, so the Company query uses @p0 and @p1 even
            // though the Keyinfo query already used @p0.
            Assert.Equal(new[] { "@p0", "@p1" }, q[1].Parameters.Select(p => p.Key));
            Assert.Equal(new object[] { "0", "2046" }, Values(q[1]));
            // A child with no attributes selects every column with no WHERE clause and no
            // parameters.
            Assert.Empty(q[2].Parameters);
        }

        [Fact]
        public void SingleElementRequestIsItsOwnQuery()
        {
            // FrmBatchUpload's and Frmbaidu's request.
            var q = XmlSql.BuildQuery(CommonClass.GetXmlFromString("<ProductType IsDel=\"0\" orderby=\"tj desc\" />"));
            Assert.Equal("SELECT * FROM [ProductType] WHERE [IsDel] = @p0 ORDER BY tj desc", Assert.Single(q).Text);
        }

        [Fact]
        public void PostInsertsThenUpdatesWithTheNewIdentity()
        {
            // The request FrmBatchUpload posts, as the server reads it.
            XmlNode nestdb = CommonClass.GetSysXmlNode("nestdb");
            XmlNode n = CommonClass.AddChildXmlNode(nestdb, "Products");
            CommonClass.AddNodeAttribute(n, "OperateType", "1");
            CommonClass.AddNodeAttribute(n, "ProductName", "茶杯");
            CommonClass.AddNodeAttribute(n, "TypeID1", "12");
            n = CommonClass.AddChildXmlNode(nestdb, "Products");
            CommonClass.AddNodeAttribute(n, "OperateType", "2");
            CommonClass.AddNodeAttribute(n, "ID", "@@");
            CommonClass.AddNodeAttribute(n, "px", "@@");
            CommonClass.AddNodeAttribute(n, "contents", "@@.html");
            XmlNode request = CommonClass.GetXmlFromString(nestdb.OuterXml);

            var insert = XmlSql.BuildPost(request.ChildNodes[0], null);
            Assert.True(insert.IsInsert);
            // OperateType is not written as a column; the remaining attributes become columns and
            // parameters in attribute order.
            Assert.Equal("INSERT INTO [Products] ([ProductName], [TypeID1]) VALUES (@p0, @p1)", insert.Text);
            Assert.Equal(new object[] { "茶杯", "12" }, Values(insert));

            var update = XmlSql.BuildPost(request.ChildNodes[1], "17");
            Assert.False(update.IsInsert);
            // ID leaves the SET list for the WHERE clause and takes the last parameter, and @@ in
            // px and contents becomes 17 and 17.html.
            Assert.Equal("UPDATE [Products] SET [px] = @p0, [contents] = @p1 WHERE [ID] = @p2", update.Text);
            Assert.Equal(new object[] { "17", "17.html", "17" }, Values(update));
        }

        [Fact]
        public void PostOfAnUnknownOperateTypeIsRefused()
        {
            Assert.Throws<NotSupportedException>(() => XmlSql.BuildPost(CommonClass.GetXmlFromString("<Products ID=\"3\" />"), null));
        }
    }
}
