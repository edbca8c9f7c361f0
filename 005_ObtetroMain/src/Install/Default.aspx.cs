/*
 * Shows one of six installer step controls, chosen by the step number kept in session. A visit
 * with no stored step starts at step 1 and stores that value. Later requests then show whatever
 * step the session holds at that time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.Main.MiniCtrl;
using Obtetro.Main.InstallCtrl;

namespace Obtetro.Main.Install
{
    public class Install_Default : System.Web.UI.Page
    {
        protected MiniCtrl_MiniHead MiniHead1;
        protected MiniCtrl_MiniMessage MiniMessage1;
        protected InstallCtrl_Step1 Step1_1;
        protected InstallCtrl_Step2 Step2_1;
        protected InstallCtrl_Step3 Step3_1;
        protected InstallCtrl_Step4 Step4_1;
        protected InstallCtrl_Step5 Step5_1;
        protected InstallCtrl_Step6 Step6_1;
        protected MiniCtrl_MiniLeft MiniLeft1;
        protected MiniCtrl_MiniFoot MiniFoot1;

        public byte Step;
        public string SoftName;
        public string SoftVersion;
        public string SiteLink;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                // The stored value is read back through its string form. Anything that does not
                // parse as a byte makes byte.Parse throw.
                Step = byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                Step = 1;
            }
            // Only the chosen step's control is made visible here. Values outside 1 to 6 fall back
            // to step 1.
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
                default:
                    Step1_1.Visible = true;
                    break;
            }
        }
    }
}
