/*
 * Loads the power record for the user whose ID is stored in the session, and copies its values
 * into public fields. Page_Load reads the ID, or sends the visitor to the mini message page with
 * message 5 when none is stored. BindInfo then looks the record up through UserPowerCollection and
 * copies each value across.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.HelperCode;
using Obtetro.Hire.SysCode;
namespace Obtetro.Hire.HireMgt
{
    /// <summary>
    /// ASP.HireMgt_AdminIndex_ascx 的摘要说明
    /// </summary>
    public class HireMgt_AdminIndex_1 : System.Web.UI.UserControl
    {
        #region 页面对象申明区域

        public StringHelper oStringHelper = new StringHelper();

        #endregion

        #region 字段、属性申明
        /// <summary>
        /// Set only from Session["UserPowerID"]; BindInfo uses it as the lookup key.
        /// </summary>
        public int UserPowerID;
        public string PowerName;
        public string PowerMemo;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public bool IsShow;
        #endregion

        #region 生成的代码
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                Response.Redirect("/Hire/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            // Reached only when the session held an ID, because Response.Redirect with one
            // argument ends the request.
            BindInfo();
        }

        #endregion
        private void BindInfo()
        {
            UserPower _UserPower = new UserPower();
            UserPowerCollection userPowerCollection = new UserPowerCollection();
            // The instance created above is replaced by the lookup result, and its values are
            // copied field by field below.
            _UserPower = userPowerCollection.UserPower(UserPowerID);

            PowerName = _UserPower.PowerName;
            PowerMemo = _UserPower.PowerMemo;
            IsDel = _UserPower.IsDel;
            ListOrder = _UserPower.ListOrder;
            Icon = _UserPower.Icon;
            IsShow = _UserPower.IsShow;
        }
    }
}
