/*
 * Builds and parses flat text of the form key1:value1;key2:value2;, where the two splitters are
 * chosen per instance. The text is either passed whole to the constructor or grown with AddPara,
 * which appends one pair at a time and refuses a key it has already added. GetValue looks up a
 * single key, while Keys and Values re-scan the whole text on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RankSystem
{
    public class MessageInfo
    {
        string sourceMessage = "";
        /// <summary>
        /// Holds only names added through AddPara. Pairs given in the constructor text are not in
        /// it, so AddPara does not detect clashes with them.
        /// </summary>
        List<string> keys = new List<string>();
        private string separativeOne;
        private string separativeTwo;

        public string SourceMessage
        {
            get { return sourceMessage; }
            set { sourceMessage = value; }
        }

        /// <summary>
        /// ַжֵֵָ&ε,
        /// </summary>
        /// <param name="splitter1">Ԫ del:vue</param>
        /// <param name="splitter2">Ԫ[splitter1]ֵķָdel:value;</param>
        public MessageInfo(string splitter1, string splitter2)
        {
            this.separativeOne = splitter1;
            this.separativeTwo = splitter2;
        }
        public MessageInfo(string splitter1, string splitter2,string sourceM)
        {
            this.separativeOne = splitter1;
            this.separativeTwo = splitter2;
            SourceMessage =  sourceM;
        }

        /// <summary>
        /// Returns "" for an empty message, an unknown key or an empty value. Example for b in
        /// a:1;b:2;: the match lands at 4, splitter1 at 5 and splitter2 at 7, giving Substring(6,
        /// 1) = 2. The +1 assumes a one-character splitter1.
        /// </summary>
        public string GetValue(string keyName, string message)
        {
            if(message != "")
            {
                // Matches keyName only at the start of a pair: at the start of the text or right
                // after splitter2, and followed by splitter1.
                int keyIndex = (separativeTwo + message).IndexOf(separativeTwo + keyName + separativeOne);

                if (keyIndex < 0)
                {
                    return "";
                }
                // keyIndex is already the key's start within message: prepending splitter2 shifts
                // the text by exactly the length of the splitter matched before the key.
                int keyValueSp = message.IndexOf(separativeOne, keyIndex);
                int keyValueSpTwo = message.IndexOf(separativeTwo, keyIndex);

                string value = message.Substring(keyValueSp + 1, keyValueSpTwo - keyValueSp - 1);
                if(value != "")
                {


                    return value;
                }
                else
                {
                    return "";
                }

            }
            else
            {
                return "";
            }
            
        }
        
        /// <summary>
        /// Walks the text pair by pair and stops when the next start equals the length, so the text
        /// must end with splitter2. For "a:1;b:2;" it returns ["1","2"], and for "" an empty list.
        /// </summary>
        public  List<string> Values
        {
            get
            {
                List<string> resultList = new List<string>();
                int indexSp2 = 0;
                string value = "";
                while (indexSp2 != sourceMessage.Length)
                {
                    int keyValueSp = sourceMessage.IndexOf(separativeOne, indexSp2);
                    int keyValueSpTwo = SourceMessage.IndexOf(separativeTwo, indexSp2);
                    value = SourceMessage.Substring(keyValueSp + 1, keyValueSpTwo - keyValueSp - 1);
                    resultList.Add(value);
                    indexSp2 = keyValueSpTwo + 1;
                }
                return resultList;
            }
        }
        /// <summary>
        /// For a:1;b:2; this returns [a, b]. Like Values, it needs the text to end with splitter2.
        /// </summary>
        public List<string> Keys
        {
            get
            {
                List<string> resultList = new List<string>();
                int indexSp2 = 0;
                string key = "";
                while (indexSp2 != sourceMessage.Length)
                {
                    int keyValueSp = sourceMessage.IndexOf(separativeOne, indexSp2);
                    int keyValueSpTwo = SourceMessage.IndexOf(separativeTwo, indexSp2);
                    key = SourceMessage.Substring(indexSp2, keyValueSp - indexSp2);
                    resultList.Add(key);
                    indexSp2 = keyValueSpTwo + 1;
                }
                return resultList;
            }

        }
        /// <summary>
        /// Throws on empty text, where the two-argument overload would return "".
        /// </summary>
        public string GetValue(string keyName)
        {
            if(sourceMessage == "")
            {
                throw new Exception("消息字符串中没有值");
            }
            else
            {
                return GetValue(keyName, sourceMessage);
            }
            
        }
        /// <summary>
        /// Ϣַ
        /// </summary>
        /// <param name="key">ֵ</param>
        /// <param name="value">ֵ</param>
        public void AddPara(string key, string value)
        {
            // Example: after AddPara(a, 1) the text is a:1;, and a second AddPara with key a
            // throws.
            if(keys.Contains(key))
            {
                throw new Exception("主键名称必须唯一");
            }
            sourceMessage += key+separativeOne+value +separativeTwo;
            keys.Add(key);
        }
    }    
}
