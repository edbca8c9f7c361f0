/*
 * Returns the body of one template code entry by number, but only when its OpenStatus is 1, and
 * otherwise returns an empty string. The whole list for the value from SiteHelper.GetSiteBasic(5)
 * is cached in the ASP.NET cache under "SiteCode" plus that value. On a miss it is loaded through
 * SiteCodeCollection.ListSiteCodeByNo and then filtered with DataTable.Select.
 */
using System.Data;
using Obtetro.SiteStats.SysCode;

namespace  Obtetro.SiteStats.HelperCode
{
	/// <summary>
	/// 模版代码操作类
	/// </summary>
	public class SiteCodeHelper
	{
		public SiteCodeHelper()
		{

		}

        public static string GetSiteCode(int SiteCodeNo) 
        {
            return GetSiteCode_m(SiteCodeNo);
        }

        private static string GetSiteCode_m(int SiteCodeNo) 
        {
            DataTable dt = new DataTable();

            byte openStatus = 0;
            string codeBody = "";

            if (System.Web.HttpContext.Current.Cache["SiteCode" + Obtetro.SiteStats.HelperCode.SiteHelper.GetSiteBasic(5)] != null)
            {
                dt = (DataTable)(System.Web.HttpContext.Current.Cache["SiteCode" + Obtetro.SiteStats.HelperCode.SiteHelper.GetSiteBasic(5)]);
            }
            else
            {
                Obtetro.SiteStats.SysCode.SiteCodeCollection oSiteCodeCollection = new Obtetro.SiteStats.SysCode.SiteCodeCollection();
                dt = oSiteCodeCollection.ListSiteCodeByNo(int.Parse(Obtetro.SiteStats.HelperCode.SiteHelper.GetSiteBasic(5)));
                System.Web.HttpContext.Current.Cache["SiteCode" + Obtetro.SiteStats.HelperCode.SiteHelper.GetSiteBasic(5)] = dt;
            }

            // Only the first matching row is used. No match leaves openStatus at 0, so the result
            // is the empty string.
            DataRow[] rows = dt.Select("SiteCodeNo=" + SiteCodeNo, "");

            if (rows.Length > 0)
            {
                openStatus = (byte)rows[0]["OpenStatus"];
                codeBody = rows[0]["CodeBody"].ToString();
            }

            if (openStatus == 1)
            {
                return codeBody;
            }
            else
            {
                return "";
            }
        }
    }
}
