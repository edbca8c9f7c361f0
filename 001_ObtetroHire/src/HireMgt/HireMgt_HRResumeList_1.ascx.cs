/*
 * Shows one page of resumes filtered by status, with a pager above and below the list. Page_Load
 * takes the status from the query string, defaulting to 0. BindList then counts the matching
 * resumes, configures both pagers identically and loads the requested page into dtHRResume.
 * GetPositionName and GetStatusName turn a position ID and a status code into display text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.App_Code;
using Obtetro.Hire.SiteGeneral;

namespace Obtetro.Hire.HireMgt
{
    /// <summary>
    /// ASP.HireMgt_HRResumeList_ascx 的摘要说明
    /// </summary>
    public class HireMgt_HRResumeList_1 : System.Web.UI.UserControl
    {
        #region 页面对象申明区域

        public StringHelper oStringHelper = new StringHelper();

        #endregion

        #region 字段、属性申明
        public byte Status;
        /// <summary>
        /// Stays an empty table when nothing matches, because BindList fills it only when the count
        /// is positive.
        /// </summary>
        public DataTable dtHRResume = new DataTable();
        protected SiteGeneral_PageSet PageSet2;
        protected SiteGeneral_PageSet PageSet1;

        #endregion

        #region 生成的代码
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request.QueryString["Status"] != null)
            {
                Status = byte.Parse(Request.QueryString["Status"]);
            }
            else
            {
                Status = 0;
            }
            BindList();
        }

        #endregion

        private void BindList()
        {
            // Ten rows per page; the same size goes to both pagers and to the page query, so their
            // paging agrees.
            int PageSize;
            #region 设定
            //设定页面大小
            PageSize = 10;
            #endregion

            #region 分页使用
            HRResumeCollection oHRResumeCollection = new HRResumeCollection();
            int ProCount;
            // The count of resumes with this status decides whether paging happens and is also
            // each pager's total.
            ProCount = oHRResumeCollection.PageHRResumeByStatusCon(Status);
            if (ProCount > 0)
            {
                int PageIndex;
                PageIndex = 1;
                if (Request.QueryString["P"] != null)
                {
                    PageIndex = int.Parse(Request.QueryString["P"]);
                }
                // The page number is kept in the session, where the management controls read
                // Session["P"] to redirect back to the same page.
                Session["P"] = PageIndex;

                PageSet1.PageIndex = PageIndex;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "/Hire/HireMgt/HRResumeList.aspx";
                PageSet1.TotalCount = ProCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                // Each pager receives the whole current query string, Status included.
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = PageIndex;
                PageSet2.PageSize = PageSize;
                PageSet2.PageUrl = "/Hire/HireMgt/HRResumeList.aspx";
                PageSet2.TotalCount = ProCount;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;
                // For example, 23 matches with P=3 gives both pagers a total of 23 at page size
                // 10, and page 3 is requested here.
                dtHRResume = oHRResumeCollection.PageHRResumeByStatus(Status, PageSize, PageIndex);
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;
            }
            #endregion
        }

        public string GetPositionName(int HRPositionID)
        {
            HRPosition oHRPosition = new HRPosition();
            HRPositionCollection oHRPositionCollection = new HRPositionCollection();
            try
            {
                // A failed lookup is swallowed, so the new HRPosition created above is returned
                // with whatever PositionName a fresh instance holds.
                oHRPosition = oHRPositionCollection.HRPosition(HRPositionID);
            }
            catch { }
            return oHRPosition.PositionName;
        }

        public string GetStatusName(Byte Input)
        {
            // Codes outside 0 to 4 match no case and return the empty string.
            string re = "";
            switch(Input)
            {
                case 0:
                    re = "未阅";
                    break;
                case 1:
                    re = "已通知";
                    break;
                case 2:
                    re = "不录取";
                    break;
                case 3:
                    re = "已面试";
                    break;
                case 4:
                    re = "已录取";
                    break;
            }
            return re;
        }
    }
}
