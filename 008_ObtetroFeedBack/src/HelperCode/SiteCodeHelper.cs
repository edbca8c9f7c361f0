/*
 * Returns a snippet of site code by number, but only while its row is switched on. The site's rows
 * come from SiteCodeCollection.ListSiteCodeByNo, with site item 5 parsed as the WebItemID, and are
 * kept in the ASP.NET cache under "SiteCode" plus that item.
 */
using System.Data;
using System.Web;
using Obtetro.FeedBack.SysCode;

namespace Obtetro.FeedBack.HelperCode
{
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
            byte OpenStatus = 0;
            string CodeBody = "";

            if (HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(5)] != null)
            {
                dt = (DataTable)HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(5)];
            }
            else
            {
                SiteCodeCollection oSiteCodeCollection = new SiteCodeCollection();
                dt = oSiteCodeCollection.ListSiteCodeByNo(int.Parse(SiteHelper.GetSiteBasic(5)));
                HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(5)] = dt;
            }

            // No matching row leaves OpenStatus at 0, so an unknown number and a disabled one both
            // yield the empty string; only OpenStatus 1 returns the body.
            DataRow[] dr = dt.Select("SiteCodeNo=" + SiteCodeNo, "");
            if (dr.Length > 0)
            {
                OpenStatus = (byte)dr[0]["OpenStatus"];
                CodeBody = dr[0]["CodeBody"].ToString();
            }

            if (OpenStatus == 1)
            {
                return CodeBody;
            }
            else
            {
                return "";
            }
        }
    }
}
