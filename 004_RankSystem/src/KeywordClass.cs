/*
 * Loads and refreshes the keyword table, with columns keyname and keytype, held in the static
 * KeyWordTable field. StartGetKeys stores the configuration in a static field and runs GetKeys on
 * a new thread. GetKeys tries a download first and falls back to a binary cache file in a folder
 * named after the configuration's CID. It then rebuilds the table from remote services when
 * nothing loaded, the cache is over seven days old, or the download returned nothing. KeyWordState
 * is false during a rebuild and set back to true afterwards, whether or not it succeeded. The
 * remaining members are row-deduplication helpers, a URL builder and a daily log writer that work
 * only on their arguments.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Company.cube.Library;
using Company.cube.Enginee;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web;
using System.Timers;

namespace RankSystem
{
    /// <summary>
    /// 关键词模块
    /// </summary>
    public class KeywordClass
    {
        static baidu m_baidu = null;

        /// <summary>
        /// 关键词数据表
        /// </summary>
        public static System.Data.DataTable KeyWordTable = null;

        /// <summary>
        /// 城市数据表
        /// </summary>
        public static System.Data.DataTable CityTable = null;

        /// <summary>
        /// 关键词更新已经完成
        /// </summary>
        public static bool KeyWordState = true;


        /// <summary>
        /// Returns at once; GetKeys reads the configuration from the static _config when its thread
        /// runs.
        /// </summary>
        public static void StartGetKeys(UserConfig config)
        {
            _config = config;
            new Thread(() =>
            {
                GetKeys();
            }).Start();
        }

        static UserConfig _config = null;

        /// <summary>
        /// _KeyWordTable is assigned only after a rebuild finishes, while KeyWordTable can also
        /// hold a downloaded or cached table.
        /// </summary>
        public static DataTable _KeyWordTable = null;
        static void GetKeys()
        {
            // The cache file is named key, in a folder named after the CID inside the startup
            // folder.
            string path = Application.StartupPath.ToString() + "/" + _config.CID + "/" + "key";
            System.IO.FileInfo fileinfo = new System.IO.FileInfo(path);
            bool local = false;
            // dateFile starts eight days back and is passed by ref to the download, and its final
            // value becomes the cache file's write time. Eight days exceeds the seven-day limit
            // below, so a value left unchanged marks the cache as stale.
            DateTime dateFile = DateTime.Now.AddDays(-8);
            byte[] buffer = ServiceEntry.Downloadkeyword(_config, ref dateFile);
            if (buffer != null)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(buffer))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // DataTableBinder is attached before deserializing so that type resolution
                        // goes through it; the downloaded bytes are then saved unchanged as the
                        // cache.
                        formatter.Binder = new DataTableBinder();
                        KeyWordTable = (DataTable)formatter.Deserialize(stream);
                    }
                    //写入本地
                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    FileStream fstream = new FileStream(path, FileMode.Create);
                    //创建文件流对象 
                    BinaryWriter binWritter = new BinaryWriter(fstream);
                    //创建写入对象  
                    binWritter.Write(buffer);
                    //写  
                    binWritter.Close();
                    fstream.Close();
                    fileinfo = new System.IO.FileInfo(path);
                    // Stamping the file with dateFile makes the age test below measure that date
                    // rather than the moment of writing.
                    fileinfo.LastWriteTime = dateFile;
                }
                catch
                {
                }
            }
            else
            {
                // local records that the download returned nothing, and it forces a rebuild below
                // even when the cache loads.
                local = true;
                if (File.Exists(path))
                {
                    try
                    {
                        using (FileStream fs = new FileStream(path, FileMode.Open))
                        {
                            // The whole file is read into memory and deserialized with the same
                            // binder. A missing or unreadable file leaves KeyWordTable unchanged.
                            buffer = new byte[fileinfo.Length];
                            fs.Read(buffer, 0, buffer.Length);
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Binder = new DataTableBinder();
                            KeyWordTable = (DataTable)formatter.Deserialize(new MemoryStream(buffer));
                        }
                    }
                    catch
                    {

                    }
                }
            }
            // A rebuild runs when no table loaded, the cache is over 7 days old, or the download
            // returned nothing. The single | evaluates every operand, which has no side effects
            // here.
            if ((KeyWordTable == null || (DateTime.Now - fileinfo.LastWriteTime).TotalDays > 7) | local)
            {
                // KeyWordState stays false until the finally block, which restores true even if
                // the rebuild throws.
                KeyWordState = false;
                try
                {
                    if (KeyWordTable == null)
                    {
                        KeyWordTable = new DataTable();
                        KeyWordTable.Columns.Add(new DataColumn("keyname", typeof(String)));
                        KeyWordTable.Columns.Add(new DataColumn("keytype", typeof(String)));
                    }

                    //获取是否更换地域
                    WMService.UserService server = new WMService.UserService();
                    // Single quotes in CID are doubled before the value goes into the SQL literal.
                    // isdefind becomes 1 when the query returns a row and is passed on to
                    // BindFixData.
                    string onesql = "select * from Company where cid ='" + (_config.CID + "").Replace("'", "''") + "'";
                    DataSet ds1 = server.GetDataSet(onesql, "Server=cms-db.example,3433;Pwd=<password>;UID=<user>;Database=<database>;");
                    int ishurl = 1;
                    int isdefind = 0;
                    if (ds1 != null && ds1.Tables[0].Rows.Count != 0)
                    {
                        isdefind = 1;
                    }
                    try
                    {
                        // A non-empty table from the keyword service replaces the current one.
                        // Only when the table is still empty are keywords generated by
                        // BindFixData, with spaces in the encrypted serial turned into '+'.
                        DataSet ds = ServiceEntry.Downloadyunkeyword(_config);
                        if (ds != null && ds.Tables[0].Rows.Count != 0)
                        {
                            KeyWordTable = ds.Tables[0];
                        }
                        if (KeyWordTable == null || KeyWordTable.Rows.Count == 0)
                        {
                            KeyWordTable = GenerateKey.BindFixData(KeyWordTable, _config.CID, _config.URL, Security.EnCrypto(_config.SerialNo).Replace(" ", "+"), isdefind, ishurl, CityTable);
                        }
                    }
                    catch (Exception ex)
                    {

                    }


                    if (KeyWordTable != null && KeyWordTable.Rows.Count > 0)
                    {
                        // When checkUrl is false, each keyword containing spaces gets a space-free
                        // copy unless that name already exists; for example, "steel pipe" adds
                        // "steelpipe". Walking backwards from the original last row means appended
                        // rows are never revisited.
                        if (!checkUrl(_config.URL))
                        {
                            for (int k = KeyWordTable.Rows.Count - 1; k >= 0; k--)
                            {
                                DataRow rowW = KeyWordTable.Rows[k];
                                DataRow rowT = KeyWordTable.NewRow();
                                rowT["keyname"] = rowW["keyname"].ToString().Replace(" ", "");
                                rowT["keytype"] = rowW["keytype"].ToString().Replace(" ", "");
                                // Quotes are doubled to fit the filter-expression syntax of
                                // DataTable.Select. A name without spaces finds its own row, so it
                                // is not copied.
                                if (KeyWordTable.Select("keyname='" + rowW["keyname"].ToString().Replace(" ", "").Replace("'", "''") + "'").Length==0)
                                {
                                    KeyWordTable.Rows.Add(rowT);
                                }
                            }
                        }
                        // Distinct rows are kept over both columns, so one name with two types
                        // stays twice; the rows are then sorted by type, ascending.
                        KeyWordTable = KeyWordTable.DefaultView.ToTable(true, new string[] { "keyname", "keytype" });
                        KeyWordTable.AcceptChanges();
                        DataView dv = KeyWordTable.DefaultView;
                        dv.Sort = "KeyType Asc";
                        KeyWordTable = dv.ToTable();
                        //写入本地
                        if (!Directory.Exists(Application.StartupPath.ToString() + "/" + _config.CID))
                            Directory.CreateDirectory(Application.StartupPath.ToString() + "/" + _config.CID);
                        // The rebuilt table is serialized, written over the cache file and
                        // uploaded. This write leaves the file's write time at the current time.
                        // Upload errors are ignored, so the local cache is still written.
                        MemoryStream ms = new MemoryStream();
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(ms, KeyWordTable);
                        Byte[] newbuffer = ms.ToArray();
                        FileStream fstream = new FileStream(path, FileMode.Create);
                        //创建文件流对象 
                        BinaryWriter binWritter = new BinaryWriter(fstream);
                        //创建写入对象  
                        binWritter.Write(newbuffer);
                        try
                        {
                            ServiceEntry.Uploadkeyword(_config, newbuffer);
                        }
                        catch (Exception ex)
                        {
                        }
                        binWritter.Close();
                        fstream.Close();
                        ms.Close();
                        // Only a completed rebuild reaches this assignment.
                        _KeyWordTable = KeyWordTable;
                    }
                }
                catch (Exception ex)
                {

                }
                finally
                {
                    KeyWordState = true;
                }
            }
        }

        /// <summary>
        /// Looks the site up by URL, with single quotes doubled, and returns true only when the
        /// service returns 3. In that case GetKeys skips the space-free keyword copies.
        /// </summary>
        public static bool checkUrl(string url)
        {
            string sql = "  select cmstype from VIEW_OrderList where web in ('" + (url + "").Replace("'", "''") + "')";
            WMService.UserService serv = new WMService.UserService();
            int thisFlag = serv.GetSHSLInt(sql, "server=agent-db.example,3433;uid=<user>;pwd=<password>;database=<database>;");
            if (thisFlag == 3)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// 生成完整的URL
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private static string generateurl(DataRow dr, DataTable changwei_type)
        {
            // A top-level row (parentid 0) gives /supply/{contents}/. Any other row looks up its
            // parent by id and gives /supply/{parent}/{child}/, so steel and pipe give
            // /supply/steel/pipe/. A missing parent or a non-numeric parentid throws.
            string url = "/supply/";
            if (int.Parse(dr["parentid"].ToString()).Equals(0))
            {
                url += dr["contents"] + "/";
            }
            else
            {
                DataRow parentDr = changwei_type.Select("id =" + dr["parentid"])[0];
                url += parentDr["contents"] + "/" + dr["contents"] + "/";
            }
            return url;
        }

        /// <summary>
        /// 移除关键词列表中相同的关键词
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Field"></param>
        /// <returns></returns>
        public static DataTable DeleteSameRow(DataTable dt, String Field)
        {
            // Keeps the first row for each value of Field and removes the rest in place, returning
            // the same table. Comparison uses ToString and is case-sensitive. Example: with values
            // a, b, a, a, row 0 marks rows 2 and 3, row 2 is then skipped as already marked, and
            // removal leaves a, b.
            ArrayList indexList = new ArrayList();
            //找出待删除的行的index
            for (int i = 0; i < dt.Rows.Count - 1; i++)
            {
                if (!IsContain(indexList, i))
                {
                    for (int j = i + 1; j < dt.Rows.Count; j++)
                    {
                        if (dt.Rows[i][Field].ToString() == dt.Rows[j][Field].ToString())
                        {
                            indexList.Add(j);
                        }
                    }
                }
            }

            // Indices are gathered per matching row, not in order; for example, [2, 5, 3] is
            // possible. Sorting and then removing from the highest index keeps the remaining
            // indices valid.
            indexList.Sort();
            //从待删除index值最后一个开始删除
            for (int i = indexList.Count - 1; i >= 0; i--)
            {
                int index = Convert.ToInt32(indexList[i]);
                dt.Rows.RemoveAt(index);
            }


            return dt;
        }

        /// <summary>
        /// 移除关键词列表中相同的关键词
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="keya"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        static DataTable DeleteSameRows(DataTable a, DataTable b, String keya, String key2)
        {
            // Removes rows of a, in place, whose keya value equals some key2 value in b, comparing
            // ToString results. Indices arrive in rising order because i is the outer loop, so
            // removing from the end keeps earlier indices valid.
            ArrayList indexList = new ArrayList();
            //找出待删除的行的index
            for (int i = 0; i < a.Rows.Count - 1; i++)
            {
                for (int j = 0; j < b.Rows.Count; j++)
                {
                    if (a.Rows[i][keya].ToString() == b.Rows[j][key2].ToString())
                    {
                        indexList.Add(i);
                    }
                }
            }

            //从待删除index值最后一个开始删除
            for (int i = indexList.Count - 1; i >= 0; i--)
            {
                int index = Convert.ToInt32(indexList[i]);
                a.Rows.RemoveAt(index);
            }


            return a;
        }

        /// <summary>
        /// 移除关键词列表中相同的关键词
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="keya"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        static DataTable DeleteSameRows(DataTable a, DataRow[] b, String keya, String key2)
        {
            // Same as the overload above, with b given as an array of rows such as a
            // DataTable.Select result.
            ArrayList indexList = new ArrayList();
            //找出待删除的行的index
            for (int i = 0; i < a.Rows.Count - 1; i++)
            {
                for (int j = 0; j < b.Length; j++)
                {
                    if (a.Rows[i][keya].ToString() == b[j][key2].ToString())
                    {
                        indexList.Add(i);
                    }
                }
            }

            //从待删除index值最后一个开始删除
            for (int i = indexList.Count - 1; i >= 0; i--)
            {
                int index = Convert.ToInt32(indexList[i]);
                a.Rows.RemoveAt(index);
            }


            return a;
        }

        /// <summary>
        /// 判断当前行是否已经记录了
        /// </summary>
        /// <param name="indexList"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static bool IsContain(ArrayList indexList, int index)
        {
            for (int i = 0; i < indexList.Count; i++)
            {
                // The list stores boxed ints, which are converted back before comparing.
                int tempValue = Convert.ToInt32(indexList[i]);
                if (tempValue == index)
                {
                    return true;
                }
            }
            return false;
        }



        public static void WriteLogs4Bug(string logStr)
        {
            //写日志
            try
            {
                // Appends one line to a per-day file logs/yyyy-MM-dd.log under the startup folder,
                // creating the folder and file when needed. Every error is swallowed, so logging
                // never throws to the caller.
                string path = Application.StartupPath + "/logs/";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                string logpath = path + DateTime.Now.ToString("yyyy-MM-dd") + ".log";

                FileStream fs = null;

                if (!File.Exists(logpath))
                {
                    fs = new FileStream(logpath, FileMode.Create);
                }
                else
                {
                    fs = new FileStream(logpath, FileMode.Append);
                }

                StreamWriter sw = new StreamWriter(fs);
                sw.Write(logStr + Environment.NewLine);
                sw.Flush();
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
        }
    }
}
