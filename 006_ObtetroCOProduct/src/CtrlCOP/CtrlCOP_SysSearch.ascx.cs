/*
 * Lets an admin pick a product sort and type a keyword, then sends both in the query string to the
 * item search page. The sort list is bound only on the first load, so on postbacks the selection
 * comes back from view state.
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

namespace Obtetro.COProduct.CtrlCOP
{
    public partial class CtrlCOP_SysSearch : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CtrlBind();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            int COPSortID = int.Parse(ddlCOPSort.SelectedItem.Value);
            string SearchKey = txtSearchKey.Text;

            // An empty keyword makes the click do nothing, so choosing a sort alone never starts a
            // search.
            if (SearchKey.Length > 0)
            {
                Response.Redirect("/COProduct/COPMgt/COPItemSearch.aspx?COPSortID=" + COPSortID + "&SearchKey=" + Server.UrlEncode(SearchKey) + "");
            }
        }

        #region"绑定搜索项"

        /// <summary>
        /// 绑定搜索项目
        /// </summary>
        private void CtrlBind()
        {
            COPSortCollection oCOPSortCollection = new COPSortCollection();
            DataTable dt = oCOPSortCollection.ListCOPSortOrd(0);

            ddlCOPSort.DataSource = dt;
            ddlCOPSort.DataTextField = "SortName";
            ddlCOPSort.DataValueField = "COPSortID";
            ddlCOPSort.DataBind();
            // The all-items entry, with value 0, is inserted after DataBind so the bound rows
            // don't replace it. It then sits first and starts selected.
            ddlCOPSort.Items.Insert(0, new ListItem("所有项目", "0"));
            ddlCOPSort.Items[0].Selected = true;
        }

        #endregion
    }
}
