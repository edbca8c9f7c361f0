/*
 * Search box control. On the first request it fills a drop-down with the sorts from
 * ListHPSortOrd(0) and puts a leading entry with value 0 at the top. On the search button it
 * redirects to the article search page with the chosen sort ID and the URL-encoded key. Binding
 * only on the first request lets view state keep the user's selection across the postback.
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

namespace Obtetro.Help.CtrlHelp
{
    public partial class CtrlHelp_SysSearch : System.Web.UI.UserControl
    {
        protected DropDownList ddlHPSort;
        protected TextBox txtSearchKey;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CtrlBind();
            }
        }



        protected void btnSearch_Click(object sender, EventArgs e)
        {
            int HPSortID;
            string SearchKey;
            HPSortID = int.Parse(ddlHPSort.SelectedItem.Value);
            SearchKey = txtSearchKey.Text;
            // An empty key does nothing. No trim is done here, so a key made only of spaces still
            // redirects.
            if (SearchKey.Length > 0)
            {

                Response.Redirect("/Help/HPMgt/HPArticleSearch.aspx?HPSortID=" + Convert.ToString(HPSortID) + "&SearchKey=" + HttpUtility.UrlEncode(SearchKey));


            }
        }

        private void CtrlBind()
        {
            Obtetro.Help.App_Code.HPSortCollection oHPSortCollection = new Obtetro.Help.App_Code.HPSortCollection();
            DataTable dtHPSort = oHPSortCollection.ListHPSortOrd(0);
            ddlHPSort.DataSource = dtHPSort;
            ddlHPSort.DataTextField = "SortName";
            ddlHPSort.DataValueField = "HPSortID";
            ddlHPSort.DataBind();
            // The inserted entry with value 0 is selected by default, so a search with no chosen
            // sort sends HPSortID=0.
            ddlHPSort.Items.Insert(0, new ListItem("所有项目", "0"));
            ddlHPSort.Items[0].Selected = true;
        }
    }
}
