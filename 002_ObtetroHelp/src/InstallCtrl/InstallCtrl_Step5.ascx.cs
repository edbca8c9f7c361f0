/*
 * Creates the installer's super-administrator account. On submit, the user name and both password
 * fields are checked, then the connection string saved by the database step is read from session.
 * DoUserAdd stores the account through stored procedures. A non-zero id moves the session to
 * Step6; zero keeps it on Step5 with the error in ErrMsg. Each failed check sets ErrMsg and
 * redirects, which ends the request, so the checks are early exits in the order shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Profile;
using Obtetro.Help.HelperCode;
using Obtetro.Help.SysCode;
namespace Obtetro.Help.InstallCtrl
{
    public class InstallCtrl_Step5 : System.Web.UI.UserControl
    {
        protected TextBox txtUserName;
        protected TextBox txtPassWord;
        protected TextBox txtRePass;
        protected Button btnSend;
        protected HtmlForm Form1;

        public StringHelper oStringHelper = new StringHelper();

        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();

        /// <summary>
        /// UserName, Password and DBConn are filled by btnSend_Click and read by SetInfo and the
        /// stored-procedure methods, so those methods depend on the click handler having set them
        /// first.
        /// </summary>
        private string UserName;
        private string Password;
        private string DBConn;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            UserName = txtUserName.Text;
            Password = txtPassWord.Text;
            string RePass = txtRePass.Text;

            if (UserName.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写用户名。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Install/Default.aspx");
            }

            if (Password.Trim() == "" || RePass.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写密码。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Install/Default.aspx");
            }
            if (Password != RePass)
            {
                Session["ErrMsg"] = "抱歉，发生错误：密码与确认密码不同，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Install/Default.aspx");
            }

            // Without a connection string from the database step, the user is returned to Step4.
            if (Session["DBConn"] != null)
            {
                DBConn = Session["DBConn"].ToString();
            }
            else
            {
                Session["InstallStep"] = RStep.Step4;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }

            if (DoUserAdd() != 0)
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = RStep.Step6;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            else
            {
                Session["InstallStep"] = RStep.Step5;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }

        private void SetInfo()
        {
            // IsStringForm decides which names are allowed; a rejected name redirects back to the
            // installer page before anything is written.
            if (!oStringHelper.IsStringForm(UserName))
            {
                Session["ErrMsg"] = "抱歉，发生错误：用户名：" + UserName + "含有非法字符，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteWebName) + "/Install/Default.aspx");
            }
            oUserInfo.UserName = UserName;
            // Only the form produced by SecurityHelper.SEncryptString is stored and sent to the
            // database. The account gets a fixed email and the SuperAdmin power level.
            oUserInfo.Password = SecurityHelper.SEncryptString(Password);
            oUserInfo.Email = "admin@admin.com";
            oUserInfo.UserPowerID = (int)PowerStatus.SuperAdmin;
        }
        private int DoUserAdd()
        {
            int UserInfoID = 0;
            SetInfo();
            try
            {
                UserAdd(ref oUserInfo);
                UserInfoID = oUserInfo.UserInfoID;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // 2627 is SQL Server's unique or primary key violation. In that case the existing
                // account with this name is loaded and its password replaced with the newly
                // encrypted one. Rerunning the step with the same name therefore resets that
                // password and returns the existing id.
                if (ex.Number == 2627)
                {
                    // The new password is saved first because the next line replaces oUserInfo
                    // with the stored record, whose Password is the old value.
                    string NewPassword = oUserInfo.Password;
                    oUserInfo = GetUserInfoByUserName(oUserInfo.UserName);
                    UpdUserInfoPass(oUserInfo.UserInfoID, NewPassword);
                    UserInfoID = oUserInfo.UserInfoID;
                }
                else
                {
                    // Other SQL errors yield 0 and leave the message in session. Exceptions of
                    // other types, including the one GetUserInfoByUserName throws when no row is
                    // found, are not caught here.
                    UserInfoID = 0;
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                }
            }
            return UserInfoID;
        }


        /// <summary>
        /// Calls sp_AddUserInfo, which must return at least one row with a UserInfoID column; that
        /// value's text is parsed to an int and written back into the caller's object.
        /// </summary>
        private void UserAdd(ref UserInfo oUserInfo)
        {
            SqlParameter[] sqlParameters = new SqlParameter[4];
            sqlParameters[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sqlParameters[0].Value = oUserInfo.UserName;
            sqlParameters[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            sqlParameters[1].Value = oUserInfo.Password;
            sqlParameters[2] = new SqlParameter("@Email", SqlDbType.VarChar);
            sqlParameters[2].Value = oUserInfo.Email;
            sqlParameters[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sqlParameters[3].Value = oUserInfo.UserPowerID;

            SqlHelper sqlHelper = new SqlHelper();
            DataTable dt = sqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_AddUserInfo", sqlParameters);
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }
        private void UpdUserInfoPass(int UserInfoID, string Password)
        {
            SqlParameter[] sqlParameters = new SqlParameter[2];
            sqlParameters[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sqlParameters[0].Value = UserInfoID;
            sqlParameters[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            sqlParameters[1].Value = Password;

            SqlHelper sqlHelper = new SqlHelper();
            // The returned table is not read; success only means that no exception was thrown.
            DataTable dt = sqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_UpdUserInfoPass", sqlParameters);
        }

        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();
            SqlParameter[] sqlParameters = new SqlParameter[1];
            sqlParameters[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sqlParameters[0].Value = UserName;

            SqlHelper sqlHelper = new SqlHelper();
            DataTable dt = sqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", sqlParameters);
            // When no row matches, a plain Exception is thrown rather than an empty UserInfo being
            // returned.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            oUserInfo.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
            oUserInfo.Password = dt.Rows[0]["Password"].ToString();
            oUserInfo.Email = dt.Rows[0]["Email"].ToString();
            oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            return oUserInfo;
        }

    }
}
