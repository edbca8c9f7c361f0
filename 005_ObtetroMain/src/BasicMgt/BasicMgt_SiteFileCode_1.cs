/*
 * Shows one uploaded site file: Page_Load requires SiteFileID on the query string, and BindInfo
 * loads the record, builds the file's URL and physical path from the same GetFullUri segment, and
 * for image extensions reads its pixel size into entWidth and entHeight.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_SiteFileCode_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public int SiteFileID;
        public string ImgName;
        public string FileExt;
        public string ImgUrl;
        public int entWidth;
        public int entHeight;

        private void Page_Load(object sender, EventArgs e)
        {
            // Without SiteFileID the redirect ends the request, so BindInfo only runs with a
            // parsed ID.
            if (Request.QueryString["SiteFileID"] != null)
            {
                SiteFileID = int.Parse(Request.QueryString["SiteFileID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindInfo();

        }

        //图片信息
        private void BindInfo()
        {
            IOHelper oIOHelper = new IOHelper();
            SiteFile oSiteFile = new SiteFile();
            SiteFileCollection oSiteFileCollection = new SiteFileCollection();
            oSiteFile = oSiteFileCollection.SiteFile(SiteFileID);
            ImgName = oSiteFile.ImgName;
            // The lowercase copy is used only for the extension test; URL and path use the stored
            // case.
            FileExt = oSiteFile.FileExt.ToLower();
            // URL and disk path share the GetFullUri(SiteFileID, 2000) segment followed by ID and
            // extension, so ID 15 with jpg ends in "15.jpg".
            ImgUrl = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + SiteFileID + "." + oSiteFile.FileExt;
            string FileName = Server.MapPath("/Main/") + "\\SiteFile\\" + oIOHelper.GetFullUri(SiteFileID, 2000) + SiteFileID + "." + oSiteFile.FileExt;
            // Only these four extensions are opened as Bitmap; other files leave entWidth and
            // entHeight at 0.
            if (FileExt == "jpg" || FileExt == "gif" || FileExt == "png" || FileExt == "bmp")
            {
                Bitmap oBitmap = new Bitmap(FileName.Replace("\\", "/"));
                entWidth = oBitmap.Width;
                entHeight = oBitmap.Height;
                // Disposing right after reading the size releases the image file.
                oBitmap.Dispose();
            }
        }
    }
}
