namespace BusinessEntitys.Entitys
{
    /// <summary>
    /// Answer of the rank-task service: state 1 hands out work, obj is the JSON list of CmsxRanking.
    /// </summary>
    public class CmsxKeyWords
    {
        public int state { get; set; }
        public string msg { get; set; }
        public string obj { get; set; }
    }

    /// <summary>
    /// One rank task (keyword and site) and its ranks on six engines (-1 = not yet searched).
    /// </summary>
    public class CmsxRanking
    {
        public int id { get; set; }
        public string keyname { get; set; }
        public string url { get; set; }
        public string xzname { get; set; }
        public int ksid { get; set; }
        public int shopid { get; set; }
        public int pages { get; set; }
        public int baidu { get; set; }
        public int sogou { get; set; }
        public int so { get; set; }
        public int mbaidu { get; set; }
        public int msogou { get; set; }
        public int sm { get; set; }
        public string baiduurl { get; set; }
        public string sogouurl { get; set; }
        public string sourl { get; set; }
        public string mbaiduurl { get; set; }
        public string smurl { get; set; }
        public string msogouurl { get; set; }
    }
}
