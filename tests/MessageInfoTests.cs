/*
 * Checks MessageInfo, which stores key/value pairs using a key–value separator and a pair
 * terminator. Pairs added with AddPara read back in order through Keys, Values and GetValue. A
 * missing key reads as an empty string, and a key matches only at the start of a pair. A repeated
 * key, or a lookup on a message with no pairs, throws.
 */
using System;
using RankSystem;
using Xunit;

namespace Tests
{
    public class MessageInfoTests
    {
        [Fact]
        public void PairsReadBackAsKeysValuesAndByName()
        {
            var m = new MessageInfo("=", "\0");
            m.AddPara("state", "1");
            m.AddPara("score", "72");
            Assert.Equal(new[] { "state", "score" }, m.Keys);
            Assert.Equal(new[] { "1", "72" }, m.Values);
            Assert.Equal("72", m.GetValue("score"));
            Assert.Equal("", m.GetValue("missing"));
        }

        [Fact]
        public void KeyIsMatchedOnlyAtThePairStartAndNoPairsReadAsEmptyLists()
        {
            // "score" also appears inside the pair "result:score low", so getting 72 shows the
            // lookup starts at a pair boundary; "core" exists only inside "score" and reads as
            // empty.
            var m = new MessageInfo(":", ";", "result:score low;score:72;");
            Assert.Equal("72", m.GetValue("score"));
            Assert.Equal("", m.GetValue("core"));
            var empty = new MessageInfo(":", ";");
            Assert.Empty(empty.Values);
            Assert.Empty(empty.Keys);
        }

        [Fact]
        public void DuplicateKeyIsRefused()
        {
            var m = new MessageInfo("=", ";");
            m.AddPara("a", "1");
            Assert.Throws<Exception>(() => m.AddPara("a", "2"));
            Assert.Throws<Exception>(() => new MessageInfo("=", ";").GetValue("a"));
        }
    }
}
