using CCWin;
using CCWin.SkinControl;
using CefSharp;
using CefSharp.WinForms;
using Company.cube.Library;
using HtmlService.SearchEngine.BaiDu;
using Ivony.Html;
using RankSystem.WMService;
using RankSystem.WebRanking;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
namespace RankSystem
{
    public partial class FrmWebsite : Form
    {
        public void RefultDataHZ()
        {
            sdvHZ.Rows.Clear();
            sdvHZc.Rows.Clear();

            string sqlhz = "select * from SeoGroup where Cid=" + SqlNumber(user.CID) + " and WordsType=2 and IsDel=0 ";
            string sqldetail = "select GroupTypeID from SeoGroupDetail where Cid=" + SqlNumber(user.CID) + " and IsDel=0 ";

            DataTable dthz = us.GetTable(sqlhz, con);
            DataTable dtdetail = us.GetTable(sqldetail, con);
            if (dthz.Rows.Count != 0)
            {
                string num = "0";
                foreach (DataRow dr in dthz.Rows)
                {
                    if (dtdetail.Rows.Count != 0)
                    {
                        num = dtdetail.Select("GroupTypeID='" + dr["ID"] + "'").Length.ToString();
                    }
                    sdvHZ.Rows.Add(dr["ID"].ToString(), dr["GroupTitle"].ToString().Trim() + "(" + num + ")");
                }
            }
        }
        private void spHZ_Click(object sender, EventArgs e)
        {
            sdvHZ.ReadOnly = true;
            sdvHZc.ReadOnly = true;
        }

        private void sbAuto_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                DataColumn dc = null;
                dc = dt.Columns.Add("rulecontent", Type.GetType("System.String"));
                string cid = user.CID;

