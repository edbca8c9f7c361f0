/*
 * Pager whose Page_Load converts TotalCount, PageSize, PageIndex and ShowCount into a page count
 * and a window of at most ShowCount numbers (PageCon, PageStart, PageEnd), and rewrites
 * PageRequest into a suffix with the current page's P value removed and a leading & when anything
 * remains. getStyle is true only for the current page. All inputs must be set before load.
 */
namespace Obtetro.AppPack.SiteGeneral
{
    using System;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Obtetro.AppPack.HelperCode;
    using Obtetro.AppPack.SiteConfig;

    /// <summary>
	///		SiteGeneral_PageSet 的摘要说明。
	/// </summary>
	public partial class SiteGeneral_PageSet : System.Web.UI.UserControl
    {
        private int m_TotalCount;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;
        public int PageCon;
        public int PageStart;
        public int PageEnd;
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
		
        
		protected void Page_Load(object sender, System.EventArgs e)
		{
            PageCon = 0;
            if (TotalCount > 0)
            {
                // Rounds up: 45 items at 10 per page gives 5 pages; PageSize must not be zero.
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = TotalCount / PageSize + 1;
                }
                
            }
                
            // When every page fits, the range is 1..PageCon, which is empty (1..0) when there are
            // no items.
            if (PageCon > ShowCount)
                getPageCount();
            else
            {
                PageStart = 1;
                PageEnd = PageCon;
            }

            if (PageRequest != null)
            {
                // The first pass removes "P=index&" inside the query, the second a "P=index" with
                // no trailing &; on page 3, "P=3&k=x" becomes "k=x" and "k=x&P=3" becomes "k=x&".
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex+"&", "");
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }

            // A non-empty remainder gets a leading &, e.g. "k=x" becomes "&k=x"; an empty one
            // stays empty.
            if (PageRequest != "")
            {
                PageRequest = "&" + PageRequest;
            }
            
		}

        private void getPageCount()
        {
            int ConNum = ShowCount / 2;

            // Near the start the window is 1..ShowCount, e.g. page 3 of 20 with ShowCount 10 gives
            // 1..10.
            if (PageIndex - ConNum < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else if (PageIndex + ConNum - 1 > PageCon)
            {
                // Near the end it ends at PageCon and reaches back ShowCount pages: page 18 of 20
                // gives 18 - (10 - 3) = 11, so 11..20.
                PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                PageEnd = PageCon;
            }
            else
            {
                // In the middle, ConNum pages before and ConNum - 1 after: page 10 with ShowCount
                // 10 gives 5..14.
                PageStart = PageIndex - ConNum;
                PageEnd = PageIndex + ConNum - 1;
            }

        }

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
