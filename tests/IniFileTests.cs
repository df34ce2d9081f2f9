/*
 * Round-trips values through IniFile in a new temporary folder for each test, which Dispose
 * deletes. Paths are joined with a backslash, Windows style. The reads show that section and key
 * lookup ignores case, that a missing key reads as an empty string, and that a value comes back at
 * most 254 characters long.
 */
using System;
using System.IO;
using System.Linq;
using RankSystem;
using Xunit;

namespace Tests
{
    public class IniFileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own GUID-named folder and no
        /// files are shared.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WrittenKeysReadBack()
        {
            var ini = new IniFile(dir + "\\baseinfo.ini");
            ini.IniWriteValue("baseinfo", "skin", "3");
            ini.IniWriteValue("baseinfo", "domains", ",www.demo-site.example1");
            Assert.Equal("3", ini.IniReadValue("baseinfo", "skin"));
            // Section and key names differ in case from the write, and the value is still found.
            Assert.Equal(",www.demo-site.example1", ini.IniReadValue("BaseInfo", "DOMAINS"));
            Assert.Equal("", ini.IniReadValue("baseinfo", "missing"));
        }

        [Fact]
        public void SectionListStartsWithSectionNameThenKeysInFileOrder()
        {
            var ini = new IniFile(dir + "\\www.demo-site.example.ini");
            ini.IniWriteValue("www.demo-site.example", "state", "1");
            ini.IniWriteValue("other", "state", "0");
            ini.IniWriteValue("www.demo-site.example", "score", "72");
            // Rewriting state replaces the value in place, so the list still shows state before
            // score.
            ini.IniWriteValue("www.demo-site.example", "state", "2");
            var list = ini.GetSectionIniList("www.demo-site.example");
            // GetSectionIniList puts a VersionSeries entry holding the section name first, then
            // the section's keys in file order.
            Assert.Equal(new[] { "VersionSeries:www.demo-site.example", "state:2", "score:72" }, list.Select(k => k.Key + ":" + k.Value));
            Assert.Equal("0", ini.IniReadValue("other", "state"));
        }

        [Fact]
        public void LongValueIsCutTo254Characters()
        {
            var ini = new IniFile(dir + "\\long.ini");
            ini.IniWriteValue("s", "k", new string('x', 300));
            Assert.Equal(new string('x', 254), ini.IniReadValue("s", "k"));
        }
    }
}
