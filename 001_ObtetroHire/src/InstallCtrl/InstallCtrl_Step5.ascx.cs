/*
 * Installer step that creates the platform administrator account directly through stored
 * procedures, using the connection string kept in session. btnSend_Click validates the typed name
 * and passwords. DoUserAdd then fills oUserInfo in SetInfo and inserts it; if the name already
 * exists, it looks up that account and replaces its password instead. Success moves the session to
 * step 6, a failed insert keeps it on step 5, and every validation failure redirects to the
 * installer with ErrMsg set. The DBConn field must be set before any data method runs, because
 * they all read it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Obtetro.Hire.SysCode;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.InstallCtrl
{
    public partial class InstallCtrl_Step5 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private UserInfo oUserInfo = new UserInfo();
        private UserInfoCollection oUserInfoCollection = new UserInfoCollection();
        //用户名
        private string UserName;
        //密码
        private string Password;
        //数据库连接
        private string DBConn;
        protected TextBox txtUserName;
        protected TextBox txtPassWord;
        protected TextBox txtRePass;
        protected void Page_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// 添加
        /// </summary>
        protected void btnSend_Click(object sender, EventArgs e)
        {

            //用户名
            this.UserName = txtUserName.Text;

            //密码
            this.Password = txtPassWord.Text;
            string RePass = txtRePass.Text;

            //检查用户名
            if (this.UserName.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写用户名。";
                // Validation redirects leave InstallStep unchanged, so the same step is shown
                // again with the message. Response.Redirect ends the request, so the later checks
                // do not run.
                Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Install/Default.aspx");
            }

            // Only input that is blank after trimming fails here, so a password of spaces is
            // caught. The comparison below uses the untrimmed text.
            if (this.Password.Trim() == "" || RePass.Trim() == "")
            {
                Session["ErrMsg"] = "抱歉，发生错误：请填写密码。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Install/Default.aspx");
            }

            if (this.Password != RePass)
            {
                Session["ErrMsg"] = "抱歉，发生错误：密码与确认密码不同，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Install/Default.aspx");
            }

            if (Session["DBConn"] != null)
            {
                this.DBConn = Session["DBConn"].ToString();
            }
            else
            {

                // Without a connection string, the install goes back to step 4.
                Session["InstallStep"] = 4;
                Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
            }

            //创建管理员账户
            int chkAid = DoUserAdd();
            // chkAid is the new or existing user ID; 0 means the insert failed with a SQL error
            // other than a duplicate.
            if (chkAid != 0)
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
        /// 设置管理员信息
        /// </summary>
        private void SetInfo()
        {
            // IsStringForm decides whether the name is accepted, and a rejected name redirects
            // before any database call.
            if (!this.oStringHelper.IsStringForm(this.UserName))
            {
                Session["ErrMsg"] = "抱歉，发生错误：用户名：" + this.UserName + "含有非法字符，请重新填写。";
                Response.Redirect("/" + SiteHelper.GetSiteBasic((int)SiteBasic.SitePath) + "/Install/Default.aspx");
            }
            this.oUserInfo.UserName = this.UserName;
            // The stored password is the SEncryptString result, not the typed text.
            this.oUserInfo.Password = SecurityHelper.SEncryptString(this.Password);
            this.oUserInfo.Email = "admin@admin.example";
            //平台管理员
            this.oUserInfo.UserPowerID = 10000;
        }

        /// <summary>
        /// 创建管理员账户
        /// </summary>
        /// <returns>管理员ID</returns>
        private int DoUserAdd()
        {
            int chkAid = 0;

            //设置管理员信息
            this.SetInfo();

            //管理员账户必须唯一，有重复的的捕获异常
            try
            {
                //创建管理员信息
                this.UserAdd(ref this.oUserInfo);

                // UserAdd fills UserInfoID from the procedure's result row.
                chkAid = this.oUserInfo.UserInfoID; //添加成功
            }
            catch (SqlException Ex)
            {
                //对有重复的管理员账户Sql语言出错处理
                if (Ex.Number == 2627)
                {
                    // The new password is kept before oUserInfo is replaced, because the looked-up
                    // record holds the old stored password.
                    string NewPassword = this.oUserInfo.Password;
                    this.oUserInfo = this.GetUserInfoByUserName(this.oUserInfo.UserName);
                    // Rerunning this step with an existing name therefore resets that account's
                    // password and returns its ID. Only the ID and the new password are passed, so
                    // the stored email and power level are not sent.
                    this.UpdUserInfoPass(this.oUserInfo.UserInfoID, NewPassword);
                    chkAid = this.oUserInfo.UserInfoID;
                }
                else
                {
                    chkAid = 0;
                    // Other SQL errors return 0 and keep the message. Exceptions of other types
                    // pass out of this method, including the one GetUserInfoByUserName throws when
                    // no row is found.
                    Session["ErrMsg"] = "抱歉，发生错误：" + Ex.Message;
                }
            }

            return chkAid;
        }

        private void UserAdd(ref UserInfo oUserInfo)
        {
            SqlParameter[] parameters = new SqlParameter[4];
            parameters[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parameters[0].Value = oUserInfo.UserName;
            parameters[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            parameters[1].Value = oUserInfo.Password;
            parameters[2] = new SqlParameter("@Email", SqlDbType.VarChar);
            parameters[2].Value = oUserInfo.Email;
            parameters[3] = new SqlParameter("@UserPowerID", SqlDbType.Int);
            parameters[3].Value = oUserInfo.UserPowerID;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dtUpdataUser = oSqlHelper.ExecuteDataTable(this.DBConn, CommandType.StoredProcedure, "sp_AddUserInfo", parameters);
            // Reads the new ID from the first row of the result. An empty result throws
            // IndexOutOfRangeException, which is not a SqlException, so DoUserAdd does not handle
            // it.
            oUserInfo.UserInfoID = int.Parse(dtUpdataUser.Rows[0]["UserInfoID"].ToString());
        }

        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        /// <param name="Password">密码</param>
        private void UpdUserInfoPass(int UserInfoID, string Password)
        {
            SqlParameter[] parameters = new SqlParameter[2];
            parameters[0] = new SqlParameter("@UserInfoID", SqlDbType.Int);
            parameters[0].Value = UserInfoID;
            parameters[1] = new SqlParameter("@Password", SqlDbType.VarChar);
            parameters[1].Value = Password;

            SqlHelper oSqlHelper = new SqlHelper();
            // The returned table is not used.
            DataTable dUpdUserInfoPass = oSqlHelper.ExecuteDataTable(this.DBConn, CommandType.StoredProcedure, "sp_UpdUserInfoPass", parameters);

        }

        #region 普通方法
        /// <summary>
        /// 按用户名获取用户
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns>用户</returns>
        public UserInfo GetUserInfoByUserName(string UserName)
        {
            UserInfo oUserInfo = new UserInfo();

            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@UserName", SqlDbType.NVarChar);
            parameters[0].Value = UserName;

            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dUser = oSqlHelper.ExecuteDataTable(this.DBConn, CommandType.StoredProcedure, "sp_GetUserInfoByUserName", parameters);

            if (dUser.Rows.Count == 0)
            {
                // When no user matches, a plain Exception with no message is thrown.
                throw new Exception();
            }
            // These are direct casts, so UserInfoID and UserPowerID must come back as int columns.
            // UserName is not copied into the returned object.
            oUserInfo.UserInfoID = (int)dUser.Rows[0]["UserInfoID"];
            oUserInfo.Password = dUser.Rows[0]["Password"].ToString();
            oUserInfo.Email = dUser.Rows[0]["Email"].ToString();
            oUserInfo.UserPowerID = (int)dUser.Rows[0]["UserPowerID"];
            return oUserInfo;
        }
        #endregion
    }
}
