/*
 * Lists the cream records of one sort in order, with a caption lookup per article for the markup.
 * Page_Load turns HPSortID into a sort path, which is empty for ID 0 or a failed lookup. BindList
 * then fills dtHPCream through ListHPCreamOrd with that path.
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
    ///		HPMgt_HPCreamList_1 的摘要说明。
    /// </summary>
    public partial class HPMgt_HPCreamList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtHPCream = new DataTable();
        public int HPSortID;
        string SortPath;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //HPSortID
            if(Request.QueryString["HPSortID"]!=null)
            {
                // A missing value redirects to the message page and ends the request. A
                // non-numeric value makes int.Parse throw.
                HPSortID=int.Parse(Request.QueryString["HPSortID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Help/MiniMessage.aspx?MessageId="+ oStringHelper.MessageID);
            }

            // ID 0 skips the sort lookup and passes an empty path to BindList.
            if(HPSortID!=0)
            {
                SortPath=GetSortPath(HPSortID);
            }
            else
            {
                SortPath="";
            }

            BindList(SortPath);
        }
        private void BindList(string SortPath)
        {
            HPCreamCollection oHPCreamCollection = new HPCreamCollection();
            dtHPCream = oHPCreamCollection.ListHPCreamOrd(SortPath);
        }

        public string GetCaption(int HPArticleID)
        {
            // Each call runs its own article query. Any exception during the lookup gives an empty
            // caption instead of failing the page.
            HPArticle oHPArticle = new HPArticle();
            HPArticleCollection oHPArticleCollection = new HPArticleCollection();
            try
            {
                oHPArticle=oHPArticleCollection.HPArticle(HPArticleID);
                return oHPArticle.Caption;
            }
            catch
            {
                return "";
            }
        }

        private string GetSortPath(int HPSortID)
        {
            HPSort oHPSort = new HPSort();
            HPSortCollection oHPSortCollection = new HPSortCollection();
            // Any failure in the lookup returns an empty path, the same result that sort 0
            // produces.
            try
            {
                oHPSort = oHPSortCollection.HPSort(HPSortID);
                return oHPSort.SortPath;
            }
            catch
            {
                return "";
            }
        }
    }
}
