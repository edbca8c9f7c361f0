/*
 * Imports a site template uploaded as a zip archive. The click handler checks the extension and
 * registers a new SiteModel record named after the file. It then saves the archive under
 * /Main/SiteModel/, unpacks it into a folder named by the new record's SiteModelID, and redirects
 * to the model list. The record must be added before unpacking, because its ID names the target
 * folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_SiteModelIE_1 : System.Web.UI.UserControl
    {
        #region 自用变量

        public StringHelper oStringHelper = new StringHelper();
        protected System.Web.UI.HtmlControls.HtmlInputFile FileUp;
        protected System.Web.UI.WebControls.Button btnImport;

        private SiteModel oSiteModel = new SiteModel();
        private SiteModelCollection oSiteModelCollection = new SiteModelCollection();

        private IOHelper oIOHelper = new IOHelper();

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {

        }

        #region 页面事件

        protected void btnImport_Click(object sender, EventArgs e)
        {
            // An empty upload does nothing and the page simply re-renders.
            if (FileUp.PostedFile.ContentLength > 0)
            {
                string fp = FileUp.PostedFile.FileName;
                // Keeps the text after the last backslash, then cuts at the first dot, so
                // "C:\tpl\blue.v2.zip" becomes "blue". ft takes what follows the last dot, here
                // "zip".
                string fn = fp.Remove(0, fp.LastIndexOf("\\") + 1);
                fn = fn.Remove(fn.IndexOf("."), fn.Length - fn.IndexOf("."));
                string ft = fp.Remove(0, fp.LastIndexOf(".") + 1);

                if (!oIOHelper.ChkFileExt("zip", ft))
                {
                    oStringHelper.MessageID = 22;
                    oStringHelper.MessWord = "zip";
                    // Response.Redirect ends the request, so no record is added for a non-zip
                    // file.
                    Response.Redirect("SiteModelIE.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
                }

                oSiteModel.IsDefault = 0;
                oSiteModel.IsDel = 0;
                oSiteModel.ListOrder = 0;
                oSiteModel.ModelName = fn;

                // Passed by ref; the SiteModelID read further down comes from this object after
                // Add.
                oSiteModelCollection.Add(ref oSiteModel);

                string ModelClip = Server.MapPath("/Main/SiteModel/");
                oIOHelper.ExDir(ModelClip);

                string FilePath = ModelClip + fn + ".zip";
                // An existing archive with the same name is replaced.
                if (System.IO.File.Exists(FilePath)) System.IO.File.Delete(FilePath);
                FileUp.PostedFile.SaveAs(FilePath);

                string UnZipdir = ModelClip + oSiteModel.SiteModelID + "\\";
                // Clearing the folder first keeps files from an earlier unpack out of the new
                // template.
                if (System.IO.Directory.Exists(UnZipdir)) System.IO.Directory.Delete(UnZipdir, true);

                String[] paths = new String[] { 
                FilePath, 
                UnZipdir 
                };

                UnZipFloClass unzip = new UnZipFloClass();
                unzip.unZipFile(paths[0], paths[1]);

                oStringHelper.MessageID = 51;
                Response.Redirect("/Main/BasicMgt/SiteModelList.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }
        #endregion
    }
}
