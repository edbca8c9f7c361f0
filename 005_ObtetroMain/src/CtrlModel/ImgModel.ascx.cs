/*
 * Holds the values a host assigns to an image block, such as its link, extension, size, style
 * string and more-link settings; Page_Load computes nothing from them.
 */
namespace Obtetro.Main.CtrlModel
{
    public partial class CtrlModel_ImgModel : System.Web.UI.UserControl
    {
        public int DefaultModelID;
        public byte IsTitle;
        public string ModelName;
        public string ImgLink;
        public string ImgExt;
        public string ModelWidth;
        public string ModelHeight;
        public string StyleString;
        public string ClassType;
        public byte IsMore;
        public string MoreUrl;
        public byte Style;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            
        }
    }
}
