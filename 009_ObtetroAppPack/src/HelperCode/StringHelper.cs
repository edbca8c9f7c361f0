/*
 * Provides standalone string utilities. The only shared state is two static lookup tables, which
 * the static constructor fills once and ConvertInt reads. GetPYString and GetPYInitial pass every
 * character outside printable ASCII to GetPYChar, which turns it into one letter or "*" based on
 * its encoded bytes. The other methods format, truncate, validate or convert single values without
 * touching instance state, and the four properties are plain holders.
 */
namespace Obtetro.AppPack.HelperCode
{
    using System;
    using System.Runtime.CompilerServices;
    
    public class StringHelper
    {
        
        private int m_MessageID;
        
        private int m_intDelID;
        
        private int m_intUpdateID;
        
        private string m_MessWord;
        
        /// <summary>
        /// Runs once before the class is first used, so both tables are ready before any ConvertInt
        /// call indexes them.
        /// </summary>
        static StringHelper()
        {
            string[] strArray1;
            string[] strArray2;
            // cstr is indexed by digit value, so int.Parse of a single digit character picks its
            // numeral directly.
            strArray1 = new string[10];
            strArray1[0] = "零";
            strArray1[1] = "壹";
            strArray1[2] = "贰";
            strArray1[3] = "叁";
            strArray1[4] = "肆";
            strArray1[5] = "伍";
            strArray1[6] = "陆";
            strArray1[7] = "柒";
            strArray1[8] = "捌";
            strArray1[9] = "玖";
            cstr = strArray1;
            // wstr is indexed by a digit's position counted from the right, starting at 1. The
            // ones place holds null, which concatenates as nothing, and only positions up to 12
            // have an entry.
            strArray2 = new string[13];
            strArray2[0] = null;
            strArray2[1] = null;
            strArray2[2] = "拾";
            strArray2[3] = "佰";
            strArray2[4] = "仟";
            strArray2[5] = "萬";
            strArray2[6] = "拾";
            strArray2[7] = "佰";
            strArray2[8] = "仟";
            strArray2[9] = "億";
            strArray2[10] = "拾";
            strArray2[11] = "佰";
            strArray2[12] = "仟";
            wstr = strArray2;
        }

        public int MessageID
        {
            get
            {
                return this.m_MessageID;
            }
            set
            {
                this.m_MessageID = value;
            }
        }

        public string MessWord
        {
            get
            {
                return this.m_MessWord;
            }
            set
            {
                this.m_MessWord = value;
            }
        }

        public int intUpdateID
        {
            get
            {
                return this.m_intUpdateID;
            }
            set
            {
                this.m_intUpdateID = value;
            }
        }

        public int intDelID
        {
            get
            {
                return this.m_intDelID;
            }
            set
            {
                this.m_intDelID = value;
            }
        }

        public StringHelper()
        {
        }

        private static string[] cstr;

        private static string[] wstr;

        public static string GetWebPath(string Server_Name, string Server_Port)
        {
            if((Server_Port == ""))
            {
                return ("http://" 
                            + Server_Name);
            }
            else
            {
                return (("http://" 
                            + (Server_Name + ":")) 
                            + Server_Port);
            }
        }


