/*
 * Works out the page-number window for an AJAX pager. The host must set TotalCount, PageSize,
 * PageIndex, ShowCount and PageRequest before Page_Load reads them. Page_Load derives the page
 * count PageCon and the public bounds PageStart and PageEnd. When there are more pages than
 * ShowCount, getPageCount centres a window of ShowCount pages on PageIndex. PageRequest has the
 * current P= parameter stripped, and getStyle returns a page number as text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.HelperCode;
using System.Text.RegularExpressions;

namespace Obtetro.Help.SiteGeneral
{
    public class SiteGeneral_AjaxPageSet : System.Web.UI.UserControl
    {
        #region 分页变量定义以及属性对应
        private int m_TotalCount;//总信息条数
        private int m_PageSize;//每页显示条数
        private int m_PageIndex;//当前页号
        private string m_PageUrl;//分页传路径
        private int m_PageStyle;//页码风格，1方框，2下标
        private int m_ShowCount;//显示页码数
        private string m_PageRequest;//请求参数
        private string m_DivName;//Div名称
        public int TotalCount
        {
            get { return this.m_TotalCount; }
            set { this.m_TotalCount = value; }
        }
        public int PageSize
        {
            get { return this.m_PageSize; }
            set { this.m_PageSize = value; }
        }
        public int PageIndex
        {
            get { return this.m_PageIndex; }
            set { this.m_PageIndex = value; }
        }
        public string PageUrl
        {
            get { return this.m_PageUrl; }
            set { this.m_PageUrl = value; }
        }
        public int PageStyle
        {
            get { return this.m_PageStyle; }
            set { this.m_PageStyle = value; }
        }
        public int ShowCount
        {
            get { return this.m_ShowCount; }
            set { this.m_ShowCount = value; }
        }
        public string PageRequest
        {
            get { return this.m_PageRequest; }
            set { this.m_PageRequest = value; }
        }
        public string DivName
        {
            get { return this.m_DivName; }
            set { this.m_DivName = value; }
        }
        #endregion
        #region 分页变量赋值
        public int PageCon;
        public int PageStart;
        public int PageEnd;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 基本参数赋值
            PageCon = 0;
            if (TotalCount > 0)
            {
                // Ceiling division: TotalCount 95 with PageSize 10 gives 9 remainder 5, so PageCon
                // is 10. A PageSize of 0 with a positive total throws DivideByZeroException.
                if (TotalCount % PageSize == 0)
                {
                    PageCon = TotalCount / PageSize;
                }
                else
                {
                    PageCon = (TotalCount / PageSize) + 1;
                }
            }
            // When PageCon is at most ShowCount, every page from 1 to PageCon is listed; with no
            // items, PageEnd is 0 and the range is empty.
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
                // Only P=<PageIndex> followed by & is removed, so a trailing P value with no &
                // after it stays in PageRequest.
                PageRequest = Regex.Replace(PageRequest, "P=" + PageIndex + "&", "");
            }
            else
            {
                PageRequest = "";
            }
            #endregion
        }
        /// <summary>
        /// 获得页数
        /// </summary>
        private void getPageCount()
        {
            // intPage is half the window. With ShowCount 10 and PageCon 20: PageIndex 3 gives
            // 3-5<1, so 1..10; PageIndex 15 gives 10..19. PageIndex 18 gives 18+4>20, so the start
            // is 18-(10-3)=11 and the end is 20, still ten pages.
            int intPage = ShowCount / 2;
            if (PageIndex - intPage < 1)
            {
                PageStart = 1;
                PageEnd = ShowCount;
            }
            else if (PageIndex + (intPage - 1) > PageCon)
            {
                PageStart = PageIndex - (ShowCount - (PageCon - PageIndex + 1));
                PageEnd = PageCon;
            }
            else
            {
                PageStart = PageIndex - intPage;
                PageEnd = PageIndex + (intPage - 1);
            }
        }
        #endregion
        /// <summary>
        /// 获得页面风格
        /// </summary>
        /// <param name="intPageIndex">页码</param>
        /// <returns></returns>
        public string getStyle(int intPageIndex)
        {
            // Returns the page number as plain text, with no check against the current page.
            string strReturn;
            strReturn = intPageIndex.ToString();
            return strReturn;
        }
    }
}
