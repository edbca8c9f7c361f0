/*
 * Menu control that lists the child sorts of HPSortID, or the sibling sorts when it has no
 * children. GetTypeName returns the sort's name and, as a side effect, sets HPSiteID from the sort
 * path. That is why it runs before HPSiteID is handed to SearchHead1. BindList may call
 * GetTypeName again for the parent, which replaces TypeName and HPSiteID, but SearchHead1 has
 * already received its value by then.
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
    public partial class CtrlHelp_TypeMenu : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
        public DataTable dtHPSort = new DataTable();
        public int HPSortID;
        public string TypeName;
        int HPSiteID;
        protected CtrlHelp_SearchHead SearchHead1;
        protected void Page_Load(object sender, EventArgs e)
        {

            TypeName = GetTypeName(HPSortID);

            this.SearchHead1.HPSiteID = this.HPSiteID;
            BindList(HPSortID);
        }
        private void BindList(int ParentID)
        {
            dtHPSort = oHPSortCollection.ListHPSortOrd(ParentID);
            // A sort with no children shows its parent's children instead, and the title changes
            // to the parent's name. If the parent lookup throws, parent 0 is used.
            if (dtHPSort.Rows.Count == 0)
            {
                int myParentID = 0;
                Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
                try
                {
                    oHPSort = oHPSortCollection.HPSort(ParentID);
                    myParentID = oHPSort.ParentID;
                }
                catch
                {
                    myParentID = 0;
                }
                TypeName = GetTypeName(myParentID);
                dtHPSort = oHPSortCollection.ListHPSortOrd(myParentID);
            }
        }
        string GetTypeName(int HPSortID)
        {
            Obtetro.Help.App_Code.HPSort oHPSort = new Obtetro.Help.App_Code.HPSort();
            Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
            try
            {
                oHPSort = oHPSortCollection.HPSort(HPSortID);
                string SortPath = oHPSort.SortPath;
                // Drops the trailing character and takes element 1 of the comma split as the site
                // ID. For example, ",3,8," becomes ",3,8", splits to "", "3", "8", and gives site
                // 3.
                SortPath = SortPath.Remove(SortPath.Length - 1, 1);
                string[] InfoPath = SortPath.Split(',');
                HPSiteID = int.Parse(InfoPath[1]);

                return oHPSort.SortName;
            }
            catch
            {
                return "类型";
            }
        }
    }
}
