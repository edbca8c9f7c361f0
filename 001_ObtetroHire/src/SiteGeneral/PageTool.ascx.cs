/*
 * Prepares pager values after the host has set TotalCount, PageSize, PageIndex, ShowCount and
 * PageRequest. PageCon is the number of pages, PageStart to PageEnd are the page links to show,
 * and PageRequest holds the other query values ready to follow a P value. getStyle lets the
 * rendering flag the current page's link; PageUrl and PageStyle are only stored.
 */
namespace Obtetro.Hire.SiteGeneral
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class SiteGeneral_PageTool : System.Web.UI.UserControl
    {
        #region 属性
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

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalCount
        {
            set
            {
                m_TotalCount = value;
            }
            get { return m_TotalCount; }
        }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize
        {
            set
            {
                m_PageSize = value;
            }
            get { return m_PageSize; }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            set
            {
                m_PageIndex = value;
            }
            get { return m_PageIndex; }
        }

        /// <summary>
        /// 转跳链接
        /// </summary>
        public string PageUrl
        {
            set
            {
                m_PageUrl = value;
            }
            get { return m_PageUrl; }
        }

        /// <summary>
        /// 页码样式。
        /// </summary>
        public int PageStyle
        {
            set
            {
                m_PageStyle = value;
            }
            get { return m_PageStyle; }
        }

        /// <summary>
        /// 页码数量。
        /// </summary>
        public int ShowCount
        {
            set
            {
                m_ShowCount = value;
            }
            get { return m_ShowCount; }
        }

        /// <summary>
        /// 其他请求参数。
        /// </summary>
        public string PageRequest
        {
            set
            {
                m_PageRequest = value;
            }
            get { return m_PageRequest; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            PageCon = 0;
            // Rounds up: 7 rows at 3 a page give 2 full pages and one partial, so PageCon is 3. No
            // rows leave PageCon at 0; rows with PageSize 0 make the modulo throw.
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

            // If all pages fit within ShowCount, no window is computed and the links run from 1 to
            // PageCon.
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
                // The ampersand form is removed before the bare form so no stray ampersand
                // remains; with PageIndex 4, "P=4&K=1" becomes "K=1" and then "&K=1" below.
                PageRequest = System.Text.RegularExpressions.Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
                PageRequest = System.Text.RegularExpressions.Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }
            if (PageRequest != "")
            {
                PageRequest = "&" + PageRequest;
            }
        }

        /// <summary>
        /// Takes half of ShowCount on each side of PageIndex. With ShowCount 8 and PageCon 20,
        /// PageNum is 4: PageIndex 2 gives 1 to 8, PageIndex 10 gives 6 to 13, and PageIndex 19
        /// gives 13 to 20, because the range is shifted back to end at the last page.
        /// </summary>
        private void getPageCount()
        {
            int PageNum = ShowCount / 2;
            if (PageIndex - PageNum < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else
                if (PageIndex + PageNum - 1 > PageCon)
                {
                    PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                    PageEnd = PageCon;
                }
                else
                {
                    PageStart = PageIndex - PageNum;
                    PageEnd = PageIndex + PageNum - 1;
                }
        }

        /// <summary>
        /// Compares against PageIndex as set by the host, so it is true for exactly one page
        /// number.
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
