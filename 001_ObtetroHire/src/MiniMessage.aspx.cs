/*
 * Page for one message's details; it reads the message ID from the query string and exposes it as
 * a public field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Obtetro.Hire.HelperCode;
using Obtetro.Hire.BLL;
using Obtetro.Hire.BLL.SiteMail;
using Obtetro.Hire.Model;
using Obtetro.Hire.Model.SiteMail;
using Obtetro.Hire.DAL;

namespace Obtetro.Hire
{
    /// <summary>
    /// 一条短信详细信息主界面页
    /// </summary>
    public partial class MiniMessage : System.Web.UI.Page
    {
        /// <summary>
        /// Stays 0 when no MessageID parameter is given.
        /// </summary>
        public int MessageID = 0;
        #region 页面装载处理
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                // int.Parse throws on a value that is not an integer.
                MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
        } 
        #endregion

    }
}
