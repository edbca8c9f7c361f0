/*
 * Page for a large product image whose title, image ID and extension arrive in the query string;
 * GetCOPItemImg builds the image string through COPItemCollection and passes 0 as the last
 * argument.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SiteGeneral;

namespace Obtetro.COProduct.Product
{
    public class Product_BigImg : System.Web.UI.Page
    {

        #region ControlStatement
        protected SiteGeneral_SiteHead SiteHead1;
        protected SiteGeneral_SiteTail SiteTail1;
        #endregion

        #region ParameterStatement
        public string Title;
        public int ImgID;
        public string ImgExt;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // All three values must be present, or the fields keep null and 0; a non-numeric ImgID
            // makes int.Parse throw.
            if (Request.QueryString["Title"] != null && Request.QueryString["ImgID"] != null && Request.QueryString["ImgExt"] != null)
            {
                Title = Request.QueryString["Title"];
                ImgExt = Request.QueryString["ImgExt"];
                ImgID = int.Parse(Request.QueryString["ImgID"]);
            }
        }

        #region GetCOPItemImg
        public string GetCOPItemImg(int COPItemID, string ImgExt, byte ImgMode)
        {
            COPItemCollection oCOPItemCollection = new COPItemCollection();
            return oCOPItemCollection.GetCOPItemImg(COPItemID, ImgExt, ImgMode, 0);
        }
        #endregion

    }
}
