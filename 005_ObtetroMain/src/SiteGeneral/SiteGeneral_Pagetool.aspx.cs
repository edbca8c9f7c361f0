/*
 * Computes the page count and the range of page numbers a pager shows, from properties the host
 * sets before this control loads. Page_Load derives PageCon, PageStart and PageEnd, and calls
 * getPageCount only when the pages outnumber ShowCount. It then strips the current page value from
 * PageRequest and prefixes the rest with &. getStyle reports whether a given number is the current
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace Obtetro.Main.SiteGeneral
{
    public class SiteGeneral_PageTool : System.Web.UI.UserControl
    {
        private int m_TotalCount;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;
        /// <summary>
        /// Number of pages. It stays 0 when TotalCount is 0 or less.
        /// </summary>
        public int PageCon;
        public int PageStart;
        public int PageEnd;

        #region Attribute
        /// <summary> 记录总数 </summary>
        public int TotalCount
        {
            get { return m_TotalCount; }
            set { m_TotalCount = value; }
        }

        /// <summary> 每页记录数 </summary>
        public int PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }

        /// <summary> 页码 </summary>
        public int PageIndex
        {
            get { return m_PageIndex; }
            set { m_PageIndex = value; }
        }

        /// <summary> 跳转地址 </summary>
        public string PageUrl
        {
            get { return m_PageUrl; }
            set { m_PageUrl = value; }
        }

        /// <summary> PageStyle </summary>
        public int PageStyle
        {
            get { return m_PageStyle; }
            set { m_PageStyle = value; }
        }

        /// <summary> 页面显示数 </summary>
        public int ShowCount
        {
            get { return m_ShowCount; }
            set { m_ShowCount = value; }
        }

        /// <summary> 页面参数 </summary>
        public string PageRequest
        {
            get { return m_PageRequest; }
            set { m_PageRequest = value; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            PageCon = 0;
            if (TotalCount > 0)
            {
                // Rounds up: 37 records at 8 per page give PageCon 5, and 40 records give exactly
                // 5. PageSize must be nonzero once TotalCount is positive.
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = (TotalCount / PageSize) + 1;
                }
            }

            if (PageCon > ShowCount)
            {
                getPageCount();
            }
            else
            {
                // With no pages, the range runs from 1 to 0 and is therefore empty.
                PageStart = 1;
                PageEnd = PageCon;
            }

            if (PageRequest != null)
            {
                // The first replace drops "P=<index>&" and the second drops a remaining
                // "P=<index>". For "type=2&P=3" with PageIndex 3, the result is "type=2&".
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }
            if (PageRequest != "")
            {
                // Non-empty leftovers get a leading &, so "type=2" becomes "&type=2".
                PageRequest = "&" + PageRequest;
            }
        }

        #region 根据PageIndex设置Page显示
        private void getPageCount()
        {
            // With ShowCount 5 and PageCon 10: page 2 gives 1 to 5, page 6 gives 4 to 7, and page
            // 10 gives 6 to 10.
            int HalfShow = ShowCount / 2;
            if (PageIndex - HalfShow < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else
            {
                if (PageIndex + HalfShow - 1 > PageCon)
                {
                    // Near the end, the window is pulled back to end on PageCon. Page 10 of 10
                    // starts at 10 - (5 - 1) = 6.
                    PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                    PageEnd = PageCon;
                }
                else
                {
                    PageStart = PageIndex - HalfShow;
                    PageEnd = PageIndex + HalfShow - 1;
                }
            }
        }
        #endregion

        #region 获得PageCss
        public bool getStyle(int intPageIndex)
        {
            // True only for the page number equal to PageIndex.
            if (intPageIndex == PageIndex)
            {
                return true;
            }
            else
            {
                return false;
            }
        } 
        #endregion
    }
}
