/*
 * Creates the administrator account. btnSend_Click checks that the user name and both password
 * fields are filled and equal, then takes DBConn from session. It calls DoUserAdd, which validates
 * the name, encrypts the password and runs sp_AddUserInfo. If the name already exists, the stored
 * user's password is overwritten instead, so repeating this step updates the account rather than
 * duplicating it. A nonzero user ID records step 6 and a zero ID records step 5, each followed by
 * a reload of Default.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obtetro.News.HelperCode;
using Obtetro.News.SysCode;
using System.Data.SqlClient;
using System.Data;


namespace Obtetro.News.InstallCtrl
{
    public partial class InstallCtrl_Step5 : System.Web.UI.UserControl
    {
        //创建超级管理帐号
        private string UserName;
        /// <summary>
        /// Holds the form text until SetInfo stores its encrypted form in oUserInfo.
        /// </summary>
        private string Password;
        private string DBConn;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// Filled by SetInfo and passed to UserAdd; on a duplicate name it is replaced by the
        /// record read back from the database.
        /// </summary>
        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            UserName = txtUserName.Text;
            Password = txtPassWord.Text;
            string RePass = txtRePass.Text;
            // Each failed check redirects and so ends the request, so only the first failing
            // check's message reaches ErrMsg.
            if (UserName.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写用户名。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/Install/Default.aspx");
            }
            if (Password.Trim() == "" || RePass.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写密码。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/Install/Default.aspx");
            }
            // The comparison is on the untrimmed text, so "abc " and "abc" count as different.
            if (Password != RePass)
            {
                Session["ErrMsg"] = "抱歉，发生错误：密码与确认密码不同，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/Install/Default.aspx");
            }

            // Without the connection string from the database step, the user is sent back with
            // step value 4.
            if (Session["DBConn"] != null)
            {
                DBConn = Session["DBConn"].ToString();
            }
            else
            {
                //数据库不存在则接续第三步
                Session["InstallStep"] = 4;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }



            int iResult = DoUserAdd();

            if (iResult != 0)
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

        private void SetInfo()
        {
            //验证用户名表单状态
            if (!oStringHelper.IsStringForm(UserName))
            {
                Session["ErrMsg"] = "抱歉，发生错误：用户名：" + UserName + "含有非法字符，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteBasicItem.SiteRoot) + "/Install/Default.aspx");
            }

            oUserInfo.UserName = UserName;
            // Only the output of SecurityHelper.SEncryptString is kept; this same value is written
            // when an existing account's password is overwritten.
            oUserInfo.Password = SecurityHelper.SEncryptString(Password);
            oUserInfo.Email = "admin@admin.com";
            // The inline note marks 10000 as the super administrator power ID.
            oUserInfo.UserPowerID = 10000;//权限ID 超级管理员
        }

        private int DoUserAdd()
        {
            int iReturn = 0;
            SetInfo();
            //调用存储过程
            try
            {
                UserAdd(ref oUserInfo);
                iReturn = oUserInfo.UserInfoID;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SQL Server error 2627 is a unique or primary key violation, taken here to mean
                // the user name already exists.
                if (ex.Number == 2627)//主建重复
                {
                    string newPassword = oUserInfo.Password;
                    // The lookup uses the name before oUserInfo is replaced; the returned record
                    // carries ID, password, email and power ID but no user name.
                    oUserInfo = GetUserInfoByUserName(oUserInfo.UserName);
                    UpdUserInfoPass(oUserInfo.UserInfoID, newPassword);
                    iReturn = oUserInfo.UserInfoID;
                }
                else
                {
                    // Any other SQL error returns 0, which sends the caller to step value 5 with
                    // the message kept in ErrMsg. Exceptions that are not SqlException propagate.
                    iReturn = 0;
                    Session["ErrMsg"] = "抱歉，发生错误：" + ex.Message;
                }
            }
            return iReturn;
        }

        #region UserCollection方法

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="oUserInfo"></param>
        private void UserAdd(ref UserInfo oUserInfo)
        {
            SqlParameter[] sqlParams = new SqlParameter[4];
            sqlParams[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sqlParams[0].Value = oUserInfo.UserName;
            sqlParams[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            sqlParams[1].Value = oUserInfo.Password;
            sqlParams[2] = new SqlParameter("@Email", SqlDbType.VarChar);
            sqlParams[2].Value = oUserInfo.Email;
            sqlParams[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            sqlParams[3].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            System.Data.DataTable dt = oSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_AddUserInfo", sqlParams);

            // The procedure must return at least one row with a UserInfoID column. Its string form
            // is parsed into the entity, which is the same object the caller holds.
            oUserInfo.UserInfoID = int.Parse(dt.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// 更新管理员密码
        /// </summary>
        /// <param name="UserInfoID">UserInfoID</param>
        /// <param name="Password">Password</param>
        private void UpdUserInfoPass(int UserInfoID, string Password)
        {
            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            sqlParams[0].Value = UserInfoID;
            sqlParams[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            sqlParams[1].Value = Password;

            SqlHelper oSqlHelper = new SqlHelper();

            System.Data.DataTable dt = oSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_UpdUserInfoPass", sqlParams);
        }

        /// <summary>
        /// 根据用户名读取用户实体
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public UserInfo GetUserInfoByUserName(String UserName)
        {
            UserInfo mUserInfo = new UserInfo();

            SqlParameter[] sqlParams = new SqlParameter[1];
            sqlParams[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            sqlParams[0].Value = UserName;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(DBConn, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", sqlParams);

            if (dt.Rows.Count == 0)
            {
                // A missing user throws a plain Exception, which DoUserAdd does not catch because
                // it only handles SqlException.
                throw new Exception();
            }

            // These direct casts require UserInfoID and UserPowerID to come back as int columns.
            mUserInfo.UserInfoID = (int)dt.Rows[0]["UserInfoID"];

            mUserInfo.Password = dt.Rows[0]["Password"].ToString();
            mUserInfo.Email = dt.Rows[0]["Email"].ToString();
            mUserInfo.UserPowerID = (int)dt.Rows[0]["UserPowerID"];

            return mUserInfo;
        }

        #endregion
    }
}
