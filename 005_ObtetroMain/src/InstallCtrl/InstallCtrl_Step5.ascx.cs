/*
 * Creates the administrator account: it validates the form, needs the connection string
 * Session["DBConn"] left by the earlier step (going back to step 4 without it), and inserts the
 * user through sp_AddUserInfo with an encrypted password and power 10000. When the insert hits a
 * duplicate key, the existing account of that name gets the new password instead. A nonzero user
 * ID moves InstallStep to 6; otherwise it stays at 5.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;
using System.Data.SqlClient;

namespace Obtetro.Main.InstallCtrl
{
    public partial class InstallCtrl_Step5 : System.Web.UI.UserControl
    {
        protected TextBox txtUserName;
        protected TextBox txtPassWord;
        protected TextBox txtRePass;
        public StringHelper oStringHelper = new StringHelper();
        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();

        /// <summary>
        /// Copied from the form and the session in btnSend_Click and read by the SQL helpers below.
        /// </summary>
        private string UserName;
        private string Password;
        private string DBConn;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            UserName = txtUserName.Text;
            Password = txtPassWord.Text;
            string RePass = txtRePass.Text;


            // Response.Redirect ends the request, so checking stops at the first failed rule.
            if (UserName.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写用户名。";
                Response.Redirect("/Main/Install/Default.aspx");
            }
            if (Password.Trim() == "" || RePass.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写密码。";
                Response.Redirect("/Main/Install/Default.aspx");
            }
            // Exact comparison: case and surrounding spaces must match too.
            if (Password != RePass)
            {
                Session["ErrMsg"] = "抱歉，发生错误：密码与确认密码不同，请重新填写。";
                Response.Redirect("/Main/Install/Default.aspx");
            }
            if (Session["DBConn"] != null)
            {
                DBConn = Session["DBConn"].ToString();
            }
            else
            {
                Session["InstallStep"] = 4;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            int intUserInfoID;
            intUserInfoID = DoUserAdd();
            if (intUserInfoID != 0)
            {
                Session.Remove("ErrMsg");
                Session["InstallStep"] = 6;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
            else
            {
                Session["InstallStep"] = 5;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }
        }

        /// <summary>
        /// Rejects a name that fails IsStringForm, then fills oUserInfo with the encrypted
        /// password, a fixed email and power 10000.
        /// </summary>
        private void SetInfo()
        {
            if (!oStringHelper.IsStringForm(UserName))
            {
                Session["ErrMsg"] = "抱歉，发生错误：用户名：" + UserName + "含有非法字符，请重新填写。";
                Response.Redirect("/Main/Install/Default.aspx");
            }

            oUserInfo.UserName = UserName;
            oUserInfo.Password = SecurityHelper.SEncryptString(Password);
            oUserInfo.Email = "admin@admin.com";
            oUserInfo.UserPowerID = 10000;

        }

        /// <summary>
        /// Returns the new or existing user's ID, or 0 after a SQL error other than a duplicate
        /// key; exceptions that are not SqlException are not caught here.
        /// </summary>
        private int DoUserAdd()
        {
            int intUserInfoID = 0;
            SetInfo();
            try
            {
                //注册用户
                UserAdd(ref oUserInfo);
                intUserInfoID = oUserInfo.UserInfoID;

            }
            catch (SqlException sqlerr)
            {
                // 2627 is SQL Server's unique-key violation. The encrypted password is saved first
                // because oUserInfo is replaced by the lookup; e.g. an existing "admin" with ID 1
                // gets the new password and 1 is returned.
                if (sqlerr.Number == 2627)
                {
                    string strNewPassword = oUserInfo.Password;
                    oUserInfo = GetUserInfoByUserName(oUserInfo.UserName);
                    UpdUserInfoPass(oUserInfo.UserInfoID, strNewPassword);
                    intUserInfoID = oUserInfo.UserInfoID;
                }
                else
                {
                    intUserInfoID = 0;
                    Session["ErrMsg"] = "抱歉，发生错误：" + sqlerr.Message;
                }
            }
            return intUserInfoID;
        }

        /// <summary>
        /// Runs the stored procedure and takes UserInfoID from the first returned row; an empty
        /// result throws.
        /// </summary>
        private void UserAdd(ref UserInfo oUserInfo)
        {
            SqlParameter[] prams ={
				new SqlParameter("@UserName", SqlDbType.NVarChar),
				new SqlParameter("@Password", SqlDbType.VarChar),
				new SqlParameter("@Email", SqlDbType.VarChar),
				new SqlParameter("@UserPowerID", SqlDbType.Int)
			};
            prams[0].Value = oUserInfo.UserName;
            prams[1].Value = oUserInfo.Password;
            prams[2].Value = oUserInfo.Email;
            prams[3].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_AddUserInfo", prams);
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// The returned table is not used; only the update matters.
        /// </summary>
        private void UpdUserInfoPass(int UserInfoID, string Password)
        {
            SqlParameter[] prams ={
				new SqlParameter("@UserInfoID", SqlDbType.Int),
                new SqlParameter("@Password", SqlDbType.VarChar)
			};
            prams[0].Value = UserInfoID;
            prams[1].Value = Password;

            SqlHelper objSqlHelper = new SqlHelper();
            DataTable dt = objSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_UpdUserInfoPass", prams);
        }

        /// <summary>
        /// 取UserName返回对象UserInfo
        /// </summary>
        /// <param name="UserName">UserName</param>
        /// <returns></returns>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo objUserInfo = new UserInfo();
            SqlParameter[] prams ={
				new SqlParameter("@UserName", SqlDbType.NVarChar)
			};
            prams[0].Value = UserName;

            SqlHelper objSqlHelper = new SqlHelper();
            DataTable dt = objSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", prams);

            // Thrown from within DoUserAdd's catch block, so it is not caught there. The result
            // leaves UserName unset; callers here only use UserInfoID.
            if (dt.Rows.Count == 0)
            {
                //没有值
                throw new Exception();
            }
            objUserInfo.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
            objUserInfo.Password = dt.Rows[0]["Password"].ToString();
            objUserInfo.Email = dt.Rows[0]["Email"].ToString();
            objUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            return objUserInfo;
        }

    }
}
