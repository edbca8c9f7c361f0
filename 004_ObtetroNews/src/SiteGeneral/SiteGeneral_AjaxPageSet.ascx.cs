/*
 * Pager for in-page paging. The host sets TotalCount, PageSize, PageIndex, ShowCount and
 * PageRequest before Page_Load. The load then computes the page count and the window
 * PageStart..PageEnd that the markup renders as page links. When there are more pages than
 * ShowCount, the window slides with the current page. PageRequest is also cleaned of the current
 * page parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace Obtetro.News.SiteGeneral
{
    public partial class SiteGeneral_AjaxPageSet : System.Web.UI.UserControl
    {
        /// <summary>
        /// Outputs of Page_Load: the total number of pages, and the first and last page numbers to
        /// show.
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
        private string m_DivName = "";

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

        public string DivName
        {
            set { this.m_DivName = value; }
            get { return this.m_DivName; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PageCon = 0;
            if (TotalCount > 0)
            {
                // Ceiling division: 45 items at 10 per page give 4 full pages plus one partial
                // page, so PageCon is 5. A PageSize of zero with a positive TotalCount throws
                // DivideByZeroException.
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = (TotalCount / PageSize) + 1;
                }
            }

            // When every page fits, the window is 1..PageCon; with TotalCount 0 this is 1..0, an
            // empty range.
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
                // Removes "P=<PageIndex>&" so a page number can be added again; "P=3&K=x" with
                // PageIndex 3 becomes "K=x". A trailing "P=3" without an ampersand is kept, and no
                // leading & is added.
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
            }
            else
            {
                PageRequest = "";
            }
        }

        /// <summary>
        /// Picks a window ShowCount wide. Near page 1 it is pinned to the start, near the last page
        /// it is pinned to the end, and otherwise it sits with PageMiddle pages before PageIndex.
        /// </summary>
        private void getPageCount()
        {
            int PageMiddle = ShowCount / 2;

            // With ShowCount 10 (PageMiddle 5) and PageCon 20, PageIndex 3 gives 3-5 < 1, so the
            // window is 1..10.
            if ((PageIndex - PageMiddle) < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else
            {
                if ((PageIndex + PageMiddle - 1) > PageCon)
                {
                    // PageIndex 18 gives 18+4 > 20, so the start is 18-(10-3) = 11 and the window
                    // 11..20 is still 10 wide.
                    PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                    PageEnd = PageCon;
                }
                else
                {
                    // PageIndex 8 gives 3..12. With an odd ShowCount such as 7, PageMiddle is 3
                    // and index 8 gives 5..10, which is 6 pages.
                    PageStart = PageIndex - PageMiddle;
                    PageEnd = PageIndex + PageMiddle - 1;
                }
            }
        }

        /// <summary>
        /// Returns the page number as text; this version does not compare it with PageIndex.
        /// </summary>
        public string getStyle(int intPageIndex)
        {
            return intPageIndex.ToString();
        }
    }
}
