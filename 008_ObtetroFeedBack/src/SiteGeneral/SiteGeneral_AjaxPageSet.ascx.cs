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
    /// <summary>
    /// Builds the window of page numbers for a pager from settings the host must assign before
    /// Page_Load: TotalCount, PageSize, PageIndex and ShowCount. Page_Load derives the page count
    /// PageCon. It then either spans every page or lets getPageCount pick a ShowCount-wide window
    /// around PageIndex. The window is left in PageStart and PageEnd for the markup. It also strips
    /// the current "P=n&amp;" pair from PageRequest. getStyle returns the page number as text.
    /// </summary>
    public class SiteGeneral_AjaxPageSet : System.Web.UI.UserControl
    {
        private int m_TotalCount;
        public int PageCon;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;
        private string m_DivName;
        public int PageStart;
        public int PageEnd;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Ceiling division: 25 items with PageSize 10 give 25/10 + 1 = 3 pages. Zero or
            // negative TotalCount leaves 0 pages. A positive TotalCount with PageSize 0 throws
            // DivideByZeroException.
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
            // With every page fitting, the range is 1..PageCon. When PageCon is 0 this yields
            // PageStart 1 and PageEnd 0, an empty range.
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
                // PageIndex is spliced into a regex pattern. Only the pair followed by '&' is
                // removed, so a final "P=n" with no '&' after it stays in place. A null
                // PageRequest becomes an empty string.
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
            }
            else
            {
                PageRequest = "";
            }
        }
        /// <summary>
        /// Called only when PageCon exceeds ShowCount. Take ShowCount 10 (half 5) and PageCon 20.
        /// PageIndex 3 gives 1..10. PageIndex 12 gives 7..16. PageIndex 18 gives 18+4 &gt; 20, so
        /// the window is right-aligned: start = 18-(10-3) = 11, end 20.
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
        /// Returns only the number as text; the page's state plays no part.
        /// </summary>
        public string getStyle( int intPageIndex)
        {
            return intPageIndex.ToString();
        }
        public int TotalCount
        {
            get { return m_TotalCount; }
            set { m_TotalCount = value; }
        }
        public int PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }
        public int PageIndex
        {
            get { return m_PageIndex; }
            set { m_PageIndex = value; }
        }
        public string PageUrl
        {
            get { return m_PageUrl; }
            set { m_PageUrl = value; }
        }
        public int PageStyle
        {
            get { return m_PageStyle; }
            set { m_PageStyle = value; }
        }
        public int ShowCount
        {
            get { return m_ShowCount; }
            set { m_ShowCount = value; }
        }
        public string PageRequest
        {
            get { return m_PageRequest; }
            set { m_PageRequest = value; }
        }
        public string DivName
        {
            get { return m_DivName; }
            set { m_DivName = value; }
        }
    }
}
