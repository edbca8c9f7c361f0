/*
 * Drives the installer by showing one step control per request. The current step is kept in the
 * session as InstallStep and starts at 1 when missing. The switch makes the matching step control
 * visible and falls back to step 1 for any other value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.FeedBack.Install
{
    public class Install_Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected Obtetro.FeedBack.InstallCtrl.InstallCtrl_Step1 Step1_1;
        protected Obtetro.FeedBack.InstallCtrl.InstallCtrl_Step2 Step2_1;
        protected Obtetro.FeedBack.InstallCtrl.InstallCtrl_Step3 Step3_1;
        protected Obtetro.FeedBack.InstallCtrl.InstallCtrl_Step4 Step4_1;
        protected Obtetro.FeedBack.InstallCtrl.InstallCtrl_Step5 Step5_1;
        protected Obtetro.FeedBack.InstallCtrl.InstallCtrl_Step6 Step6_1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;

        /// <summary>
        /// Public so the page markup can read it. It is set from the session on every load.
        /// </summary>
        public byte Step;
        public string SoftName;
        public string SoftVersion;
        public string SiteLink;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                // The session value is turned into text and parsed as a byte. For example, the int
                // 3 becomes "3" and then 3. A value above 255 or a non-number throws.
                Step = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                Step = 1;
            }
            // This only sets one control visible. The switch does not hide the others.
            switch (Step)
            {
                case 1:
                    Step1_1.Visible = true;
                    break;
                case 2:
                    Step2_1.Visible = true;
                    break;
                case 3:
                    Step3_1.Visible = true;
                    break;
                case 4:
                    Step4_1.Visible = true;
                    break;
                case 5:
                    Step5_1.Visible = true;
                    break;
                case 6:
                    Step6_1.Visible = true;
                    break;
                // Covers 0 and 7 to 255, which show the first step.
                default:
                    Step1_1.Visible = true;
                    break;
            }
        }
    }
}
