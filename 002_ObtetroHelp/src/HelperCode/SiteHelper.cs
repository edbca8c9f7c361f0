/*
 * Returns fixed site settings as strings, chosen by item number through a switch. FullTextMgt uses
 * one of them to build the folder path of its SQL script.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.Help.SysCode;

namespace Obtetro.Help.HelperCode
{
    public class SiteHelper
    {
        public SiteHelper()
        {
        }


        #region 获取基本站点信息||public static string GetSiteBasic (byte ItemNo)
        /// <summary> 
        /// 获取基本的站点信息 
        /// </summary> 
        /// <param name="ItemNo">1:站点简称;2:版本号;3:版权信息;4:站点示例网站;5:商户服务功能模块ID;6:问题系统项目名称;7:问题系统文件夹名;</param> 
        /// <returns></returns> 
        public static string GetSiteBasic(byte ItemNo)
        {
            // Public entry point; the lookup itself is in GetSiteBasic_m.
            return GetSiteBasic_m(ItemNo);
        }

        private static string GetSiteBasic_m(byte ItemNo)
        {
            string SiteItem = "";

            // Items 1 to 7 each return a constant. Any other byte, including 0, falls through and
            // returns an empty string.
            switch (ItemNo)
            {
                case 1:
                    SiteItem = "Help";
                    break;

                case 2:
                    SiteItem = "V1.0";
                    break;

                case 3:
                    SiteItem = "Powered by <a href='http://www.vendor.example' target='_blank'>Vendor</a>";
                    break;

                case 4:
                    SiteItem = "#";
                    break;

                // The same value the controls use as WebItemID for help items.
                case 5:
                    SiteItem = "102";
                    break;

                case 6:
                    SiteItem = "帮助";
                    break;

                case 7:
                    SiteItem = "Help";
                    break;
            }

            return SiteItem;
        }
        #endregion
    }
}
