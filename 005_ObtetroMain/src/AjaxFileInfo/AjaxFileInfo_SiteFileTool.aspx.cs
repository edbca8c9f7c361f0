/*
 * Lists the current site item's files, eight per page, and builds their image paths. Page_Load
 * reads the site item ID from site settings and calls BindList. BindList asks the collection for a
 * count and configures the PageSet1 pager from that count and the P query value. It then loads one
 * page of rows into dtSiteFile. GetImgUrl maps a file ID to its full-size or thumbnail path and
 * can be called once the rows exist.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SiteGeneral;
using System.Data;

namespace Obtetro.Main.AjaxFileInfo
{
    public class AjaxFileInfo_SiteFileTool : System.Web.UI.UserControl
    {
        protected SiteGeneral_AjaxPageSet PageSet1;

        #region 属性定义
        private string ImgName;
        private int WebItemID;
        SiteFile oSiteFile = new SiteFile();
        /// <summary>
        /// Stays an empty table when the count is zero, so no rows are available to bind.
        /// </summary>
        public DataTable dtSiteFile = new DataTable();
        SiteFileCollection oSiteFileCollection = new SiteFileCollection();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            ImgName = "";
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(SysCode.WebBasicMgtInfo.WebItemID));
            BindList();
        }

        #region BindList 绑定信息列表
        /// <summary> 绑定信息列表 </summary>
        private void BindList()
        {
            int PageSize = 8;
            // An empty ImgName is passed as the name filter. A result of zero or less hides the
            // pager and skips the page query.
            int TotalPages = oSiteFileCollection.PageSiteFileNameSearchImgCon(ImgName, WebItemID);
            if (TotalPages > 0)
            {
                int PageIndex = 1;
                if (Request.Params["P"] != null)
                {
                    // Defaults to page 1. A P value that is not numeric makes int.Parse throw.
                    PageIndex = int.Parse(Request.Params["P"]);
                }

                PageSet1.PageIndex = PageIndex;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "/Main/AjaxFileInfo/SiteFileTool";
                PageSet1.TotalCount = TotalPages;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 5;
                PageSet1.PageRequest = "";
                PageSet1.Visible = true;
                PageSet1.DivName = "EditImageList";

                dtSiteFile = oSiteFileCollection.PageSiteFileNameSearchImg(ImgName, WebItemID, PageSize, PageIndex);
            }
            else 
            {
                PageSet1.Visible = false;
            }
        }
        #endregion

        #region GetImgUrl 获得文件路径
        /// <summary> 获得文件路径 </summary>
        /// <param name="SiteFileID">文件ID</param>
        /// <param name="ImgMode">0正常图片，1缩略图</param>
        public string GetImgUrl(int SiteFileID, byte ImgMode)
        {
            string ImgUrl = "";
            IOHelper oIOHelper = new IOHelper();
            try
            {
                // Overwrites the shared oSiteFile on every call. Any failure in the lookup or in
                // building the path falls to the catch, which yields an empty path.
                oSiteFile = oSiteFileCollection.SiteFile(SiteFileID);
                if (ImgMode == 0)
                {
                    // Mode 0 gives the stored file with its own extension, so ID 42 with extension
                    // png ends in 42.png. Any other mode gives the 42_s.jpg thumbnail.
                    ImgUrl = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "." + oSiteFile.FileExt;
                }
                else
                {
                    ImgUrl = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "_s.jpg";
                }
            }
            catch
            {
                ImgUrl = "";
            }
            return this.ResolveUrl(ImgUrl);
        }
        #endregion
    }
}
