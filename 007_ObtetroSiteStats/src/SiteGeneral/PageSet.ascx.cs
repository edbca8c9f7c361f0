/*
 * Pager for page links. The host sets TotalCount, PageSize, PageIndex and ShowCount, and
 * optionally PageRequest, before this control's Load. Page_Load works out the page count and a
 * window of at most ShowCount numbers around the current page, stored in PageCon, PageStart and
 * PageEnd. It then rewrites PageRequest into a suffix without the current page parameter. getStyle
 * reports whether a given page number is the current page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

namespace Obtetro.SiteStats.SiteGeneral
{
    public class SiteGeneral_PageSet : System.Web.UI.UserControl
    {
        private int m_TotalCount;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;

        /// <summary>
        /// PageCon为总页数；
        /// PageStart为页码起始数；
        /// PageEnd为页码结束数；
        /// 以上变量均需传递
        /// </summary>
        public int PageCon;
        public int PageStart;
        public int PageEnd;
        public int TotalCount
        {
            set
            {
                m_TotalCount = value;
            }
            get
            {
                return m_TotalCount;
            }
        }
        public int PageSize
        {
            set
            {
                m_PageSize = value;
            }
            get
            {
                return m_PageSize;
            }
        }
        public int PageIndex
        {
            set
            {
                m_PageIndex = value;
            }
            get
            {
                return m_PageIndex;
            }
        }
        public string PageUrl
        {
            set
            {
                m_PageUrl = value;
            }
            get
            {
                return m_PageUrl;
            }
        }
        public int PageStyle
        {
            set
            {
                m_PageStyle = value;
            }
            get
            {
                return m_PageStyle;
            }
        }
        public int ShowCount
        {
            set
            {
                m_ShowCount = value;
            }
            get
            {
                return m_ShowCount;
            }
        }
        public string PageRequest
        {
            set
            {
                m_PageRequest = value;
            }
            get
            {
                return m_PageRequest;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            PageCon = 0;
            // This is ceiling division: 45 items at 10 per page gives 5 pages. A PageSize of 0
            // with items present throws. No items leaves PageCon 0 and an empty 1-to-0 range.
            if (TotalCount > 0)
            {
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = (TotalCount / PageSize) + 1;
                }
            }
            // The window applies only when the pages outnumber ShowCount.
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
                // The ampersand form is removed first, then the bare form. "P=2&K=x" becomes
                // "K=x", and "K=x&P=2" becomes "K=x&".
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }
            // A non-empty remainder gets a leading ampersand so it can follow the page parameter;
            // for example, "K=x" becomes "&K=x".
            if (PageRequest != "")
            {
                PageRequest = "&" + PageRequest;
            }
        }
        /// <summary>
        /// 获取页码范围
        /// </summary>
        private void getPageCount()
        {
            // With ShowCount 10 and 20 pages, i is 5. Page 3 gives 1 to 10. Page 18 passes 22 >
            // 20, so the window starts at 18 - (10 - 3) = 11 and ends at 20. Page 10 gives 5 to
            // 14.
            int i = ShowCount / 2;
            if ((PageIndex - i) < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else if ((PageIndex + i - 1) > PageCon)
            {
                PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                PageEnd = PageCon;
            }
            else
            {
                PageStart = PageIndex - i;
                PageEnd = PageIndex + i - 1;
            }
        }
        /// <summary>
        /// 当前页码样式
        /// </summary>
        /// <param name="intPageIndex">当前循环的页码</param>
        /// <returns>true表示为当前页</returns>
        public bool getStyle(int intPageIndex)
        {
            // Returns true only for the page equal to PageIndex.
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
