/*
 * Short message page: stores the numeric MessageID query value in a public field and leaves 0 when
 * the key is absent. The header, message, left and footer controls are declared alongside it.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;

using Obtetro.FeedBack;
using Obtetro.FeedBack.HelperCode;
using Obtetro.FeedBack.SysCode;

namespace Obtetro.FeedBack
{
    /// <summary>
    /// name:MiniMessage
    /// Description:DispMessage page
    /// createtime:2005-12-08
    /// </summary>
    public class MiniMessage : System.Web.UI.Page
    {
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;

        public int MessageID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                // The key lookup ignores case, so both MessageID and MessageId links set this
                // value.
                this.MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
        }

    }
}
