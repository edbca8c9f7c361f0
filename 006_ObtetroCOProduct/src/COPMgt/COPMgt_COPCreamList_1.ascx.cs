/*
 * Loads the COPCream rows for one product sort and offers helpers for showing them. Page_Load
 * reads COPSortID from the query string, or redirects to a message page when it is missing. It
 * resolves the ID to that sort's SortPath, and BindList then fills dtCOPCream from ListCOPCreamOrd
 * for that path. The public helpers turn an item ID into its product name, and a comma-separated
 * sort path into an HTML breadcrumb of sort names; they return empty text when a lookup throws.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.SysCode;
using Obtetro.COProduct.UserCode;

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPCreamList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Parsed from the COPSortID query value; int.Parse throws on non-numeric text, and 0 skips
        /// the sort lookup so SortPath is empty.
        /// </summary>
        public int COPSortID;

        /// <summary>
        /// Filled by BindList during Page_Load; it is an empty table until then.
        /// </summary>
        public DataTable dtCOPCream = new DataTable();

        //本分类名称[Path]
        string SortPath;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Request.QueryString["COPSortID"] != null)
            {
                COPSortID = int.Parse(Request.QueryString["COPSortID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Redirect without a second argument ends the response, so the code below does not
                // run when COPSortID is missing.
                Response.Redirect("/COProduct/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            if (COPSortID != 0)
            {
                SortPath = GetSortPath(COPSortID);
            }
            else
            {
                SortPath = "";
            }
            BindList();
        }

        private void BindList()
        {
            COPCreamCollection oCOPCreamCollection = new COPCreamCollection();
            dtCOPCream = oCOPCreamCollection.ListCOPCreamOrd(SortPath);


        }
        /// <summary>
        /// Any exception from the lookup, including an unknown item ID, gives an empty name instead
        /// of an error.
        /// </summary>
        public string GetPDName(int COPItemID)
        {
            COPItem oCOPItem = new COPItem();
            COPItemCollection oCOPItemCollection = new COPItemCollection();
            try
            {
                oCOPItem = oCOPItemCollection.COPItem(COPItemID);
                return oCOPItem.PDName;
            }
            catch
            {
                return "";
            }

        }

        public string GetSortNameForPath(string SortPath)
        {
            return GetSortNameForPath_s(SortPath);

        }
        private string GetSortNameForPath_s(string SortPath)
        {
            string SortName = "";

            // Expects a non-empty path ending in a comma; dropping that last character keeps Split
            // from producing an empty final element, e.g. "0,3,7," becomes ["0","3","7"].
            SortPath = SortPath.Remove(SortPath.Length - 1, 1);
            string[] ArraySort = SortPath.Split(',');

            // Starting at 1 means element 0 is never shown; for the example, sort 3 appears as
            // plain text, then " > ", then a link to COPItemList.aspx?COPSortID=7 showing sort 7's
            // name.
            int i = 1;

            while (i < ArraySort.Length)
            {
                if (i == 1)
                {
                    SortName += GetSorName(int.Parse(ArraySort[i]));
                }
                else
                {
                    SortName += "<a href='COPItemList.aspx?COPSortID=" + int.Parse(ArraySort[i]) + "' >" + GetSorName(int.Parse(ArraySort[i])) + "</a>";
                }


                if (i < ArraySort.Length - 1)
                {
                    SortName += " > ";
                }

                i++;

            }
            return SortName;

        }
        public string GetSorName(int COPSortID)
        {
            COPSort oCOPSort = new COPSort();
            COPSortCollection oCOPSortCollection = new COPSortCollection();
            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                // The name is HTML-encoded because GetSortNameForPath_s pastes it straight into
                // anchor markup.
                return HttpUtility.HtmlEncode(oCOPSort.SortName);
            }
            catch
            {
                return "";
            }

        }


        private string GetSortPath(int COPSortID)
        {
            COPSort oCOPSort = new COPSort();
            COPSortCollection oCOPSortCollection = new COPSortCollection();

            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                return oCOPSort.SortPath;
            }
            catch
            {
                // A failed lookup gives an empty path, the same result as COPSortID 0.
                return "";
            }
        }
    }
}
