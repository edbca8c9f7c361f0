/*
 * Holds the values a host assigns to a Flash block, such as its size, title flag, style string and
 * more-link settings; Page_Load does nothing with them.
 */
using System;

namespace Obtetro.Main.CtrlModel
{
    public  partial class CtrlModel_FlashModel : System.Web.UI.UserControl
    {
        public int DefaultModelID;
        public byte IsTitle;
        public string ModelName;
        public string ModelWidth;
        public string ModelHeight;
        public string ClassType;
        public string StyleString;
        public byte IsMore;
        public string MoreUrl;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }

}
