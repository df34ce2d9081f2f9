/*
 * Checks that UnitUtility.WriteToXml and ReadFromXml carry a DataTable's name, column names and
 * rows through a temporary file. It also checks that reading a missing file gives an empty table
 * with no columns.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using RankSystem;
using Xunit;

namespace Tests
{
    public class UnitUtilityTests
    {
        [Fact]
        public void TableWrittenToXmlReadsBackAsText()
        {
            var dt = new DataTable("keys");
            dt.Columns.Add("kw");
            dt.Columns.Add("rank", typeof(int));
            dt.Rows.Add("不锈钢水箱", 3);
            dt.Rows.Add("水箱配件", 13);
            string path = Path.Combine(Path.GetTempPath(), "uu-" + Guid.NewGuid() + ".xml");
            try
            {
                Assert.True(UnitUtility.WriteToXml(dt, path));
                DataTable back = UnitUtility.ReadFromXml(path);
                Assert.Equal("keys", back.TableName);
                Assert.Equal(new[] { "kw", "rank" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(2, back.Rows.Count);
                Assert.Equal("水箱配件", back.Rows[1]["kw"]);
                // The int column comes back as the string "13", so the read table does not keep
                // column types.
                Assert.Equal("13", back.Rows[1]["rank"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MissingFileGivesEmptyTable()
        {
            // A fresh GUID in the name makes sure the file is absent; no exception is expected,
            // only a table with no columns or rows.
            DataTable t = UnitUtility.ReadFromXml(Path.Combine(Path.GetTempPath(), "uu-missing-" + Guid.NewGuid() + ".xml"));
            Assert.Equal(0, t.Columns.Count);
            Assert.Equal(0, t.Rows.Count);
        }
    }
}
