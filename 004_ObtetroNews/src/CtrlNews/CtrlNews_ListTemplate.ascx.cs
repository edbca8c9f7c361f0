/*
 * Code-behind for a news list template. The host control sets the topic table, display modes, cut
 * lengths and an image column width. On load the control works out the width left for the text
 * column, and the markup calls GetNWTopicImg for each topic image.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.App_Code;
using Obtetro.News.HelperCode;
using System.Text.RegularExpressions;

namespace Obtetro.News.CtrlNews
{
    public partial class CtrlNews_ListTemplate : System.Web.UI.UserControl
    {
        public DataTable dtNWTopic = new DataTable();
        public StringHelper oStringHelper = new StringHelper();
        public byte ShowMode;
        public string BindImgWidth;
        public byte TimeShowMode;
        public int TitleCut;
        public int IntroCut;
        public string BindImgWidthRt;

        protected void Page_Load(object sender, EventArgs e)
        {
            // BindImgWidth must be assigned by the host: a null value throws here, and a value
            // with no digits makes int.Parse throw.
            if (BindImgWidth.Length > 0)
            {
                int newBindImgWidth = int.Parse(Regex.Match(BindImgWidth, @"\d+").Value);
                string BindImgWidthTail = Regex.Match(BindImgWidth, @"px|%").Value;
                // The width is subtracted from 100 and the unit is kept, so "30%" becomes "70%"
                // and "120px" becomes "-20px".
                BindImgWidthRt = (100 - newBindImgWidth).ToString() + BindImgWidthTail;
            }
        }

        public string GetNWTopicImg(int NWTopicID, string FileExt)
        {
            NWTopicCollection objNWTopicCollection = new NWTopicCollection();
            return objNWTopicCollection.GetNWTopicImg(NWTopicID, FileExt, 0);
        }
    }
}
