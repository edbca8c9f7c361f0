/*
 * Creates the administrator account during installation. The continue handler validates the form
 * and takes the connection string from session DBConn. DoUserAdd then checks the name, encrypts
 * the password and calls the sp_AddUserInfo stored procedure. If the name already exists, the
 * existing account's password is replaced instead, so rerunning the step still succeeds. A nonzero
 * user ID advances the session to step 6; zero keeps it at step 5 with the error in ErrMsg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;
using System.Data.SqlClient;

namespace Obtetro.FeedBack.InstallCtrl
{
    public class InstallCtrl_Step5 : System.Web.UI.UserControl
    {
        /// <summary>
        /// These fields are copied from the form by btnSend_Click before DoUserAdd runs; SetInfo
        /// and the data methods read them, so that order is required.
        /// </summary>
        private string UserName;
        private string Password;
        private string DBConn;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.TextBox txtPassWord;
        protected System.Web.UI.WebControls.TextBox txtRePass;
        protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        public StringHelper oStringHelper = new StringHelper();
        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            UserName = txtUserName.Text;
            Password = txtPassWord.Text;
            string RePass = txtRePass.Text;
            // Each failed check redirects, which ends the request, so a later check runs only when
            // the earlier ones pass. A name made only of spaces fails, but a name that passes is
            // stored untrimmed.
            if (UserName.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写用户名。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }
            if (Password.Trim() == "" || RePass.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写密码。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }
            // The comparison is exact and untrimmed, so trailing spaces make the two values
            // differ.
            if (Password != RePass)
            {
                Session["ErrMsg"] = "抱歉，发生错误：密码与确认密码不同，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }

            // Without a connection string, the install is sent back to step 4.
            if (Session["DBConn"] != null)
            {
                DBConn = Session["DBConn"].ToString();
            }
            else
            {
                Session["InstallStep"] = 4;
                Response.Redirect("Default.aspx?t=" + DateTime.Now);
            }

            int UserInfoID = DoUserAdd();

            if (UserInfoID != 0)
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

        private void SetInfo()
        {
            // An invalid name redirects before any database call is made.
            if (!oStringHelper.IsStringForm(UserName))
            {
                Session["ErrMsg"] = "抱歉，发生错误：用户名：" + UserName + "含有非法字符，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(7) + "/Install/Default.aspx");
            }
            oUserInfo.UserName = UserName;
            // Only the encrypted form is kept, and the same value is used for both the insert and
            // the password update.
            oUserInfo.Password = SecurityHelper.SEncryptString(Password);
            oUserInfo.Email = "admin@admin.com";
            oUserInfo.UserPowerID = 10000;
        }

        private int DoUserAdd()
        {
            int UserInfoID = 0;
            SetInfo();
            #region Add
            try
            {
                // UserAdd writes the new ID back into oUserInfo through the ref parameter.
                UserAdd(ref oUserInfo);
                UserInfoID = oUserInfo.UserInfoID;
            }
            catch (SqlException Ex)
            {
                // SQL Server error 2627 is a unique-key violation and is treated here as an
                // existing user name: that row's ID is fetched and its password overwritten. Any
                // other SQL error returns 0 and records the message. Exceptions of other types
                // propagate, including the one GetUserInfoByUserName throws when it finds no rows.
                if (Ex.Number == 2627)
                {
                    oUserInfo.UserInfoID = GetUserInfoByUserName(oUserInfo.UserName).UserInfoID;
                    UpdUserInfoPass(oUserInfo.UserInfoID, oUserInfo.Password);
                    UserInfoID = oUserInfo.UserInfoID;
                }
                else
                {
                    UserInfoID = 0;
                    Session["ErrMsg"] = "抱歉，发生错误：" + Ex.Message;
                }
            }
            #endregion
            return UserInfoID;
        }

        #region 根据UserName返回一个UserInfo
        private void UserAdd(ref UserInfo oUserInfo)
        {
            SqlParameter[] param ={
									  new SqlParameter("@UserName",SqlDbType.NVarChar),
									  new SqlParameter("@Password",SqlDbType.VarChar),
									  new SqlParameter("@Email",SqlDbType.VarChar),
                                      new SqlParameter("@UserPowerID",SqlDbType.Int)
                                    };

            param[0].Value = oUserInfo.UserName;
            param[1].Value = oUserInfo.Password;
            param[2].Value = oUserInfo.Email;
            param[3].Value = oUserInfo.UserPowerID;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_AddUserInfo", param);
            // The procedure must return a row with a UserInfoID column; an empty result throws
            // here.
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }

        private void UpdUserInfoPass(int UserInfoID, string Password)
        {
            SqlParameter[] param ={
									  new SqlParameter("@UserInfoID",SqlDbType.Int),
									  new SqlParameter("@Password",SqlDbType.VarChar)
                                    };

            param[0].Value = UserInfoID;
            param[1].Value = Password;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_UpdUserInfoPass", param);
        }

        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();
            SqlParameter[] param ={
									  new SqlParameter("@UserName",SqlDbType.NVarChar)
								};

            param[0].Value = UserName;
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", param);
            // A name with no matching row throws a plain Exception rather than returning an empty
            // UserInfo.
            if (dt.Rows.Count == 0)
            {
                throw new Exception();
            }
            // These casts require UserInfoID and UserPowerID to come back as int columns.
            oUserInfo.UserInfoID = (int)dt.Rows[0]["UserInfoID"];
            oUserInfo.Password = dt.Rows[0]["Password"].ToString();
            oUserInfo.Email = dt.Rows[0]["Email"].ToString();
            oUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];
            return oUserInfo;
        }
        #endregion

    }
}
