/*
 * On every load, makes MiniFoot1 visible and ends the current session if it holds a UserInfoID
 * entry. It also clears the "WebItem" cache entry when the IsNew query key is present, whatever
 * that key's value is.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main
{
    public partial class MiniDefault : System.Web.UI.Page
    {
        new protected DefaultProfile Profile => (DefaultProfile) Context.Profile;

        new protected System.Web.HttpApplication ApplicationInstance => Context.ApplicationInstance;

        protected void Page_Load(object sender, EventArgs e)
        {
            MiniFoot1.Visible = true;
            if (Session["UserInfoID"] != null)
            {
                // Clear empties the session items at once, and Abandon ends the session once the
                // request completes.
                Session.Clear();
                Session.Abandon();
            }

            // Only the presence of the key is checked, so any value, even an empty one, triggers
            // the cache clear.
            if (Request.QueryString["IsNew"] != null)
            {
                Cachehelper oCachehelper = new Cachehelper();
                oCachehelper.DoCacheClear("WebItem");
            }
        }
    }
}
