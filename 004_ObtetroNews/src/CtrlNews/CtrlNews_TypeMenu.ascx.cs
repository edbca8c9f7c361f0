/*
 * Builds a sort-category menu from the cached sort table. TypeMenuMode decides the work on load.
 * Mode 1 selects the children of NWSortID, or its siblings when it has none, and names their
 * parent. Mode 2 only looks up the name for NWSiteID. The markup reads drNWSort and TypeName, and
 * can call GetCDSort to render a whole subtree as indented list items.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.App_Code;
using Obtetro.News.HelperCode;

namespace Obtetro.News.CtrlNews
{
    public partial class CtrlNews_TypeMenu : System.Web.UI.UserControl
    {
        private DataTable dtNWSort = new DataTable();
        /// <summary>
        /// Rows the markup lists; it is filled only in mode 1 and stays null in the other modes.
        /// </summary>
        public DataRow[] drNWSort;
        private NWSort oNWSort = new NWSort();
        public StringHelper oStringHelper = new StringHelper();
        private NWSortCollection oNWSortCollection = new NWSortCollection();
        public int NWSortID;
        public int NWSiteID;
        public string TypeName;
        //判断是否更改TypeName,0不读取,1读取NWSortID,2读取NWSiteID
        public byte TypeMenuMode;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Mode 0 skips loading the cached table, so dtNWSort stays the empty table created
            // with the control.
            if (TypeMenuMode > 0)
            {
                dtNWSort = oNWSortCollection.ListNWSortCache();
                if (TypeMenuMode == 1)
                {
                    BindList(NWSortID);
                }
                if (TypeMenuMode == 2)
                {
                    TypeName = GetTypeName(NWSiteID);
                }
            }
        }

        private void BindList(int ParentID)
        {
            // Children are the rows whose ParentID equals the given ID.
            drNWSort = dtNWSort.Select("ParentID=" + ParentID, "");

            // No children means the ID is a leaf or unknown. The menu then falls back to the
            // children of its parent, the leaf's siblings, titled with the parent's name. For
            // example, leaf 12 under parent 3 lists the children of 3 under the name of 3.
            if (drNWSort.Length == 0)
            {
                //子节点或参数错
                int newParentID = 0;
                // If the lookup throws, newParentID stays 0 and the top-level sorts are listed.
                try
                {
                    oNWSort = oNWSortCollection.NWSort(ParentID,dtNWSort);
                    newParentID = oNWSort.ParentID;
                }
                catch
                {
                    newParentID = 0;
                }
                TypeName = GetTypeName(newParentID);
                drNWSort = dtNWSort.Select("ParentID=" + newParentID, "");
            }
        }

        /// <summary>
        /// Looks the sort up in the cached table and returns its SortName. If the lookup throws, it
        /// returns language entry 1006 instead.
        /// </summary>
        private string GetTypeName(int NWSortID)
        {
            try
            {
                oNWSort = oNWSortCollection.NWSort(NWSortID, dtNWSort);
                return oNWSort.SortName;
            }
            catch
            {
                return LanguageHelper.GetLanContent(1006);
            }
        }

        /// <summary>
        /// Public entry point for the markup; the recursion itself is in GetCDSort_s.
        /// </summary>
        public string GetCDSort(int ParentID)
        {
            return GetCDSort_s(ParentID);
        }

        /// <summary>
        /// Depth-first: each child's li element is followed straight away by the items of its own
        /// descendants, so a flat list reads as a tree (A, A1, A2, B). Each item links to
        /// NewsList.aspx with the sort ID in S.
        /// </summary>
        private string GetCDSort_s(int ParentID)
        {
            string strReturn = "";
            DataRow[] drReturn = dtNWSort.Select("ParentID=" + ParentID, "");
            if (drReturn.Length > 0)
            {
                for (int i = 0; i < drReturn.Length; i++)
                {
                    strReturn = strReturn + "<li> ";
                    strReturn = strReturn + GetLevel(drReturn[i]["SortPath"].ToString(), i, drReturn.Length) + "<a href=\"/News/Topic/NewsList.aspx?S=" + drReturn[i]["NWSortID"] + "\" >" + drReturn[i]["SortName"] + "</a>";
                    strReturn = strReturn + "</li>";
                    // Recursion stops at rows with no children; rows whose parent chain loops back
                    // would never reach that point.
                    string strGet = GetCDSort_s((int)drReturn[i]["NWSortID"]);
                    strReturn = strReturn + (strGet);
                }
            }

            return strReturn;
        }

        /// <summary>
        /// Returns the del class attribute for any nonzero flag and an empty string for zero.
        /// </summary>
        private string GetDelClass(int IsDel)
        {
            if (IsDel != 0)
            {
                return "class=\"del\"";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Indents with two non-breaking spaces per level below the top; SortOrder and SortCount
        /// have no effect on the result.
        /// </summary>
        private string GetLevel(string SortPath, int SortOrder, int SortCount)
        {
            string strReturn = "";
            // The number of pieces minus two gives the depth: a path that splits into 4 parts
            // yields 2 indents, and 2 parts yields none.
            int intPoint = SortPath.Split(',').Length - 2;
            for (int i = 0; i < intPoint; i++)
            {
                strReturn = strReturn + "&nbsp;&nbsp;";
            }

            return strReturn;
        }
    }
}
