/*
 * Sends every request on to another page: to the installer while the configuration file is absent,
 * otherwise to the admin index when the session holds a UserInfoID, or to the main mini page for
 * anyone else.
 */
namespace Obtetro.AppPack
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		MiniDefault 的摘要描述。
	/// </summary>
	public class MiniDefault : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
		protected Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;
	
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
		}
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get
			{ 
				return this.Context.ApplicationInstance;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			MiniFoot1.Visible = true;
			// Builds the physical path of Obtetro.config under the /AppPack folder; whether that
			// file exists is the only install check this page makes.
			String sConfigFileName = Server.MapPath("/AppPack\\") + "Obtetro.config";
			//檢測是否安裝
			Boolean IsExistConfigFile;
			IsExistConfigFile =  System.IO.File.Exists(sConfigFileName);
			if (! IsExistConfigFile)
			{
				// Drops any stored InstallStep before handing over to the installer; passing true
				// ends the response here, so the session checks below never run for an uninstalled
				// site.
				Session.Remove("InstallStep");
				Response.Redirect("/AppPack/Install/Default.aspx",true);
			}
			if (Session["UserInfoID"]!=null)
			{
				Response.Redirect("/Main/SysMgt/AdminIndex.aspx");
			}
			else
			{
				Response.Redirect("/Main/MiniDefault.aspx");
			}
		}
	}
}
