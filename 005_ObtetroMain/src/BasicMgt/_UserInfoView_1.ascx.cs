/*
 * Shows one user's details and lets the current session change that user's power level. Page_Load
 * requires UserInfoID in the query string and takes the session's UserPowerID. On the first load
 * it fills the power list and then selects the user's current power, so BindUserPower must run
 * before BindInfo. The password shown depends on the PassWordMethod setting, and btnSend_Click
 * saves the chosen power and reloads this page with a message.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.Main.HelperCode;
using Obtetro.Main.SysCode;

namespace Obtetro.Main.BasicMgt
{
    public partial class BasicMgt_UserInfoView_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        UserInfo oUserInfo = new UserInfo();
        UserInfoCollection oUserInfoCollection = new UserInfoCollection();

        private int UserInfoID;//管理员ID
        public string UserName;//管理理员编号
        public string Password;
        /// <summary>
        /// Set by BindInfo: it is the stored value itself when PassWordMethod is "md5", and
        /// otherwise that value after SecurityHelper.SDecryptString.
        /// </summary>
        public string EPassword;//实际管理员登录密码
        public string Email;//Email
        private int UserPowerID;

        protected DropDownList ddlUserPower;
        protected Button btnSend;

        //页面装载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["UserInfoID"] != null)
            {
                UserInfoID = int.Parse(Request.QueryString["UserInfoID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;//获取识别号（UserInfoID）失败！
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            // UserPowerID stays 0 when the session holds none; it is passed to
            // ListUserPowerByOrder to build the list of choices.
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }

            if (!IsPostBack)
            {
                BindUserPower();//绑定用户身份
                BindInfo();//显示用户信息
            }
        }

        //读取信息
        private void BindInfo()
        {
            try
            {
                // If the lookup throws, the redirect with message 10 ends the response before the
                // fields below are read.
                oUserInfo = oUserInfoCollection.UserInfo(UserInfoID);
            }
            catch
            {
                oStringHelper.MessageID = 10;//参数识别号（UserProductID）异常！
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            UserName = oUserInfo.UserName;
            Password = oUserInfo.Password;
            Email = oUserInfo.Email;
            string PassWordMethod = ConfigurationManager.AppSettings["PassWordMethod"];//登录方式
            // The comparison is exact and case-sensitive, so a missing setting or any other value
            // takes the decryption path.
            if (PassWordMethod == "md5")//md5
            {
                EPassword = Password;//数据库中密码
            }
            else//des
            {
                EPassword = SecurityHelper.SDecryptString(Password);
            }
            int iUserPowerID = oUserInfo.UserPowerID;
            if (iUserPowerID == 0)
            {
                iUserPowerID = 2; //如果异常，则按客户身份处理
            }
            ddlUserPower.ClearSelection();
            // If no item matches, none is selected and the drop-down shows its first item.
            for (int i = 0; i < ddlUserPower.Items.Count; i++)
            {
                if (ddlUserPower.Items[i].Value == iUserPowerID.ToString())
                {
                    ddlUserPower.Items[i].Selected = true;
                    i = ddlUserPower.Items.Count;
                    break;
                }
            }
        }

        //更改用户身份
        protected void btnSend_Click(object sender, EventArgs e)
        {
            #region 发送信息
            try
            {
                // Any failure, such as an empty list with no selected item, becomes message 1. The
                // page then reloads with UserInfoID, so the view shows the saved power.
                oUserInfoCollection.UpdUserInfoPower(UserInfoID, int.Parse(ddlUserPower.SelectedItem.Value));
                oStringHelper.MessageID = 52;//更改信息
            }
            catch
            {
                oStringHelper.MessageID = 1;//发生未知错误
            }
            #endregion
            Response.Redirect("UserInfoView.aspx?MessageId=" + oStringHelper.MessageID + "&UserInfoID=" + UserInfoID);
        }

        //绑定用户身份
        private void BindUserPower()
        {
            UserPowerCollection oUserPowerCollection = new UserPowerCollection();
            ddlUserPower.DataSource = oUserPowerCollection.ListUserPowerByOrder(UserPowerID);
            ddlUserPower.DataTextField = "PowerName";
            ddlUserPower.DataValueField = "UserPowerID";
            ddlUserPower.DataBind();
        }

    }
}
