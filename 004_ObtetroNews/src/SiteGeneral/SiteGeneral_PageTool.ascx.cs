/*
 * Pager tool with the same contract as the page set. Before Page_Load the host fills TotalCount,
 * PageSize, PageIndex, ShowCount and PageRequest. The load derives PageCon and the window
 * PageStart..PageEnd, and turns PageRequest into an &-prefixed query tail without the current
 * page. getStyle flags the current page for the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace Obtetro.News.SiteGeneral
{
    public partial class SiteGeneral_PageTool : System.Web.UI.UserControl
    {
        /// <summary>
        /// Results of Page_Load: the page count and the bounds of the visible page-number window.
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
                // Rounds up: 31 items at 15 per page give 2 full pages and one partial page, so
                // PageCon is 3. PageSize 0 with TotalCount above 0 throws DivideByZeroException.
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = (TotalCount / PageSize) + 1;
                }
            }

            // The sliding window is needed only when pages outnumber ShowCount; otherwise the
            // window is 1..PageCon, and it is empty when TotalCount is 0.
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
                // The first pass strips "P=<PageIndex>&"; "P=2&S=5" with PageIndex 2 becomes
                // "S=5".
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
                // The second pass strips a final "P=<PageIndex>" that has no ampersand after it.
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }

            // A non-empty remainder is prefixed with & so it can follow another parameter; an
            // empty one stays empty.
            if (PageRequest != "")
            {
                PageRequest = "&" + PageRequest;
            }
        }

        /// <summary>
        /// With ShowCount 6 (PageMiddle 3) and PageCon 15, PageIndex 2 gives 2-3 &lt; 1, so the
        /// window is 1..6.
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
                    // PageIndex 14 gives 14+2 > 15, so the start is 14-(6-2) = 10 and the window
                    // is 10..15, keeping all 6 slots.
                    PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                    PageEnd = PageCon;
                }
                else
                {
                    // PageIndex 7 gives the window 4..9: three pages before the current one and
                    // two after.
                    PageStart = PageIndex - PageMiddle;
                    PageEnd = PageIndex + PageMiddle - 1;
                }
            }
        }

        /// <summary>
        /// True only when the number is the current PageIndex.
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
