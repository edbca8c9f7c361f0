/*
 * Pager: Page_Load turns TotalCount, PageSize, PageIndex and ShowCount into a page count and a
 * window of at most ShowCount page numbers, published in PageCon, PageStart and PageEnd, and
 * strips the current P=index& pair from PageRequest. The properties must be set before Page_Load
 * runs, since nothing is recomputed later.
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
	///		SiteGeneral_AjaxPageSet 的摘要说明。
	/// </summary>
	public partial class SiteGeneral_AjaxPageSet : System.Web.UI.UserControl
    {
        private int m_TotalCount;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;
        private string m_DivName;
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
        public string DivName
        {
            get { return m_DivName; }
            set { m_DivName = value; }
        }
		
        
		protected void Page_Load(object sender, System.EventArgs e)
		{
            PageCon = 0;
            if (TotalCount > 0)
            {
                // Ceiling division: TotalCount 45 with PageSize 10 gives 4 + 1 = 5 pages; PageSize
                // must be nonzero here.
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = TotalCount / PageSize + 1;
                }
                
            }
                
            // When every page fits, all are shown; PageCon 0 gives PageStart 1 and PageEnd 0, an
            // empty range.
            if (PageCon > ShowCount)
                getPageCount();
            else
            {
                PageStart = 1;
                PageEnd = PageCon;
            }

            if (PageRequest != null)
            {
                // Drops the current page's "P=index&" pair, e.g. "P=3&k=x" on page 3 becomes
                // "k=x".
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
            }
            else
            {
                PageRequest = "";
            }
            
            
		}

        private void getPageCount()
        {
            int ConNum = ShowCount / 2;

            // Near the start the window is pinned to 1..ShowCount, e.g. page 3 of 20 with
            // ShowCount 10 gives 1..10.
            if (PageIndex - ConNum < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else if (PageIndex + ConNum - 1 > PageCon)
            {
                // Near the end the window finishes at PageCon and starts far enough back to hold
                // ShowCount pages: page 18 of 20 with ShowCount 10 gives 18 - (10 - 3) = 11, so
                // 11..20.
                PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                PageEnd = PageCon;
            }
            else
            {
                // Otherwise ConNum pages before and ConNum - 1 after: page 10 with ShowCount 10
                // gives 5..14.
                PageStart = PageIndex - ConNum;
                PageEnd = PageIndex + ConNum - 1;
            }

        }

        public string getStyle(int intPageIndex)
        {
            return intPageIndex.ToString();
        }
	}
}
