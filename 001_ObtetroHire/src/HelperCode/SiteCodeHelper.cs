/*
 * Returns the body of a site code snippet chosen by number, or "" when it is absent or switched
 * off. All snippets for the site are loaded once through SiteCodeCollection and kept in the
 * ASP.NET cache under "SiteCode" plus SiteHelper.GetSiteBasic(5). Later calls filter that cached
 * table in memory.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Obtetro.Hire.SysCode;
using Obtetro.Hire.App_Code;

namespace Obtetro.Hire.HelperCode
{
    /// <summary>
    /// 实现了自定义代码的调用，用户可以在后台添加自定义代码，来实现一定的功能,主要功能实现
    /// </summary>
    public class SiteCodeHelper
	{
		public SiteCodeHelper()
		{
		}

		#region 
        /// <summary>
		/// 得到指定的代码内容，代码开启时有效
		/// </summary>
		/// <param name="SiteCodeNo">代码编号</param>
		/// <returns>返回自定义代码的内容</returns>
		public static string GetSiteCode(int SiteCodeNo) 
		{
			return GetSiteCode_m(SiteCodeNo);
		}

		#region
		/// <summary>
		/// 得到指定的代码内容，代码开启时有效
		/// </summary>
		/// <param name="SiteCodeNo">代码编号</param>
		/// <returns>返回自定义代码的内容</returns>
		private static string GetSiteCode_m(int SiteCodeNo) 
		{
		    DataTable dt=new DataTable();
            byte OpenStatus=0;
		    string CodeBody="";

            // This needs HttpContext.Current, so calls made outside a web request fail. The site
            // value must parse as an int for the load below, and each site value gets its own
            // cache entry.
            if (System.Web.HttpContext.Current.Cache["SiteCode"+SiteHelper.GetSiteBasic(5)]== null)
            {
                SiteCodeCollection oSiteCodeCollection = new SiteCodeCollection();
                dt = oSiteCodeCollection.ListSiteCodeByNo(int.Parse(SiteHelper.GetSiteBasic(5)));
               
                //重新定义缓存获取，防止因缓存失效而导致无法获取的问题
		        System.Web.HttpContext.Current.Cache["SiteCode"+SiteHelper.GetSiteBasic(5)] = dt;
            }
            else
            {
                dt = (DataTable)System.Web.HttpContext.Current.Cache["SiteCode" + SiteHelper.GetSiteBasic(5)];
            }

		    // The filter reads, for example, "SiteCodeNo=3"; if several rows match, only the first
		    // is used.
		    DataRow[] dr=dt.Select("SiteCodeNo="+SiteCodeNo+"");
		    if (dr.Length > 0)
		    {
		        // The unboxing cast needs a tinyint column. When no row matches, OpenStatus stays
		        // 0, so the method returns "".
		        OpenStatus=(byte)dr[0]["OpenStatus"];
		        CodeBody=dr[0]["CodeBody"].ToString();
		    }
		    if (OpenStatus==1)
		    {
		        return CodeBody;
		    }
		    else
		    {
		        return "";
		    }
		
		}
		#endregion

		#endregion

    }
}
