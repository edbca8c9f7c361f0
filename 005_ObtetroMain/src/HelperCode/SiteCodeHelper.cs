/*
 * Returns the body of one site code snippet, looked up by number within the current site. The
 * site's whole code table is loaded once through SiteCodeCollection, keyed by the site's
 * WebItemID, and kept in the ASP.NET cache under "SiteCode" plus that ID. Later calls filter the
 * cached DataTable in memory, and a snippet is returned only when its OpenStatus is 1.
 */
using System.Data;
using System.Web;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.HelperCode
{
    public class SiteCodeHelper
    {
        public SiteCodeHelper()
        { }

        #region SiteCode代码函数

        public static string GetSiteCode(int SiteCodeNo)
        {
            return GetSiteCode_m(SiteCodeNo);
        }

        private static string GetSiteCode_m(int SiteCodeNo)
        {
            DataTable table = new DataTable();
            byte OpenStatus = 0;
            string CodeBody = "";

            // HttpContext.Current must exist, so this only works while handling a web request.
            if (HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)] != null)
            {
                table = (DataTable)HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)];
            }
            else
            {
                SiteCodeCollection oSiteCodeCollection = new SiteCodeCollection();
                table = oSiteCodeCollection.ListSiteCodeByNo(int.Parse(SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)));
                HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID)] = table;
            }

            // SiteCodeNo is an int, so the filter is plain digits, e.g. "SiteCodeNo=3"; only the
            // first matching row is read.
            DataRow[] myRows = table.Select("SiteCodeNo=" + SiteCodeNo, "");
            if (myRows.Length > 0)
            {
                OpenStatus = (byte)myRows[0]["OpenStatus"];
                CodeBody = myRows[0]["CodeBody"].ToString();
            }

            // A missing row leaves OpenStatus at 0, so unknown numbers and closed snippets both
            // yield an empty string.
            if (OpenStatus == 1)
            {
                return CodeBody;
            }
            else
            {
                return "";
            }
        }
        #endregion



    }
}
