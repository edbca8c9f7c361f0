/*
 * Shows one page of help articles for the sort given by the HPSortID query value, and answers
 * which of those articles have a cream record. Page_Load reads the sort ID. BindList then gets the
 * total count, sets up both pager controls and loads only the current page into dtHPArticle.
 * BindHPCream loads that sort's cream rows so GetHPCream can answer for each article. The current
 * page number goes into Session["P"], which HPMgt_HPCreamMgt_1 reads to send the user back to the
 * same page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.Help.HelperCode;
using Obtetro.Help.App_Code;

namespace Obtetro.Help.HPMgt
{
    /// <summary>
    ///		HPMgt_HPArticleList_1 的摘要说明。
    /// </summary>
    public partial class HPMgt_HPArticleList_1 : System.Web.UI.UserControl
    {
        protected Obtetro.Help.SiteGeneral.SiteGeneral_PageSet PageSet2;
        protected Obtetro.Help.SiteGeneral.SiteGeneral_PageSet PageSet1;
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtHPArticle = new DataTable();
        public int HPSortID;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //HPSortID
            if(Request.QueryString["HPSortID"]!=null)
            {
                // int.Parse throws on a non-numeric value. A missing value redirects to the
                // message page instead, and Response.Redirect ends the request, so nothing below
                // runs.
                HPSortID=int.Parse(Request.QueryString["HPSortID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Help/MiniMessage.aspx?MessageId="+ oStringHelper.MessageID);
            }

            BindList();
            BindHPCream(HPSortID);
        }

        private void BindList()
        {
            int PageCount = 12;
            HPArticleCollection oHPArticleCollection = new HPArticleCollection();
            // The count query runs first. When it returns zero or less, both pagers are hidden and
            // dtHPArticle stays as the empty table from its initializer.
            int i = oHPArticleCollection.PageHPArticleBySortMgtCon(HPSortID);
            if (i > 0)
            {
                int CurrPageIndex = 1;
                if (Request.QueryString["P"] != null)
                {
                    CurrPageIndex = int.Parse(Request.QueryString["P"]);
                }
                // HPMgt_HPCreamMgt_1 reads this to build its return link, so it must hold an int.
                Session["P"] = CurrPageIndex;

                // Both pagers get the same settings: 12 rows per page, 10 page links, and the full
                // current query string so HPSortID travels with each link.
                PageSet1.PageIndex = CurrPageIndex;
                PageSet1.PageSize = PageCount;
                PageSet1.PageUrl = "HPArticleList.aspx";
                PageSet1.TotalCount = i;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = CurrPageIndex;
                PageSet2.PageSize = PageCount;
                PageSet2.PageUrl = "HPArticleList.aspx";
                PageSet2.TotalCount = i;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                // PageCount is the page size. The same value goes to the pagers and to this query,
                // so their page boundaries agree.
                dtHPArticle = oHPArticleCollection.PageHPArticleBySortMgt(HPSortID, PageCount, CurrPageIndex);
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;
            }
        }
        
        private void BindHPCream(int HPSortID)
        {
            HPCreamCollection oHPCreamCollection = new HPCreamCollection();
            dtHPCream = oHPCreamCollection.ListHPCreamByIDOrd(HPSortID);
        }

        private DataTable dtHPCream = new DataTable();
        public int GetHPCream(int HPArticleID)
        {
            // Builds a filter such as "HPArticleID=15". Returns the HPCreamID of the first
            // matching row, or 0 when the article has no cream row in this sort.
            DataRow[] dr = dtHPCream.Select("HPArticleID=" + HPArticleID, "");
            if (dr.Length > 0)
            {
                return (int)dr[0]["HPCreamID"];
            }
            else
            {
                return 0;
            }
        }
    }
}
