/*
 * Turns keyword rule templates into a de-duplicated table of generated words (keyname) with a type
 * code (keytype). BindFixData fetches every data source once: service tables, city lists and the
 * company address, plus a rules file when no rules are passed. It then expands each rule on its
 * own by replacing bracketed tokens in a fixed order: product or type names, region, prefix,
 * suffix, main words and address. Each expansion step swaps in a new table, so one row can become
 * many. BindKeyInfoData and BindCommonData are the shared later stages, and the caller must pass
 * their returned table on, because some paths build a new table instead of changing the one passed
 * in.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Management;

namespace Company.cube.Library
{
    /// <summary>
    /// Stateless static helpers. All data comes in through parameters or from the CmsHelper calls
    /// made inside BindFixData, so calls cannot affect each other through shared state.
    /// </summary>
    public class GenerateKey
    {
        #region 绑定数据
        /// <summary>
        /// 生成词语
        /// </summary>
        /// <param name="dt">词规则表</param>
        /// <param name="cid">企业logo</param>
        /// <param name="url">域名</param>
        /// <param name="xlh">序列号</param>
        /// <param name="pb">判断ourconfig中配置线别</param>
        /// <param name="bs">1是DSP,0是CMS</param>
        /// <param name="CityList">城市列表</param>
        /// <returns>词表</returns>
        public static DataTable BindFixData(DataTable dt,string cid, string url,string xlh,int pb,int bs ,DataTable CityList)
        {
            // Every step sits inside this try. An exception from a service call, a missing table
            // index, a failed Substring or a null dataset makes the method return null. Callers
            // can therefore tell failure (null) apart from "no words produced" (an empty
            // two-column table).
            try
            {
                // The output table. The keytype codes the code assigns are "12" for city
                // combinations, "8" for rules that no branch re-types, "2" for product-type rules,
                // "3" for product rules and "1" for main-word rules.
                DataTable keywordlib = new DataTable();
                keywordlib.Columns.Add(new System.Data.DataColumn("keyname", typeof(string)));
                keywordlib.Columns.Add(new System.Data.DataColumn("keytype", typeof(string)));

                DataTable companylcoatexesed = new DataTable();
                DataTable companylcoaword = new DataTable();
                DataTable localcompanycoatword = new DataTable();
                DataColumn dtClum = null;
                // cityblur is fetched before the bs split because both paths read its first
                // column: the bs != 1 path crosses it with CityList, and the bs == 1 path uses it
                // for the [分站精准词] token near the end.
                DataTable cityblur = CmsHelper.GetXmlData(url, cid);
                // Only bs == 1 reaches the rule engine below, because the else branch always
                // returns. All code from the xmldata fetch onward therefore runs with
                // localcompanycoatword loaded from the service.
                if (bs == 1)
                {
                    // Rows of this table supply the "City" column that replaces the [分站区域] token
                    // in every branch below.
                    localcompanycoatword = CmsHelper.GetServiceData(url, cid, CityList);
                    // The caller's rule table wins. The rules file is read only when dt is null or
                    // has no rows.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        string filepath;
                        // pb picks which of the two rules files under staticdata is read: pb == 1
                        // picks one, and any other value picks the other.
                        if (pb == 1)
                        {
                            filepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/staticdata/dspcommonrule.txt";
                        }
                        else
                        {
                            filepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "/staticdata/cmscommonrule.txt";
                        }
                        string content = String.Empty;
                        if (File.Exists(filepath))
                        {
                            // FileShare.ReadWrite lets the read succeed while another process has
                            // the file open for writing. If the file does not exist, dt keeps its
                            // incoming value.
                            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                // Encoding.Default is used, so the rules file must be saved in
                                // whatever encoding that resolves to on the host, or the Chinese
                                // tokens will not match.
                                using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                                {
                                    // Removing "\r" makes CRLF and LF files split the same way on
                                    // "\n".
                                    content = sr.ReadToEnd().Replace("\r", "");
                                }
                            }
                            // Each non-empty line becomes one rule. For example, "a\r\n\r\nb\r\na"
                            // becomes "a\n\nb\na", which splits into ["a", "b", "a"]; the blank
                            // line is dropped by RemoveEmptyEntries.
                            string[] cellsvalue = content.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                            DataTable dttemp = new DataTable();
                            dtClum = dttemp.Columns.Add("rule", System.Type.GetType("System.String"));
                            if (cellsvalue.Length > 0)
                            {
                                for (int j = 0; j < cellsvalue.Length; j++)
                                {
                                    dttemp.Rows.Add(cellsvalue[j].ToString());
                                }
                                // ToTable(true, ...) keeps only distinct values of "rule", so the
                                // example ["a", "b", "a"] becomes two rules, "a" and "b". If the
                                // file is missing or empty, dt stays as passed. A null dt then
                                // throws at the rule loop and the method returns null, while an
                                // empty dt yields an empty result.
                                DataView myview = new DataView(dttemp);
                                string[] cols = { "rule" };
                                dt = myview.ToTable(true, cols);
                            }
                        }
                    }
                }
                #region 绑定城市数据

                else
                {
                        //绑定城市
                    if (CityList != null && CityList.Rows.Count > 0)
                    {
                        // Cross product of the first column of CityList with the first column of
                        // cityblur, city-major. For example, cities [X, Y] and words [w1, w2] give
                        // "Xw1", "Xw2", "Yw1", "Yw2", all with keytype "12". No de-duplication is
                        // applied on this path.
                        for (int i = 0; i < CityList.Rows.Count; i++)
                        {
                            for (int j = 0; j < cityblur.Rows.Count; j++)
                            {
                                DataRow dr = keywordlib.NewRow();
                                dr["keyname"] = CityList.Rows[i][0].ToString() + cityblur.Rows[j][0].ToString();
                                dr["keytype"] = "12";
                                keywordlib.Rows.Add(dr);
                            }
                        }
                        // Returns before any rule processing, so dt, url-based service data, pb
                        // and xlh play no part when bs != 1.
                        return keywordlib;
                    }
                    else
                    {
                        // With no cities the caller gets the empty two-column table, not null.
                        return keywordlib;
                    }
                }
                #endregion
                // The first column of xmldata replaces the [分站主词] token in the rules that carry no
                // product token.
                DataTable xmldata = CmsHelper.GetXmlData(url);
                // The code reads Tables[0] as the main words (keyname), Tables[1] as product types
                // (TypeName, ID) and Tables[2] as products (ProductName, ID), following the order
                // of the elements in this request.
                DataSet cmsdata = CmsHelper.GetServiceData(url, cid, xlh, "<common><Keyinfo needitem=\"keyname,1 as keytype\" IsDel=\"0\" /><ProductType needitem=\"TypeName,ID\" IsDel=\"0\" /><Products needitem=\"ProductName,ID\" IsDel=\"0\" /></common>", pb);
                DataSet dsprolt = null;
                DataSet keyWordTables = null;
                // pb chooses the data source for prefixes and suffixes. pb == 1 uses the
                // four-table service query and the related-word set; any other value uses the two
                // tables returned by the "Old" helpers.
                if (pb == 1)
                {
                    // Table indexes are used positionally later: [0] holds type rows keyed by TID,
                    // whose "FrontWords" column and column index 5 are read; [1] holds product
                    // rows keyed by PID with ShortName at column 0 and FrontWords; [2] maps TID to
                    // SearchWords; [3] maps PID to SearchWords.
                    dsprolt = CmsHelper.GetServiceData(url, cid, xlh, "<common><ProTypeLtWords needitem=\"*\" IsDel=\"0\" /><ProLtWords needitem=\"ShortName,PID,FrontWords\" IsDel=\"0\" /><ProTypeSearchWords needitem=\"TID,SearchWords\" IsDel=\"0\" /><ProSearchWords needitem=\"PID,SearchWords\" IsDel=\"0\" /></common>", pb);
                    // keyWordTables feeds the [主词相关词] token, both in BindKeyInfoData and in the
                    // no-product branch. It stays null when pb != 1.
                    keyWordTables = CmsHelper.GetRelatedWords(url, cid, xlh);
                }
                else
                {
                    // With pb != 1, dsprolt is an empty DataSet, so every later check of
                    // dsprolt.Tables.Count fails and those paths fall back to plain names or
                    // remove the token. The two "Old" tables supply TID/PID, IsFront and LtWords
                    // instead.
                    dsprolt = new DataSet();
                    companylcoatexesed = CmsHelper.GetProLtWordsOld(url, cid, xlh);
                    companylcoaword = CmsHelper.GetProTypeLtWordsOld(url, cid, xlh);
                }
                // Only the first row's Address is used. A non-null dataset must contain at least
                // one table, or the Tables[0] access below throws and the method returns null.
                DataSet companyaddressdataset = CmsHelper.GetServiceData(url, cid, xlh, "<common><Company needitem=\"Address\" IsDel=\"0\" CID=\"" + cid + "\"/></common>", pb);
                string com_address = "";
                if (companyaddressdataset != null)
                {
                    if (companyaddressdataset.Tables[0].Rows.Count != 0)
                    {
                        com_address = companyaddressdataset.Tables[0].Rows[0]["Address"].ToString();
                    }
                }
                string province = String.Empty, city = String.Empty;
                // The address is split at the first "省" and the first "市". For example,
                // "AB省CD市EF区" gives provinceindex 2 and cityindex 5, so province = "AB" and city =
                // Substring(3, 2) = "CD".
                int provinceindex = com_address.IndexOf("省");
                int cityindex = com_address.IndexOf("市");
                bool isaddress = false;
                // Both markers must be present, with "省" before "市". Otherwise isaddress stays
                // false, and BindCommonData removes the address tokens instead of filling them.
                if (provinceindex != -1 && cityindex != -1 && cityindex > provinceindex)
                {
                    province = com_address.Substring(0, provinceindex);
                    city = com_address.Substring(provinceindex + 1, cityindex - provinceindex - 1);
                    isaddress = true;
                }
                // Each rule is expanded on its own into ruleConDt and then merged into keywordlib.
                // The order of the rules matters because of the de-duplication at the merge.
                for (int g = 0; g < dt.Rows.Count; g++)
                {
                    // "+" in a rule becomes a space, so "[主词]+[后缀]" yields words separated by a
                    // space. keywordtype stays "8" unless a branch below sets a more specific
                    // code.
                    string rulecontent = dt.Rows[g][0].ToString().Replace("+", " ");
                    string keywordtype = "8";
                    // ruleConDt carries two columns: TitlePro holds the partly expanded text, and
                    // ID holds the type or product ID used to look up prefixes and suffixes in the
                    // later stages.
                    var ruleConDt = new System.Data.DataTable();
                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));
                    dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));
                    // Product-type branch. The rule names a product type but not a product, and
                    // the type list is non-empty. Any rule with a product token goes to the else
                    // branch below, even if it also names a type.
                    if ((rulecontent.Contains("[产品分类简称]") || rulecontent.Contains("[产品分类名称]") || rulecontent.Contains("[产品分类]")) && cmsdata.Tables[1] != null && cmsdata.Tables[1].Rows.Count > 0 && !rulecontent.Contains("[产品简称]") && !rulecontent.Contains("[产品名称]"))
                    {
                        // Each product type yields one row, keyed by the type ID so that the
                        // prefix and suffix stages can find that type's words.
                        keywordtype = "2";
                        for (int p = 0; p < cmsdata.Tables[1].Rows.Count; p++)
                        {
                            // Short names come from dsprolt table 0 only when it exists and the
                            // main-word table has rows. Otherwise the else path fills every type
                            // token with the type's full name.
                            if (dsprolt != null && dsprolt.Tables.Count > 0 && dsprolt.Tables[0] != null && cmsdata.Tables[0].Rows.Count > 0)
                            {
                                // This else-if chain replaces only the first matching token,
                                // checked in the order short name, full name, generic. A rule
                                // holding both [产品分类简称] and [产品分类名称] keeps the second one
                                // unreplaced.
                                if (rulecontent.Contains("[产品分类简称]"))
                                {
                                    // The ID is quoted as a string literal in the filter, for
                                    // example "TID='15'".
                                    DataRow[] drresult = dsprolt.Tables[0].Select("TID='" + cmsdata.Tables[1].Rows[p]["ID"].ToString() + "'");
                                    // A type without a matching row, or whose first column is
                                    // empty, adds no row at all on this path. That type then
                                    // produces no words from this rule.
                                    if (drresult.Length > 0 && !String.IsNullOrEmpty(drresult[0][0].ToString()))
                                    {
                                        DataRow drpro = ruleConDt.NewRow();
                                        // Column 5 of the "*" result is read by position. Single
                                        // quotes become "’" so that the final keywordlib.Select
                                        // filter, which wraps the word in single quotes, stays
                                        // well-formed.
                                        drpro["TitlePro"] = rulecontent.Replace("[产品分类简称]", drresult[0][5].ToString().Replace("'", "’"));
                                        drpro["ID"] = cmsdata.Tables[1].Rows[p]["ID"].ToString();
                                        ruleConDt.Rows.Add(drpro);
                                    }
                                }
                                else if (rulecontent.Contains("[产品分类名称]"))
                                {
                                    DataRow drpro = ruleConDt.NewRow();
                                    drpro["TitlePro"] = rulecontent.Replace("[产品分类名称]", cmsdata.Tables[1].Rows[p]["TypeName"].ToString().Replace("'", "’"));
                                    drpro["ID"] = cmsdata.Tables[1].Rows[p]["ID"].ToString();
                                    ruleConDt.Rows.Add(drpro);
                                }
                                else if (rulecontent.Contains("[产品分类]"))
                                {
                                    DataRow drpro = ruleConDt.NewRow();
                                    drpro["TitlePro"] = rulecontent.Replace("[产品分类]", cmsdata.Tables[1].Rows[p]["TypeName"].ToString().Replace("'", "’"));
                                    drpro["ID"] = cmsdata.Tables[1].Rows[p]["ID"].ToString();
                                    ruleConDt.Rows.Add(drpro);
                                }
                            }
                            else
                            {
                                // Fallback when no short-name table is available: the short-name
                                // token is filled with the full TypeName.
                                if (rulecontent.Contains("[产品分类简称]"))
                                {
                                    DataRow drpro = ruleConDt.NewRow();
                                    drpro["TitlePro"] = rulecontent.Replace("[产品分类简称]", cmsdata.Tables[1].Rows[p]["TypeName"].ToString().Replace("'", "’"));
                                    drpro["ID"] = cmsdata.Tables[1].Rows[p]["ID"].ToString();
                                    ruleConDt.Rows.Add(drpro);
                                }
                                else if (rulecontent.Contains("[产品分类名称]"))
                                {
                                    DataRow drpro = ruleConDt.NewRow();
                                    drpro["TitlePro"] = rulecontent.Replace("[产品分类名称]", cmsdata.Tables[1].Rows[p]["TypeName"].ToString().Replace("'", "’"));
                                    drpro["ID"] = cmsdata.Tables[1].Rows[p]["ID"].ToString();
                                    ruleConDt.Rows.Add(drpro);
                                }
                                else if (rulecontent.Contains("[产品分类]"))
                                {
                                    DataRow drpro = ruleConDt.NewRow();
                                    drpro["TitlePro"] = rulecontent.Replace("[产品分类]", cmsdata.Tables[1].Rows[p]["TypeName"].ToString().Replace("'", "’"));
                                    drpro["ID"] = cmsdata.Tables[1].Rows[p]["ID"].ToString();
                                    ruleConDt.Rows.Add(drpro);
                                }
                            }
                        }

                        // Stage order is region, then prefix, then suffix, then main and related
                        // words, then company address. Each stage checks only row 0 for its token.
                        // That works because every row comes from the same rule and shares the
                        // same remaining tokens.
                        if (ruleConDt != null && ruleConDt.Rows.Count > 0)
                        {
                            // Each stage keeps the old table and builds a fresh one with the same
                            // two columns, so the row count can grow. In that case the caller's
                            // table passed into BindKeyInfoData is a new object.
                            if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[分站区域]"))
                            {
                                int count = ruleConDt.Rows.Count;
                                DataTable dt1 = ruleConDt;
                                ruleConDt = new DataTable();
                                dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                for (int n = 0; n < count; n++)
                                {
                                    // Each row is crossed with every City row. For example, 3 type
                                    // rows and 2 cities give 6 rows, each keeping its type ID.
                                    // With no cities the token is removed and the row count is
                                    // unchanged.
                                    if (localcompanycoatword != null && localcompanycoatword.Rows.Count > 0)
                                    {
                                        foreach (DataRow drlocal in localcompanycoatword.Rows)
                                        {
                                            DataRow drlocala = ruleConDt.NewRow();
                                            drlocala["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", drlocal["City"].ToString().Replace("\r", ""));
                                            drlocala["ID"] = dt1.Rows[n]["ID"].ToString();
                                            ruleConDt.Rows.Add(drlocala);
                                        }
                                    }
                                    else
                                    {
                                        DataRow drlocal = ruleConDt.NewRow();
                                        drlocal["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", "");
                                        drlocal["ID"] = dt1.Rows[n]["ID"].ToString();
                                        ruleConDt.Rows.Add(drlocal);
                                    }
                                }
                            }

                            if (ruleConDt.Rows.Count > 0)
                            {
                                // Prefix stage for type rules. The source of prefixes depends on
                                // pb: the "Old" type table when pb == 0, dsprolt table 0
                                // otherwise.
                                if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[前缀]"))
                                {
                                    int frontcount = ruleConDt.Rows.Count;
                                    DataTable frontdt = ruleConDt;
                                    ruleConDt = new DataTable();
                                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                    dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                    // pb == 0 branch. Values of pb other than 0 and 1 take the
                                    // else branch, where dsprolt is empty, so they only remove the
                                    // token.
                                    if (pb == 0)
                                    {
                                        for (int n = 0; n < frontcount; n++)
                                        {
                                            // If companylcoaword is null or empty, or has no row
                                            // for the type ID, no row is added. Every word for
                                            // that type is dropped from this rule, rather than
                                            // kept without a prefix.
                                            if (companylcoaword != null && companylcoaword.Rows.Count > 0)
                                            {
                                                DataRow[] dradata = companylcoaword.Select("TID='" + frontdt.Rows[n]["ID"].ToString() + "'");
                                                if (dradata.Length > 0)
                                                {
                                                    string isfront = dradata[0]["IsFront"].ToString();
                                                    string ltwords = dradata[0]["LtWords"].ToString();
                                                    // IsFront "1": the whole LtWords list is split on
                                                    // ASCII commas, and each piece gives one row. Stray
                                                    // "\r" characters are removed from the piece.
                                                    if (isfront == "1")
                                                    {
                                                        foreach (var item in ltwords.Split(','))
                                                        {
                                                            DataRow drdata = ruleConDt.NewRow();
                                                            drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", item.Replace("\r", ""));
                                                            drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                            ruleConDt.Rows.Add(drdata);
                                                        }
                                                    }
                                                    else if (isfront == "2")
                                                    {
                                                        // IsFront "2": LtWords holds "prefixes|suffixes".
                                                        // For example, "a,b|c,d" gives prefixes a and b
                                                        // here, while c and d are used by the suffix stage.
                                                        // LtWords must contain '|' here; otherwise Substring
                                                        // throws and the outer catch returns null.
                                                        foreach (var item in ltwords.Substring(0, ltwords.IndexOf('|')).Split(','))
                                                        {
                                                            DataRow drdata = ruleConDt.NewRow();
                                                            drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", item.Replace("\r", ""));
                                                            drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                            // The row is built before this check, but blank
                                                            // pieces such as the gap in "a,,b" are never added.
                                                            if (!string.IsNullOrWhiteSpace(item))
                                                            {
                                                                ruleConDt.Rows.Add(drdata);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Any other IsFront value (including "0", which
                                                        // marks suffix-only lists) removes the token, giving
                                                        // one row with no prefix.
                                                        DataRow drdata = ruleConDt.NewRow();
                                                        drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                        drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drdata);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int n = 0; n < frontcount; n++)
                                        {
                                            // Requires at least two tables, which only the pb == 1
                                            // query provides. Table 0 is then searched by type ID.
                                            if (dsprolt != null && dsprolt.Tables.Count > 1 && dsprolt.Tables[1] != null)
                                            {
                                                DataRow[] dradata = dsprolt.Tables[0].Select("TID='" + frontdt.Rows[n]["ID"].ToString() + "'");
                                                if (dradata.Length > 0)
                                                {
                                                    // FrontWords is a comma list. For example, "a,,b,"
                                                    // splits into ["a", "", "b", ""] and yields three
                                                    // rows: prefix a, one row with no prefix, and prefix
                                                    // b. The second blank piece is ignored.
                                                    string isfront = dradata[0]["FrontWords"].ToString();
                                                    if (isfront.Trim() != String.Empty)
                                                    {
                                                        bool isblanktrue = true;
                                                        foreach (var item in isfront.Split(','))
                                                        {
                                                            if (!String.IsNullOrEmpty(item.Trim()))
                                                            {
                                                                DataRow drdata = ruleConDt.NewRow();
                                                                // The non-blank piece is inserted untrimmed, so
                                                                // spaces around commas end up in the word.
                                                                drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", item);
                                                                drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                ruleConDt.Rows.Add(drdata);
                                                            }
                                                            else
                                                            {
                                                                // isblanktrue makes sure that blank pieces add at
                                                                // most one unprefixed variant per source row.
                                                                if (isblanktrue)
                                                                {
                                                                    DataRow drdata = ruleConDt.NewRow();
                                                                    drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                                    drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                    ruleConDt.Rows.Add(drdata);
                                                                    isblanktrue = false;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Whitespace-only FrontWords removes the token and
                                                        // keeps exactly one row.
                                                        DataRow drdata = ruleConDt.NewRow();
                                                        drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                        drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drdata);
                                                    }
                                                }
                                                else
                                                {
                                                    // A type with no FrontWords row also keeps one row
                                                    // without the prefix. This differs from the pb == 0
                                                    // path, which drops such types.
                                                    DataRow drdata = ruleConDt.NewRow();
                                                    drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                    drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                    ruleConDt.Rows.Add(drdata);
                                                }
                                            }
                                            else
                                            {
                                                DataRow drdata = ruleConDt.NewRow();
                                                drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                ruleConDt.Rows.Add(drdata);
                                            }
                                        }
                                    }
                                }
                            }
                            if (ruleConDt.Rows.Count > 0)
                            {
                                // The suffix stage starts if row 0 holds either suffix token. The
                                // pb == 0 path replaces only [后缀], and the pb == 1 path replaces
                                // only [查词后缀].
                                if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[查词后缀]") || ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[后缀]"))
                                {
                                    int count = ruleConDt.Rows.Count;
                                    DataTable dttempget = ruleConDt;
                                    ruleConDt = new DataTable();
                                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                    dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                    if (pb == 0)
                                    {
                                        for (int n = 0; n < count; n++)
                                        {
                                            // As in the prefix stage, a type with no row in
                                            // companylcoaword produces no rows here, so its words
                                            // are dropped.
                                            if (companylcoaword != null && companylcoaword.Rows.Count > 0)
                                            {
                                                DataRow[] dradata = companylcoaword.Select("TID='" + dttempget.Rows[n]["ID"].ToString() + "'");
                                                if (dradata.Length > 0)
                                                {
                                                    string isfront = dradata[0]["IsFront"].ToString();
                                                    string ltwords = dradata[0]["LtWords"].ToString();
                                                    // IsFront "0": every comma piece of LtWords becomes
                                                    // a suffix. "\r" and "\n" are removed from the whole
                                                    // resulting text.
                                                    if (isfront == "0")
                                                    {
                                                        foreach (var item in ltwords.Split(','))
                                                        {
                                                            DataRow drdata = ruleConDt.NewRow();
                                                            drdata["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[后缀]", item).Replace("\r", "").Replace("\n", "");
                                                            drdata["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                            ruleConDt.Rows.Add(drdata);
                                                        }
                                                    }
                                                    else if (isfront == "2")
                                                    {
                                                        // IsFront "2": the text after '|' is used. For
                                                        // "a,b|c,d", IndexOf('|') is 3, so Substring(4, 3)
                                                        // gives "c,d" and two rows are added. Blank pieces
                                                        // are skipped.
                                                        foreach (var item in ltwords.Substring(ltwords.IndexOf('|') + 1, ltwords.Length - ltwords.IndexOf('|') - 1).Split(','))
                                                        {
                                                            DataRow drdata = ruleConDt.NewRow();
                                                            drdata["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[后缀]", item).Replace("\r", "").Replace("\n", "");
                                                            drdata["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                            if (!string.IsNullOrWhiteSpace(item))
                                                            {
                                                                ruleConDt.Rows.Add(drdata);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // IsFront "1" and other values remove [后缀]. A type
                                                        // with a prefix-only list therefore gets words with
                                                        // no suffix.
                                                        DataRow drdata = ruleConDt.NewRow();
                                                        drdata["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[后缀]", "");
                                                        drdata["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drdata);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // pb == 1 branch, using dsprolt table 2 (TID to
                                        // SearchWords). This table must exist, because no
                                        // Tables.Count check guards the index.
                                        if (dsprolt != null && dsprolt.Tables[2] != null && dsprolt.Tables[2].Rows.Count > 0)
                                        {
                                            for (int n = 0; n < count; n++)
                                            {
                                                DataRow[] dradata = dsprolt.Tables[2].Select("TID='" + dttempget.Rows[n]["ID"].ToString() + "'");
                                                if (dradata.Length > 0)
                                                {
                                                    // Every matching search-word row gives one variant.
                                                    // For example, 2 rows and 3 matches for one type
                                                    // give 3 rows for that row.
                                                    for (int l = 0; l < dradata.Length; l++)
                                                    {
                                                        DataRow drtemp = ruleConDt.NewRow();
                                                        drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", dradata[l]["SearchWords"].ToString());
                                                        drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drtemp);
                                                    }
                                                }
                                                else
                                                {
                                                    DataRow drtemp = ruleConDt.NewRow();
                                                    drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", "");
                                                    drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                    ruleConDt.Rows.Add(drtemp);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // If table 2 is empty, the token is removed from every
                                            // row.
                                            for (int n = 0; n < count; n++)
                                            {
                                                DataRow drtemp = ruleConDt.NewRow();
                                                drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", "");
                                                drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                ruleConDt.Rows.Add(drtemp);
                                            }
                                        }
                                    }
                                }
                            }
                            // The main-word and related-word tokens are expanded only now, after
                            // all ID-based lookups, because the expansion tables from
                            // BindKeyInfoData keep the ID only for the rows they copy.
                            ruleConDt = BindKeyInfoData(ruleConDt, cmsdata, keyWordTables);
                            // Fills or blanks the province and city tokens in place, using the
                            // address parsed before the rule loop.
                            ruleConDt = BindCommonData(ruleConDt, isaddress, companyaddressdataset, province, city);
                        }
                    }
                    #region 判断规则是否包含产品 且 产品分类为空
                    else
                    {
                        // A fresh empty table for every non-type rule. If none of the sub-branches
                        // below matches (for example, the product list is empty), it stays empty
                        // and the rule adds nothing.
                        ruleConDt = new DataTable();
                        dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                        dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                        //处理产品规则
                        if (rulecontent.Contains("[产品简称]") && cmsdata.Tables[2] != null && cmsdata.Tables[2].Rows.Count > 0 && !rulecontent.Contains("[产品分类简称]") && !rulecontent.Contains("[产品名称]"))
                        {
                            // Product short-name branch. It is chosen when the rule has [产品简称] but
                            // neither [产品分类简称] nor [产品名称], and the product list is non-empty. Each
                            // product gives one row keyed by its product ID.
                            keywordtype = "3";
                            for (int o = 0; o < cmsdata.Tables[2].Rows.Count; o++)
                            {
                                // Only the pb == 1 data set has more than one table. With pb == 0,
                                // every product falls back to its full ProductName.
                                if (dsprolt != null && dsprolt.Tables.Count > 1 && dsprolt.Tables[1] != null)
                                {
                                    DataRow[] drresult = dsprolt.Tables[1].Select("PID='" + cmsdata.Tables[2].Rows[o]["ID"].ToString() + "'");
                                    // The short name is read from column 0 of dsprolt table 1. A
                                    // missing or empty short name falls back to the product name,
                                    // so each product still yields a row.
                                    if (drresult.Length > 0 && !String.IsNullOrEmpty(drresult[0][0].ToString()))
                                    {
                                        DataRow drpro = ruleConDt.NewRow();
                                        drpro["TitlePro"] = rulecontent.Replace("[产品简称]", drresult[0][0].ToString().Replace("'", "’"));
                                        drpro["ID"] = cmsdata.Tables[2].Rows[o]["ID"].ToString();
                                        ruleConDt.Rows.Add(drpro);
                                    }
                                    else
                                    {
                                        DataRow drpro = ruleConDt.NewRow();
                                        drpro["TitlePro"] = rulecontent.Replace("[产品简称]", cmsdata.Tables[2].Rows[o]["ProductName"].ToString().Replace("'", "’"));
                                        drpro["ID"] = cmsdata.Tables[2].Rows[o]["ID"].ToString();
                                        ruleConDt.Rows.Add(drpro);
                                    }
                                }
                                else
                                {
                                    DataRow drpro = ruleConDt.NewRow();
                                    drpro["TitlePro"] = rulecontent.Replace("[产品简称]", cmsdata.Tables[2].Rows[o]["ProductName"].ToString().Replace("'", "’"));
                                    drpro["ID"] = cmsdata.Tables[2].Rows[o]["ID"].ToString();
                                    ruleConDt.Rows.Add(drpro);
                                }
                            }
                            if (ruleConDt.Rows.Count > 0)
                            {
                                // The region expansion works the same way as in the type branch:
                                // each product row times each City row, or the token is removed
                                // when no cities exist.
                                if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[分站区域]"))
                                {
                                    int count = ruleConDt.Rows.Count;
                                    DataTable dt1 = ruleConDt;
                                    ruleConDt = new DataTable();
                                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                    dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                    for (int n = 0; n < count; n++)
                                    {
                                        if (localcompanycoatword != null && localcompanycoatword.Rows.Count > 0)
                                        {
                                            foreach (DataRow drlocal in localcompanycoatword.Rows)
                                            {
                                                DataRow drlocala = ruleConDt.NewRow();
                                                drlocala["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", drlocal["City"].ToString().Replace("\r", ""));
                                                drlocala["ID"] = dt1.Rows[n]["ID"].ToString();
                                                ruleConDt.Rows.Add(drlocala);
                                            }
                                        }
                                        else
                                        {
                                            DataRow drlocal = ruleConDt.NewRow();
                                            drlocal["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", "");
                                            drlocal["ID"] = dt1.Rows[n]["ID"].ToString();
                                            ruleConDt.Rows.Add(drlocal);
                                        }
                                    }
                                }

                                if (ruleConDt.Rows.Count > 0)
                                {
                                    // The prefix stage in this branch has no pb split. It always
                                    // reads FrontWords from dsprolt table 1 by product ID, so with
                                    // pb == 0 (an empty dsprolt) the token is simply removed.
                                    if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[前缀]"))
                                    {
                                        int frontcount = ruleConDt.Rows.Count;
                                        DataTable frontdt = ruleConDt;
                                        ruleConDt = new DataTable();
                                        dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                        dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                        for (int n = 0; n < frontcount; n++)
                                        {
                                            // Tables.Count > 0 is enough here because table 1 is
                                            // read next. An empty dsprolt fails the check and
                                            // takes the token-removal fallback.
                                            if (dsprolt != null && dsprolt.Tables.Count > 0 && dsprolt.Tables[1] != null)
                                            {
                                                DataRow[] dradata = dsprolt.Tables[1].Select("PID='" + frontdt.Rows[n]["ID"].ToString() + "'");
                                                if (dradata.Length > 0)
                                                {
                                                    string isfront = dradata[0]["FrontWords"].ToString();
                                                    if (isfront.Trim() != String.Empty)
                                                    {
                                                        // The same blank handling as in the type branch
                                                        // applies: non-blank pieces each add a row, and at
                                                        // most one unprefixed row is added for blank pieces.
                                                        bool isblanktrue = true;
                                                        foreach (var item in isfront.Split(','))
                                                        {
                                                            if (!String.IsNullOrEmpty(item.Trim()))
                                                            {
                                                                DataRow drdata = ruleConDt.NewRow();
                                                                drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", item);
                                                                drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                ruleConDt.Rows.Add(drdata);
                                                            }
                                                            else
                                                            {
                                                                if (isblanktrue)
                                                                {
                                                                    DataRow drdata = ruleConDt.NewRow();
                                                                    drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                                    drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                    ruleConDt.Rows.Add(drdata);
                                                                    isblanktrue = false;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DataRow drdata = ruleConDt.NewRow();
                                                        drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                        drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drdata);
                                                    }
                                                }
                                                else
                                                {
                                                    DataRow drdata = ruleConDt.NewRow();
                                                    drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                    drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                    ruleConDt.Rows.Add(drdata);
                                                }
                                            }
                                            else
                                            {
                                                DataRow drdata = ruleConDt.NewRow();
                                                drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                ruleConDt.Rows.Add(drdata);
                                            }
                                        }
                                    }
                                }
                                if (ruleConDt.Rows.Count > 0)
                                {
                                    // This branch expands only the search-word suffix, using
                                    // dsprolt table 3 (PID to SearchWords).
                                    if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[查词后缀]"))
                                    {
                                        int count = ruleConDt.Rows.Count;
                                        DataTable dttempget = ruleConDt;
                                        ruleConDt = new DataTable();
                                        dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                        dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                        // Tables.Count > 3 holds only for the four-table pb == 1
                                        // query. Otherwise every row loses the token and keeps one
                                        // row.
                                        if (dsprolt != null && dsprolt.Tables.Count > 3 && dsprolt.Tables[3] != null && dsprolt.Tables[3].Rows.Count > 0)
                                        {
                                            for (int n = 0; n < count; n++)
                                            {
                                                // For example, product ID 7 with two SearchWords
                                                // rows turns "x[查词后缀]" into two words, one for each
                                                // search word.
                                                DataRow[] dradata = dsprolt.Tables[3].Select("PID='" + dttempget.Rows[n]["ID"].ToString() + "'");
                                                if (dradata.Length > 0)
                                                {
                                                    for (int l = 0; l < dradata.Length; l++)
                                                    {
                                                        DataRow drtemp = ruleConDt.NewRow();
                                                        drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", dradata[l]["SearchWords"].ToString());
                                                        drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drtemp);
                                                    }
                                                }
                                                else
                                                {
                                                    DataRow drtemp = ruleConDt.NewRow();
                                                    drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", "");
                                                    drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                    ruleConDt.Rows.Add(drtemp);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int n = 0; n < count; n++)
                                            {
                                                DataRow drtemp = ruleConDt.NewRow();
                                                drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", "");
                                                drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                ruleConDt.Rows.Add(drtemp);
                                            }
                                        }
                                    }
                                }
                                // Product rows then go through main words, related words and
                                // address filling, in the same order as type rows.
                                ruleConDt = BindKeyInfoData(ruleConDt, cmsdata, keyWordTables);
                                ruleConDt = BindCommonData(ruleConDt, isaddress, companyaddressdataset, province, city);
                            }
                        }
                        else
                        {
                            //处理包含产品简称
                            if (!rulecontent.Contains("[产品简称]") && !rulecontent.Contains("[产品分类简称]") && rulecontent.Contains("[产品名称]") && cmsdata.Tables[2] != null && cmsdata.Tables[2].Rows.Count > 0)
                            {
                                // Product full-name branch: [产品名称] without either short-name
                                // token. Every product gives one row with its ProductName, keyed
                                // by its product ID.
                                ruleConDt = new DataTable();
                                keywordtype = "3";
                                dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//汇
                                dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词

                                for (int l = 0; l < cmsdata.Tables[2].Rows.Count; l++)
                                {
                                    DataRow drpro = ruleConDt.NewRow();
                                    drpro["TitlePro"] = rulecontent.Replace("[产品名称]", cmsdata.Tables[2].Rows[l]["ProductName"].ToString().Replace("'", "’"));
                                    drpro["ID"] = cmsdata.Tables[2].Rows[l]["ID"].ToString();
                                    ruleConDt.Rows.Add(drpro);
                                }
                                if (ruleConDt.Rows.Count > 0)
                                {
                                    if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[分站区域]"))
                                    {
                                        int count = ruleConDt.Rows.Count;
                                        DataTable dt1 = ruleConDt;
                                        ruleConDt = new DataTable();
                                        dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                        dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                        for (int n = 0; n < count; n++)
                                        {
                                            // Region expansion works as above, with the product ID
                                            // kept on every copy.
                                            if (localcompanycoatword != null && localcompanycoatword.Rows.Count > 0)
                                            {
                                                foreach (DataRow drlocal in localcompanycoatword.Rows)
                                                {
                                                    DataRow drlocala = ruleConDt.NewRow();
                                                    drlocala["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", drlocal["City"].ToString().Replace("\r", ""));
                                                    drlocala["ID"] = dt1.Rows[n]["ID"].ToString();
                                                    ruleConDt.Rows.Add(drlocala);
                                                }
                                            }
                                            else
                                            {
                                                DataRow drlocal = ruleConDt.NewRow();
                                                drlocal["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", "");
                                                drlocal["ID"] = dt1.Rows[n]["ID"].ToString();
                                                ruleConDt.Rows.Add(drlocal);
                                            }
                                        }
                                    }
                                }
                                if (ruleConDt.Rows.Count > 0)
                                {
                                    if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[前缀]"))
                                    {
                                        int frontcount = ruleConDt.Rows.Count;
                                        DataTable frontdt = ruleConDt;
                                        ruleConDt = new DataTable();
                                        dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                        dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                        // The pb == 0 prefix source here is the product-level
                                        // "Old" table, searched by PID. Products without a row are
                                        // dropped from this rule, as in the type branch.
                                        if (pb == 0)
                                        {
                                            for (int n = 0; n < frontcount; n++)
                                            {
                                                if (companylcoatexesed != null && companylcoatexesed.Rows.Count > 0)
                                                {
                                                    DataRow[] dradata = companylcoatexesed.Select("PID='" + frontdt.Rows[n]["ID"].ToString() + "'");
                                                    if (dradata.Length > 0)
                                                    {
                                                        string isfront = dradata[0]["IsFront"].ToString();
                                                        string ltwords = dradata[0]["LtWords"].ToString();
                                                        if (isfront == "1")
                                                        {
                                                            foreach (var item in ltwords.Split(','))
                                                            {
                                                                DataRow drdata = ruleConDt.NewRow();
                                                                // Any leftover ASCII or full-width commas are
                                                                // removed from the prefix piece, and CR/LF are
                                                                // removed from the whole result, so text copied from
                                                                // multi-line input still forms one clean word.
                                                                drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", item.Replace(",", "").Replace("，", "")).Replace("\r", "").Replace("\n", "");
                                                                drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                ruleConDt.Rows.Add(drdata);
                                                            }
                                                        }
                                                        else if (isfront == "2")
                                                        {
                                                            // "prefixes|suffixes" layout: the part before '|' is
                                                            // used. LtWords must contain '|', or Substring
                                                            // throws and the whole call returns null.
                                                            foreach (var item in ltwords.Substring(0, ltwords.IndexOf('|')).Split(','))
                                                            {
                                                                DataRow drdata = ruleConDt.NewRow();
                                                                drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", item.Replace(",", "").Replace("，", "")).Replace("\r", "").Replace("\n", "");
                                                                drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                if (!string.IsNullOrWhiteSpace(item))
                                                                {
                                                                    ruleConDt.Rows.Add(drdata);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            DataRow drdata = ruleConDt.NewRow();
                                                            drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                            drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                            ruleConDt.Rows.Add(drdata);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int n = 0; n < frontcount; n++)
                                            {
                                                // The pb == 1 prefix path uses FrontWords from
                                                // dsprolt table 1, with the same blank handling as
                                                // the short-name branch.
                                                if (dsprolt != null && dsprolt.Tables.Count > 0 && dsprolt.Tables[1] != null)
                                                {
                                                    DataRow[] dradata = dsprolt.Tables[1].Select("PID='" + frontdt.Rows[n]["ID"].ToString() + "'");
                                                    if (dradata.Length > 0)
                                                    {
                                                        string isfront = dradata[0]["FrontWords"].ToString();
                                                        if (isfront.Trim() != String.Empty)
                                                        {
                                                            bool isblanktrue = true;
                                                            foreach (var item in isfront.Split(','))
                                                            {
                                                                if (!String.IsNullOrEmpty(item.Trim()))
                                                                {
                                                                    DataRow drdata = ruleConDt.NewRow();
                                                                    drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", item);
                                                                    drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                    ruleConDt.Rows.Add(drdata);
                                                                }
                                                                else
                                                                {
                                                                    if (isblanktrue)
                                                                    {
                                                                        DataRow drdata = ruleConDt.NewRow();
                                                                        drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                                        drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                                        ruleConDt.Rows.Add(drdata);
                                                                        isblanktrue = false;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            DataRow drdata = ruleConDt.NewRow();
                                                            drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                            drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                            ruleConDt.Rows.Add(drdata);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DataRow drdata = ruleConDt.NewRow();
                                                        drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                        drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drdata);
                                                    }
                                                }
                                                else
                                                {
                                                    DataRow drdata = ruleConDt.NewRow();
                                                    drdata["TitlePro"] = frontdt.Rows[n]["TitlePro"].ToString().Replace("[前缀]", "");
                                                    drdata["ID"] = frontdt.Rows[n]["ID"].ToString();
                                                    ruleConDt.Rows.Add(drdata);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (ruleConDt != null && ruleConDt.Rows.Count > 0)
                                {
                                    // The suffix stage starts on either token. pb == 0 fills only
                                    // [后缀] from the product "Old" table, and pb == 1 fills only
                                    // [查词后缀] from dsprolt table 3.
                                    if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[查词后缀]") || ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[后缀]"))
                                    {
                                        int count = ruleConDt.Rows.Count;
                                        DataTable dttempget = ruleConDt;
                                        ruleConDt = new DataTable();
                                        dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                        dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                        if (pb == 0)
                                        {
                                            for (int n = 0; n < count; n++)
                                            {
                                                if (companylcoatexesed != null && companylcoatexesed.Rows.Count > 0)
                                                {
                                                    DataRow[] dradata = companylcoatexesed.Select("PID='" + dttempget.Rows[n]["ID"].ToString() + "'");
                                                    if (dradata.Length > 0)
                                                    {
                                                        string isfront = dradata[0]["IsFront"].ToString();
                                                        string ltwords = dradata[0]["LtWords"].ToString();
                                                        // IsFront "0": the whole LtWords list gives
                                                        // suffixes. Commas are removed from each piece, and
                                                        // CR/LF from the result.
                                                        if (isfront == "0")
                                                        {
                                                            foreach (var item in ltwords.Split(','))
                                                            {
                                                                DataRow drdata = ruleConDt.NewRow();
                                                                drdata["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[后缀]", item.Replace(",", "").Replace("，", "")).Replace("\r", "").Replace("\n", "");
                                                                drdata["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                                ruleConDt.Rows.Add(drdata);
                                                            }
                                                        }
                                                        else if (isfront == "2")
                                                        {
                                                            // IsFront "2": the text after '|' gives suffixes,
                                                            // and blank pieces are skipped. For "a|b,c" the
                                                            // suffixes are b and c.
                                                            foreach (var item in ltwords.Substring(ltwords.IndexOf('|') + 1, ltwords.Length - ltwords.IndexOf('|') - 1).Split(','))
                                                            {
                                                                DataRow drdata = ruleConDt.NewRow();
                                                                drdata["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[后缀]", item).Replace("\r", "").Replace("\n", "");
                                                                drdata["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                                if (!string.IsNullOrWhiteSpace(item))
                                                                {
                                                                    ruleConDt.Rows.Add(drdata);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Products whose list is prefix-only (IsFront "1")
                                                            // or of any other kind keep one row with [后缀]
                                                            // removed.
                                                            DataRow drdata = ruleConDt.NewRow();
                                                            drdata["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[后缀]", "");
                                                            drdata["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                            ruleConDt.Rows.Add(drdata);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Table 3 is indexed without a Tables.Count check, so
                                            // this path relies on pb == 1 having loaded all four
                                            // tables.
                                            if (dsprolt != null && dsprolt.Tables[3] != null && dsprolt.Tables[3].Rows.Count > 0)
                                            {
                                                for (int n = 0; n < count; n++)
                                                {
                                                    DataRow[] dradata = dsprolt.Tables[3].Select("PID='" + dttempget.Rows[n]["ID"].ToString() + "'");
                                                    if (dradata.Length > 0)
                                                    {
                                                        for (int l = 0; l < dradata.Length; l++)
                                                        {
                                                            DataRow drtemp = ruleConDt.NewRow();
                                                            drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", dradata[l]["SearchWords"].ToString());
                                                            drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                            ruleConDt.Rows.Add(drtemp);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DataRow drtemp = ruleConDt.NewRow();
                                                        drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", "");
                                                        drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                        ruleConDt.Rows.Add(drtemp);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                for (int n = 0; n < count; n++)
                                                {
                                                    DataRow drtemp = ruleConDt.NewRow();
                                                    drtemp["TitlePro"] = dttempget.Rows[n]["TitlePro"].ToString().Replace("[查词后缀]", "");
                                                    drtemp["ID"] = dttempget.Rows[n]["ID"].ToString();
                                                    ruleConDt.Rows.Add(drtemp);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Main words, related words and address filling, as in the other
                                // product branch.
                                ruleConDt = BindKeyInfoData(ruleConDt, cmsdata, keyWordTables);
                                ruleConDt = BindCommonData(ruleConDt, isaddress, companyaddressdataset, province, city);
                            }
                            else
                            {
                                // Rules with no product or type-short token. These have no IDs to
                                // look up, so prefixes and suffixes cannot be resolved and are
                                // removed at the end of this branch.
                                if (!rulecontent.Contains("[产品简称]") && !rulecontent.Contains("[产品分类简称]") && !rulecontent.Contains("[产品名称]"))
                                {
                                    // The table has only TitlePro. BindKeyInfoData needs an "ID"
                                    // column, so this branch expands main and related words itself
                                    // instead of calling it.
                                    ruleConDt = new DataTable();
                                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                    ruleConDt.Rows.Add(rulecontent);
                                    #region "根据不同的关键字进行不同的处理"
                                    if (ruleConDt.Rows.Count > 0)
                                    {
                                        // A main-word rule is retyped as "1".
                                        if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[主词]"))
                                        {
                                            keywordtype = "1";
                                            // When main words exist, the table is replaced by the
                                            // main words themselves and the rest of the rule text
                                            // is discarded. For example, the rule "[主词]abc" with
                                            // keynames [k1, k2] yields "k1" and "k2". The later
                                            // stages then find no tokens in row 0.
                                            if (cmsdata.Tables.Count > 0 && cmsdata.Tables[0] != null && cmsdata.Tables[0].Rows.Count > 0)
                                            {
                                                ruleConDt = new DataTable();
                                                dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                                foreach (DataRow drmaker in cmsdata.Tables[0].Rows)
                                                {
                                                    ruleConDt.Rows.Add(drmaker[0].ToString().Replace("'", "’"));
                                                }
                                            }
                                            else
                                            {
                                                // With no main words, only the token is removed and
                                                // the rest of the rule is kept.
                                                for (int h = 0; h < ruleConDt.Rows.Count; h++)
                                                {
                                                    ruleConDt.Rows[h]["TitlePro"] = ruleConDt.Rows[h]["TitlePro"].ToString().Replace("[主词]", "");
                                                }
                                            }
                                        }
                                        if (ruleConDt.Rows.Count > 0)
                                        {
                                            // Related words are crossed row by row. For example, 1
                                            // row and 3 related words give 3 rows. If
                                            // keyWordTables is missing (pb != 1) or the main-word
                                            // table is empty, the token is removed instead.
                                            if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[主词相关词]"))
                                            {
                                                if (keyWordTables != null && keyWordTables.Tables.Count > 0 && keyWordTables.Tables[0] != null && cmsdata.Tables[0].Rows.Count > 0)
                                                {
                                                    int relatedCount = ruleConDt.Rows.Count;
                                                    DataTable relatedDt = ruleConDt;
                                                    ruleConDt = new DataTable();
                                                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                                    for (int h = 0; h < relatedDt.Rows.Count; h++)
                                                    {
                                                        for (int k = 0; k < keyWordTables.Tables[0].Rows.Count; k++)
                                                        {
                                                            ruleConDt.Rows.Add(relatedDt.Rows[h][0].ToString().Replace("[主词相关词]", keyWordTables.Tables[0].Rows[k][0].ToString()));
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    for (int h = 0; h < ruleConDt.Rows.Count; h++)
                                                    {
                                                        ruleConDt.Rows[h]["TitlePro"] = ruleConDt.Rows[h]["TitlePro"].ToString().Replace("[主词相关词]", "");
                                                    }
                                                }
                                            }
                                        }
                                        if (ruleConDt.Rows.Count > 0)
                                        {
                                            // Region expansion here adds an ID column filled with
                                            // "12". Only TitlePro is read when merging into
                                            // keywordlib, so that ID never reaches the output.
                                            if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[分站区域]"))
                                            {
                                                int count = ruleConDt.Rows.Count;
                                                DataTable dt1 = ruleConDt;
                                                ruleConDt = new DataTable();
                                                dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                                dtClum = ruleConDt.Columns.Add("ID", System.Type.GetType("System.String"));//词
                                                for (int n = 0; n < count; n++)
                                                {
                                                    if (localcompanycoatword != null && localcompanycoatword.Rows.Count > 0)
                                                    {
                                                        foreach (DataRow drlocal in localcompanycoatword.Rows)
                                                        {
                                                            DataRow drlocala = ruleConDt.NewRow();
                                                            drlocala["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", drlocal["City"].ToString().Replace("\r", ""));
                                                            drlocala["ID"] = "12";
                                                            ruleConDt.Rows.Add(drlocala);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DataRow drlocal = ruleConDt.NewRow();
                                                        drlocal["TitlePro"] = dt1.Rows[n]["TitlePro"].ToString().Replace("[分站区域]", "");
                                                        drlocal["ID"] = "12";
                                                        ruleConDt.Rows.Add(drlocal);
                                                    }
                                                }
                                            }
                                        }
                                        if (ruleConDt.Rows.Count > 0)
                                        {
                                            // Each row is crossed with the first column of
                                            // xmldata. Without xmldata rows, the token is removed
                                            // and the row count is unchanged.
                                            if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[分站主词]"))
                                            {
                                                if (xmldata != null && xmldata.Rows.Count > 0)
                                                {
                                                    int count = ruleConDt.Rows.Count;
                                                    DataTable dt1 = ruleConDt;
                                                    ruleConDt = new DataTable();
                                                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                                    for (int n = 0; n < dt1.Rows.Count; n++)
                                                    {
                                                        for (int k = 0; k < xmldata.Rows.Count; k++)
                                                        {
                                                            ruleConDt.Rows.Add(dt1.Rows[n][0].ToString().Replace("[分站主词]", xmldata.Rows[k][0].ToString()));
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    for (int h = 0; h < ruleConDt.Rows.Count; h++)
                                                    {
                                                        ruleConDt.Rows[h]["TitlePro"] = ruleConDt.Rows[h]["TitlePro"].ToString().Replace("[分站主词]", "");
                                                    }
                                                }
                                            }
                                        }
                                        if (ruleConDt.Rows.Count > 0)
                                        {
                                            // Each row is crossed with the first column of
                                            // cityblur. The output has only a TitlePro column.
                                            if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[分站精准词]"))
                                            {
                                                if (cityblur != null && cityblur.Rows.Count > 0)
                                                {
                                                    int count = ruleConDt.Rows.Count;
                                                    DataTable dt1 = ruleConDt;
                                                    ruleConDt = new DataTable();
                                                    dtClum = ruleConDt.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                                                    for (int n = 0; n < dt1.Rows.Count; n++)
                                                    {
                                                        for (int k = 0; k < cityblur.Rows.Count; k++)
                                                        {
                                                            ruleConDt.Rows.Add(dt1.Rows[n][0].ToString().Replace("[分站精准词]", cityblur.Rows[k][0].ToString()));
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    //去掉包含[分站精准词]的词
                                                    for (int h = ruleConDt.Rows.Count - 1; h >= 0; h--)
                                                    {
                                                        ruleConDt.Rows.RemoveAt(h);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                    // Address tokens are filled after all cross products, so every
                                    // copy receives the same province and city.
                                    ruleConDt = BindCommonData(ruleConDt, isaddress, companyaddressdataset, province, city);
                                    if (ruleConDt.Rows.Count > 0)
                                    {
                                        // Any leftover suffix or prefix token is removed from all
                                        // rows. Only row 0 is checked, which is enough because the
                                        // rows share their tokens.
                                        if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[查词后缀]"))
                                        {
                                            for (int h = 0; h < ruleConDt.Rows.Count; h++)
                                            {
                                                ruleConDt.Rows[h]["TitlePro"] = ruleConDt.Rows[h]["TitlePro"].ToString().Replace("[查词后缀]", "");
                                            }
                                        }
                                        if (ruleConDt.Rows[0]["TitlePro"].ToString().Contains("[前缀]"))
                                        {
                                            for (int h = 0; h < ruleConDt.Rows.Count; h++)
                                            {
                                                ruleConDt.Rows[h]["TitlePro"] = ruleConDt.Rows[h]["TitlePro"].ToString().Replace("[前缀]", "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region 把数据存入词表中
                    if (ruleConDt != null && ruleConDt.Rows.Count > 0)
                    {
                        for (int l = 0; l < ruleConDt.Rows.Count; l++)
                        {
                            // De-duplication runs across all rules. The filter uses the word with
                            // "’" in place of "'" (the same form that is stored), and the first
                            // rule that yields a word fixes its keytype. DataTable string
                            // comparison is case-insensitive by default, so "Ab" and "ab" count as
                            // one word.
                            if (keywordlib.Select("keyname='" + ruleConDt.Rows[l]["TitlePro"].ToString().Replace("'", "’") + "'").Length == 0)
                            {
                                // Words that ended up empty after token removal (for example, a
                                // rule that was only "[前缀]") are never stored.
                                if (ruleConDt.Rows[l]["TitlePro"].ToString() != "")
                                {
                                    // keywordtype is the code chosen for this rule, so every word
                                    // from one rule shares a type.
                                    keywordlib.Rows.Add(ruleConDt.Rows[l]["TitlePro"].ToString().Replace("'", "’"), keywordtype);
                                }
                            }
                        }
                    }
                    #endregion
                }
                // Reached only on the bs == 1 path. keywordlib holds the merged words from all
                // rules.
                return keywordlib;
            }
            catch (Exception)
            {
                // Any exception returns null, which discards every word built so far, including
                // the words from rules that succeeded.
                return null;
            }

        }

        #endregion
        #region 绑定相关词
        /// <summary>
        /// 绑定相关词
        /// </summary>
        /// <param name="dtrule">词表</param>
        /// <param name="KeyWordTables">主词数据</param>
        /// <param name="RelatedWords">主词相关词数据</param>
        public static DataTable BindKeyInfoData(DataTable dtrule, DataSet KeyWordTables, DataSet RelatedWords)
        {
            // Expands the [主词] and [主词相关词] tokens, in that order. dtrule must have "TitlePro" and
            // "ID" columns, and only row 0 decides whether a token is present. Expansion builds
            // and returns a new table; token removal edits the passed table in place. Callers must
            // use the return value.
            DataColumn dtClum = null;
            //绑定主词
            if (dtrule.Rows.Count > 0)
            {
                // The [主词] check is skipped entirely for an empty table, so an empty input is
                // returned unchanged.
                if (dtrule.Rows[0]["TitlePro"].ToString().Contains("[主词]"))
                {
                    // KeyWordTables is the caller's cmsdata, whose table 0 holds the keyname
                    // column. It is dereferenced without a null check.
                    if (KeyWordTables.Tables.Count > 0 && KeyWordTables.Tables[0] != null && KeyWordTables.Tables[0].Rows.Count > 0)
                    {
                        int count = dtrule.Rows.Count;
                        DataTable dt = dtrule;
                        dtrule = new DataTable();
                        dtClum = dtrule.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                        dtClum = dtrule.Columns.Add("ID", System.Type.GetType("System.String"));//词
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            for (int j = 0; j < KeyWordTables.Tables[0].Rows.Count; j++)
                            {
                                // Rule-major cross product that keeps each row's ID. For example,
                                // rows ["p [主词]"] and keynames [k1, k2, k3] give "p k1", "p k2"
                                // and "p k3".
                                dtrule.Rows.Add(dt.Rows[i]["TitlePro"].ToString().Replace("[主词]", KeyWordTables.Tables[0].Rows[j]["keyname"].ToString()), dt.Rows[i]["ID"].ToString());
                            }
                        }
                    }
                    else
                    {
                        // With no main words, the token is removed in place and the row count is
                        // unchanged.
                        for (int i = 0; i < dtrule.Rows.Count; i++)
                        {
                            dtrule.Rows[i]["TitlePro"] = dtrule.Rows[i]["TitlePro"].ToString().Replace("[主词]", "");
                        }
                    }
                }

                // Row 0 still exists here, because the main-word step either kept the row count or
                // multiplied it by a non-zero number.
                if (dtrule.Rows[0]["TitlePro"].ToString().Contains("[主词相关词]"))
                {
                    // RelatedWords is null on the pb != 1 path, so the token is only removed
                    // there. If table 0 exists but has no rows, the cross product yields an empty
                    // table and the rule produces no words.
                    if (RelatedWords != null && RelatedWords.Tables.Count > 0 && RelatedWords.Tables[0] != null)
                    {
                        int count = dtrule.Rows.Count;
                        DataTable dt = dtrule;
                        dtrule = new DataTable();
                        dtClum = dtrule.Columns.Add("TitlePro", System.Type.GetType("System.String"));//词
                        dtClum = dtrule.Columns.Add("ID", System.Type.GetType("System.String"));//词
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            for (int j = 0; j < RelatedWords.Tables[0].Rows.Count; j++)
                            {
                                // The text is read from column 0, which is TitlePro in every table
                                // the method receives or builds, and the ID is copied to every
                                // related-word variant.
                                dtrule.Rows.Add(dt.Rows[i][0].ToString().Replace("[主词相关词]", RelatedWords.Tables[0].Rows[j][0].ToString()), dt.Rows[i]["ID"].ToString());
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dtrule.Rows.Count; i++)
                        {
                            dtrule.Rows[i]["TitlePro"] = dtrule.Rows[i]["TitlePro"].ToString().Replace("[主词相关词]", "");
                        }
                    }
                }
            }
            // The result is either the original table, edited in place, or a new expanded table.
            return dtrule;
        }
        #endregion

        /// <summary>
        /// Fills the company province and city tokens in place, using the values parsed from the
        /// address. The rows are never added to or removed, and the same table is returned. Only
        /// row 0 decides whether a token is present.
        /// </summary>
        public static DataTable BindCommonData(DataTable rulecontent, bool isaddress, DataSet comaddress, string province, string city)
        {
            if (rulecontent.Rows.Count > 0)
            {
                //绑定公司的省数据
                if (rulecontent.Rows[0]["TitlePro"].ToString().Contains("[公司地区省]"))
                {
                    // comaddress is read as soon as row 0 carries a token. A null dataset throws
                    // here, which BindFixData's catch turns into a null result. A dataset with no
                    // tables leaves the token in the text.
                    if (comaddress.Tables.Count > 0 && comaddress.Tables[0] != null)
                    {
                        // isaddress false (no "省" before "市" in the address) blanks the token, so
                        // words keep the rest of their text.
                        if (isaddress)
                        {
                            for (int j = 0; j < rulecontent.Rows.Count; j++)
                            {
                                rulecontent.Rows[j]["TitlePro"] = rulecontent.Rows[j]["TitlePro"].ToString().Replace("[公司地区省]", province);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < rulecontent.Rows.Count; j++)
                            {
                                rulecontent.Rows[j]["TitlePro"] = rulecontent.Rows[j]["TitlePro"].ToString().Replace("[公司地区省]", "");
                            }
                        }
                    }
                }
                //绑定公司地区
                if (rulecontent.Rows[0]["TitlePro"].ToString().Contains("[公司地区市]"))
                {
                    // Same rule for the city token: it is filled when the address parsed, blanked
                    // when it did not, and left as is when the dataset has no tables.
                    if (comaddress.Tables.Count > 0 && comaddress.Tables[0] != null)
                    {
                        if (isaddress)
                        {
                            for (int j = 0; j < rulecontent.Rows.Count; j++)
                            {
                                rulecontent.Rows[j]["TitlePro"] = rulecontent.Rows[j]["TitlePro"].ToString().Replace("[公司地区市]", city);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < rulecontent.Rows.Count; j++)
                            {
                                rulecontent.Rows[j]["TitlePro"] = rulecontent.Rows[j]["TitlePro"].ToString().Replace("[公司地区市]", "");
                            }
                        }
                    }
                }
             }
             // The returned table is the same object that was passed in, now edited.
             return rulecontent;
        }
    }
}
