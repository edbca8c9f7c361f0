/*
 * Maps a small item number to a fixed site setting string; item 5 is appended to cache keys and
 * item 7 names the site folder in the other helpers.
 */
namespace Obtetro.FeedBack.HelperCode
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
            string Str = "";
            switch (ItemNo)
            {
                case 1: Str = "FeedBack"; break;
                case 2: Str = "V1.0"; break;
                case 3: Str = "Powered by <a href='http://www.obtetro.example' target='_blank'>Obtetro</a>"; break;
                case 4: Str = "#"; break;
                case 5: Str = "103"; break;
                case 6: Str = "反馈"; break;
                case 7: Str = "FeedBack"; break;
            }
            return Str;
        }
    }
}
