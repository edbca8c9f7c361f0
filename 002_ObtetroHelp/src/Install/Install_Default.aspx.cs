/*
 * Install wizard page that shows one of six step controls, chosen by the step number held in
 * session. The first visit stores step 1 in session. Later requests parse the stored value as a
 * byte. This page only reads the step and never advances it. Any number outside 1 to 6 falls back
 * to step 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Help.Install
{
    public partial class Install_Default : System.Web.UI.Page
    {
        public Byte Step;
        public string SoftName;
        public string SoftVersion;
        public string SiteLink;
        protected InstallCtrl.InstallCtrl_Step1 Step1_1;
        protected InstallCtrl.InstallCtrl_Step2 Step2_1;
        protected InstallCtrl.InstallCtrl_Step3 Step3_1;
        protected InstallCtrl.InstallCtrl_Step4 Step4_1;
        protected InstallCtrl.InstallCtrl_Step5 Step5_1;
        protected InstallCtrl.InstallCtrl_Step6 Step6_1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["InstallStep"] != null)
            {
                // Byte.Parse throws if the stored value is not a whole number from 0 to 255.
                Step = Byte.Parse(Session["InstallStep"].ToString());
            }
            else
            {
                Session["InstallStep"] = 1;
                Step = 1;
            }
            // Only the chosen control is made visible here. The others keep whatever visibility
            // the markup gives them.
            switch (Step)
            {
                case 1:
                    this.Step1_1.Visible = true; ;
                    break;
                case 2:
                    this.Step2_1.Visible = true;
                    break;
                case 3:
                    this.Step3_1.Visible = true;
                    break;
                case 4:
                    this.Step4_1.Visible = true;
                    break;
                case 5:
                    this.Step5_1.Visible = true;
                    break;
                case 6:
                    this.Step6_1.Visible = true;
                    break;
                default:
                    this.Step1_1.Visible = true;
                    break;
            }
        }
    }
}
