/*
 * Sets the image URL to a noise-image page only when the request carries a time parameter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Obtetro.Main.AjaxFileInfo
{
    public class AjaxFileInfo_NoiseImage : System.Web.UI.UserControl
    {
        protected Image ImgCode;

        private void Page_Load(object sender, EventArgs e)
        {
            if (Request.Params["time"] != null)
            {
                // The current time makes each URL distinct, so the browser does not reuse a cached
                // image.
                ImgCode.ImageUrl = "/Main/Register/NoiseImage.aspx?time=" + System.DateTime.Now;
            }
        }
    }
}
