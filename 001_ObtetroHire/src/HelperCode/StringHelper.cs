/*
 * String and formatting helpers for pages. They build an http base URL, screen input for a few
 * punctuation marks, format currency and dates by a numeric type code, cut text to a display
 * width, and look up labels in a '●'/'○' packed list. They also swap line breaks with <br>, map
 * characters to single letters through their default-encoding bytes, and spell a digit string with
 * the cstr numerals plus 圆整. No method uses the four instance properties.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;

namespace Obtetro.Hire.HelperCode
{
	public class StringHelper
	{
		int m_MessageID=0;
		string m_MessWord;
		int m_intUpdateID=0;
		int m_intDelID=0;
		public int MessageID
		{
			get{ return m_MessageID;}
			set{ m_MessageID = value;}
		
		}
		public string MessWord
		{
			get{ return m_MessWord;}
			set{ m_MessWord = value;}
		
		}
		public int intUpdateID
		{
			get{ return m_intUpdateID;}
			set{ m_intUpdateID = value;}
		
		}
		public int intDelID
		{
			get{ return m_intDelID;}
			set{ m_intDelID = value;}
		
		}
		public StringHelper()
		{
		}
		public static string GetWebPath(string Server_Name,string Server_Port)
		{
			if (Server_Port=="")
			{
				return "http://"+Server_Name;
			}
			else
			{
				return "http://"+Server_Name+":"+Server_Port;
			}
		}
        public bool IsStringForm(string InputString)
        {
            // Returns false if the text contains any of ' \ @ + ; or a double quote, and true
            // otherwise; a null argument throws.
            if(!(InputString.IndexOf("'")==-1 && InputString.IndexOf("\\")==-1 && InputString.IndexOf("@")==-1 && InputString.IndexOf("+")==-1 && InputString.IndexOf(";")==-1 && InputString.IndexOf("\"")==-1))
            {
                return false;
            }
           else
           {
                return true;
           }
        }
		public string FormatCurrency(float fltNum,byte btCurrencyType)
		{
			string strResult="";
			// Only type 1 is handled, using the "C" format of the current culture; any other code
			// returns "".
			switch(btCurrencyType)//货币格式类型
			{
				case 1:{
							
							strResult=fltNum.ToString("C");
							break;	
						}
			
			}
			return strResult;
		}
		public string FormatDateTime(DateTime dtDateTime,byte btDateTimeType)//日期格式化
		{
			string strResult="";
			switch(btDateTimeType)
			{
				case 1:{
							
							strResult=dtDateTime.ToShortDateString();
							break;	
						}
				case 2:{
							
							strResult=dtDateTime.ToString("D");
							break;
						}
				case 3:{
							
							// Cases 3 and 4 join raw numbers without zero padding, so five past
							// nine shows as 9:5.
							strResult=dtDateTime.Month +"-"+ dtDateTime.Day;
							break;
							
						}
				case 4:{
							
							strResult=dtDateTime.Hour+":"+dtDateTime.Minute+" "+
										dtDateTime.Year+"-"+dtDateTime.Month+"-"+dtDateTime.Day;
							break;
							
						}
			}
			return strResult;
			
		}
        /// <summary>
        /// Characters above 255 count as two width units. If any appear, intLenth/2 characters are
        /// kept, otherwise intLenth. For example, three such characters with intLenth 4 give width
        /// 6, which exceeds 4, so two characters plus strTail are returned.
        /// </summary>
        public string FormatString(string Input,int intLenth,string strTail)
        {
            int CharLength = 0;
            char[] Chars = Input.ToCharArray();
            for (int i = 0; i < Chars.Length; i++)
            {
                if (Chars[i] > 255)
                {
                    CharLength++;
                }
                CharLength++;
            } 
            int Length=0;
            if (CharLength > Input.Length)
            {
                Length = intLenth/2;
            }
            else
            {
                Length = intLenth;
            }
            string Output="";
            if (CharLength > intLenth)
            {
                Output = Input.Remove(Length, Input.Length - Length) + strTail;
            }
            else
            {
                Output = Input;
            }

            return Output;
        }
		public string GetStringValue(string strValue,string strValueString)
		{
			string strResult="";
			// Each '●' entry splits on '○' into a label and a value, and the last entry whose
			// value matches wins. For example, "A○1●B○2" with "2" gives "B". An entry without '○'
			// throws.
			string[] strValueStringArray=strValueString.Split(new char[]{'●'});
			for (int i=0;i<strValueStringArray.Length;i++)
			{
				string[] strValueStringWordArray=strValueStringArray[i].Split(new char[]{'○'});
				if (strValueStringWordArray[1]==strValue)
				{
					strResult=strValueStringWordArray[0];
				}
			}
			return strResult;
		}
		public string PutString(string strString)//存入数据库时处理源字符串
		{
			// PutString and GetString undo each other, so a "<br>" already present in the text
			// also comes back as a line break.
			return strString.Replace("\r\n", "<br>");
			
	    }
		public string GetString(string strString)//从数据库取出字符串时的处理
		{
			return strString.Replace("<br>", "\r\n");
			
	    }
		public static string GetPYString(string str)
		{
			string tempStr = "";
			foreach(Char c in str)
			{
				// Characters from '!' to '~' pass through unchanged; spaces and all other
				// characters go to GetPYChar.
				if((int)c >= 33 && (int)c <= 126)
				{
					tempStr += c.ToString();
				}else{
					tempStr += GetPYChar(c.ToString());
				}
			}
			return tempStr;
		}
		public static string GetPYInitial(string str)
		{
			// An empty string throws here. The result is a single character, because GetPYChar
			// returns one letter or "*".
			char c = str.ToCharArray()[0];
			{
			string  tempStr = ""; 
			if((int)c >= 33 && (int)c <= 126)
			{
				tempStr += c.ToString(); 
			}else{ 
				tempStr += GetPYChar(c.ToString()); 
			} 
			return tempStr.Remove(1,tempStr.Length-1); 
			} 
		}
		public static string GetPYChar(string c)
		{
		 
		  byte[] array = new byte[2];
		  // Encoding.Default follows the machine's ANSI code page, so results depend on server
		  // settings; a one-byte result gives "*".
		  array=System.Text.Encoding.Default.GetBytes(c);
		  if(array.Length<2) return "*";
		  // The number is the first byte times 256 plus the second, checked against ascending
		  // bounds. The first bound it is below picks the letter: 45217 returns "a", while values
		  // below 45217 or from 55290 up return "*".
		  int i=array[0]*256+array[1];
		  if(i<45217) return "*"; 
		  if(i<45253) return "a"; 
		  if(i<45761) return "b"; 
		  if(i<46318) return "c"; 
		  if(i<46826) return "d"; 
		  if(i<47010) return "e"; 
		  if(i<47297) return "f"; 
		  if(i<47614) return "g"; 
		  if(i<48119) return "h"; 
		  if(i<49062) return "j"; 
		  if(i<49324) return "k"; 
		  if(i<49896) return "l"; 
		  if(i<50371) return "m"; 
		  if(i<50614) return "n"; 
		  if(i<50622) return "o"; 
		  if(i<50906) return "p"; 
		  if(i<51387) return "q"; 
		  if(i<51446) return "r"; 
		  if(i<52218) return "s"; 
		  if(i<52698) return "t"; 
		  if(i<52980) return "w"; 
		  if(i<53689) return "x"; 
		  if(i<54481) return "y"; 
		  if(i<55290) return "z"; 
		  return "*"; 
		}
		public string getCheckBoxListString(string strString)
		{
			if (strString!="")
			{
				// Removes only the final character of a non-empty string.
				return strString.Remove(strString.Length - 1, 1);
			}
			else
			{
				return "";
			}
		}
		//以下是繁体数字转换
		public string ConvertInt( string str)
		{ 
			string RMBNumberString="";//人民币数额字符串
			int BitNumber=0;
			BitNumber=str.Length;
			// Digits are read from the right, and i is the place, so wstr[i] is that place's unit
			// and wstr[0] is unused. With 13 entries, at most 12 digits fit, and a non-digit makes
			// Int32.Parse throw.
			for(int i=1;i<=BitNumber;i++)
			{
				string ConvertSubItem="";
				string OtherZero=str.Substring(BitNumber-i,1);
				ConvertSubItem=cstr[Int32.Parse(OtherZero)]+wstr[i];
				RMBNumberString=ConvertSubItem+RMBNumberString;
			}
			// For example, "105" builds "壹佰零拾伍". The replace of "零拾" turns it into "壹佰零伍", and the
			// method returns "壹佰零伍圆整".
			RMBNumberString=RMBNumberString.Replace("拾零","拾");
			RMBNumberString=RMBNumberString.Replace("零拾","零");
			RMBNumberString=RMBNumberString.Replace("零佰","零");
			RMBNumberString=RMBNumberString.Replace("零仟","零");
			RMBNumberString=RMBNumberString.Replace("零萬","萬"); 
   
			for(int i=1;i<=6;i++)
			{
				RMBNumberString=RMBNumberString.Replace("零零","零");
			}
   
			RMBNumberString=RMBNumberString.Replace("零萬","零");
			RMBNumberString=RMBNumberString.Replace("零億","億");
			RMBNumberString=RMBNumberString.Replace("零零","零");
			if(RMBNumberString.Length>1 && RMBNumberString.EndsWith("零"))
			{
				RMBNumberString=RMBNumberString.Substring(0,RMBNumberString.Length-1);
			}
			RMBNumberString=RMBNumberString+"圆整";
       
			return RMBNumberString;
		}
		static string []cstr={"零","壹","贰","叁","肆","伍","陆","柒","捌","玖"};
		static string []wstr={"","","拾","佰","仟","萬","拾","佰","仟","億","拾","佰","仟"};
	}
}
