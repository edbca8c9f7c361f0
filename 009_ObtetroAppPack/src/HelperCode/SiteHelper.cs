/*
 * Maps an item number to a fixed string through a switch; the public GetSiteBasic only forwards to
 * the private GetSiteBasic_m, which holds the values.
 */
using System.Data.SqlClient;
using System.Web.Security;
using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.HelperCode
{
	public class SiteHelper
	{
		public SiteHelper()
		{
		}
		/// <summary>
		/// 获取系统基本参数
		/// </summary>
		/// <param name="ItemNo">基本参数项</param>
		/// <returns>返回基本参数值</returns>
		public static string GetSiteBasic(byte ItemNo)
		{
			return GetSiteBasic_m(ItemNo);
		}
		private static string GetSiteBasic_m(byte ItemNo)
		{
			string s="";
			// Numbers outside 1 to 7, including 0, match no case and return the empty string that
			// s starts with.
			switch(ItemNo)
			{
				case 1:
					s="AppPack";
					break;
				case 2:
					s="V1.0";
					break;
				case 3:
					s="Powered by <a href='http://www.obtetro.example' target='_blank'>Obtetro</a>";
					break;
				case 4:
					s="#";
					break;
				case 5:
					s="104";
					break;
				case 6:
					s="辅助";
					break;
				case 7:
					s="AppPack";
					break;
			}
			return s;
		}
	}
}
