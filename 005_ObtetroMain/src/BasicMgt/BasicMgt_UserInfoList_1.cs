/*
 * Lists users in pages of 15, filtered by UserPowerID from the query string and optionally by a
 * UserName search term. Page_Load calls BindSearch when UserName is present and BindList
 * otherwise. Each asks for a total count first, configures both pager controls identically and
 * fetches only the requested page. The search button does no binding itself: it rebuilds the query
 * string with the new UserName and redirects, so every listing comes from a GET request and keeps
 * its other parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SiteGeneral;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_UserInfoList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();
        public DataTable dtUserInfo = new DataTable();
        private string UserName;
        private int UserPowerID;
        /// <summary>
        /// The same size goes to both pagers and to the page queries, so page numbers and rows
        /// agree.
        /// </summary>
        private int PageSize = 15;
        protected TextBox txtUserName;
        protected Button btnSearch;
        protected SiteGeneral_PageSet PageSet2;
        protected SiteGeneral_PageSet PageSet1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["UserPowerID"] != null)
            {
                UserPowerID = int.Parse(Request.QueryString["UserPowerID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                // The redirect ends the request, so binding never runs without a parsed
                // UserPowerID.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }


            if (Request.QueryString["UserName"] != null)
            {
                UserName = Request.QueryString["UserName"];
                BindSearch(UserPowerID);
            }
            else
            {
                BindList(UserPowerID);

            }

            if (!IsPostBack)
            {
                // Filled only on first load, so on postback the box keeps the text the user typed
                // for btnSearch_Click.
                txtUserName.Text = UserName;
            }
        }

        private void BindSearch(int UserPowerID)
        {
            // With a count of 0 both pagers are hidden and dtUserInfo stays an empty table.
            int AllCount = oUserInfoCollection.PageUserInfoSearchUserNameCon(UserName, UserPowerID);
            if (AllCount > 0)
            {
                int PageIndex = 1;
                if (Request.QueryString["P"] != null)
                {
                    // P selects the page and defaults to 1; the value is also kept in
                    // Session["P"].
                    PageIndex = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = PageIndex;


                PageSet1.PageIndex = PageIndex;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "UserInfoList.aspx";
                PageSet1.TotalCount = AllCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                // The full current query string is handed to the pager, so its links keep
                // UserPowerID and UserName.
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = PageIndex;
                PageSet2.PageSize = PageSize;
                PageSet2.PageUrl = "UserInfoList.aspx";
                PageSet2.TotalCount = AllCount;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                dtUserInfo = oUserInfoCollection.PageUserInfoSearchUserName(UserName, UserPowerID, PageSize, PageIndex);
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;
            }

        }

        private void BindList(int UserPowerID)
        {
            int AllCount = 0;
            // A UserPowerID of 2 uses the unfiltered count and page queries; any other value
            // filters by power.
            if (UserPowerID == 2)
            {
                AllCount = oUserInfoCollection.PageUserInfoCon();
            }
            else
            {
                AllCount = oUserInfoCollection.PageUserInfoByPowerCon(UserPowerID);
            }

            if (AllCount > 0)
            {
                int PageIndex = 1;
                if (Request.QueryString["P"] != null)
                {
                    PageIndex = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = PageIndex;


                PageSet1.PageIndex = PageIndex;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "UserInfoList.aspx";
                PageSet1.TotalCount = AllCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = PageIndex;
                PageSet2.PageSize = PageSize;
                PageSet2.PageUrl = "UserInfoList.aspx";
                PageSet2.TotalCount = AllCount;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                if (UserPowerID == 2)
                {
                    dtUserInfo = oUserInfoCollection.PageUserInfo(PageSize, PageIndex);
                }
                else
                {
                    dtUserInfo = oUserInfoCollection.PageUserInfoByPower(UserPowerID, PageSize, PageIndex);
                }
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            UserName = txtUserName.Text;

            string lastUrl = "";
            if (Request.QueryString.Count > 0)
            {

                if (Request.QueryString["UserName"] != null)
                {
                    // When UserName is already present, every parameter is copied in order and
                    // only its value is replaced; "UserPowerID=3&UserName=a&P=2" with new text "b"
                    // gives "UserPowerID=3&UserName=b&P=2".
                    string[] arrURLParameter = new string[Request.QueryString.Count];

                    for (int i = 0; i < Request.QueryString.Count; i++)
                    {
                        if (Request.QueryString.GetKey(i) == "UserName")
                        {
                            arrURLParameter[i] = "UserName=" + UserName;
                        }
                        else
                        {
                            arrURLParameter[i] = Request.QueryString.Keys[i] + "=" + Request.QueryString[i];
                        }
                    }
                    lastUrl = "UserInfoList.aspx?" + string.Join("&", arrURLParameter);
                }
                else
                {
                    // Otherwise UserName is appended after the existing parameters.
                    lastUrl = "UserInfoList.aspx?" + Request.QueryString + "&UserName=" + UserName;
                }
            }
            else
            {
                lastUrl = "UserInfoList.aspx?UserName=" + UserName;
            }

            Response.Redirect(lastUrl);

        }

        /// <summary>
        /// Returns the power's PowerName, or an empty string when loading it throws.
        /// </summary>
        public string GetUserPower(int UserPowerID)
        {
            UserPower oUserPower = new UserPower();
            UserPowerCollection oUserPowerCollection = new UserPowerCollection();
            try
            {
                oUserPower = oUserPowerCollection.UserPower(UserPowerID);
                return oUserPower.PowerName;
            }
            catch
            {
                return "";
            }

        }
    }
}
