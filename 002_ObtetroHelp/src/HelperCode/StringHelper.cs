/*
 * Small string utilities for pages: building a web address from host and port, checking input for
 * a set of characters, and formatting money and dates. It also cuts text to a display width,
 * parses packed checkbox values and swaps line breaks. GetPYString and GetPYInitial map characters
 * to initial letters through GetPYChar, which reads each character's encoded bytes. ConvertInt
 * writes a digit string as an uppercase Chinese amount using the static tables cstr and wstr. Most
 * methods are instance methods but read no instance state, and the four properties are plain
 * holders that no method here touches.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Obtetro.Help.HelperCode
{
    public class StringHelper
    {
        /// <summary>
        /// These are the backing fields for the four properties; nothing else in the class reads or
        /// writes them.
        /// </summary>
        private int m_MessageID;
        private string m_MessWord;
        private int m_intUpdateID;
        private int m_intDelID;
        /// <summary>
        /// Digit words indexed by digit value 0 to 9; ConvertInt looks up each input character's
        /// digit here.
        /// </summary>
        private static string[] cstr = { "零",
												   "壹",
												   "贰",
												   "叁",
												   "肆",
												   "伍",
												   "陆",
												   "柒",
												   "捌",
												   "玖"};
        /// <summary>
        /// Place words indexed by digit position counted from the right, starting at 1. Index 0 is
        /// unused and index 1, the units place, is empty. With 13 entries the table covers at most
        /// 12 digits.
        /// </summary>
        private static string[] wstr = { "",
												   "",
												   "拾",
												   "佰",
												   "仟",
												   "萬",
												   "拾",
												   "佰",
												   "仟",
												   "億",
												   "拾",
												   "佰",
												   "仟"
												   };

        /// <summary>
        /// 消息ID
        /// </summary>
        public int MessageID
        {
            get
            {
                return m_MessageID;
            }
            set
            {
                m_MessageID = value;
            }
        }
        /// <summary>
        /// 消息
        /// </summary>
        public string MessWord
        {
            get
            {
                return m_MessWord;
            }
            set
            {
                m_MessWord = value;
            }
        }
        /// <summary>
        /// 最近发送的ID
        /// </summary>
        public int intUpdateID
        {
            get
            {
                return m_intUpdateID;
            }
            set
            {
                m_intUpdateID = value;
            }
        }
        /// <summary>
        /// 最近删除的ID
        /// </summary>
        public int intDelID
        {
            get
            {
                return m_intDelID;
            }
            set
            {
                m_intDelID = value;
            }
        }
        /// <summary>
        /// 重写构造函数
        /// </summary>
        public StringHelper()
        {

        }
        #region 得到完整的访问路径
        /// <summary>
        /// 得到完整的访问路径
        /// </summary>
        /// <param name="Server_Name">域名</param>
        /// <param name="Server_Port">端口号</param>
        /// <returns></returns>
        public static string GetWebPath(string Server_Name, string Server_Port)
        {
            // An empty port leaves out the colon. A null port does not equal "", so it takes the
            // else branch and yields a trailing colon.
            if (Server_Port == "")
            {
                return "http://" + Server_Name;
            }
            else
            {
                return "http://" + Server_Name+":"+Server_Port;
            }
        }
        #endregion

  
        /// <summary>
        /// 过滤非法字符串
        /// </summary>
        /// <param name="InputString">过滤字符串</param>
        /// <returns>返回布尔值</returns>
        public bool IsStringForm(string InputString)
        {
            // Returns true only when none of six characters occurs: single quote, backslash, at
            // sign, plus, semicolon and double quote. A null input throws NullReferenceException.
            if (InputString.IndexOf("'") == -1 && InputString.IndexOf("\\") == -1 && InputString.IndexOf("@") == -1 && InputString.IndexOf("+") == -1 && InputString.IndexOf(";") == -1 && InputString.IndexOf("\"") == -1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 格式化金额
        /// </summary>
        /// <param name="fltNum">需要格式化的金额</param>
        /// <param name="btCurrencyType">格式化类型：1是nn.nn格式</param>
        /// <returns></returns>
        public string FormatCurrency(float fltNum, byte btCurrencyType)
        {
            // Any type other than 1 falls through the switch and returns an empty string.
            string strFormatString = "";

            switch (btCurrencyType)
            {
                case 1:
                    // The "C" format follows the current thread culture, so the currency symbol,
                    // separators and decimal places vary with it.
                    strFormatString = fltNum.ToString("C");
                    break;

            }
            return strFormatString;
        }
        /// <summary>
        /// 转换时间
        /// </summary>
        /// <param name="dtDateTime">需要修改的时间</param>
        /// <param name="btDateTimeType">格式修改类型：1时间改为 09-22-2004；2时间改为 2004年9月22星期三；3改为帖子最近刷新时间；4明信片修改时间为 8:30 下午 2004-9-22；</param>
        /// <returns></returns>
        public string FormatDateTime(DateTime dtDateTime, byte btDateTimeType)
        {
            // Types outside 1 to 4 return an empty string.
            string strFormatString = "";
            switch (btDateTimeType)
            {
                case 1:                  
                    strFormatString = dtDateTime.ToShortDateString();
                    break;
                case 2:
                    // Both the short date in case 1 and the long "D" pattern follow the current
                    // culture. The order shown in the doc comment therefore appears only under a
                    // culture that uses it.
                    strFormatString = dtDateTime.ToString("D");
                    break;
                case 3:
                    // Gives month and day without padding or year, so 22 September gives "9-22".
                    strFormatString = dtDateTime.Month.ToString() + "-" + dtDateTime.Day.ToString();
                    break;
                case 4:
                    // None of the numbers is zero-padded and Hour runs 0 to 23, so 20:05 on
                    // 2004-09-22 gives "20:5 2004-9-22".
                    strFormatString = dtDateTime.Hour.ToString() + ":" + dtDateTime.Minute.ToString() + " " + dtDateTime.Year.ToString() + "-" + dtDateTime.Month.ToString() + "-" + dtDateTime.Day.ToString();
                    break;

            }
            return strFormatString;

        }
        #region 格式化长度
        /// <summary>
        /// 格式化长度
        /// </summary>
        /// <param name="Input">字符串</param>
        /// <param name="intLenth">字符常度</param>
        /// <param name="strTail">后面字符串</param>
        /// <returns></returns>
        public string FormatString(string Input, int intLenth, string strTail)
        {
            // Width counts each character above code 255 as two and every other character as one,
            // so two ASCII letters plus two CJK characters have width 6.
            char[] cst = Input.ToCharArray();
            int intCharLenth = 0;
            for (int i = 0; i < cst.Length; i++)
            {
                if (cst[i] > 255)
                {
                    intCharLenth += 2;
                }
                else
                {
                    intCharLenth++;
                }
            }
            int realStrLenth = 0;
            // Width equals length only when no character is wide. Then the cut keeps intLenth
            // characters; otherwise it keeps intLenth/2, as if every character were wide.
            if (intCharLenth <= Input.Length)
            {
                realStrLenth = intLenth;
            }
            else
            {
                realStrLenth = intLenth / 2;
            }
            string outStr = "";
            // Cuts only when width exceeds intLenth. "abcdef" with intLenth 4 keeps "abcd" plus
            // strTail, and a five-character CJK string (width 10) with intLenth 6 keeps 3
            // characters. Width is never more than twice the length, so the cut point never passes
            // the end.
            if (intCharLenth > intLenth)
            {
                outStr = Input.Remove(realStrLenth, Input.Length - realStrLenth) + strTail;
            }
            else
            {
                outStr = Input;
            }
            return outStr;
        }
        #endregion

        #region 在CheckBox中提取需要的信息
        /// <summary>
        /// 在CheckBox中提取需要的信息
        /// </summary>
        /// <param name="strValue">需要提前的值</param>
        /// <param name="strValueString">含有值的字符串</param>
        /// <returns></returns>
        public string GetStringValue(string strValue, string strValueString)
        {

            string strStringValue = "";
            // strValueString is a list of entries separated by '●', each written as text '○'
            // value. The text of the last entry whose value equals strValue is returned, or ""
            // when none matches.
            string[] value1 = strValueString.Split('●');
            for (int i = 0; i < value1.Length; i++)
            {
                // An entry with no '○' splits into one element, so value2[1] throws
                // IndexOutOfRangeException. This happens for an empty strValueString and for a
                // trailing '●'.
                string[] value2 = value1[i].Split('○');
                if (value2[1] == strValue)
                {
                    strStringValue = value2[0];
                }
            }
            return strStringValue;
        }
        #endregion

        #region 将String转换成Text
        /// <summary>
        /// 将String转换成Text
        /// </summary>
        /// <param name="strString">String转换字符串</param>
        /// <returns></returns>
        public string PutString(string strString)
        {
            // Only the CRLF pair is replaced; a lone \n or \r stays in the text.
            string strPutString = strString.Replace("\r\n", "<br>");
            return strPutString;
        }
        #endregion

        #region 将Text转换成String
        /// <summary>
        /// 将Text转换成String
        /// </summary>
        /// <param name="strString">Text转换字符串</param>
        /// <returns></returns>
        public string GetString(string strString)
        {
            // The match is case-sensitive and exact, so "<BR>" or "<br/>" are left unchanged.
            string strPutString = strString.Replace("<br>", "\r\n");
            return strPutString;
        }
        #endregion

        #region 获得中文拼音
        /// <summary>
        /// 获得中文拼音
        /// </summary>
        /// <param name="str">要获取拼音的中文字符串</param>
        /// <returns>返回 str 的拼音字符串</returns>
        public static string GetPYString(string str)
        {
            string tempStr = "";
            foreach (char c in str)
            {
                // Codes 33 to 126, printable ASCII without space, are copied. Everything else,
                // space included, goes through GetPYChar, which returns "*" for any character
                // encoded as a single byte.
                if ((int)c >= 33 && (int)c <= 126)
                {//字母和符号原样保留 
                    tempStr += c.ToString();
                }
                else
                {//累加拼音声母 
                    tempStr += GetPYChar(c.ToString());
                }
            }
            return tempStr;
        }
        /// <summary>
        /// 获得中文拼音首字母
        /// </summary>
        /// <param name="str">要获取拼音首字母的中文字符串</param>
        /// <returns>返回 str 的拼音首字母</returns>
        public static string GetPYInitial(string str)
        {
            string tempStr = "";
            // Only the first character is used, and an empty string throws
            // IndexOutOfRangeException.
            char ch = str.ToCharArray()[0];
            if ((int)ch >= 33 && (int)ch <= 126)
            {//字母和符号原样保留 
                tempStr += ch.ToString();
            }
            else
            {//累加拼音声母 
                tempStr += GetPYChar(ch.ToString());
            }
            // Each branch adds exactly one character, so this Remove keeps the result at that
            // single character.
            return tempStr.Remove(1, tempStr.Length - 1);
        }
        /// <summary>
        /// 取单个字符的拼音声母
        /// </summary>
        /// <param name="c">要转换的单个汉字</param>
        /// <returns>拼音声母</returns>
        public static string GetPYChar(string c)
        {
            byte[] array = new byte[2];
            // Encoding.Default is the machine's default code page, so the bytes, and with them the
            // letter, depend on that setting. The two-byte array created above is simply replaced.
            array = System.Text.Encoding.Default.GetBytes(c);
            // Fewer than two bytes means a single-byte character, which maps to "*".
            if (array.Length < 2) return "*";
            // The first two bytes are read as a big-endian number, so bytes 0xB0 and 0xC5 give
            // 0xB0C5. Any bytes after the second are ignored.
            int i = (short)(array[0] - '\0') * 256 + ((short)(array[1] - '\0'));
            // The thresholds rise, so the first one the value is below picks the letter. 0xB0C5 is
            // not below 0xB0C5 but is below 0xB2C1, giving "b". Values under 0xB0A1 or from 0xD7FA
            // up give "*", and no branch returns i, u or v.
            if (i < 0xB0A1) return "*";
            if (i < 0xB0C5) return "a";
            if (i < 0xB2C1) return "b";
            if (i < 0xB4EE) return "c";
            if (i < 0xB6EA) return "d";
            if (i < 0xB7A2) return "e";
            if (i < 0xB8C1) return "f";
            if (i < 0xB9FE) return "g";
            if (i < 0xBBF7) return "h";
            if (i < 0xBFA6) return "j";
            if (i < 0xC0AC) return "k";
            if (i < 0xC2E8) return "l";
            if (i < 0xC4C3) return "m";
            if (i < 0xC5B6) return "n";
            if (i < 0xC5BE) return "o";
            if (i < 0xC6DA) return "p";
            if (i < 0xC8BB) return "q";
            if (i < 0xC8F6) return "r";
            if (i < 0xCBFA) return "s";//s 
            if (i < 0xCDDA) return "t";
            if (i < 0xCEF4) return "w";
            if (i < 0xD1B9) return "x";
            if (i < 0xD4D1) return "y";
            if (i < 0xD7FA) return "z";
            return "*";
        }
        #endregion
        #region 选中的生成字符串
        /// <summary>
        /// 去最后一点,
        /// </summary>
        /// <param name="strString">如果字段为空，返回为空，否则返回去掉最后一个都好字段串，
        /// 就是用于 CheckBoxList中字段的选中的时生成的 字段串,去掉最后一个逗号</param>
        public string getCheckBoxListString(string strString)
        {
            // Drops the last character whatever it is, so "a,b," gives "a,b" and an empty string
            // gives "".
            if (strString != "")
            {
                return strString.Remove(strString.Length - 1, 1);
            }
            else
            {
                return "";
            }
        }
        #endregion
        /// <summary>
        /// 金额模式转换
        /// </summary>
        /// <param name="str">数字金额至少含一个整数，否则错误</param>
        /// <returns></returns>
        public  string ConvertInt(string str)
        {

            // Every character must be a digit 0 to 9 or int.Parse throws, and the length may be at
            // most 12 to stay inside wstr.
            int temp = str.Length;
            string nstr = "";
            for (int i = 1; i <= temp; i++)
            {
                // Walks from the rightmost digit, with i as its position, and prepends the digit
                // word plus the place word. "105" builds "伍", then "零拾伍", then "壹佰零拾伍".
                string num = str.Substring(temp - i, 1);
                nstr = cstr[int.Parse(num)] + wstr[i] + nstr;
            }
            // For example, "10" first builds "壹拾零", which becomes "壹拾", and "壹佰零拾伍" becomes "壹佰零伍"
            // on the next line.
            nstr = nstr.Replace("拾零", "拾");//这四个替换是把一些没用的零去掉 
            nstr = nstr.Replace("零拾", "零");
            nstr = nstr.Replace("零佰", "零");
            nstr = nstr.Replace("零仟", "零");
            nstr = nstr.Replace("零萬", "萬");
            for (int i = 1; i <= 6; i++)
            {//这个循环是先去掉两个连着的零 
                nstr = nstr.Replace("零零", "零");
            }
            nstr = nstr.Replace("零萬", "零");//把特殊的给替换了 
            nstr = nstr.Replace("零億", "億");
            nstr = nstr.Replace("零零", "零");
            // A trailing zero is dropped unless it is the whole result, so "0" stays "零" and the
            // method returns "零圆整".
            if (nstr.Length > 1 && nstr.EndsWith("零")) nstr = nstr.Substring(0, nstr.Length - 1);
            nstr = nstr + "圆整";//这一步可以不用 
            return nstr;
        }
    }
}
