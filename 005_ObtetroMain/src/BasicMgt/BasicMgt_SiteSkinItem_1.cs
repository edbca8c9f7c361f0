/*
 * Lists site skins and, when a SiteSkinID arrives, makes that skin the default. SetDefault first
 * regenerates /Main/Styles/main.css from the skin's stored CSS item properties. It then flags the
 * skin as default and redirects with message 57, which ends the request, so the list is bound only
 * when no skin is being set. A failure writing the stylesheet redirects with message 30 before the
 * default flag is changed. Helpers also copy a CSS file into each web item's folder and copy image
 * files between folders.
 */
using System;
using System.Data;
using System.Configuration;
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
    public class BasicMgt_SiteSkinItem_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
        private IOHelper oIOHelper = new IOHelper();

        public DataTable dtSiteSkin = new DataTable();

        private CssItemPropertyCollection oCssItemPropertyCollection = new CssItemPropertyCollection();

        private WebItemCollection oWebItemCollection = new WebItemCollection();

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // Request.Params also covers form fields, cookies and server variables, not only the
            // query string.
            if (Request.Params["SiteSkinID"] != null)
            {
                int SiteSkinID = int.Parse(Request.Params["SiteSkinID"]);

                SetDefault(SiteSkinID);
            }

            BindList();
        }

        private void SetDefault(int SiteSkinID)
        {
            // The stylesheet is written before the database flag, so a write failure leaves the
            // previous default in place.
            SetStyle(SiteSkinID);

            oSiteSkinCollection.UpdSiteSkinDefault(SiteSkinID, 1);

            oStringHelper.MessageID = 57;
            Response.Redirect("SiteSkinItem.aspx?MessageID=" + oStringHelper.MessageID);
        }

        #endregion

        private void BindList()
        {
            dtSiteSkin = oSiteSkinCollection.ListSiteSkinOrd();
        }

        /// <summary>
        /// Builds one CSS rule per property row. Each rule is the selector from PropertyValue, then
        /// the FormCode template filled with the comma-separated CodeValue parts. For example
        /// PropertyValue "body", FormCode "color:{0};background:{1}" and CodeValue "#000,#fff"
        /// yield "body      {color:#000;background:#fff}".
        /// </summary>
        private void SetStyle(int SiteSkinID)
        {
            DataTable DtItemProperties = oCssItemPropertyCollection.ListCssItemPropertyBySkin(SiteSkinID);
            string styleString = "";
            for (int i = 0; i < DtItemProperties.Rows.Count; i++)
            {
                int CssItemPropertyID = (int)DtItemProperties.Rows[i]["CssItemPropertyID"];
                string TempStr = DtItemProperties.Rows[i]["CodeValue"].ToString();

                string[] ArrValue = TempStr.Split(',');

                styleString += DtItemProperties.Rows[i]["PropertyValue"].ToString() + "      ";
                if (ArrValue.Length > 0)
                {
                    styleString += "{" + String.Format(DtItemProperties.Rows[i]["FormCode"].ToString(), ArrValue) + "}\r\n";
                }
            }

            DoCreatDefaultCSS(styleString);
        }

        /// <summary>
        /// The old file is deleted and fully rewritten as UTF-8. File.Delete does not throw when
        /// the file is missing, so the first write also succeeds.
        /// </summary>
        private void DoCreatDefaultCSS(string FileLine)
        {
            string FileInfo = Server.MapPath("/Main/") + "\\Styles\\main.css";
            try
            {
                System.IO.File.Delete(FileInfo);
                oIOHelper.WriteText(FileInfo, FileLine, "UTF-8");
            }
            catch
            {
                oStringHelper.MessageID = 30;
                Response.Redirect("SiteSkinItem.aspx?MessageID=" + oStringHelper.MessageID);
            }
        }

        /// <summary>
        /// Copies the stylesheet named by the CssUri app setting into every web item folder as
        /// Styles\&lt;ItemClip&gt;.css, replacing any existing copy. The item whose ID matches the
        /// site basic WebItemID setting is skipped.
        /// </summary>
        private void SetSkinClip(int SiteSkinID)
        {
            int SiteHead = int.Parse(SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID));
            string SkinClip = Server.MapPath("/Main/SiteSkin/") + SiteSkinID + "\\";
            string ClipPath = Server.MapPath("/");

            DataTable WebItems = oWebItemCollection.ListWebItemOrd();
            for (int i = 0; i < WebItems.Rows.Count; i++)
            {
                int WebItemID = (int)WebItems.Rows[i]["WebItemID"];
                if (WebItemID != SiteHead)
                {
                    string ItemClip = WebItems.Rows[i]["ItemClip"].ToString();
                    string CssPath = Server.MapPath("/Main/") + System.Configuration.ConfigurationManager.AppSettings["CssUri"];
                    string NCssFileInfo = ClipPath + ItemClip + "\\Styles\\" + ItemClip + ".css";
                    if (System.IO.File.Exists(NCssFileInfo))
                    {
                        System.IO.File.Delete(NCssFileInfo);
                    }
                    System.IO.File.Copy(CssPath, NCssFileInfo);
                }
            }
        }

        /// <summary>
        /// Copies only the top-level files of ImgClip and overwrites matching names. NewImgClip is
        /// joined directly with each file name, so it must end with a path separator. When ImgClip
        /// does not exist, only the ExDir call on the target runs.
        /// </summary>
        private void CopyImg(string ImgClip, string NewImgClip)
        {
            oIOHelper.ExDir(NewImgClip);

            if (System.IO.Directory.Exists(ImgClip))
            {
                System.IO.DirectoryInfo Di = new System.IO.DirectoryInfo(ImgClip);
                System.IO.FileInfo[] Fis = Di.GetFiles();
                for (int i = 0; i < Fis.Length; i++)
                {
                    System.IO.FileInfo Fi = Fis[i];
                    Fi.CopyTo(NewImgClip + Fi.Name, true);
                }
            }
        }
    }
}