        /// <summary>
        /// Returns false when the input contains a single quote, backslash, @, +, semicolon or
        /// double quote, and true otherwise, including for an empty string; a null input throws on
        /// the first IndexOf.
        /// </summary>
        public bool IsStringForm(string InputString)
        {
            if((((InputString.IndexOf("\'") == -1) 
                        && ((InputString.IndexOf("\\") == -1) 
                        && ((InputString.IndexOf("@") == -1) 
                        && ((InputString.IndexOf("+") == -1) 
                        && (InputString.IndexOf(";") == -1))))) 
                        && (InputString.IndexOf("\"") == -1)) == false)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Only type 1 is handled, using the current culture's "C" currency format; every other
        /// type returns an empty string.
        /// </summary>
        public string FormatCurrency(float fltNum, byte btCurrencyType)
        {
            string strCurrency = "";
            byte num1 = btCurrencyType;
            if((num1 == 1))
            {
                strCurrency = fltNum.ToString("C");
            }
            return strCurrency;
        }


        /// <summary>
        /// Types 1 and 2 use the current culture's short and long date patterns. Types 3 and 4 join
        /// numeric parts without zero padding, so month 3, day 5, hour 9, minute 7 gives "3-5" for
        /// type 3 and "9:7 " followed by year-3-5 for type 4; other types return "".
        /// </summary>
        public string FormatDateTime(DateTime dtDateTime, byte btDateTimeType)
        {
            string strTime = "";
            switch (btDateTimeType)
            {
                case 1:
                {
                    strTime = dtDateTime.ToShortDateString();
                    break;
                }
                case 2:
                {
                    strTime = dtDateTime.ToString("D");
                    break;
                }
                case 3:
                {
                    strTime = (dtDateTime.Month + ("-" + dtDateTime.Day));
                    break;
                }

                case 4:
                {
                    strTime = (dtDateTime.Hour + (":" + (dtDateTime.Minute + (" " + (dtDateTime.Year + ("-" + (dtDateTime.Month + ("-" + dtDateTime.Day))))))));
                    break;
                }
}
            return strTime;
        }


        /// <summary>
        /// Width counts one unit per character up to code 255 and two per wider one, and text is
        /// cut only when width exceeds intLenth; any wide character halves how many characters are
        /// kept. E.g. "abcdef" with intLenth 4 and tail ".." gives "abcd..", while two wide
        /// characters plus "ab" (width 6) keep only the two wide ones.
        /// </summary>
        public string FormatString(string Input, int intLenth, string strTail)
        {
            char[] Temp = Input.ToCharArray();
            int Count = 0;
            int i = 0;
            while((i < Temp.Length))
            {
                if((Temp[i] <= 255))
                {
                    Count++;
                }
                else
                {
                    Count = (Count + 2);
                }
                i++;
            }
            int ShowSize = 0;
            if((Count > Input.Length))
            {
                ShowSize = (intLenth / 2);
            }
            else
            {
                ShowSize = intLenth;
            }
            string ReturnString = "";
            // Here width exceeds intLenth and is at most twice Input.Length, so ShowSize is always
            // below Input.Length and Remove stays in range for a non-negative intLenth.
            if((Count > intLenth))
            {
                ReturnString = (Input.Remove(ShowSize, (Input.Length - ShowSize)) + strTail);
            }
            else
            {
                ReturnString = Input;
            }
            return ReturnString;
        }


        /// <summary>
        /// Entries are separated by '●' and shaped as text○key; the method returns the text of the
        /// last entry whose key equals strValue, or "" if none does. E.g. "Red○1●Blue○2" with "2"
        /// returns "Blue", and an entry without '○' throws at str2[1].
        /// </summary>
        public string GetStringValue(string strValue, string strValueString)
        {
            string ReturnString = "";
            string[] str1 = strValueString.Split('●');
            int i = 0;
            while((i 
                        < str1.Length))
            {
                string[] str2 = str1[i].Split('○');
                if((str2[1] == strValue))
                {
                    ReturnString = str2[0];
                }
                i++;
            }
            return ReturnString;
        }


        /// <summary>
        /// Turns CRLF pairs into &lt;br&gt; for HTML output and GetString reverses it, but a
        /// "&lt;br&gt;" already present in the original text also comes back as CRLF.
        /// </summary>
        public string PutString(string strString)
        {
            string strPut = strString.Replace("\r\n", "<br>");
            return strPut;
        }

        public string GetString(string strString)
        {
            return strString.Replace("<br>", "\r\n");
        }

        /// <summary>
        /// Keeps printable ASCII (codes 33 to 126) and replaces every other character, spaces
        /// included, with GetPYChar's one-character result, so the output is as long as the input.
        /// </summary>
        public static string GetPYString(string str)
        {
            string strText = "";
            string Temp = str;
            int i = 0;
            while((i < Temp.Length))
            {
                char Char = Temp[i];
                if(((Char >= 33) && (Char <= 126)))
                {
                    strText = (strText + Char.ToString());
                }
                else
                {
                    strText = (strText + GetPYChar(Char.ToString()));
                }
                i++;
            }
            return strText;
        }

        /// <summary>
        /// Converts only the first character in the same way. C always holds exactly one character,
        /// so the Remove call leaves it unchanged; an empty input throws at index 0.
        /// </summary>
        public static string GetPYInitial(string str)
        {
            char Char = str.ToCharArray()[0];
            string C = "";
            if(((Char >= 33) && (Char <= 126)))
            {
                C = (C + Char.ToString());
            }
            else
            {
                C = (C + GetPYChar(Char.ToString()));
            }
            return C.Remove(1, (C.Length - 1));
        }

        /// <summary>
        /// Encodes with Encoding.Default and reads the first two bytes as a big-endian number, then
        /// returns the letter of the first ascending bound that number is below. One-byte results
        /// and numbers outside 45217 to 55289 give "*". E.g. bytes 200 and 10 make 51210, which is
        /// below 51387, so the result is "q".
        /// </summary>
        public static string GetPYChar(string c)
        {
            byte[] array = new byte[2];
            array = System.Text.Encoding.Default.GetBytes(c);
            if((array.Length < 2))
            {
                return "*";
            }
            int i = ((array[0] * 256) 
                        + array[1]);
            if((i < 45217))
            {
                return "*";
            }
            else if((i < 45253))
            {
                return "a";
            }
            else if((i < 45761))
            {
                return "b";
            }
            else if((i < 46318))
            {
                return "c";
            }
            else if((i < 46826))
            {
                return "d";
            }
            else if((i < 47010))
            {
                return "e";
            }
            else if((i < 47297))
            {
                return "f";
            }
            else if((i < 47614))
            {
                return "g";
            }
            else if((i < 48119))
            {
                return "h";
            }
            else if((i < 49062))
            {
                return "j";
            }
            else if((i < 49324))
            {
                return "k";
            }
            else if((i < 49896))
            {
                return "l";
            }
            else if((i < 50371))
            {
                return "m";
            }
            else if((i < 50614))
            {
                return "n";
            }
            else if((i < 50622))
            {
                return "o";
            }
            else if((i < 50906))
            {
                return "p";
            }
            else if((i < 51387))
            {
                return "q";
            }
            else if((i < 51446))
            {
                return "r";
            }
            else if((i < 52218))
            {
                return "s";
            }
            else if((i < 52698))
            {
                return "t";
            }
            else if((i < 52980))
            {
                return "w";
            }
            else if((i < 53689))
            {
                return "x";
            }
            else if((i < 54481))
            {
                return "y";
            }
            else if((i < 55290))
            {
                return "z";
            }
            else
            {
                return "*";
            }
        }


        /// <summary>
        /// Removes only the last character, e.g. "1,2,3," becomes "1,2,3"; an empty string comes
        /// back unchanged.
        /// </summary>
        public string getCheckBoxListString(string strString)
        {
            if((strString != ""))
            {
                return strString.Remove((strString.Length - 1), 1);
            }
            else
            {
                return ""; 
            }
        }

 
        /// <summary>
        /// Walks the digits right to left, prefixing each numeral and its place unit, then
        /// collapses zeros with a fixed series of replacements and appends 圆整. E.g. "1005" builds
        /// 壹仟零佰零拾伍; 零拾 and 零佰 become 零, the 零零 pair merges, and the result is 壹仟零伍圆整. A non-digit
        /// makes int.Parse throw, and "" yields just 圆整.
        /// </summary>
        public string ConvertInt(string str)
        {
            int len = str.Length;
            string strChinese = "";
            int i = 1;
            while((i <= len))
            {
                string item = str.Substring((len - i), 1);
                strChinese = (cstr[int.Parse(item)] 
                            + (wstr[i] + strChinese));
                i++;
            }
            // A zero in the ones place after 拾 is dropped here, so "10" goes from 壹拾零 to 壹拾.
            strChinese = strChinese.Replace("拾零", "拾");
            strChinese = strChinese.Replace("零拾", "零");
            strChinese = strChinese.Replace("零佰", "零");
            strChinese = strChinese.Replace("零仟", "零");
            strChinese = strChinese.Replace("零萬", "萬");
            i = 1;
            while((i <= 6))
            {
                strChinese = strChinese.Replace("零零", "零");
                i++;
            }
            strChinese = strChinese.Replace("零萬", "零");
            strChinese = strChinese.Replace("零億", "億");
            strChinese = strChinese.Replace("零零", "零");
            // A trailing 零 is removed only when something precedes it, so "0" keeps its single 零
            // and gives 零圆整.
            if(((strChinese.Length > 1) && strChinese.EndsWith("零")))
            {
                strChinese = strChinese.Substring(0, (strChinese.Length - 1));
            }
            strChinese = (strChinese + "圆整");
            return strChinese;
        }
    }
}
