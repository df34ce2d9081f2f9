namespace HtmlService.SearchEngine
{
    /// <summary>百度: pn = 0-based offset; a template without {1} (rn = count) is one page. Never null.</summary>
    public class BaiduEngine : DesktopEngine
    {
        public BaiduEngine() : base(Paging.Offset0, false)
        {
        }
    }

    /// <summary>360搜索: pn = page.</summary>
    public class SoEngine : DesktopEngine
    {
        public SoEngine() : base(Paging.Page)
        {
        }
    }

    /// <summary>搜狗: num = result count, one page.</summary>
    public class SogouEngine : DesktopEngine
    {
        public SogouEngine() : base(Paging.Count)
        {
        }
    }

    /// <summary>有道: start = 0-based offset.</summary>
    public class YoudaoEngine : DesktopEngine
    {
        public YoudaoEngine() : base(Paging.Offset0)
        {
        }
    }

    /// <summary>必应: first = 1-based offset.</summary>
    public class BingEngine : DesktopEngine
    {
        public BingEngine() : base(Paging.Offset1)
        {
        }
    }

    /// <summary>雅虎: b = 1-based offset (pz in the template sets the page size).</summary>
    public class YahooEngine : DesktopEngine
    {
        public YahooEngine() : base(Paging.Offset1)
        {
        }
    }

    /// <summary>UC神马: page = page.</summary>
    public class Mobile_UC : MobileEngine
    {
        public Mobile_UC() : base(Paging.Page)
        {
        }
    }

    /// <summary>手机百度: pn = 0-based offset.</summary>
    public class Mobile_Baidu : MobileEngine
    {
        public Mobile_Baidu() : base(Paging.Offset0)
        {
        }
    }

    /// <summary>手机搜狗: p = page.</summary>
    public class Mobile_Sogou : MobileEngine
    {
        public Mobile_Sogou() : base(Paging.Page)
        {
        }
    }

    /// <summary>手机360: pn = page.</summary>
    public class Mobile_360 : MobileEngine
    {
        public Mobile_360() : base(Paging.Page)
        {
        }
    }
}
