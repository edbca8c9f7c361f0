/*
 * On every request, including postbacks, Page_Load reads the site ID from
 * SiteHelper.GetSiteBasic(5) and calls BindList. BindList first counts the site's image files for
 * the ImgName filter, then either configures the PageSet1 pager and loads one page of rows into
 * dtSiteFile, or hides the pager. The markup can then call GetImgUrl for each row to build the
 * image's full-size or thumbnail URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.SysCode;
using Obtetro.News.HelperCode;
using Obtetro.News.SiteGeneral;

namespace Obtetro.News.AjaxFileInfo
{
    public partial class AjaxFileInfo_SiteFileTool : System.Web.UI.UserControl
    {
        protected SiteGeneral_AjaxPageSet PageSet1;
        //附件資料 檔名 網站ID
        SiteFileCollection oSiteFileCollection = new SiteFileCollection();
        /// <summary>
        /// Public so the markup can bind to it; it stays an empty table when the count query
        /// returns zero.
        /// </summary>
        public DataTable dtSiteFile = new DataTable();

        private string ImgName;
        private int WebItemID;

        protected void Page_Load(object sender, EventArgs e)
        {
            ImgName = "";

            //圖片檔ID 站台ID
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));

            BindList();
        }

        private void BindList()
        {
            int PageSize = 8;
            // The count runs before any paging, so the page query only runs when at least one file
            // exists.
            int TotalCount = oSiteFileCollection.PageSiteFileNameSearchImgCon(ImgName, WebItemID);

            //如果有此類
            if (TotalCount > 0)
            {
                //第幾頁
                int P = 1;
                if (Request.Params["P"] != null)
                {
                    // int.Parse throws on a non-numeric P, and there is no upper bound check, so a
                    // page past the last one is passed through as is.
                    P = int.Parse(Request.Params["P"]);
                }

                PageSet1.PageIndex = P;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "/News/AjaxFileInfo/SiteFileTool";
                PageSet1.TotalCount = TotalCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 5;
                PageSet1.PageRequest = "";
                PageSet1.Visible = true;

                PageSet1.DivName = "EditImageList";
                // With PageSize 8, a request with P=3 asks for the third block of eight rows.
                dtSiteFile = oSiteFileCollection.PageSiteFileNameSearchImg(ImgName, WebItemID, PageSize, P);
            }
            else
            {
                PageSet1.Visible = false;
            }
        }


        /// <summary>
        /// Shared by every GetImgUrl call, so it holds whichever file was looked up last.
        /// </summary>
        private SiteFile oSiteFile = new SiteFile();

        /// <summary>
        /// ImgMode 0 builds the full-size URL with the stored extension, and any other value builds
        /// the thumbnail URL. For SiteFileID 57 with FileExt "png", mode 0 ends in "/57.png" and
        /// mode 1 ends in "/57_s.jpg".
        /// </summary>
        public string GetImgUrl(int SiteFileID, byte ImgMode)
        {
            string ImgUrl = "";
            IOHelper oIOHelper = new IOHelper();
            try
            {
                oSiteFile = oSiteFileCollection.SiteFile(SiteFileID);
                
                //大圖
                if (ImgMode == 0)
                {
                    ImgUrl = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "." + oSiteFile.FileExt;
                }
                //小圖
                else
                {
                    ImgUrl = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "_s.jpg";
                }
            }
            catch
            {
                // Any failure in the lookup or path building gives an empty URL instead of an
                // exception.
                ImgUrl = "";
            }

            return this.ResolveUrl(ImgUrl);
        }
    }
}
