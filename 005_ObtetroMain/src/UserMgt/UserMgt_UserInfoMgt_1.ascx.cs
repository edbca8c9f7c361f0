/*
 * Lets the logged-in user view and change their e-mail address. Page_Load requires a session user
 * ID, then loads that user and fills the box on the first visit. The Update button saves the text
 * and redirects back with a MessageId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Main.UserMgt
{
    public partial class UserMgt_UserInfoMgt_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();

        private int UpdateID;
        private int UserInfoID;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                // The return URL travels as one NextPage parameter, so its ampersands become "|"
                // to keep them from splitting into separate query keys. The redirect ends the
                // request, so GetInfo never runs with ID 0.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID + "&NextPage=" + Request.RawUrl.Replace("&", "|"));
            }

            GetInfo(UserInfoID);
        }

        private void GetInfo(int UpdateID)
        {
            oUserInfo = oUserInfoCollection.UserInfo(UpdateID);

            if (!IsPostBack)
            {
                // Filled only on the first visit, so the posted value survives to the click
                // handler.
                txtEmail.Text = oStringHelper.GetString(oUserInfo.Email);
            }
        }


        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                oUserInfoCollection.UpdUserInfoEmail(UserInfoID, txtEmail.Text);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("UserInfoMgt.aspx?MessageId=" + oStringHelper.MessageID);
        }


    }
}
