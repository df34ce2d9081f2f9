/*
 * Expands keyword templates by replacing [地区-group], [产品-group] and [后缀-group] placeholders with
 * every content title listed for that group. TableReset flattens a group table and a detail table
 * into GroupTitle/ContentTitle rows, the columns that the dbarea, dbpro and dbbehind lookups are
 * queried by. BindFixData, KeyWordNum and KeyWordList each run the same three stages, region into
 * TitleArea rows, then product into TitlePro rows, then suffix into final keywords. They differ in
 * output: rows appended to a caller's table, a count of keywords not yet in keywprddata, or those
 * keywords appended as lines to a string.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.ServiceModel;

namespace RankSystem
{
    /// <summary>
    /// CubeWords 的摘要说明
    /// </summary>
    public class CubeWords
    {

        /// <summary>
        /// 重组数据处理
        /// </summary>
        /// <param name="type">数据类型 1、2、3和4</param>
        /// <param name="dbgroup">要查询的表</param>
        /// <param name="dbdetail">要插入的新表</param>
        /// <param name="isfor">是否去除空格符</param>
        /// <returns></returns>
        public DataTable TableReset(string type, DataTable dbgroup, DataTable dbdetail, bool isfor)
        {
            //新建数据库记录这些数据
            DataTable dtword = new DataTable();
            DataColumn myDataColumn = null;

            // The output has only these two string columns; the group and detail tables are only
            // read.
            myDataColumn = dtword.Columns.Add("GroupTitle", Type.GetType("System.String"));
            myDataColumn = dtword.Columns.Add("ContentTitle", Type.GetType("System.String"));

           // The type value is concatenated unquoted into the filter expression, so "1" compares
           // WordsType with the number 1; an empty type leaves "WordsType=" and Select throws.
           DataRow[] dr = dbgroup.Select("WordsType=" + type + "");
           if (dr.Length != 0)
           {
               for (int i = 0; i < dr.Length; i++)
               {
                   // Pairs each matching group with its detail rows through GroupTypeID = ID,
                   // giving one output row per pair; a group with no details adds nothing. For
                   // example a group 城市 with ID 5 and details 北京 and 上海 yields (城市, 北京) and (城市,
                   // 上海).
                   DataRow[] drdetail = dbdetail.Select("GroupTypeID=" + dr[i]["ID"] + "");
                   if (drdetail.Length != 0)
                   {
                       for (int j = 0; j < drdetail.Length; j++)
                       {
                           DataRow tmpdr = dtword.NewRow();
                           // Spaces are kept when isfor is true, and every space is removed from
                           // both columns when it is false.
                           if (isfor)
                           {
                               tmpdr["GroupTitle"] = dr[i]["GroupTitle"].ToString();
                               tmpdr["ContentTitle"] = drdetail[j]["ContentTitle"].ToString();
                           }
                           else
                           {
                               tmpdr["GroupTitle"] = dr[i]["GroupTitle"].ToString().Replace(" ", "");
                               tmpdr["ContentTitle"] = drdetail[j]["ContentTitle"].ToString().Replace(" ", "");
                           }
                           dtword.Rows.Add(tmpdr);
                       }
                   }
               }
           }
            // Empty when no group has the given type.
            return dtword;
        }

        /// <summary>
        /// 数据拆分 
        /// </summary>
        /// <param name="dbarea">目前地区、产品、后缀重组小表</param>
        /// <param name="dbpro"></param>
        /// <param name="dbbehind"></param>
        /// <param name="title">要拆分的关键词</param>
        /// <param name="dt">最终组合的数据</param>
        /// <param name="isfor">是否去除空格符</param>
        /// <returns></returns>
        public DataTable BindFixData(DataTable dbarea, DataTable dbpro, DataTable dbbehind, string title, DataTable dt, bool isfor)
        {
            // Scratch tables: table 0 holds the titles after the region stage and table 1 after
            // the product stage; only the suffix stage writes to the caller's dt.
            DataSet ds = new DataSet();
            DataTable tmpone = ds.Tables.Add();
            DataTable tmptwo = ds.Tables.Add();
            DataColumn myDataColumn = null;

            myDataColumn = ds.Tables[0].Columns.Add("TitleArea", Type.GetType("System.String"));
            myDataColumn = ds.Tables[1].Columns.Add("TitlePro", Type.GetType("System.String"));
          

            //第一步，将加地区的拆解开来
            Regex r = new Regex(@"\[地区-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析地区
            // Each match is expanded on its own against the full title: every content title of the
            // group gives one copy of the title with that placeholder text replaced. So
            // "[地区-城市]装修" with 城市 holding 北京 and 上海 gives 北京装修 and 上海装修, while a title with two
            // different region placeholders yields separate rows for each, every row still holding
            // the other placeholder.
            MatchCollection matches = r.Matches(title);
            if (matches.Count > 0)
            {
                foreach (Match match in matches)
                {
                    string key_group = "";
                    if (isfor)
                    {
                        // With isfor false the group name loses inner spaces as well, so "城 市" is
                        // looked up as 城市; it is trimmed either way.
                        key_group = (match.Result("$1").Trim());
                    }
                    else
                    {
                        key_group = (match.Result("$1").Trim().Replace(" ", ""));
                    }

                    // Single quotes are doubled so the name stays one string literal in the Select
                    // filter.
                    DataRow[] dr = dbarea.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                    if (dr.Length != 0)
                    {
                        for (int i = 0; i < dr.Length; i++)
                        {
                            DataRow tmpdrone = ds.Tables[0].NewRow();
                            // Carriage returns and line feeds are stripped from the content title
                            // so each keyword stays on one line.
                            tmpdrone["TitleArea"] = title.Replace(match.Value, dr[i]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "")); ;
                            ds.Tables[0].Rows.Add(tmpdrone);
                        }
                    }
                    else
                    {
                        DataRow tmpdrone = ds.Tables[0].NewRow();
                        ds.Tables[0].Rows.Add(tmpdrone);
                    }
                }
            }
            else
            {

                // With no region placeholder the title passes on unchanged as the single row for
                // the product stage.
                DataRow tmpdrone = ds.Tables[0].NewRow();
                tmpdrone["TitleArea"] = title;
                ds.Tables[0].Rows.Add(tmpdrone);
            }

            //第二步，将加产品的拆解开来
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Product stage: every row from table 0 is scanned in turn, and each product
                // placeholder in it expands the same way as in the region stage, writing into
                // table 1.
                Regex rone = new Regex(@"\[产品-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析产品
                MatchCollection matchone = rone.Matches(ds.Tables[0].Rows[i]["TitleArea"].ToString());
                if (matchone.Count > 0)
                {
                    foreach (Match match in matchone)
                    {
                        string key_group = "";
                        if (isfor)
                        {
                            key_group = (match.Result("$1").Trim());
                        }
                        else
                        {
                            key_group = (match.Result("$1").Trim().Replace(" ", ""));
                        }

                        DataRow[] dr = dbpro.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                        if (dr.Length != 0)
                        {
                            for (int j = 0; j < dr.Length; j++)
                            {
                                // The row text is read again for each content title, so each
                                // lookup row replaces the placeholder in a fresh copy.
                                string title_pro = "";
                                if (isfor)
                                {
                                    title_pro = ds.Tables[0].Rows[i]["TitleArea"].ToString(); ;
                                }
                                else
                                {
                                    title_pro = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""); ;
                                }
                                DataRow tmpdrtwo = ds.Tables[1].NewRow();
                                // When isfor is false the content title loses its spaces too,
                                // matching the space-stripped row it is put into.
                                if (isfor)
                                {
                                    tmpdrtwo["TitlePro"] = title_pro.Replace(match.Value, dr[j]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "")); ;
                                }
                                else
                                {
                                    tmpdrtwo["TitlePro"] = title_pro.Replace(match.Value, dr[j]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "").Replace(" ", "")); ;
                                }
                                ds.Tables[1].Rows.Add(tmpdrtwo);
                            }
                        }
                        else
                        {
                            // A product group with no lookup rows keeps the row as is, apart from
                            // space removal when isfor is false, so the placeholder text carries
                            // into the next stage.
                            DataRow tmpdrtwo = ds.Tables[1].NewRow();
                            if (isfor)
                            {
                                tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString(); ;
                            }
                            else
                            {
                                tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""); ;
                            }
                            ds.Tables[1].Rows.Add(tmpdrtwo);
                        }
                    }
                }
                else
                {
                    // A row with no product placeholder is copied to table 1 once, space-stripped
                    // when isfor is false.
                    DataRow tmpdrtwo = ds.Tables[1].NewRow();
                    if (isfor)
                    {
                        tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString(); ;
                    }
                    else
                    {
                        tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""); ;
                    }
                    ds.Tables[1].Rows.Add(tmpdrtwo);
                }
            }

            //第三步，将加后缀的拆解开来
            for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
            {
                // Suffix stage: results go straight into dt, which must already have keyname and
                // keytype columns; every row added here gets keytype "8".
                Regex rtwo = new Regex(@"\[后缀-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析后缀
                MatchCollection matchtwo = rtwo.Matches(ds.Tables[1].Rows[j]["TitlePro"].ToString());
                if (matchtwo.Count > 0)
                {
                    foreach (Match match in matchtwo)
                    {
                        string key_group = "";
                        if (isfor)
                        {
                            key_group = (match.Result("$1").Trim());
                        }
                        else
                        {
                            key_group = (match.Result("$1").Trim().Replace(" ", ""));
                        }

                        // Suffix groups are looked up in dbbehind with the same trimmed,
                        // quote-doubled name.
                        DataRow[] dr = dbbehind.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                        if (dr.Length != 0)
                        {
                            for (int i = 0; i < dr.Length; i++)
                            {
                                string title_behind = "";
                                if (isfor)
                                {
                                    title_behind = ds.Tables[1].Rows[j]["TitlePro"].ToString();
                                }
                                else
                                {
                                    title_behind = ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace(" ", ""); ;
                                }

                                DataRow tmpdr = dt.NewRow();
                                if (isfor)
                                {
                                    // "+" marks a word break in templates: it becomes a space when
                                    // isfor is true and is dropped when false, so 北京+装修 ends as
                                    // "北京 装修" or "北京装修".
                                    tmpdr["keyname"] = title_behind.Replace(match.Value, dr[i]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "")).Replace("+", " ");
                                }
                                else
                                {
                                    tmpdr["keyname"] = title_behind.Replace(match.Value, dr[i]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "").Replace(" ", "")).Replace("+", "");
                                }
                                tmpdr["keytype"] = "8";
                                dt.Rows.Add(tmpdr);
                            }
                        }
                        else
                        {
                            // An unknown suffix group still yields one keyword from the row as it
                            // stands, with line breaks removed and "+" handled as above, so the
                            // placeholder text stays in keyname.
                            DataRow tmpdr = dt.NewRow();
                            if (isfor)
                            {
                                tmpdr["keyname"] = ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("\r", "").Replace("\n", "").Replace("+", " ");
                            }
                            else
                            {
                                tmpdr["keyname"] = ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("\r", "").Replace("\n", "").Replace("+", "").Replace(" ", "");
                            }
                            tmpdr["keytype"] = "8";
                            dt.Rows.Add(tmpdr);
                        }
                    }
                }
                else
                {
                    // A row with no suffix placeholder becomes one keyword after the same
                    // line-break and "+" handling.
                    DataRow tmpdr = dt.NewRow();
                    if (isfor)
                    {
                        tmpdr["keyname"] = ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("\r", "").Replace("\n", "").Replace("+", " ");
                    }
                    else
                    {
                        tmpdr["keyname"] = ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("\r", "").Replace("\n", "").Replace("+", "").Replace(" ", "");
                    }
                    tmpdr["keytype"] = "8";
                    dt.Rows.Add(tmpdr);
                }
            }
            // Returns the same dt that was passed in, now holding the appended rows.
            return dt;
        }

        /// <summary>
        /// 数据拆分
        /// </summary>
        /// <param name="dbarea">目前地区、产品、后缀重组小表</param>
        /// <param name="dbpro"></param>
        /// <param name="dbbehind"></param>
        /// <param name="title">要拆分的关键词</param>
        /// <param name="num">重复次数</param>
        /// <param name="keywprddata">关键词原始数据</param>
        /// <returns></returns>
        public int KeyWordNum(DataTable dbarea, DataTable dbpro, DataTable dbbehind, string title, int num, DataTable keywprddata)
        {
            // Runs the same three stages as BindFixData but always removes spaces, and counts the
            // results instead of storing them.
            DataSet ds = new DataSet();
            DataTable tmpone = ds.Tables.Add();
            DataTable tmptwo = ds.Tables.Add();
            DataColumn myDataColumn = null;

            myDataColumn = ds.Tables[0].Columns.Add("TitleArea", Type.GetType("System.String"));
            myDataColumn = ds.Tables[1].Columns.Add("TitlePro", Type.GetType("System.String"));

            //第一步，将加地区的拆解开来
            Regex r = new Regex(@"\[地区-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析地区
            // Matching runs on the space-stripped title, so match.Value has no spaces and is found
            // in the stripped copy it is substituted into.
            MatchCollection matches = r.Matches(title.Replace(" ", ""));
            if (matches.Count > 0)
            {
                foreach (Match match in matches)
                {
                    string key_group = (match.Result("$1").Trim().Replace(" ", ""));
                    DataRow[] dr = dbarea.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                    if (dr.Length != 0)
                    {
                        for (int i = 0; i < dr.Length; i++)
                        {
                            DataRow tmpdrone = ds.Tables[0].NewRow();
                            tmpdrone["TitleArea"] = title.Replace(" ", "").Replace(match.Value, dr[i]["ContentTitle"].ToString().Replace(" ", "")); ;
                            ds.Tables[0].Rows.Add(tmpdrone);
                        }
                    }
                    else
                    {
                        // An unknown region group keeps the whole title without spaces, so the
                        // template still produces a candidate.
                        DataRow tmpdrone = ds.Tables[0].NewRow();
                        tmpdrone["TitleArea"] = title.Replace(" ", ""); ;
                        ds.Tables[0].Rows.Add(tmpdrone);
                    }
                }
            }
            else
            {
                DataRow tmpdrone = ds.Tables[0].NewRow();
                tmpdrone["TitleArea"] = title.Replace(" ", "");
                ds.Tables[0].Rows.Add(tmpdrone);
            }

            //第二步，将加产品的拆解开来
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Regex rone = new Regex(@"\[产品-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析产品
                MatchCollection matchone = rone.Matches(ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""));
                if (matchone.Count > 0)
                {
                    foreach (Match match in matchone)
                    {
                        // Group names always lose inner spaces here, so a lookup GroupTitle stored
                        // with spaces never matches.
                        string key_group = (match.Result("$1").Trim().Replace(" ", ""));
                        DataRow[] dr = dbpro.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                        if (dr.Length != 0)
                        {
                            for (int j = 0; j < dr.Length; j++)
                            {
                                string title_pro = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", "");
                                DataRow tmpdrtwo = ds.Tables[1].NewRow();
                                tmpdrtwo["TitlePro"] = title_pro.Replace(match.Value, dr[j]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "").Replace(" ", "")); ;
                                ds.Tables[1].Rows.Add(tmpdrtwo);
                            }
                        }
                        else
                        {
                            // An unknown product group passes the row on space-stripped with its
                            // placeholder still in it; that text is what gets counted unless a
                            // suffix placeholder expands it.
                            DataRow tmpdrtwo = ds.Tables[1].NewRow();
                            tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""); ;
                            ds.Tables[1].Rows.Add(tmpdrtwo);
                        }
                    }
                }
                else
                {
                    DataRow tmpdrtwo = ds.Tables[1].NewRow();
                    tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""); ;
                    ds.Tables[1].Rows.Add(tmpdrtwo);
                }
            }

            //第三步，将加后缀的拆解开来
            for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
            {
                Regex rtwo = new Regex(@"\[后缀-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析后缀
                MatchCollection matchtwo = rtwo.Matches(ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace(" ", ""));
                if (matchtwo.Count > 0)
                {
                    foreach (Match match in matchtwo)
                    {
                        string key_group = (match.Result("$1").Trim().Replace(" ", ""));

                        // Each suffix content title gives one candidate keyword; none is stored,
                        // only checked.
                        DataRow[] dr = dbbehind.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                        if (dr.Length != 0)
                        {
                            for (int i = 0; i < dr.Length; i++)
                            {
                                string title_behind = ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace(" ", "");
                                // The finished keyword is built with line breaks, "+" and spaces
                                // removed and looked up by exact keyname in keywprddata;
                                // candidates already present are skipped.
                                DataRow[] filerow = keywprddata.Select("keyname='" + (title_behind.Replace(match.Value, dr[i]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "")).Replace("+", "").Replace(" ", "")).Replace("'", "''") + "'");

                                if (filerow.Length != 0) { continue; }

                                // num is the starting count, so a caller can add up several
                                // templates: with num 3 and two new suffix candidates the method
                                // returns 5. A candidate is counted each time it is produced, so
                                // identical text from two paths counts twice.
                                num++;
                            }
                        }
                        else
                        {
                            // An unknown suffix group counts the row itself, placeholder included,
                            // after the same cleaning.
                            DataRow[] filerow = keywprddata.Select("keyname='" + (ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace(" ", "").Replace("+", "").Replace("\r", "").Replace("\n", "")).Replace("'", "''") + "'");

                            if (filerow.Length != 0) { continue; }
                            num++;
                        }
                    }
                }
                else
                {
                    // A row without a suffix placeholder is checked and counted as one candidate
                    // by itself.
                    DataRow[] filerow = keywprddata.Select("keyname='" + (ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace(" ", "").Replace("+", "").Replace("\r", "").Replace("\n", "")).Replace("'", "''") + "'");
                    if (filerow.Length != 0) { continue; }
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// 数据拆分
        /// </summary>
        /// <param name="dbarea">目前地区、产品、后缀重组小表</param>
        /// <param name="dbpro"></param>
        /// <param name="dbbehind"></param>
        /// <param name="title">要拆分的关键词</param>
        /// <param name="keywprddata">关键词原始数据</param>
        /// <returns></returns>
        public string KeyWordList(DataTable dbarea, DataTable dbpro, DataTable dbbehind, string title, string colHeaders, DataTable keywprddata)
        {
            // Same three stages as KeyWordNum, but each keyword not found in keywprddata is
            // appended to colHeaders followed by "\n".
            DataSet ds = new DataSet();
            DataTable tmpone = ds.Tables.Add();
            DataTable tmptwo = ds.Tables.Add();
            DataColumn myDataColumn = null;

            myDataColumn = ds.Tables[0].Columns.Add("TitleArea", Type.GetType("System.String"));
            myDataColumn = ds.Tables[1].Columns.Add("TitlePro", Type.GetType("System.String"));

            //第一步，将加地区的拆解开来
            Regex r = new Regex(@"\[地区-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析地区
            // Unlike KeyWordNum, region matching runs on the title as given, and the substituted
            // title keeps its spaces until the product stage strips them.
            MatchCollection matches = r.Matches(title);
            if (matches.Count > 0)
            {
                foreach (Match match in matches)
                {
                    // The group name loses inner spaces before the dbarea lookup, whatever the
                    // title holds.
                    string key_group = (match.Result("$1").Trim().Replace(" ", ""));
                    DataRow[] dr = dbarea.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                    if (dr.Length != 0)
                    {
                        for (int i = 0; i < dr.Length; i++)
                        {
                            DataRow tmpdrone = ds.Tables[0].NewRow();
                            tmpdrone["TitleArea"] = title.Replace(match.Value, dr[i]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "").Replace(" ", "")); ;
                            ds.Tables[0].Rows.Add(tmpdrone);
                        }
                    }
                    else
                    {
                        // An unknown region group passes the whole title on without spaces.
                        DataRow tmpdrone = ds.Tables[0].NewRow();
                        tmpdrone["TitleArea"] = title.Replace(" ", ""); ;
                        ds.Tables[0].Rows.Add(tmpdrone);
                    }
                }
            }
            else
            {

                DataRow tmpdrone = ds.Tables[0].NewRow();
                tmpdrone["TitleArea"] = title.Replace(" ", "");
                ds.Tables[0].Rows.Add(tmpdrone);
            }

            //第二步，将加产品的拆解开来
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Regex rone = new Regex(@"\[产品-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析产品
                // Product matching ignores line breaks and spaces in the row, and the row is
                // space-stripped before substitution.
                MatchCollection matchone = rone.Matches(ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace("\r", "").Replace("\n", "").Replace(" ", ""));
                if (matchone.Count > 0)
                {
                    foreach (Match match in matchone)
                    {
                        string key_group = (match.Result("$1").Trim().Replace(" ", ""));
                        DataRow[] dr = dbpro.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                        if (dr.Length != 0)
                        {
                            for (int j = 0; j < dr.Length; j++)
                            {
                                String title_pro = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", "");
                                DataRow tmpdrtwo = ds.Tables[1].NewRow();
                                tmpdrtwo["TitlePro"] = title_pro.Replace(match.Value, dr[j]["ContentTitle"].ToString().Replace("\r", "").Replace("\n", "").Replace(" ", "")); ;
                                ds.Tables[1].Rows.Add(tmpdrtwo);
                            }
                        }
                        else
                        {
                            // An unknown product group passes the row on unchanged apart from
                            // spaces.
                            DataRow tmpdrtwo = ds.Tables[1].NewRow();
                            tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""); ;
                            ds.Tables[1].Rows.Add(tmpdrtwo);
                        }
                    }
                }
                else
                {
                    DataRow tmpdrtwo = ds.Tables[1].NewRow();
                    tmpdrtwo["TitlePro"] = ds.Tables[0].Rows[i]["TitleArea"].ToString().Replace(" ", ""); ;
                    ds.Tables[1].Rows.Add(tmpdrtwo);
                }
            }

            //第三步，将加后缀的拆解开来
            for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
            {
                Regex rtwo = new Regex(@"\[后缀-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);//解析后缀
                MatchCollection matchtwo = rtwo.Matches(ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace(" ", ""));
                if (matchtwo.Count > 0)
                {
                    foreach (Match match in matchtwo)
                    {
                        string key_group = (match.Result("$1").Trim().Replace(" ", ""));

                        DataRow[] dr = dbbehind.Select("GroupTitle='" + key_group.Replace("'", "''") + "'");
                        if (dr.Length != 0)
                        {
                            for (int i = 0; i < dr.Length; i++)
                            {
                                string title_behind = ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace(" ", "");
                                // The candidate has the suffix content substituted, then spaces,
                                // "+" and line breaks removed, before the exact keyname lookup; a
                                // hit skips it.
                                DataRow[] filerow = keywprddata.Select("keyname='" + (title_behind.Replace(match.Value, dr[i]["ContentTitle"].ToString()).Replace(" ", "").Replace("+", "").Replace("\r", "").Replace("\n", "")).Replace("'", "''") + "'");

                                if (filerow.Length != 0) { continue; }
                                // New keywords are appended one per line after the caller's
                                // starting text, so an empty start with new candidates 北京装修 and
                                // 上海装修 returns "北京装修\n上海装修\n".
                                colHeaders = colHeaders + (title_behind.Replace(match.Value, dr[i]["ContentTitle"].ToString()).Replace("+", "").Replace(" ", "").Replace("\r", "").Replace("\n", "")) + "\n";
                            }
                        }
                        else
                        {
                            DataRow[] filerow = keywprddata.Select("keyname='" + (ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("+", "").Replace(" ", "")).Replace("'", "''") + "'");

                            if (filerow.Length != 0) { continue; }
                            colHeaders = colHeaders + (ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("+", "").Replace("\r", "").Replace("\n", "").Replace(" ", "")) + "\n";
                        }
                    }
                }
                else
                {
                    DataRow[] filerow = keywprddata.Select("keyname='" + (ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("+", "").Replace(" ", "")).Replace("'", "''") + "'");
                    if (filerow.Length != 0) { continue; }
                    // A row without a suffix placeholder is listed as it stands after removing
                    // "+", line breaks and spaces, if keywprddata lacks it.
                    colHeaders = colHeaders + ds.Tables[1].Rows[j]["TitlePro"].ToString().Replace("+", "").Replace("\r", "").Replace("\n", "").Replace(" ", "") + "\n";
                }
            }
            // Returns colHeaders unchanged when every candidate already exists in keywprddata.
            return colHeaders;
        }

    }
}
