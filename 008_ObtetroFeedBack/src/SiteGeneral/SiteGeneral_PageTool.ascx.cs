/*
 * Computes the visible page-number range for a pager. The host must set TotalCount, PageSize,
 * PageIndex and ShowCount before Page_Load runs. Page_Load derives PageCon by ceiling division,
 * then keeps every page or hands off to getPageCount for a window of ShowCount pages. The window
 * is kept near PageIndex and clamped to both ends. The markup reads PageStart, PageEnd and a
 * PageRequest with the current page pair removed, and calls getStyle to mark the current page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using System.Text.RegularExpressions;

namespace Obtetro.FeedBack.SiteGeneral
{
    public class SiteGeneral_PageTool : System.Web.UI.UserControl
    {
        private int m_TotalCount;
        public int PageCon;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;
        public int PageStart;
        public int PageEnd;
        protected void Page_Load(object sender, EventArgs e)
        {
            // 30 items at 10 per page give exactly 3; 31 give 31/10 + 1 = 4. No items leave 0
            // pages. PageSize 0 with items throws DivideByZeroException.
            PageCon = 0;
            if (TotalCount > 0)
            {
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = TotalCount / PageSize + 1;
                }
            }
            if (PageCon > ShowCount)
            {
                getPageCount();
            }
            else
            {
                // All pages fit, so the range is 1..PageCon. For 0 pages that is 1..0, which lists
                // nothing.
                PageStart = 1;
                PageEnd = PageCon;
            }
            if (PageRequest != null)
            {
                // The first pass drops "P=n&" and the second a bare "P=n" left at the end.
                // PageIndex is inserted into the pattern as its decimal text.
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }
            // A leading '&' is added only to a non-empty remainder, so an empty request never
            // yields a stray '&'.
            if (PageRequest != "")
            {
                PageRequest = "&" + PageRequest;
            }
        }
        /// <summary>
        /// Only reached when PageCon &gt; ShowCount, so the window always has room to shift. Take
        /// ShowCount 4 (half 2) and PageCon 10. PageIndex 1 gives 1..4. PageIndex 5 gives 3..6.
        /// PageIndex 10 gives 10+1 &gt; 10, so start = 10-(4-1) = 7 and end = 10.
        /// </summary>
        private void getPageCount()
        {

            int intHalf = ShowCount / 2;
            if (PageIndex - intHalf < 1)//分页条数显示靠左显示
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else
            {
                if (PageIndex + intHalf - 1 > PageCon)//分页条数显示靠右显示
                {
                    PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                    PageEnd = PageCon;
                }
                else
                {
                    PageStart = PageIndex - intHalf;
                    PageEnd = PageIndex + intHalf - 1;
                }
            }

        }

        /// <summary>
        /// Compares against PageIndex, so this is meaningful only after the host has set it.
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
        /// <summary>
        /// 总笔数。
        /// </summary>
        public int TotalCount
        {
            get { return m_TotalCount; }
            set { m_TotalCount = value; }
        }

        /// <summary>
        /// 每页的显示量。
        /// </summary>
        public int PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }

        /// <summary>
        /// 当前页数。
        /// </summary>
        public int PageIndex
        {
            get { return m_PageIndex; }
            set { m_PageIndex = value; }
        }

        /// <summary>
        /// 当前Url。
        /// </summary>
        public string PageUrl
        {
            get { return m_PageUrl; }
            set { m_PageUrl = value; }
        }

        /// <summary>
        /// 分页样式。
        /// </summary>
        public int PageStyle
        {
            get { return m_PageStyle; }
            set { m_PageStyle = value; }
        }

        /// <summary>
        /// 分页显示条数。
        /// </summary>
        public int ShowCount
        {
            get { return m_ShowCount; }
            set { m_ShowCount = value; }
        }

        /// <summary>
        /// Set by the host before Page_Load. Page_Load rewrites it so it ends up either empty or
        /// starting with '&amp;', without the current page pair.
        /// </summary>
        public string PageRequest
        {
            get { return m_PageRequest; }
            set { m_PageRequest = value; }
        }

    }
}
