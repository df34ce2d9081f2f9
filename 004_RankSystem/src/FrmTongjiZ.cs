/*
 * Reuses the FrmTongji browser form with its own name, title and page.
 */
namespace RankSystem
{
    /// <summary>
    /// 更新日志：公司网站的页面
    /// </summary>
    public class FrmTongjiZ : FrmTongji
    {
        public FrmTongjiZ() : base("FrmTongjiZ", "更新日志", "http://ecms.example/Pages/cmsx/updatelog.aspx")
        {
        }
    }
}
