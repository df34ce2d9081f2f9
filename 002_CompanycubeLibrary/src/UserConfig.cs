/*
 * Holds the account fields that service calls and per-site files use; UserConfigCache keeps one
 * shared instance that the rest of the program reads.
 */
namespace Company.cube.Library
{
    /// <summary>
    /// 登录的账户
    /// </summary>
    public class UserConfig
    {
        public string CID { get; set; }
        public string URL { get; set; }
        public string CNAME { get; set; }
        public string SerialNo { get; set; }
        public int CmsType { get; set; }
    }

    /// <summary>
    /// 当前登录的账户（WebLogin 登录后设置）
    /// </summary>
    public static class UserConfigCache
    {
        public static UserConfig config = new UserConfig();
    }
}
