/*
 * Helpers for a Windows Forms app: embedding forms inside a Panel, reading and writing appSettings
 * in the executable's config file, and saving a DataTable to an XML file and loading it back. It
 * also has a save-file prompt, the app icon, and conversions between DateTime and second counts.
 * WriteToXml and ReadFromXml share one layout, so a file read back must follow what WriteToXml
 * writes. The time conversions are instance methods and need a UnitUtility object; the rest are
 * static.
 */
using System;
using System.Text;
using System.Configuration;
using System.IO;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace RankSystem
{
    public class UnitUtility
    {
        #region CRM系统专属方法
        
        /// <summary>
        /// FormName must be a full type name in the executing assembly, and every control in panel
        /// must be a Form, because the loop casts each one. A form with the same Name that is
        /// already embedded is maximized and brought to the front instead. DetectionY and
        /// CheckHistory are exceptions and get a new instance on every call.
        /// </summary>
        public static void ShowSubForm(string FormName, Panel panel)
        {
            #region 子窗体方式横线
            //创建form对象
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            Form form = (Form)asm.CreateInstance(FormName);
            //判断窗体是否已经打开
            foreach (Form rendForm in panel.Controls)
            {
                if (rendForm.Name == form.Name)
                {
                    if (rendForm.Name != "DetectionY" && rendForm.Name != "CheckHistory")
                    {
                        rendForm.WindowState = FormWindowState.Maximized;
                        rendForm.Activate();
                        rendForm.BringToFront(); //窗体最大虚化显示
                        return;
                    }
                }
            }
            form.FormBorderStyle = FormBorderStyle.None;
            form.WindowState = FormWindowState.Maximized;
            // A Form must stop being top-level before it can be added to another control's
            // Controls collection.
            form.TopLevel = false;
            panel.Controls.Add(form);
            form.Show();
            #endregion
        }

        #endregion

        #region 配置相关

        /// <summary>
        /// 写配置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetConfig(string key, string value)
        {
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (cfa.AppSettings.Settings[key] != null)
                cfa.AppSettings.Settings[key].Value = value; //如果该项配置已存在，则更新该项配置
            else cfa.AppSettings.Settings.Add(key, value); //如果该项配置不存在，则添加该项配置
            cfa.Save(ConfigurationSaveMode.Modified);
            // Without this refresh, ConfigurationManager.AppSettings keeps serving its cached copy
            // and would not see the value just saved.
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// 读配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConfig(string key)
        {
            string fileVAl = string.Empty;
            // Reads the config file itself rather than the cached AppSettings, and returns an
            // empty string for an absent key.
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (cfa.AppSettings.Settings[key] != null)
            {
                fileVAl = cfa.AppSettings.Settings[key].Value;
            }
            return fileVAl;
        }

        #endregion

        #region DataTable序列化与反序列化

        /// <summary>
        /// The root DataTable element has TableName, CountOfRows and CountOfColumns attributes.
        /// ClomunName follows, with Column0..ColumnN attributes holding the column names, then one
        /// RowI element per row with ColumnJ attributes holding each cell's ToString. Example:
        /// columns A and B with one row (1, x) give ClomunName Column0=A Column1=B and Row0
        /// Column0=1 Column1=x. Any exception is printed to the console and yields false.
        /// </summary>
        public static bool WriteToXml(DataTable dt, string address)
        {
            try
            {
                if (File.Exists(address))
                {
                    File.Delete(address);
                }
                // The writer puts GBK into the XML declaration, which lets XmlDocument.Load in
                // ReadFromXml decode the file the same way.
                XmlTextWriter write = new XmlTextWriter(address, System.Text.Encoding.GetEncoding("GBK"));
                //格式化XML  
                write.Formatting = Formatting.Indented;
                //XML文档结点的标识  
                write.WriteStartDocument();
                //XML文件的注释  
                write.WriteComment("DataTable: " + dt.TableName);
                //XML的根元素  
                write.WriteStartElement("DataTable");
                //DataTable 的名字  
                write.WriteAttributeString("TableName", dt.TableName);
                //行数  
                write.WriteAttributeString("CountOfRows", dt.Rows.Count.ToString());
                //列数  
                write.WriteAttributeString("CountOfColumns", dt.Columns.Count.ToString());
                //保存列名，以便恢复 table  
                write.WriteStartElement("ClomunName", "");
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    write.WriteAttributeString("Column" + i.ToString(), dt.Columns[i].ColumnName);
                }
                write.WriteEndElement();
                //逐行保存 table，与恢复时对应起来    
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    write.WriteStartElement("Row" + i.ToString(), "");
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        write.WriteAttributeString("Column" + j.ToString(), dt.Rows[i][j].ToString());
                    }
                    write.WriteEndElement();
                }
                //整个 XML 文件的根结束符  
                write.WriteEndElement();
                //XML 结束  
                write.WriteEndDocument();

                write.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any error, including a missing file or unparsable counts, returns an empty DataTable.
        /// The row and column counts are only checked to be integers and are not compared with the
        /// content.
        /// </summary>
        public static DataTable ReadFromXml(string address)
        {
            DataTable table = new DataTable();
            try
            {
                if (!File.Exists(address))
                {
                    throw new Exception("文件不存在!");
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(address);
                XmlNode root = doc.SelectSingleNode("DataTable");
                table.TableName = ((XmlElement)root).GetAttribute("TableName");
                int rowCount = 0;
                if (!int.TryParse(((XmlElement)root).GetAttribute("CountOfRows").ToString(), out rowCount))
                {
                    throw new Exception("行数转换失败");
                }
                int columnCount = 0;
                if (!int.TryParse(((XmlElement)root).GetAttribute("CountOfColumns").ToString(), out columnCount))
                {
                    throw new Exception("列数转换失败");
                }
                // The first child is the ClomunName element. Its attribute order sets the column
                // order, and every column is added as a string column.
                foreach (XmlAttribute xAtter in root.ChildNodes[0].Attributes)
                {
                    table.Columns.Add(xAtter.Value);
                }
                // Starting at 1 skips the column-name element. Each row reads its attributes by
                // position, so a row with fewer attributes than there are columns throws, and the
                // whole read returns an empty table.
                for (int i = 1; i < root.ChildNodes.Count; i++)
                {
                    string[] temp = new string[root.ChildNodes[0].Attributes.Count];
                    for (int j = 0; j < temp.Length; j++)
                    {
                        temp[j] = root.ChildNodes[i].Attributes[j].Value.ToString();
                    }
                    table.Rows.Add(temp);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return new DataTable();
            }

            return table;
        }

        #endregion

        #region 导出到Excel

        public static void ExportExcel(string fileName, DataGridView myDGV)
        {
            string saveFileName = "";
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = "xls";
            saveDialog.Filter = "Excel文件|*.xls";
            saveDialog.FileName = fileName;
            saveDialog.ShowDialog();
            saveFileName = saveDialog.FileName;
            // On cancel, FileName keeps the bare name given in fileName, which has no drive colon,
            // so the method returns. A path picked in the dialog contains one.
            if (saveFileName.IndexOf(":") < 0) return;
            for (int r = 0; r < myDGV.Rows.Count; r++)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            System.GC.Collect();
            MessageBox.Show("文件： " + fileName + ".xls 保存成功", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region 常用方法封装

        /// <summary>
        /// 获取Ico
        /// </summary>
        /// <returns></returns>
        public static Icon GetIcon()
        {
            try
            {
                return Properties.Resources.logoico;
            }
            catch (Exception ex)
            {
                return Properties.Resources.logoico;
            }


        }
        /// <summary>
        /// 时间转时间戳
        /// </summary>
        /// <param name="dt">时间</param>
        /// <returns>时间戳</returns>
        public int GetTimeStamp(DateTime dt)
        {
            // The start time is eight hours after the Unix epoch, so a local time in a UTC+8 zone
            // maps to Unix seconds. Example: one day and eight hours after the epoch gives 86400.
            // Fractional seconds are rounded, and a result outside the int range makes
            // Convert.ToInt32 throw OverflowException.
            DateTime startTime = new DateTime(1970, 1, 1, 8, 0, 0);
            int timestamp = System.Convert.ToInt32((dt - startTime).TotalSeconds);
            return timestamp;
        }


        /// <summary>
        /// 时间戳转时间
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <returns>时间</returns>
        public DateTime GetDateTime(int timeStamp)
        {
            // The start is the Unix epoch converted to the current local zone. Seconds are
            // multiplied by 10,000,000 because a tick is 100 ns, e.g. 86400 gives 864,000,000,000
            // ticks, one day.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = ((long)timeStamp * 10000000);
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime targetTime = dtStart.Add(toNow);
            return targetTime;
        }






        /// <summary>
        /// 时间戳转时间
        /// </summary>
        /// <param name="timeStamp">时间戳</param>
        /// <returns>时间</returns>
        public DateTime GetDateTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies by 10,000,000 in text, e.g. "60" becomes 600000000
            // ticks, 60 seconds. A non-numeric string makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime targetTime = dtStart.Add(toNow);
            return dtStart.Add(toNow); ;
        }


        #endregion

    }


}
