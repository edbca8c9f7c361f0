/*
 * Lists uploaded site images one page at a time for an Ajax image picker and turns file IDs into
 * image URLs. Page_Load clears the name filter and reads the platform item ID from site basic
 * setting 5. BindList then counts the matching files and, when there are any, sets up the pager
 * control and loads one page into dtSiteFile for the markup to render. GetImgUrl is called for
 * each row during rendering and reuses the shared collection and the oSiteFile field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.SysCode;
using Obtetro.Hire.HelperCode;


using System.Data.SqlClient;

namespace Obtetro.Hire.AjaxFileInfo
{
    public partial class AjaxFileInfo_SiteFileTool : System.Web.UI.UserControl
    {
        SiteFile oSiteFile = new SiteFile();
        SiteFileCollection oSiteFileCollection = new SiteFileCollection();
        public DataTable dtSiteFile = new DataTable();
        private string ImgName;
        //平台类型ID
        private int WebItemID;
        protected Obtetro.Hire.SiteGeneral.SiteGeneral_AjaxPageSet PageSet1;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.ImgName = "";
            // int.Parse throws if the setting is not a whole number, so the page fails before any
            // list is bound.
            WebItemID = int.Parse(SiteHelper.GetSiteBasic(5));
            BindList();
        }

        /// <summary>
        /// 绑定数据列表
        /// </summary>
        private void BindList()
        {

            //每页显示数
            int iPageSize = 8;
            int totalCount;

            //获取所有记录
            totalCount = oSiteFileCollection.PageSiteFileNameSearchImgCon(this.ImgName, this.WebItemID);
            // With no matches the pager is hidden and dtSiteFile stays the empty table created
            // with the field.
            if (totalCount > 0)
            {
                //当前页数
                int iPageIndex = 1;
                if (Request.Params["P"] != null)
                {
                    // A non-numeric P throws FormatException here; a missing P means page 1.
                    iPageIndex = int.Parse(Request.Params["P"]);
                }

                PageSet1.PageIndex = iPageIndex;
                PageSet1.PageSize = iPageSize;
                PageSet1.PageUrl = "/Hire/AjaxFileInfo/SiteFileTool";
                PageSet1.TotalCount = totalCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 5;
                PageSet1.PageRequest = "";
                PageSet1.Visible = true;
                PageSet1.DivName = "EditImageList";

                // Uses the same empty name filter and item ID as the count, so the pager total and
                // the page rows agree.
                dtSiteFile = this.oSiteFileCollection.PageSiteFileNameSearchImg(this.ImgName,this.WebItemID,  iPageSize, iPageIndex);
            }
            else
            {
                PageSet1.Visible = false;

            }

        }

        /// <summary>
        /// 得到图片地址
        /// </summary>
        /// <param name="SiteFileID">文件ID</param>
        /// <param name="ImgMode">0为原图，其他为缩略图</param>
        /// <returns>图片地址</returns>
        public string GetImgUrl(int SiteFileID, byte ImgMode)
        {
            string stRe = "";
            IOHelper oIOHelper = new IOHelper();
            try
            {
                // Overwrites the shared oSiteFile field on every call, so after rendering it holds
                // the last file looked up.
                this.oSiteFile = this.oSiteFileCollection.SiteFile(SiteFileID);
                if (ImgMode == 0)
                {
                    // Example: ID 37 with FileExt "png" gives "/Main/SiteFile/" + GetFullUri(37,
                    // 2000) + "/37.png"; the thumbnail branch gives ".../37_s.jpg" whatever the
                    // original extension is.
                    stRe = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "." + this.oSiteFile.FileExt;
                }
                else
                {
                    stRe = "/Main/SiteFile/" + oIOHelper.GetFullUri(SiteFileID, 2000) + "/" + SiteFileID + "_s.jpg";
                }
            }
            catch
            {
                // Any failed lookup gives an empty path, which is still passed to ResolveUrl.
                stRe = "";
            }
            return ResolveUrl(stRe);
        }
    }
}
