using Company.cube.Library;

namespace RankSystem
{
    static class Helper
    {
        /// <summary>登录的账户</summary>
        public static UserConfig User
        {
            get { return UserConfigCache.config; }
        }
    }
}
