namespace RankSystem
{
    /// <summary>
    /// ini文件读取或写入接口
    /// </summary>
    interface IniFileInterface
    {      
        /// <summary>
        /// 写入ini
        /// </summary>
        /// <param name="Section">要写入的段</param>
        /// <param name="Key">要写入的值的Key</param>
        /// <param name="Value">要写入的内容</param>
        void IniWriteValue(string Section, string Key, string Value);
        /// <summary>
        /// 读取Ini
        /// </summary>
        /// <param name="Section">段落</param>
        /// <param name="Key">想要在ini中读取的值的Key</param>
        /// <returns>想要的键值，此值有可能为""，如果为“”则为无此值</returns>
        string IniReadValue(string Section, string Key);
    }
}
