/*
 * Provides static helpers: parsing a string into an enum value, appending a line to a per-day log
 * file under the application's base directory, and mapping a character's first two encoded bytes
 * to a letter through a range table. The methods share no state, and each call stands alone.
 */
using System;
using System.Text;
using System.IO;
namespace Company.cube.Library
{
    /// <summary>
    /// 工具帮助
    /// </summary>
    public class ToolUtilHelper
    {
        /// <summary>
        /// 获取枚举类型的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        public static T GetEnumType<T>(string s)
        {
            // If T is not an enum type, or s names no member, Enum.Parse throws and nothing here
            // catches it. Names are matched case-sensitively, and numeric strings are also
            // accepted.
            return (T)Enum.Parse(typeof(T), s);
        }
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="logStr"></param>
        public static void WriteLogs(string logStr)
        {
            // Every exception is swallowed, so a failed write drops that entry without notice and
            // callers never see an error.
            try
            {
                string path= AppDomain.CurrentDomain.BaseDirectory + "logs/";
                // The file is named by the yyyy-MM-dd form of the local DateTime.Now, so all
                // entries written on the same day go to the same file.
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "logs/" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                FileStream fs = null;
                // The file is created when new and appended to otherwise. Each call opens and
                // closes it, so no handle is kept between calls.
                if (!File.Exists(filepath))
                {
                    fs = new FileStream(filepath, FileMode.Create);
                }
                else
                {
                    fs = new FileStream(filepath, FileMode.Append);
                }
                StreamWriter w = new StreamWriter(fs);
                w.Write(logStr + Environment.NewLine);
                w.Flush();
                w.Close();
                fs.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取汉语单字的拼音
        /// </summary>
        /// <param name="cnChar">汉字</param>
        /// <returns>汉字的拼音</returns>
        public static string GetSpell(string cnChar)
        {
            // The bytes depend on Encoding.Default, which is the system ANSI code page on .NET
            // Framework and UTF-8 on .NET Core, so the same input can map differently.
            byte[] arrCN = System.Text.Encoding.Default.GetBytes(cnChar);
            if (arrCN.Length > 1)
            {
                int area = (short)arrCN[0];
                int pos = (short)arrCN[1];
                // Only the first two bytes count. For example, bytes 200 and 10 give code
                // 200*256+10 = 51210, which lies in [50906, 51387) at index 16 and so yields byte
                // 81, the letter Q.
                int code = (area << 8) + pos;
                int[] areacode = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481 };
                // The first interval [areacode[i], next entry) holding code picks byte 65+i, so
                // i=0 gives A and i=25 gives Z. The last interval ends at 55290. Where two entries
                // are equal, their interval is empty and never matches.
                for (int i = 0; i < 26; i++)
                {
                    int max = 55290;
                    if (i != 25) max = areacode[i + 1];
                    if (areacode[i] <= code && code < max)
                    {
                        return System.Text.Encoding.Default.GetString(new byte[] { (byte)(65 + i) });
                    }
                }
                // Codes below the first entry, or at or above 55290, fall through to "*". A result
                // of one byte or fewer returns the input unchanged.
                return "*";
            }
            else return cnChar;
        }
    }
}
