/*
 * Loads a table of HPCream rows for one sort so the markup can render them. The host page sets
 * HPSortID and TopCon before Page_Load runs. Page_Load turns HPSortID into its SortPath and passes
 * that path to ListHPCreamOrd, then caps TopCon at the number of rows returned. GetCaption is
 * public so the markup can resolve an article ID to its caption.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Help.App_Code;
using Obtetro.Help.HelperCode;

namespace Obtetro.Help.CtrlHelp
{
    public partial class CtrlHelp_HPCreamMenu : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtHPCream = new DataTable();
        public int HPSortID;
        string SortPath;
        /// <summary>
        /// Row limit set by the host page before Page_Load. BindHPCream lowers it to the row count,
        /// so a limit of 10 with 4 rows becomes 4, and a smaller limit is kept as it is.
        /// </summary>
        public int TopCon;

        protected void Page_Load(object sender, EventArgs e)
        {
            // HPSortID 0 means no sort filter, so an empty path is passed to the list query.
            if (HPSortID != 0)
            {
                SortPath = GetSortPath(HPSortID);
            }
            else
            {
                SortPath = "";
            }
            BindHPCream();
        }
        private void BindHPCream()
        {
            Obtetro.Help.App_Code.HPCreamCollection oHPCream = new Obtetro.Help.App_Code.HPCreamCollection();
            dtHPCream = oHPCream.ListHPCreamOrd(SortPath);
            if (TopCon > dtHPCream.Rows.Count)
            {
                TopCon = dtHPCream.Rows.Count;
            }
        }
        string GetSortPath(int HPSortID)
        {
            Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
            Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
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
        public string GetCaption(int HPArticleID)
        {
            Obtetro.Help.App_Code.HPArticle oHPArticle = new Obtetro.Help.App_Code.HPArticle();
            Obtetro.Help.App_Code.HPArticleCollection oHPArticleCollection = new Obtetro.Help.App_Code.HPArticleCollection();
            try
            {
                oHPArticle = oHPArticleCollection.HPArticle(HPArticleID);
                return oHPArticle.Caption;
            }
            catch
            {
                return "";
            }
        }
    }
}
