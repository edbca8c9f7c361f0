/*
 * Creates the administrator account. The button validates the username and both password fields,
 * takes the connection string from Session["DBConn"], and calls DoUserAdd. DoUserAdd fills the
 * shared oUserInfo through SetInfo and inserts it through a stored procedure. If the insert fails
 * with SQL error number 2627, it instead finds the user by name and replaces the stored password.
 * A non-zero user id moves InstallStep to 6; otherwise the step stays at 5.
 */
namespace Obtetro.AppPack.InstallCtrl
{
    using System;
    using System.Data.SqlClient;
    using Obtetro.AppPack.HelperCode;
    using System.Web.UI;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Obtetro.AppPack.SysCode;
    using System.Data;
    
    
    public class InstallCtrl_Step5 : System.Web.UI.UserControl
    {
        
        protected System.Web.UI.WebControls.TextBox txtUserName;
        
        protected System.Web.UI.WebControls.TextBox txtPassWord;
        
        protected System.Web.UI.WebControls.TextBox txtRePass;
        
        protected System.Web.UI.WebControls.Button btnSend;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        public StringHelper oStringHelper = new StringHelper();
        
        private string UserName;
        
        private string Password;
        
        private string DBConn;
        
        private UserInfo oUserInfo = new UserInfo();
        
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();
        
        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
        
        protected void btnSend_Click(object sender, System.EventArgs e)
        {
            UserName = txtUserName.Text;
            Password = txtPassWord.Text;
            string RePass = txtRePass.Text;
            // Each check redirects back to the install page on failure, and Response.Redirect ends
            // the request, so later checks and the insert do not run.
            if (UserName.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写用户名。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/Install/Default.aspx");
            }
            if ((Password.Trim() == "") 
                        || (RePass.Trim() == ""))
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写密码。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/Install/Default.aspx");
            }
            // Compared exactly here, unlike the blank checks, which trim.
            if (Password != RePass)
            {
                Session["ErrMsg"] = "抱歉，发生错误：密码与确认密码不同，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/Install/Default.aspx");
            }
            // Without the connection string saved by the database step, the wizard returns to step
            // 4.
            if (Session["DBConn"] != null)
            {
                DBConn = Session["DBConn"].ToString();
            }
            else
            {
                Session["InstallStep"] = 4;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            int UserInfoID = DoUserAdd();
            if (UserInfoID != 0)
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 6;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
            else
            {
                Session["InstallStep"] = 5;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }
        }
        
        /// <summary>
        /// Rejects usernames containing characters that IsStringForm forbids, then fills oUserInfo.
        /// The password is stored through SecurityHelper.SEncryptString, and the email and power id
        /// are fixed values.
        /// </summary>
        private void SetInfo()
        {
            if (oStringHelper.IsStringForm(UserName) == false)
            {
                Session["ErrMsg"] = ("抱歉，发生错误：用户名：" 
                            + (UserName + "含有非法字符，请重新填写。"));
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/Install/Default.aspx");
            }
            oUserInfo.UserName = UserName;
            oUserInfo.Password = SecurityHelper.SEncryptString(Password);
            oUserInfo.Email = "admin@site.example";
            oUserInfo.UserPowerID = 10000;
        }
        
        /// <summary>
        /// Returns the new or existing user's id, or 0 with ErrMsg set for other SQL errors;
        /// exceptions that are not SqlException propagate to the caller.
        /// </summary>
        private int DoUserAdd()
        {
            int UserInfoID = 0;
            SetInfo();
            try
            {
                this.UserAdd(ref oUserInfo);
                UserInfoID = oUserInfo.UserInfoID;
            }
            catch (System.Data.SqlClient.SqlException SqlErr)
            {
                // On number 2627 the existing row is looked up by name and its password is
                // overwritten with the newly encrypted one.
                if (SqlErr.Number == 2627)
                {
                    oUserInfo = this.GetUserInfoByUserName(oUserInfo.UserName);
                    UpdUserInfoPass(oUserInfo.UserInfoID, SecurityHelper.SEncryptString(Password));
                    UserInfoID = oUserInfo.UserInfoID;
                }
                else
                {
                    UserInfoID = 0;
                    Session["ErrMsg"] = ("抱歉，发生错误：" + SqlErr.Message);
                }
            }
            return UserInfoID;
        }
        
        /// <summary>
        /// Calls sp_AddUserInfo and reads the new id from the UserInfoID column of the first
        /// returned row; an empty result throws at Rows[0].
        /// </summary>
        private void UserAdd(ref UserInfo oUserInfo)
        {
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[4];
            parameter[0] = new System.Data.SqlClient.SqlParameter("@UserName", System.Data.SqlDbType.NVarChar);
            parameter[0].Value = oUserInfo.UserName;
            parameter[1] = new System.Data.SqlClient.SqlParameter("@Password", System.Data.SqlDbType.VarChar);
            parameter[1].Value = oUserInfo.Password;
            parameter[2] = new System.Data.SqlClient.SqlParameter("@Email", System.Data.SqlDbType.VarChar);
            parameter[2].Value = oUserInfo.Email;
            parameter[3] = new System.Data.SqlClient.SqlParameter("@UserPowerID", System.Data.SqlDbType.Int);
            parameter[3].Value = oUserInfo.UserPowerID;
            SqlHelper oSqlHelp = new SqlHelper();
            DataTable dt = oSqlHelp.ExecuteDataTable(DBConn, System.Data.CommandType.StoredProcedure, "sp_AddUserInfo", parameter);
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }
        
        /// <summary>
        /// Calls sp_UpdUserInfoPass; the returned table is not read.
        /// </summary>
        private void UpdUserInfoPass(int UserInfoID, string Password)
        {
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[2];
            parameter[0] = new System.Data.SqlClient.SqlParameter("@UserInfoID", System.Data.SqlDbType.Int);
            parameter[0].Value = UserInfoID;
            parameter[1] = new System.Data.SqlClient.SqlParameter("@Password", System.Data.SqlDbType.VarChar);
            parameter[1].Value = Password;
            SqlHelper oSqlHelp = new SqlHelper();
            DataTable dt = oSqlHelp.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_UpdUserInfoPass", parameter);
        }
        
        /// <summary>
        /// Throws a plain Exception when no row matches. The direct int casts require the id and
        /// power columns to come back as int.
        /// </summary>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo info = new UserInfo();
            System.Data.SqlClient.SqlParameter[] parameter = new System.Data.SqlClient.SqlParameter[1];
            parameter[0] = new System.Data.SqlClient.SqlParameter("@UserName", System.Data.SqlDbType.NVarChar);
            parameter[0].Value = UserName;
            SqlHelper oSqlHelp = new SqlHelper();
            DataTable dt = oSqlHelp.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", parameter);
            if (dt.Rows.Count == 0)
            {
                throw new System.Exception();
            }
            info.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
            info.Password = dt.Rows[0]["Password"].ToString();
            info.Email = dt.Rows[0]["Email"].ToString();
            info.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            return info;
        }
    }
}
