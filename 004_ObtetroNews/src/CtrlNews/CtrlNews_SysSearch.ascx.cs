/*
 * Search box control. On the first request it fills the sort drop-down from the sort list. The
 * search button redirects to the topic search page, passing the chosen sort ID and the URL-encoded
 * search key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.App_Code;

namespace Obtetro.News.CtrlNews
{
    public partial class CtrlNews_SysSearch : System.Web.UI.UserControl
    {
        protected DropDownList ddlNWSort;
        protected TextBox txtSearchKey;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's choice across postbacks;
            // rebinding would reset the list to its first item.
            if (!IsPostBack)
            {
                CtrlBind();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            int NWSortID = int.Parse(ddlNWSort.SelectedItem.Value);
            string SearchKey = txtSearchKey.Text;
            // An empty key does nothing, so the user stays on the current page.
            if (SearchKey.Length > 0)
            {
                Response.Redirect("/News/NewsMgt/NWTopicSearch.aspx?NWSortID=" + NWSortID + "&SearchKey=" + HttpUtility.UrlEncode(SearchKey));
            }
        }

        private void CtrlBind()
        {
            NWSortCollection objNWSortCollection = new NWSortCollection();
            DataTable dtNWSort = objNWSortCollection.ListNWSortOrd(0);

            ddlNWSort.DataSource = dtNWSort;
            ddlNWSort.DataTextField = "SortName";
            ddlNWSort.DataValueField = "NWSortID";
            ddlNWSort.DataBind();
            // An entry with value 0 is inserted above the bound sorts and preselected, so the
            // search covers every sort unless one is chosen.
            ddlNWSort.Items.Insert(0, new ListItem("所有项目","0"));
            ddlNWSort.Items[0].Selected = true;
        }
    }
}