                DataSet dsDqtype = us.GetDataSet("select WordsType,GroupTitle  from SeoGroup where cid = " + SqlNumber(cid) + " and Isdel =0", con);
                DataRow[] drDQ = dsDqtype.Tables[0].Select("WordsType='0'");
                DataRow[] drCN = dsDqtype.Tables[0].Select("WordsType='1'");
                DataRow[] drHZ = dsDqtype.Tables[0].Select("WordsType='2'");
                if (drDQ.Length != 0)//有地区
                {
                    if (drCN.Length != 0)//产品
                    {
                        for (int i = 0; i < drCN.Length; i++)
                        {
                            DataRow rowc2 = dt.NewRow();
                            rowc2["rulecontent"] = "[产品-" + drCN[i]["GroupTitle"].ToString() + "]";
                            dt.Rows.Add(rowc2);
                        }
                        if (drHZ.Length != 0)//有后缀
                        {
                            for (int i = 0; i < drDQ.Length; i++)
                            {
                                for (int m = 0; m < drCN.Length; m++)
                                {
                                    for (int k = 0; k < drHZ.Length; k++)
                                    {
                                        DataRow rowhz = dt.NewRow();
                                        rowhz["rulecontent"] = "[地区-" + drDQ[i]["GroupTitle"].ToString() + "]" + "+[产品-" + drCN[m]["GroupTitle"].ToString() + "]+[后缀-" + drHZ[k]["GroupTitle"].ToString() + "]";
                                        dt.Rows.Add(rowhz);

                                        DataRow rowhz1 = dt.NewRow();
                                        rowhz1["rulecontent"] = "[地区-" + drDQ[i]["GroupTitle"].ToString() + "]" + "+[产品-" + drCN[m]["GroupTitle"].ToString() + "]";
                                        dt.Rows.Add(rowhz1);

                                        DataRow rowhz2 = dt.NewRow();
                                        rowhz2["rulecontent"] = "[产品-" + drCN[m]["GroupTitle"].ToString() + "]" + "+[后缀-" + drHZ[k]["GroupTitle"].ToString() + "]";
                                        dt.Rows.Add(rowhz2);
                                    }
                                }
                            }
                        }
                        else//没有后缀
                        {
                            for (int i = 0; i < drDQ.Length; i++)
                            {
                                for (int m = 0; m < drCN.Length; m++)
                                {
                                    DataRow rowdq = dt.NewRow();
                                    rowdq["rulecontent"] = "[地区-" + drDQ[i]["GroupTitle"].ToString() + "]" + "+[产品-" + drCN[m]["GroupTitle"].ToString() + "]";
                                    dt.Rows.Add(rowdq);
                                }

                            }
                        }
                    }
                    else//没有产品
                    {
                    }
                }
                else//没有地区
                {
                    if (drCN.Length != 0)//有产品
                    {
                        if (drHZ.Length != 0)//有后缀
                        {
                            for (int i = 0; i < drCN.Length; i++)
                            {
                                for (int m = 0; m < drHZ.Length; m++)
                                {
                                    DataRow rowhz = dt.NewRow();
                                    rowhz["rulecontent"] = "[产品-" + drCN[i]["GroupTitle"].ToString() + "]" + "+[后缀-" + drHZ[m]["GroupTitle"].ToString() + "]";
                                    dt.Rows.Add(rowhz);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < drCN.Length; i++)
                            {
                                DataRow rowc = dt.NewRow();
                                rowc["rulecontent"] = "[产品-" + drCN[i]["GroupTitle"].ToString() + "]";
                                dt.Rows.Add(rowc);
                            }
                        }
                    }
                    else
                    { }
                }

                DataView dataview = new DataView(dt);
                string[] disStr = { "rulecontent" };
                DataTable dtrule = dataview.ToTable(true, disStr);
                foreach (DataRow dr in dtrule.Rows)
                {
                    stbKeyWordGZ.Text += dr["rulecontent"].ToString() + "\r\n";
                }
            }
            catch
            {
            }
        }
        string refresh()
        {
            try
            {
                DataTable dtmor = GetMoKeyWordsAll();//默认关键词
                DataTable dtmorcount = GetMoKeyWords(dtmor);//默认关键词数量 默认
                CubeWords cw = new CubeWords();
                DataColumn dc = null;
                DataTable dtMoRenAll = new DataTable();
                string cid = user.CID;
                string website = user.URL;
                string xlh = Company.cube.Library.Security.EnCrypto(user.SerialNo);
                xlh = xlh.Replace(" ", "+");

                RankingService rws = new RankingService();//win窗体版选择是否抓取的关键词
                CredentialSoapHeader csr = new CredentialSoapHeader();
                csr.UserID = cid;
                csr.Password = xlh;
                rws.CredentialSoapHeaderValue = csr;
                rws.Credentials = CredentialCache.DefaultCredentials;
                byte[] kwdata = null;
                bool isgjc = false;
                if (checkUrl(user.URL))
                {
                    isgjc = true;
                }
                else
                {
                    isgjc = false;
                }
                if (kwdata == null)  //判断是否为第一次采集，
                {
                    dc = dtMoRenAll.Columns.Add("keyname", Type.GetType("System.String"));
                    dc = dtMoRenAll.Columns.Add("keytype", Type.GetType("System.String"));

                }
                else
                {
                    using (MemoryStream ms = new MemoryStream(kwdata))
                    {
                        BinaryFormatter bfmat = new BinaryFormatter();
                        dtMoRenAll = (DataTable)bfmat.Deserialize(ms);
                    }
                    //新增keytype 只有上一次抓取为旧数据才执行
                    if (!dtMoRenAll.Columns.Contains("keytype"))
                    {
                        dc = dtMoRenAll.Columns.Add("keytype", Type.GetType("System.String"));
                    }
                    int num = dtMoRenAll.Rows.Count;

                    for (int i = num - 1; i > num - dtmorcount.Rows.Count - 1; i--)
                    {
                        dtMoRenAll.Rows.RemoveAt(i);
                    }
                }

                DataSet dscustomer = null;
                if (!chk_zdy.Checked)
                {
                    dscustomer = null;
                }
                else
                {
                    dscustomer = us.GetDataSet("select CheckingRule from SeoRule where Cid=" + SqlNumber(cid) + " and IsDel = 0", con);
                }
                DataSet dskeyword = us.GetDataSet("select ID,GroupTypeID,ContentTitle from SeoGroupDetail where Cid=" + SqlNumber(cid) + " and IsDel=0", con);
                DataSet dskGroup = us.GetDataSet("select ID,WordsType,GroupTitle from SeoGroup where Cid=" + SqlNumber(cid) + " and IsDel=0", con);

                DataTable dtdq = cw.TableReset("0", dskGroup.Tables[0], dskeyword.Tables[0], isgjc);
                DataTable dtcpmc = cw.TableReset("1", dskGroup.Tables[0], dskeyword.Tables[0], isgjc);
                DataTable dthzup = cw.TableReset("2", dskGroup.Tables[0], dskeyword.Tables[0], isgjc);
                DataTable dtCustomer = new DataTable();
                dtCustomer.Columns.Add("keyname");
                dtCustomer.Columns.Add("keytype");

                DataTable dtNotJx = new DataTable();
                dtNotJx.Columns.Add("keyname");
                dtNotJx.Columns.Add("keytype");


                if (dscustomer != null && dscustomer.Tables.Count > 0 && dscustomer.Tables[0].Rows.Count > 0)
                {
                    //洗词
                    foreach (DataRow row in dscustomer.Tables[0].Rows)
                    {
                        Regex regtype1 = new Regex(@"\[地区-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        MatchCollection mchex1 = regtype1.Matches(row["CheckingRule"].ToString());
                        if (mchex1.Count > 0)
                        {
                            dtCustomer = cw.BindFixData(dtdq, dtcpmc, dthzup, row["CheckingRule"].ToString(), dtCustomer, isgjc);//自定义和默认 都加了
                        }

                        Regex regtype2 = new Regex(@"\[产品-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        MatchCollection mchex2 = regtype2.Matches(row["CheckingRule"].ToString());
                        if (mchex2.Count > 0)
                        {
                            dtCustomer = cw.BindFixData(dtdq, dtcpmc, dthzup, row["CheckingRule"].ToString(), dtCustomer, isgjc);//自定义和默认 都加了
                        }

                        Regex regtype3 = new Regex(@"\[后缀-(.*?)\]", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        MatchCollection mchex3 = regtype3.Matches(row["CheckingRule"].ToString());
                        if (mchex3.Count > 0)
                        {
                            dtCustomer = cw.BindFixData(dtdq, dtcpmc, dthzup, row["CheckingRule"].ToString(), dtCustomer, isgjc);//自定义和默认 都加了
                        }

                        //获取不进行筛选的关键词
                        if ((!row["CheckingRule"].ToString().Contains("[")) || (!row["CheckingRule"].ToString().Contains("]")))
                        {
                            dtNotJx.Rows.Add(row["CheckingRule"].ToString(), "30");
                        }
                    }

                    dtCustomer = GetDistinctTable(dtCustomer);//只有是自定义的去重，地区，产品，后缀本身就是去重了的

                    //筛选默认里面的词关键词是否在自定义的里面                 
                    foreach (DataRow row in dtMoRenAll.Rows)
                    {
                        DataRow[] rwcus = dtCustomer.Select("keyname='" + row["keyname"].ToString() + "'");
                        if (rwcus.Length != 0)//判断是否已经存在于关键词里面了
                        {

                        }
                        else
                        {
                            DataRow rowadd = dtCustomer.NewRow();
                            if (isgjc)
                            {
                                rowadd["keyname"] = row["keyname"].ToString();
                                rowadd["keytype"] = row["keytype"].ToString();
                            }
                            else
                            {
                                rowadd["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                rowadd["keytype"] = row["keytype"].ToString().Replace(" ", "");
                            }
                            dtCustomer.Rows.Add(rowadd);
                            dtCustomer = GetDistinctTable(dtCustomer);
                        }
                    }

                    if (dtNotJx.Rows.Count > 0)
                    {
                        if (dtCustomer == null)
                        {
                            dtCustomer = new DataTable();
                            dtCustomer.Columns.Add("keyname");
                            dtCustomer.Columns.Add("keytype");
                        }
                        foreach (DataRow row in dtNotJx.Rows)
                        {
                            if (isgjc)
                            {
                                dtCustomer.Rows.Add(row[0].ToString().Replace("\r", "").Replace("\n", "").Replace("\t", ""), "8");
                            }
                            else
                            {
                                dtCustomer.Rows.Add(row[0].ToString().Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", ""), "8");
                            }
                        }
                        dtCustomer = GetDistinctTable(dtCustomer);
                    }



                    if (dtCustomer == null)
                    {
                        dtCustomer = new DataTable();
                        dtCustomer.Columns.Add("keyname");
                        dtCustomer.Columns.Add("keytype");
                    }
                    //复制默认关键词到数据表              
                    if (dtmor != null && dtmor.Rows.Count > 0)
                    {
                        if (dtmor.Rows.Count > Convert.ToInt32(num))
                        {
                            dtMoRenAll = GetDistinctTable(AddMoRen(dtMoRenAll, dtmorcount));
                        }
                        else
                        {
                            dtMoRenAll = GetDistinctTable(AddMoRenAll(dtMoRenAll, dtmor));
                        }
                    }

                    if (!(dtMoRenAll.Rows.Count < Convert.ToInt32(num)))//判断关键词是否已达到设定数量，达到则直接上传
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            BinaryFormatter bfmat = new BinaryFormatter();
                            ms.Position = 0;
                            if (!isgjc)
                            {
                                foreach (DataRow row in dtMoRenAll.Rows)
                                {
                                    row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                }
                            }
                            dtCustomer = GetDistinctTable(dtCustomer);
                            dtMoRenAll = GetDistinctTable(dtMoRenAll);
                            bfmat.Serialize(ms, dtMoRenAll);
                            byte[] dtbyte = ms.GetBuffer();

                            rws.UploadKeywordData(dtbyte);
                        }
                        if (dtCustomer != null && dtCustomer.Rows.Count != 0)//加上自定义关键词数量
                        {
                            return (dtMoRenAll.Rows.Count).ToString() + "|" + (dtCustomer.Rows.Count + dtmor.Rows.Count).ToString();
                        }
                        else
                        {
                            return (dtMoRenAll.Rows.Count).ToString() + "|" + (dtmor.Rows.Count).ToString();
                        }
                    }
                    else
                    {
                        int num3 = 0;//自定义关键词数量
                        if (dtCustomer != null)
                        {
                            num3 = dtCustomer.Rows.Count;
                        }



                        if (dtmor != null)
                        {
                            if (num3 + dtmor.Rows.Count > Convert.ToInt32(num))
                            {
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtCustomer.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtMoRenAll.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                for (int k = 0; k < dtCustomer.Rows.Count; k++)
                                {
                                    DataRow[] rilldefkw = dtmorcount.Select("keyname='" + dtCustomer.Rows[k]["keyname"].ToString() + "'");
                                    if (rilldefkw.Length != 0)//默认关键词是否存在于自定义的关键词中，存在跳过
                                    {
                                    }
                                    else
                                    {
                                        DataRow rowCustomer = dtMoRenAll.NewRow();
                                        if (isgjc)
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString();
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString();
                                        }
                                        else
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString().Replace(" ", "");
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString().Replace(" ", "");
                                        }

                                        dtMoRenAll.Rows.Add(rowCustomer);
                                        //判断生成的数量是否已经达到设定数量，达到则上传，跳出
                                        if (dtMoRenAll.Rows.Count == Convert.ToInt32(num))
                                        {
                                            using (MemoryStream ms = new MemoryStream())
                                            {
                                                BinaryFormatter bfmat = new BinaryFormatter();
                                                ms.Position = 0;



                                                dtCustomer = GetDistinctTable(dtCustomer);
                                                dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                                bfmat.Serialize(ms, dtMoRenAll);
                                                byte[] dtbyte = ms.GetBuffer();

                                                rws.UploadKeywordData(dtbyte);
                                            }
                                            return dtMoRenAll.Rows.Count.ToString() + "|" + (dtCustomer.Rows.Count + dtmor.Rows.Count).ToString();
                                        }
                                    }

                                }


                                using (MemoryStream ms = new MemoryStream())
                                {
                                    BinaryFormatter bfmat = new BinaryFormatter();
                                    ms.Position = 0;
                                    if (!isgjc)
                                    {
                                        foreach (DataRow row in dtMoRenAll.Rows)
                                        {
                                            row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                        }
                                    }
                                    dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                    bfmat.Serialize(ms, dtMoRenAll);
                                    byte[] dtbyte = ms.GetBuffer();

                                    rws.UploadKeywordData(dtbyte);
                                }
                                return dtMoRenAll.Rows.Count.ToString() + "|" + (dtCustomer.Rows.Count + dtmor.Rows.Count).ToString();
                            }
                            else//加上默认还是没达到设定数量
                            {
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtCustomer.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtMoRenAll.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                for (int k = 0; k < dtCustomer.Rows.Count; k++)
                                {
                                    DataRow[] rilldefkw = dtmorcount.Select("keyname='" + dtCustomer.Rows[k]["keyname"].ToString() + "'");
                                    if (rilldefkw.Length != 0)//默认关键词是否存在于自定义的关键词中，存在跳过
                                    {
                                    }
                                    else
                                    {
                                        DataRow rowCustomer = dtMoRenAll.NewRow();
                                        if (isgjc)
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString();
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString();
                                        }
                                        else
                                        {
                                            rowCustomer["keyname"] = dtCustomer.Rows[k]["keyname"].ToString().Replace(" ", "");
                                            rowCustomer["keytype"] = dtCustomer.Rows[k]["keytype"].ToString().Replace(" ", "");
                                        }

                                        dtMoRenAll.Rows.Add(rowCustomer);
                                        //判断生成的数量是否已经达到设定数量，达到则上传，跳出
                                        if (dtMoRenAll.Rows.Count == Convert.ToInt32(num))
                                        {
                                            using (MemoryStream ms = new MemoryStream())
                                            {
                                                BinaryFormatter bfmat = new BinaryFormatter();
                                                ms.Position = 0;
                                                dtCustomer = GetDistinctTable(dtCustomer);
                                                dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                                bfmat.Serialize(ms, dtMoRenAll);
                                                byte[] dtbyte = ms.GetBuffer();

                                                rws.UploadKeywordData(dtbyte);
                                            }
                                            return dtMoRenAll.Rows.Count.ToString();
                                        }
                                    }

                                }
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    BinaryFormatter bfmat = new BinaryFormatter();
                                    ms.Position = 0;
                                    if (!isgjc)
                                    {
                                        foreach (DataRow row in dtMoRenAll.Rows)
                                        {
                                            row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                        }
                                    }
                                    dtMoRenAll = GetDistinctTable(dtMoRenAll);
                                    bfmat.Serialize(ms, dtMoRenAll);
                                    byte[] dtbyte = ms.GetBuffer();

                                    rws.UploadKeywordData(dtbyte);
                                }
                                return dtMoRenAll.Rows.Count.ToString();
                            }
                        }
                        else
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                BinaryFormatter bfmat = new BinaryFormatter();
                                ms.Position = 0;
                                if (!isgjc)
                                {
                                    foreach (DataRow row in dtCustomer.Rows)
                                    {
                                        row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                                    }
                                }
                                dtCustomer = GetDistinctTable(dtCustomer);
                                dtCustomer = DtSelectTop(Convert.ToInt32(num), dtCustomer);
                                bfmat.Serialize(ms, dtCustomer);
                                byte[] dtbyte = ms.GetBuffer();

                                rws.UploadKeywordData(dtbyte);
                            }
                            return dtCustomer.Rows.Count.ToString();
                        }

                    }
                }
                else
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        ms.Position = 0;
                        BinaryFormatter bfmat = new BinaryFormatter();
                        if (!isgjc)
                        {
                            foreach (DataRow row in dtMoRenAll.Rows)
                            {
                                row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                            }
                        }
                        if (!isgjc)
                        {
                            foreach (DataRow row in dtmorcount.Rows)
                            {
                                row["keyname"] = row["keyname"].ToString().Replace(" ", "");
                            }
                        }
                        dtMoRenAll = AddMoRen(dtMoRenAll, dtmorcount);
                        dtMoRenAll = GetDistinctTable(dtMoRenAll);

                        bfmat.Serialize(ms, dtMoRenAll);
                        byte[] dtbyte = ms.GetBuffer();

                        rws.UploadKeywordData(dtbyte);
                    }
                    return dtMoRenAll.Rows.Count.ToString();
                }

            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// 获取前多少行
        /// </summary>
        /// <param name="TopItem"></param>
        /// <param name="oDT"></param>
        /// <returns></returns>
        public static DataTable DtSelectTop(int TopItem, DataTable oDT)
        {           
            if (oDT.Rows.Count <= TopItem) return oDT;
            DataTable newdt = oDT.Clone();
            DataRow[] dr = oDT.Select("1=1");
            for (int i = 0; i < TopItem; i++)
            {
                newdt.ImportRow(dr[i]);
            }
            return newdt;
        }

        /// <summary>
        /// 针对指定列去除重复行数据.
        /// </summary>
        /// <param name="dtSource">数据源.</param> 
        /// <returns>返回去除重复行数据后的DataTable.</returns>
        public static DataTable GetDistinctTable(DataTable dtSource)
        {
            DataTable dtTransfer = null;
            try
            {
                //先判断数据集是否存在行
                if (dtSource != null && dtSource.Rows.Count > 0)
                {
                    string[] _TableColumnNames = GetTableColumnName(dtSource);
                    DataView dataView = new DataView(dtSource);
                    dtTransfer = dataView.ToTable(true, _TableColumnNames);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            return dtTransfer;
        }

        /// <summary>
        /// 所有列名数组
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string[] GetTableColumnName(DataTable dt)
        {
            string columnNames = string.Empty;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                columnNames = columnNames + dt.Columns[i].ColumnName + ",";
            }
            columnNames = columnNames.TrimEnd(',');
            return columnNames.Split(',');
        }

        /// <summary>
        /// 添加默认值
        /// </summary>
        public DataTable AddMoRen(DataTable dt, DataTable mor)
        {
            if (checkUrl(user.URL))
            {
                foreach (DataRow row in mor.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString();
                    rowm["keytype"] = row["keytype"].ToString();
                    dt.Rows.Add(rowm);
                }

                return dt;
            }
            else
            {
                foreach (DataRow row in mor.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString().Replace(" ", "");
                    rowm["keytype"] = row["keytype"].ToString().Replace(" ", "");
                    if (dt.Select("keyname='" + row["keyname"].ToString().Replace(" ", "") + "'").Length == 0)
                    {
                        dt.Rows.Add(rowm);
                    }
                }

                return dt;
            }
        }

        /// <summary>
        /// 检查网站
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool checkUrl(string url)
        {
            string sql = "  select cmstype from VIEW_OrderList where web in ('" + SqlText(url) + "')";
            UserService us = new UserService();
            int type = us.GetSHSLInt(sql, "server=db.example,3433;uid=<db-user>;pwd=<db-password>;database=<database>;");

            if (type == 3)//3是高级套餐
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static string SqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "0";
        }

        private static string SqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }


        /// <summary>
        /// 添加默认值
        /// </summary>
        public DataTable AddMoRenAll(DataTable dt, DataTable morall)
        {
            if (checkUrl(user.URL))
            {
                foreach (DataRow row in morall.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString();
                    rowm["keytype"] = row["keytype"].ToString();
                    dt.Rows.Add(rowm);
                }

                return dt;
            }
            else
            {
                foreach (DataRow row in morall.Rows)
                {
                    DataRow rowm = dt.NewRow();
                    rowm["keyname"] = row["keyname"].ToString().Replace(" ", "");
                    rowm["keytype"] = row["keytype"].ToString().Replace(" ", "");
                    if (dt.Select("keyname='" + row["keyname"].ToString().Replace(" ", "") + "'").Length == 0)
                    {
                        dt.Rows.Add(rowm);
                    }
                }

                return dt;
            }
        }

        private void sbRefsu_Click(object sender, EventArgs e)
        {
            #region  刷新
            bool b = true;
            Process[] pro = Process.GetProcesses();
            foreach (Process item in pro)
            {
                if (item.ProcessName == "Ranking.Real")
                {
                    b = false;
                }
            }
            if (b)
            { 
                try
                {
                    sbRefsu.Visible = false;
                    sbRefsuun.Visible = true;


                    Writelog(chk_base.Checked.ToString(), chk_zdy.Checked.ToString(), check_fz.Checked.ToString(), user.URL);

                    #region 修改至upload
                    string cid = user.CID;
                    string website = user.URL;
                    string xlh = Company.cube.Library.Security.EnCrypto(user.SerialNo);
                    xlh = xlh.Replace(" ", "+");
                    RankingService rws = new RankingService();
                    CredentialSoapHeader csr = new CredentialSoapHeader();
                    csr.UserID = cid;
                    csr.Password = xlh;
                    rws.CredentialSoapHeaderValue = csr;
                    rws.Credentials = CredentialCache.DefaultCredentials;
                    bool isrefesh = rws.DeleteKeywordData();
                    sbSave.Enabled = false;
                    string count = "";

                    slCount.Text = "正在获取中....";
                    if (cbKeyWords.Text == "全部")
                    {
                        num = "999999";
                    }
                    else
                    {
                        num = cbKeyWords.Text;
                    }


                    #region  开线程抓取
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        count = refresh();
                        if (count == "0")
                        {

                            DataTable alldtrow = GetMoKeyWords(GetMoKeyWordsAll());
                            if (alldtrow != null)
                            {
                                count = alldtrow.Rows.Count.ToString();
                            }
                        }
                        this.Invoke(new myinvoke(() => //线程同步
                          {
                              slCount.Text = count + "个";
                              new Thread(o =>
                              {
                                  FrmMain.DownloadString((UserConfig)o);
                                  KeywordClass.StartGetKeys(user);
                              }).Start(user);
                              sbSave.Enabled = true;
                              sbRefsu.Visible = true;
                              sbRefsuun.Visible = false;
                          }));
                    }));
                    thread.Start();
                    #endregion

                    #endregion
                }
                catch (Exception ex)
                {
                    ToolUtilHelper.WriteLogs("刷新失败:" + ex.ToString());
                }
            }
            else
            {
                FrmMsg2 frm = new FrmMsg2();
                frm.Owner = this;
                frm.ShowDialog();
                sbRefsu.Visible = false;
                sbRefsuun.Visible = true;
            }
            #endregion
        }


        /// <summary>
        /// 导出关键词到Excel
        /// </summary>
        /// <param name="dgv"></param>
        private void DataGridViewToExcel(DataTable dgv)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Execl files (*.xls)|*.xls";
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = false;
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;
                dlg.CreatePrompt = true;
                dlg.Title = "保存为Excel文件";
                dlg.FileName = user.URL + "待查询关键词" + DateTime.Now.ToString("yyyyMMdd");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Stream myStream;
                    myStream = dlg.OpenFile();
                    StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.GetEncoding(0));
                    string columnTitle = "";

                    try
                    {   //写入列标题

                        for (int i = 0; i < 1; i++)
                        {
                            if (i == 0)
                            {
                                columnTitle += "关键词" + "\t";
                            }
                        }
                        sw.WriteLine(columnTitle);
                        //写入列内容
                        for (int j = 0; j < dgv.Rows.Count; j++)
                        {
                            string columnValue = "";
                            for (int k = 0; k < 1; k++)
                            {
                                if (k > 0)
                                {
                                    columnValue += "\t";
                                }
                                columnValue += dgv.Rows[j][k].ToString().Trim();
                            }
                            sw.WriteLine(columnValue);
                        }
                        sw.Close();
                        myStream.Close();
                        MessageBoxEx.Show("导出成功！");
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show(ex.ToString());
                    }
                    finally
                    {
                        sw.Close();
                        myStream.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("请先关闭Excel文件", "消息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void spbOutExcel_Click(object sender, EventArgs e)
        {
            KeyWords();
        }
        private void KeyWords()
        {
            string cid = user.CID;
            string website = user.URL;
            string xlh = Company.cube.Library.Security.EnCrypto(user.SerialNo).Replace(" ", "+");
            DataTable keywprddata = new DataTable();

            Thread thread = new Thread(new ThreadStart(() =>
            {
                try
                {
                    RankingService rws = new RankingService();
                    CredentialSoapHeader csr = new CredentialSoapHeader();
                    csr.UserID = cid;
                    csr.Password = xlh;
                    rws.CredentialSoapHeaderValue = csr;
                    rws.Credentials = CredentialCache.DefaultCredentials;
                    byte[] kwdata = rws.GetKeyInfo(cid);

                    using (MemoryStream ms = new MemoryStream(kwdata))
                    {
                        BinaryFormatter bfmat = new BinaryFormatter();
                        keywprddata = (DataTable)bfmat.Deserialize(ms);
                    }
                    this.Invoke(new myinvoke(() =>
                    {
                        if (pb == 0 || KeyWordTable == null || KeyWordTable.Rows.Count == 0)
                        {
                            DataGridViewToExcel(keywprddata);
                        }
                        else
                        {
                            DataGridViewToExcel(KeyWordTable);
                        }
                    }));


                }
                catch (Exception)
                {
                }
            }));
            thread.Start();
        }


        /// <summary>
        /// 设置关键词数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbKeyWords_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbKeyWords.Text == "全部")
            {
                num = "999999";
            }
            else
            {
                num = cbKeyWords.Text;
            }

            string sql;
            DataSet ds = us.GetDataSet("select ID,KeyWordsCount,Cid from SeoKeyWordsCount where Cid=" + SqlNumber(user.CID) + " and IsDel=0", con);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                sql = "Update SeoKeyWordsCount set KeyWordsCount =" + SqlNumber(num) + "  where ID = " + ds.Tables[0].Rows[0]["ID"].ToString();
            }
            else
            {
                sql = "insert into SeoKeyWordsCount(cid,KeyWordsCount,Isdel) values(" + SqlNumber(user.CID) + "," + SqlNumber(num) + ",0)";
            }
            if (us.ExecuteSql(sql, con) == 1)
            {
            }
        }

    }
}
