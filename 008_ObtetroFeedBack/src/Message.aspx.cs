/*
 * Message page: reads the numeric MessageID query value into a public field, which stays 0 when
 * the key is absent.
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
    /// name:Message
    /// version:1.0
    /// Description:easyUse/FBMgt/Message
    /// createtime:2006-11-24
    /// </summary>
    public class _Message : System.Web.UI.Page
    {

        /// <summary>
        /// Defaults to 0 without a MessageID in the query; the key lookup ignores case, so
        /// MessageId links also fill it.
        /// </summary>
        public int MessageID;
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
        protected Obtetro.FeedBack.SiteGeneral.SiteGeneral_SiteTail SiteTail1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["MessageID"] != null)
            {
                MessageID = int.Parse(Request.QueryString["MessageID"]);
            }
        }
    }
}
