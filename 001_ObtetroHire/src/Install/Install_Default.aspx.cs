/*
 * Chooses which installer step control to show from the step number kept in session under
 * "InstallStep". It starts at step 1 when the session has none. The step controls move the install
 * forward by changing that number and redirecting back here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Hire.HelperCode;

namespace Obtetro.Hire.Install
{
    public partial class Install_Default : System.Web.UI.Page
    {
        public byte Step;
        public string SoftName;
        public string SoftVersion;
        public string SiteLink;
        protected InstallCtrl.InstallCtrl_Step1 Step1_1;
        protected InstallCtrl.InstallCtrl_Step2 Step2_1;
        protected InstallCtrl.InstallCtrl_Step3 Step3_1;
        protected InstallCtrl.InstallCtrl_Step4 Step4_1;
        protected InstallCtrl.InstallCtrl_Step6 Step6_1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                // The step controls store the number as an int, and it is read back through
                // ToString. A non-numeric value, or one outside 0–255, makes byte.Parse throw.
                Step = byte.Parse(Session["InstallStep"].ToString());

            }
            else
            {

                Session["InstallStep"] = 1;
                Step = 1;
            }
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
               
                case 6:
                    Step6_1.Visible = true;
                    break;
                // Step 5 has no case here, so it and any other unknown number fall to the default
                // and show step 1 again.
                default:
                    Step1_1.Visible = true;
                    break;

            }
        }
    }
}
