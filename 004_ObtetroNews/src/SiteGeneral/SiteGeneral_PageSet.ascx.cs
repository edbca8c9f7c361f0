/*
 * Pager for link-based paging. The host sets TotalCount, PageSize, PageIndex, ShowCount and
 * PageRequest before Page_Load. The load computes the page count and the window PageStart..PageEnd
 * of page numbers for the markup. It also turns PageRequest into a query-string tail without the
 * current page, and getStyle marks the current page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace Obtetro.News.SiteGeneral
{
    public partial class SiteGeneral_PageSet : System.Web.UI.UserControl
    {
        /// <summary>
        /// Filled by Page_Load: the total pages and the first and last page numbers in the visible
        /// window.
        /// </summary>
        public int PageCon = 0;
        public int PageStart = 0;
        public int PageEnd = 0;
        private int m_TotalCount = 0;
        private int m_PageSize = 0;
        private int m_PageIndex = 0;
        private string m_PageUrl = "";
        private int m_PageStyle = 0;
        private int m_ShowCount = 0;
        private string m_PageRequest = "";

        public int TotalCount
        {
            set { this.m_TotalCount = value; }
            get { return this.m_TotalCount; }
        }

        public int PageSize
        {
            set { this.m_PageSize = value; }
            get { return this.m_PageSize; }
        }

        public int PageIndex
        {
            set { this.m_PageIndex = value; }
            get { return this.m_PageIndex; }
        }

        public string PageUrl
        {
            set { this.m_PageUrl = value; }
            get { return this.m_PageUrl; }
        }

        public int PageStyle
        {
            set { this.m_PageStyle = value; }
            get { return this.m_PageStyle; }
        }

        public int ShowCount
        {
            set { this.m_ShowCount = value; }
            get { return this.m_ShowCount; }
        }

        public string PageRequest
        {
            set { this.m_PageRequest = value; }
            get { return this.m_PageRequest; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PageCon = 0;
            if (TotalCount > 0)
            {
                // Ceiling division: 25 items at 10 per page give PageCon 3, while 30 give exactly
                // 3. PageSize 0 with TotalCount above 0 throws DivideByZeroException.
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = (TotalCount / PageSize) + 1;
                }
            }

            // If all pages fit in ShowCount, the window is 1..PageCon; a TotalCount of 0 gives the
            // empty range 1..0.
            if (PageCon > ShowCount)
            {
                getPageCount();
            }
            else
            {
                PageStart = 1;
                PageEnd = PageCon;
            }

            if (PageRequest != null)
            {
                // The first pass drops the page parameter when more parameters follow: "P=3&K=x"
                // with PageIndex 3 becomes "K=x".
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
                // The second pass drops it when nothing follows it, so "P=3" alone becomes empty.
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }

            // A remaining query gets a leading & so it can be appended after a page parameter;
            // "K=x" becomes "&K=x", and an empty one stays empty.
            if (PageRequest != "")
            {
                PageRequest = "&" + PageRequest;
            }
        }

        /// <summary>
        /// Window ShowCount wide: pinned at the start, pinned at the end, or centred with
        /// PageMiddle pages before PageIndex. For ShowCount 10 and PageCon 12, PageIndex 6 gives
        /// 6-5 = 1, which is not below 1, and 6+4 ≤ 12, so the window is 1..10.
        /// </summary>
        private void getPageCount()
        {
            int PageMiddle = ShowCount / 2;

            if ((PageIndex - PageMiddle) < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else
            {
                if ((PageIndex + PageMiddle - 1) > PageCon)
                {
                    // PageIndex 12 gives 12+4 > 12, so the start is 12-(10-1) = 3 and the window
                    // is 3..12.
                    PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                    PageEnd = PageCon;
                }
                else
                {
                    PageStart = PageIndex - PageMiddle;
                    PageEnd = PageIndex + PageMiddle - 1;
                }
            }
        }

        /// <summary>
        /// True only for the current page, so the markup can style that link apart from the rest.
        /// </summary>
        public bool getStyle(int intPageIndex)
        {
            if (intPageIndex == PageIndex)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
