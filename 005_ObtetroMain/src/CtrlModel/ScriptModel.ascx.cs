/*
 * Holds the values a host assigns to a script block, such as its custom text, size, style string
 * and more-link settings; Page_Load does nothing with them.
 */
using System;

namespace Obtetro.Main.CtrlModel
{
    public  partial class CtrlModel_ScriptModel : System.Web.UI.UserControl
    {
        public int DefaultModelID;
        public byte IsTitle;
        public string ModelName;
        public string CustomText;
        public string ModelWidth;
        public string ModelHeight;
        public string ClassType;
        public byte IsMore;
        public string StyleString;
        public string MoreUrl;
        
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
