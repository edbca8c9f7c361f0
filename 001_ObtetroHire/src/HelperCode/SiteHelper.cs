/*
 * Returns fixed site settings by item number, such as the site name, the version and a credit
 * line.
 */
using System.Web.Security;

namespace Obtetro.Hire.HelperCode
{
    public class SiteHelper
    {
        public SiteHelper()
        {
        }
        public static string GetSiteBasic(byte ItemNo)
        {
            return GetSiteBasic_m(ItemNo);
        }
        private static string GetSiteBasic_m(byte ItemNo)
        {
            string ItemValue = "";
            // Numbers outside 1 to 7 fall through to default and return an empty string.
            switch (ItemNo)
            {
                case 1:
                    ItemValue = "Hire";
                    break;
                case 2:
                    ItemValue = "V1.0";
                    break;
                case 3:
                    // This item is HTML markup with a link rather than plain text, so writing it
                    // HTML-encoded would show the tags.
                    ItemValue = "Powered by <a href='http://www.sitevendor.example' target='_blank'>SiteVendor</a>";
                    break;
                case 4:
                    ItemValue = "#";
                    break;
                case 5:
                    ItemValue = "105";
                    break;
                case 6:
                    ItemValue = "招聘";
                    break;
                case 7:
                    ItemValue = "Hire";
                    break;
                default:
                    break;
            }
            return ItemValue;
        }
    }
}
