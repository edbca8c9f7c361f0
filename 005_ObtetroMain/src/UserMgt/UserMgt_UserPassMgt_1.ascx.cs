/*
 * Changes the logged-in user's password. After the same session check as the e-mail form, Send
 * loads the user, transforms the old and new passwords the same way, and saves the new one only
 * when the transformed old password equals the stored value. The PassWordMethod app setting
 * chooses the transform.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.UserMgt
{
    public partial class UserMgt_UserPassMgt_1 : System.Web.UI.UserControl
    {

        public StringHelper oStringHelper = new StringHelper();

        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();


        private int UserInfoID;

        private void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserInfoID"] != null)
            {
                UserInfoID = (int)Session["UserInfoID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID + "&NextPage=" + Request.RawUrl.Replace("&", "|"));
            }
            
            if (!IsPostBack)
            {
                CtrlBind();
            }

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                oUserInfo = oUserInfoCollection.UserInfo(UserInfoID);

                string EncryptPassword = txtPassword.Text;
                string EncryptOldPass = txtOldPass.Text;

                string PassWordMethod = System.Configuration.ConfigurationSettings.AppSettings["PassWordMethod"];
                // The match on "md5" is exact and case-sensitive. Any other value, or a missing
                // setting, falls through to SecurityHelper.SEncryptString, so stored passwords
                // only match if they were written by the same branch.
                if (PassWordMethod == "md5")
                {
                    EncryptPassword = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(EncryptPassword, "md5");
                    EncryptOldPass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(EncryptOldPass, "md5");
                }
                else
                {
                    EncryptPassword = SecurityHelper.SEncryptString(EncryptPassword);
                    EncryptOldPass = SecurityHelper.SEncryptString(EncryptOldPass);
                }

                if (oUserInfo.Password != EncryptOldPass)
                {
                    oStringHelper.MessageID = 8;
                    // Passing false keeps the request alive, so the return is what stops the
                    // update from running; it also keeps the redirect from ending the request
                    // inside the try.
                    Response.Redirect("UserPassMgt.aspx?MessageId=" + oStringHelper.MessageID, false);
                    return;
                }

                oUserInfoCollection.UpdUserInfoPass(UserInfoID, EncryptPassword);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Reached after either a success or a caught failure, with MessageId set to match.
            Response.Redirect("UserPassMgt.aspx?MessageId=" + oStringHelper.MessageID);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {

        }

        private void CtrlBind()
        {

        }
    }
}
