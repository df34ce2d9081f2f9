namespace RankSystem
{
    /// <summary>
    /// 页面脚本对象: registered with the rank page as "googleBrower".
    /// </summary>
    public class ScriptCallbackManager
    {
    }
}
