/*
 * Returns the body of a numbered site code only when its OpenStatus is 1, otherwise the empty
 * string. The table of codes is cached under "SiteCode" plus SiteHelper.GetSiteBasic(5). On a miss
 * it is loaded with SiteCodeCollection.ListSiteCodeByNo, using that same value parsed as an int.
 */
using System.Data;
using System.Web;

namespace Obtetro.Help.HelperCode
{
    public class SiteCodeHelper
    {
        public SiteCodeHelper()
        {

        }
        /// <summary>
        /// 获取内容
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <returns></returns>
        public static string GetSiteCode(int SiteCodeNo)
        {
            return GetSiteCode_m(SiteCodeNo);
        }
        /// <summary>
        /// 获取内容
        /// </summary>
        /// <param name="SiteCodeNo"></param>
        /// <returns></returns>
        private static string GetSiteCode_m(int SiteCodeNo)
        {
            DataTable oDataTable = new DataTable();
            byte OpenStatus = 0;
            string CodeBody = "";
            if (HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(5)] != null)
            {
                oDataTable = (DataTable)(HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(5)]);
            }
            else
            {
                Obtetro.Help.SysCode.SiteCodeCollection oSiteCodeCollection = new SysCode.SiteCodeCollection();
                // int.Parse throws if GetSiteBasic(5) is not numeric, and in that case nothing is
                // cached.
                oDataTable = oSiteCodeCollection.ListSiteCodeByNo(int.Parse(SiteHelper.GetSiteBasic(5)));
                HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(5)] = oDataTable;
            }
            DataRow[] rows = oDataTable.Select("SiteCodeNo=" + SiteCodeNo, "");
            if (rows.Length > 0)
            {
                // The unboxing cast needs the OpenStatus column to be of type byte. If no row
                // matches, OpenStatus stays 0, so a missing code and a closed code both return the
                // empty string.
                OpenStatus = (byte)rows[0]["OpenStatus"];
                CodeBody = rows[0]["CodeBody"].ToString();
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
