/*
 * Builds the management view of the product sort tree. Page_Load puts the top-level sorts (parent
 * 0) into dtCOPSort. GetCDSort walks one sort's descendants depth-first, emitting an HTML table
 * body per sort, followed at once by the bodies of its children. Each row carries links for
 * ordering, sub-sorts, products, recommendations, settings, pre-delete or recover, and delete,
 * with indentation and tree images from GetLevel. Every recursion level issues its own
 * ListCOPSortMgt call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPSortList_1 : System.Web.UI.UserControl
    {
        protected Obtetro.COProduct.CtrlCOP.CtrlCOP_SysSearch SysSearch1;
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtCOPSort = new DataTable();
        /// <summary>
        /// Shared by BindList and every recursive GetCDSort_s call.
        /// </summary>
        private COPSortCollection oCOPSortCollection = new COPSortCollection();

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e) { BindList(); }
        /// <summary>
        /// Only the top level is loaded here; deeper levels come from GetCDSort.
        /// </summary>
        private void BindList() { dtCOPSort = oCOPSortCollection.ListCOPSortMgt(0); }
        public string GetCDSort(int ParentID) { return GetCDSort_s(ParentID); }
        private string GetCDSort_s(int ParentID) {
            string sEven = "";
            DataTable DTable = oCOPSortCollection.ListCOPSortMgt(ParentID);
            // An empty child list returns "", which ends the recursion for that branch.
            if (DTable.Rows.Count > 0) {
                for (int i = 0; i < DTable.Rows.Count; i++) {
                    string strPre = "";
                    // IsDel 0 offers pre-delete. Any other value marks the row as deleted and
                    // offers recover instead.
                    if ((int)DTable.Rows[i]["IsDel"] == 0) {
                        strPre = "<td><img src='/Main/Images/predel.gif' alt=''/><a href='COPSortMgt.aspx?PreDelID=" + DTable.Rows[i]["COPSortID"] + "'>预删</a></td>";
                    }
                    else {
                        strPre = "<td><img src='/Main/Images/recover.gif' alt=''/><a href='COPSortMgt.aspx?NoDelID=" + DTable.Rows[i]["COPSortID"] + "'>恢复</a></td>";
                    }
                    // The sort name is HTML-encoded, while the IDs and ListOrder are written as
                    // they come.
                    sEven += "<tbody><tr " + GetDelClass((int)DTable.Rows[i]["IsDel"]) + "><td > " + GetLevel(DTable.Rows[i]["SortPath"].ToString(), i, DTable.Rows.Count) + "<a href='COPItemList.aspx?COPSortID=" + DTable.Rows[i]["COPSortID"] + "' >" + HttpUtility.HtmlEncode(Convert.ToString(DTable.Rows[i]["SortName"])) + "</a></td><td width='5%'>" + DTable.Rows[i]["ListOrder"] + "</td><td width='8%'> <a href=\"COPSortMgt.aspx?DNOrdID=" + DTable.Rows[i]["COPSortID"] + "\"><img src=\"/Main/Images/up.gif\" alt=\"\"/></a> <a href=\"COPSortMgt.aspx?UPOrdID=" + DTable.Rows[i]["COPSortID"] + "\"><img src=\"/Main/Images/down.gif\" alt=\"\"/></a></td><td><img src='/Main/Images/add.gif' alt=''/><a href='COPSortMgt.aspx?COPSortID=" + DTable.Rows[i]["COPSortID"] + "'>子类</a> </td><td><img src='/Main/Images/add.gif' alt=''/><a href='COPItemList.aspx?COPSortID=" + DTable.Rows[i]["COPSortID"] + "'>产品</a></td><td><img src='/Main/Images/add.gif' alt=''/><a href='COPCreamList.aspx?COPSortID=" + DTable.Rows[i]["COPSortID"] + "'>推荐</a></td><td><img src='/Main/Images/change.gif' alt=''/><a href='COPSortMgt.aspx?UpdateID=" + DTable.Rows[i]["COPSortID"] + "'>设置</a></td> " + strPre + "<td><img src='/Main/Images/del.gif' alt=''/><a href='COPSortMgt.aspx?DelID=" + DTable.Rows[i]["COPSortID"] + "'>删除</a>";
                    sEven += "</td></tr></tbody>";
                    // The children's rows are appended right after this row, so the output reads
                    // in tree order.
                    string sString = GetCDSort_s((int)DTable.Rows[i]["COPSortID"]);
                    sEven += sString;
                }
            }
            return sEven;
        }
        /// <summary>
        /// Deleted rows get the del CSS class; other rows get no class attribute.
        /// </summary>
        private string GetDelClass(int IsDel) { if (IsDel != 0) { return "class=\"del\""; } else { return ""; } }
        private string GetLevel(string SortPath, int SortOrder, int SortCount) {
            string sBlank = "";
            // Example: "0,3,7," splits into four parts, so ILevel is 2, which gives two indent
            // blocks. After the decrement, the level image is n_1.gif.
            int ILevel = SortPath.Split(',').Length - 2;
            for (int i = 0; i < ILevel; i++) { sBlank += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;"; }
            ILevel -= 1;
            // The last sibling in its list (SortOrder == SortCount - 1) gets tree_n.gif, and all
            // others get tree.gif.
            if (SortOrder == SortCount - 1) { sBlank = sBlank + "<img src='/Main/Images/tree_n.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + ILevel + ".gif' />&nbsp;&nbsp;"; }
            else { sBlank = sBlank + "<img src='/Main/Images/tree.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + ILevel + ".gif' />&nbsp;&nbsp;"; }
            return sBlank;
        }
    }
}
