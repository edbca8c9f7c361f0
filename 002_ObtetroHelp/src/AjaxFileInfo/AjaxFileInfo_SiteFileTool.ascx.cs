/*
 * Lists stored site files eight per page for a paged listing shown in the EditImageList element,
 * and builds their display URLs. Page_Load sets an empty name filter and a site item ID, then
 * calls BindList. BindList counts the matches, configures the PageSet1 pager and loads one page
 * into dtSiteFile for the markup to render. GetImgUrl is called once per row and overwrites the
 * shared oSiteFile field on each call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;
using Obtetro.Help.SiteGeneral;

namespace Obtetro.Help.AjaxFileInfo
{
	public class AjaxFileInfo_SiteFileTool : System.Web.UI.UserControl
	{
        /// <summary>
        /// PageSet1
        /// </summary>
        protected SiteGeneral_AjaxPageSet PageSet1;
        /// <summary>
        /// oSiteFile
        /// </summary>
        SiteFile oSiteFile = new SiteFile();
        /// <summary>
        /// oSiteFileCollection
        /// </summary>
        SiteFileCollection oSiteFileCollection = new SiteFileCollection();
        /// <summary>
        /// dtSiteFile
        /// </summary>
        public DataTable dtSiteFile = new DataTable();
        /// <summary>
        /// ImgName
        /// </summary>
        private string ImgName;
        /// <summary>
        /// WebItemID
        /// </summary>
        private int WebItemID;

        /// <summary>
        /// 显示
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ImgName = "";
            // A non-numeric value from SiteHelper.GetSiteBasic makes int.Parse throw and stops the
            // page.
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            BindList();
        }
        /// <summary>
        /// 页面绑定
        /// </summary>
        private void BindList()
        {
            //设置变量
            int PageSize = 8;
            int TotalCount = oSiteFileCollection.PageSiteFileNameSearchImgCon(ImgName, WebItemID);
            // With no matches the pager is hidden and dtSiteFile stays the empty table created
            // with the field, so nothing is listed.
            if (TotalCount > 0)
            {
                //页面的参数
                int PageIndex = 1;
                if (Request.Params["P"] != null)
                {
                    // The page number defaults to 1 and goes, with PageSize, both to the pager and
                    // to the paged query; a non-numeric P throws.
                    PageIndex = int.Parse(Request.Params["P"]);
                }
                //公共的部分
                PageSet1.PageIndex = PageIndex;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "/Help/AjaxFileInfo/SiteFileTool";
                PageSet1.TotalCount = TotalCount;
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
        /// <summary>
        /// GetImgUrl
        /// </summary>
        public string GetImgUrl(int SiteFileID,byte ImgMode)
        {
            string urlstring = "";
            IOHelper _IOHelper = new IOHelper();
            try
            {
                oSiteFile = oSiteFileCollection.SiteFile(SiteFileID);
                // Mode 0 yields the original file: ID 42 with FileExt png becomes 42.png in the
                // folder built by GetFullUri. Any other mode yields 42_s.jpg in that same folder.
                if(ImgMode==0)
                    urlstring = "/Main/SiteFile/" + _IOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "." + oSiteFile.FileExt;
                else
                    urlstring = "/Main/SiteFile/" + _IOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "_s.jpg";

            }
            catch 
            {
                // Any lookup failure gives an empty string, which is still passed through
                // ResolveUrl.
                urlstring = "";
            }
            return ResolveUrl(urlstring);
        }

       
}
}
