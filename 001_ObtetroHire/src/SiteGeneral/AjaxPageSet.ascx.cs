/*
 * Computes paging figures for a list from TotalCount, PageSize, PageIndex and ShowCount, which the
 * host sets before this control's Load. The results are the page count, a window of page numbers
 * around PageIndex, and PageRequest without the current page pair. They are left in PageCon,
 * PageStart and PageEnd; PageUrl, PageStyle and DivName are only stored.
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
    public partial class SiteGeneral_AjaxPageSet : System.Web.UI.UserControl
    {
        #region 属性
        private int m_TotalCount;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;
        private string m_DivName;

        /// <summary>
        /// Outputs of Page_Load; they hold 0 until it runs.
        /// </summary>
        public int PageCon;
        public int PageStart;
        public int PageEnd;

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

        /// <summary>
        /// 容器名称。
        /// </summary>
        public string DivName
        {
            set
            {
                m_DivName = value;
            }
            get { return m_DivName; }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }    

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            PageCon = 0;
            // Ceiling division: 95 rows at 10 a page gives 9 plus 1, so PageCon is 10, while 90
            // rows gives exactly 9. When rows are present, PageSize must not be 0, or the modulo
            // throws.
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

            // The window is only needed when there are more pages than ShowCount; otherwise pages
            // 1 to PageCon are shown, and an empty list gives PageStart 1 and PageEnd 0.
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
                // Only the "P=<index>&" form is removed here, so with PageIndex 2, "P=2&K=1"
                // becomes "K=1"; no leading ampersand is added.
                PageRequest = System.Text.RegularExpressions.Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");              
            }
            else
            {
                PageRequest = "";
            }          
        }        

        /// <summary>
        /// With PageCon 10 and ShowCount 6, PageNum is 3: PageIndex 3 gives 1 to 6, PageIndex 5
        /// gives 2 to 7, and PageIndex 9 gives 5 to 10, because the window is pinned to the last
        /// page.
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
        /// Returns the page number as text; it does not compare it with PageIndex.
        /// </summary>
        public string getStyle(int intPageIndex)
        {
            return intPageIndex.ToString();
        }
    }
}
