/*
 * Works out the numbers a pager needs: the page count from TotalCount and PageSize, the range of
 * page links around the current PageIndex, and the remaining query string without the current P
 * pair. The host must set the properties before this control loads. PageCon, PageStart and PageEnd
 * carry the results, and getStyle tells whether a page number is the current one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Hire.SiteGeneral
{
    public partial class SiteGeneral_PageSet : System.Web.UI.UserControl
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
            // With 40 rows at 20 a page the count is exactly 2; with 41 it rounds up to 3. A
            // PageSize of 0 with rows present makes the modulo throw.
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

            // When every page fits within ShowCount links, the range is simply 1 to PageCon, which
            // is 1 to 0 for an empty list.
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
                // Two passes remove the current page pair both in the middle ("P=2&") and at the
                // end ("P=2"); the ampersand form goes first so its ampersand is not left behind.
                PageRequest = System.Text.RegularExpressions.Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
                PageRequest = System.Text.RegularExpressions.Regex.Replace(PageRequest, "P=" + PageIndex, "");
            }
            else
            {
                PageRequest = "";
            }
            // A non-empty remainder gets a leading ampersand so it can follow the P value, for
            // example "K=a" becomes "&K=a".
            if (PageRequest != "")
            {
                PageRequest = "&" + PageRequest;
            }
        }

        /// <summary>
        /// Centres the range on PageIndex with half of ShowCount on the left. For ShowCount 10 and
        /// PageCon 30, PageIndex 4 gives 1 to 10, PageIndex 15 gives 10 to 19, and PageIndex 28
        /// gives 21 to 30, because the range is shifted to end at the last page.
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
        /// True only for the current page, so that page's link can be marked differently.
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
