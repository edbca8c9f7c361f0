/*
 * Computes the state of a pager. It works out the total page count from TotalCount and PageSize,
 * the window of page numbers to show around PageIndex, and a query string without the current page
 * parameter. The properties must be set before Page_Load, which writes PageCon, PageStart and
 * PageEnd into public fields that can be read afterwards. getPageCount handles only the case where
 * there are more pages than ShowCount.
 */
using System;
using System.Text.RegularExpressions;
using System.Web.Profile;

namespace Obtetro.HtmlCreater.SiteGeneral
{
    
    public class SiteGeneral_AjaxPageSet : System.Web.UI.UserControl
    {
        #region 自定义属性
        private int m_TotalCount;
        private int m_PageSize;
        private int m_PageIndex;
        private string m_PageUrl;
        private int m_PageStyle;
        private int m_ShowCount;
        private string m_PageRequest;
        private string m_DivName;
        #endregion

        public int PageCon;
        public int PageStart;
        public int PageEnd;


        #region 属性 TotalCount-选定项记录数  PageSize-每页显示记录数 PageIndex-当前页数 PageUrl- 页面地址 PageStyle- 0 默认页码 1 数字按钮 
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

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            PageCon = 0;
            // Ceiling division: 25 records at 10 per page give 3 pages. A TotalCount of 0 or less
            // gives 0 pages, and a PageSize of 0 with records throws DivideByZeroException.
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
            // When there are no more pages than ShowCount, all pages 1..PageCon are shown; with 0
            // pages the range is 1..0 and holds nothing.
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
                // Only the P=<PageIndex>& form is removed, and the text is used as a regex
                // pattern; for example, P=2&id=5 becomes id=5 when PageIndex is 2, and a null
                // PageRequest becomes empty.
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
            }
            else
            {
                PageRequest = "";
            }
        }
        /// <summary>
        /// Example with ShowCount 10 (fore 5) and 30 pages: index 3 gives 1..10, index 15 gives
        /// 10..19, and index 28 gives 21..30, where the start moves back so that the window still
        /// ends on the last page.
        /// </summary>
        private void getPageCount()
        {
            int fore = ShowCount / 2;
            if (PageIndex - fore < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else
            {
                if (PageIndex + fore - 1 > PageCon)
                {
                    PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                    PageEnd = PageCon;
                }
                else
                {
                    PageStart = PageIndex - fore;
                    PageEnd = PageIndex + fore - 1;
                }
            }
        }

        public string getStyle(int intPageIndex)
        {
            return intPageIndex.ToString();
        }

        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(Context.Profile); }
        }
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
    }
}
