/*
 * Reads and writes Windows INI files through kernel32 profile-string calls, with IniFile bound to
 * the file path given to its constructor. Single values go through IniReadValue and IniWriteValue.
 * A whole section is read by GetSectionIniList, which calls GetSectionIni, which calls
 * IniReadValuesBySection. That method lists the section's key names, re-reads each value, and
 * joins them into a MessageInfo string of key:value; pairs. GetSectionIniList then splits that
 * string back into Keys and Values and pairs them into IniKey objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace RankSystem
{
    class IniFile:IniFileInterface
    {
        /// <summary>
        /// Public and settable, so changing it sends every later read and write to another file.
        /// </summary>
        public string path;
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// CharSet.Auto here matches PtrToStringAuto in IniReadValuesBySection, so the buffer is
        /// filled and decoded with the same character width.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
 
        private static extern uint GetPrivateProfileSection(
         [System.Runtime.InteropServices.In] string lpAppName,
                                  IntPtr lpReturnedString,
                                  uint nSize,
         [System.Runtime.InteropServices.In] string lpFileName);

        public IniFile(string INIPath)
        {
            path = INIPath;
        }
        /// <summary>
        /// д
        /// </summary>
        /// <param name="Section">Ҫд</param>
        /// <param name="Key">ֵ</param>
        /// <param name="Value">Ҫд</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            long OpStation = WritePrivateProfileString(Section, Key, Value, this.path);
        }
        /// <summary>
        /// ȡIni
        /// </summary>
        /// <param name="Section">εֵ</param>
        /// <param name="Key">ҪiniֵKey</param>
        /// <returns>ҪļֵֵΪ""Ϊ޴ֵ</returns>
        public string IniReadValue(string Section, string Key)
        {
            // The 255-character buffer includes the terminating null, so values longer than 254
            // characters come back cut. A missing key yields the "" default.
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }

        /// <summary>
        /// ľڶ 
        /// </summary>
        /// <param name="section">Ҫص</param>
        /// <returns>ؼֵԶ </returns>
        public List<IniKey> GetSectionIniList(string section)
        {
            // Example: a section S holding a=1 and b=2 becomes the text VersionSeries:S;a:1;b:2;
            // and then three IniKey items, the first being VersionSeries with value S.
            List<IniKey> LisIniKey = new List<IniKey>();
            string sectionrrsIni = GetSectionIni(section);
            MessageInfo messageInfo = new MessageInfo(":", ";", sectionrrsIni);
            List<string> listSectionValues = messageInfo.Values;
            List<string> listSectionKeys = messageInfo.Keys;
            // Unequal counts mean the text did not split into clean pairs, and the empty list is
            // returned instead of mismatched pairs.
            if(listSectionValues.Count == listSectionKeys.Count)
            {
                LisIniKey = GetListIniKey(listSectionKeys, listSectionValues);
            }
            else
            {
                return LisIniKey;
            }
            return LisIniKey;
        }

        /// <summary>
        /// Pairs keys and values by index, so listValues must be at least as long as listKeys.
        /// </summary>
        private List<IniKey> GetListIniKey(List<string> listKeys, List<string> listValues)
        {
            List<IniKey> resultKeyValue = new List<IniKey>();
            IniKey oneKeyValue;
            for (int i = 0; i < listKeys.Count; i++)
            {
                oneKeyValue = new IniKey();
                oneKeyValue.Key = listKeys[i];
                oneKeyValue.Value = listValues[i];
                resultKeyValue.Add(oneKeyValue);
            }
            return resultKeyValue;
        }

        /// <summary>
        /// õĵ
        /// </summary>
        /// <param name="section">εֵ</param>
        /// <returns>Ĭֵ</returns>
        private string GetSectionIni(string section)
        {
            string strReturnIniMessage;            
            strReturnIniMessage = IniReadValuesBySection(section, path);
            return strReturnIniMessage; 
        }

        /// <summary>
        /// When the section does not fit the buffer, the if block is skipped and an empty string is
        /// returned. An empty or absent section yields just VersionSeries:&lt;section&gt;;.
        /// </summary>
        private string IniReadValuesBySection(string section, string filePath)
        {
            MessageInfo messageInfo = new MessageInfo(":", ";");
            //ÿεֵ  
            uint MAX_BUFFER = 32767;            
            string keyAndValue = "";
            string[] keyValueArr = new string[] { };
            //Allocate memory space for the buffer  
            IntPtr pReturnedString = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)MAX_BUFFER * sizeof(char));
            uint bytesReturned = GetPrivateProfileSection(section, pReturnedString, MAX_BUFFER, filePath);
            // MAX_BUFFER - 2 is the count GetPrivateProfileSection returns when the section did
            // not fit in the buffer, so that case is left out.
            if (!(bytesReturned == MAX_BUFFER - 2) || (bytesReturned == 0))
            {
                // The returned count is in characters, not bytes, and excludes the final null.
                string returnedString = System.Runtime.InteropServices.Marshal.PtrToStringAuto(pReturnedString, (int)bytesReturned);
                // new char[1] holds one NUL character, which separates the entries in the returned
                // block. RemoveEmptyEntries drops the empty pieces left at the tail.
                keyValueArr = returnedString.Split(new char[1], StringSplitOptions.RemoveEmptyEntries);
                // Added first, so the pair list starts with it. A key named VersionSeries, or a
                // key listed twice in the section, makes AddPara throw.
                messageInfo.AddPara("VersionSeries", section);
                foreach (string oneKeyValue in keyValueArr)
                {
                    // Only the part before the first '=' is kept, and a line without '=' is
                    // skipped. The value is re-read through IniReadValue, so the 255-character
                    // limit applies to it.
                    if (oneKeyValue.IndexOf('=') < 0)
                        continue;
                    string key = oneKeyValue.Substring(0, oneKeyValue.IndexOf('='));
                    messageInfo.AddPara(key, IniReadValue(section, key));
                }
            }
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pReturnedString);
            return messageInfo.SourceMessage;
        }       
    }

    public class IniKey
    {
        private string _Key;
        private string _Value;

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }




}
