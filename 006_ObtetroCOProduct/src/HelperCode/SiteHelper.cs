/*
 * Returns fixed identity strings for the product plug-in, chosen by an item number. No
 * configuration is read, so changing a value means editing the switch below.
 */
namespace Obtetro.COProduct.HelperCode
{
    public class SiteHelper
    {
        public SiteHelper()
        {
        }

        /// <summary>
        /// 获取基本的站点信息
        /// </summary>
        /// <param name="ItemNo">1:站点简称;2:版本号;3:版权信息;4:站点示例网站;5:项目编号(WebItemID);6:项目名称;7:项目文件夹名;</param>
        /// <returns></returns>
        public static string GetSiteBasic(byte ItemNo)
        {
            // Only a pass-through, so the public and private methods always give the same answer.
            return GetSiteBasic_m(ItemNo);
        }

        private static string GetSiteBasic_m(byte ItemNo)
        {
            string SiteItem = "";
            // Any ItemNo outside 1–7, including 0, matches no case and returns the empty string
            // set above.
            switch (ItemNo)
            {
                case 1:
                    SiteItem = "COProduct";
                    break;
                case 2:
                    SiteItem = "V1.0";
                    break;
                case 3:
                    SiteItem = "Powered by <a href='http://www.obtetro.example' target='_blank'>Obtetro</a>";
                    break;
                case 4:
                    SiteItem = "#";
                    break;
                case 5:
                    SiteItem = "4";
                    break;
                case 6:
                    SiteItem = "产品";
                    break;
                // Item 7 is the folder name the install controls put into paths such as
                // "/COProduct/MiniMessage.aspx". Item 1 holds the same text but is a separate
                // entry.
                case 7:
                    SiteItem = "COProduct";
                    break;
            }
            return SiteItem;
        }
    }
}
