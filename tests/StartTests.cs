using Company.cube.Library;
using RankSystem;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void SignInWithTheDemoPairSetsTheAccount()
        {
            UserConfigCache.config = new UserConfig();
            Assert.Null(new WebLogin().SignIn("www.demo-site.example", "DEMO2046SN"));
            Assert.Equal("2046", UserConfigCache.config.CID);
            Assert.Equal("示范水箱设备有限公司", UserConfigCache.config.CNAME);
            Assert.Equal("DEMO2046SN", UserConfigCache.config.SerialNo);
        }

        [Theory]
        [InlineData("", "DEMO2046SN", "请输入网站域名和序列号！")]
        [InlineData("www.demo-site.example", "WRONG", "网站域名或序列号错误！")]
        public void SignInRefusesAnEmptyFieldOrAWrongSerial(string url, string serial, string message)
        {
            UserConfig before = UserConfigCache.config = new UserConfig();
            Assert.Equal(message, new WebLogin().SignIn(url, serial));
            Assert.Same(before, UserConfigCache.config);
        }
    }
}
