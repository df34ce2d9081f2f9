namespace Company.cube.Enginee
{
    /// <summary>
    /// 百度引擎（KeywordClass 的字段类型）
    /// </summary>
    public class baidu
    {
    }
}
