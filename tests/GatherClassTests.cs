/*
 * Checks GatherClass's static text helpers: turning rank text into numbers, cutting text between
 * start and end markers, and resolving links against a base URL. Each assertion is a worked case
 * that fixes one rule of a helper.
 */
using RankSystem;
using Xunit;

namespace Tests
{
    public class GatherClassTests
    {
        [Fact]
        public void RankNumReadsPageFormAndPlainForm()
        {
            // The page form counts ten per page before the item, so page 3, item 3 gives
            // (3-1)*10+3 = 23; text without a rank gives 0.
            Assert.Equal(23, GatherClass.GetRankNum("第3页 第3条"));
            Assert.Equal(0, GatherClass.GetRankNum("未收录"));
            // change between two ranks: page form, mixed and plain, "第N,M条" takes N
            Assert.Equal(-9, GatherClass.GetRankNum("第1页 第2条", "第2页 第1条"));
            Assert.Equal(1, GatherClass.GetRankNum("第2页 第1条", "第10条"));
            Assert.Equal(-7, GatherClass.GetRankNum("第5,6条", "第1页 第12条"));
            // An unranked first value gives 0, not a negative change.
            Assert.Equal(0, GatherClass.GetRankNum("无", "第1条"));
        }

        [Fact]
        public void BodyAndArrayCutBetweenMarkers()
        {
            string page = "<ol><li>a</li><li>b</li></ol>";
            Assert.Equal("<li>a</li><li>b</li>", GatherClass.GetBody(page, "<ol>", "</ol>", false, false));
            // A missing start marker returns the text $StartFalse$ and a missing end marker
            // returns $EndFalse$; neither case throws.
            Assert.Equal("$StartFalse$", GatherClass.GetBody(page, "<ul>", "</ol>", false, false));
            Assert.Equal("$EndFalse$", GatherClass.GetBody(page, "<ol>", "</ul>", false, false));
            Assert.Equal(new object[] { "a", "b" }, GatherClass.GetArray(page, "<li>", "</li>", false, false).ToArray());
            // Setting both flags keeps the start and end markers in each piece, and every match is
            // returned in order.
            Assert.Equal(new object[] { "<li>a</li>", "<li>b</li>" }, GatherClass.GetArray(page, "<li>", "</li>", true, true).ToArray());
            // When no start marker is found, the list holds only the failure text.
            Assert.Equal(new object[] { "$StartFalse$" }, GatherClass.GetArray(page, "<p>", "</li>", false, false).ToArray());
            // Markers match as literal text, so parentheses need no escaping.
            Assert.Equal(new object[] { "a", "b" }, GatherClass.GetArray("f(a) g(b)", "(", ")", false, false).ToArray());
        }

        [Fact]
        public void DefiniteUrlResolvesShortRelativeHostAndSecureLinks()
        {
            Assert.Equal("http://www.demo-site.example/a.htm", GatherClass.DefiniteUrl("a.htm", "http://www.demo-site.example/"));
            Assert.Equal("https://www.demo-site.example/p.html", GatherClass.DefiniteUrl("/p.html", "https://www.demo-site.example/"));
            Assert.Equal("http://www.other.example/a.html", GatherClass.DefiniteUrl("www.other.example/a.html", "http://www.demo-site.example/"));
        }
    }
}
