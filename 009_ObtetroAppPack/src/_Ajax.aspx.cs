/*
 * Loads a user control named by the AjaxTemplate request value into the AjaxCallBackForm
 * container, so a client call receives just that control's markup; the page also requires session
 * state and exposes typed Profile and ApplicationInstance accessors.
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
	///		AjaxCall 的摘要描述。
	/// </summary>
	public class _Ajax : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl AjaxCallBackForm;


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
			if (Request.Params["AjaxTemplate"] != null ) 
			{
				// Any exception from path handling or loading is swallowed, leaving the container
				// empty.
				try
				{
					// The suffix check ignores case, so "List" and "List.ASCX" both resolve; only
					// the first gets ".ascx" appended.
					string template = Request.Params["AjaxTemplate"].ToLower().EndsWith(".ascx") ? Request.Params["AjaxTemplate"] : Request.Params["AjaxTemplate"] + ".ascx";
					string baseDir = VirtualPathUtility.ToAppRelative(AppRelativeTemplateSourceDirectory);
					string controlPath = VirtualPathUtility.ToAppRelative(VirtualPathUtility.Combine(baseDir, template));
					// Combining can leave the page's directory via "../"; such paths are not
					// loaded.
					if (controlPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
						AjaxCallBackForm.Controls.Add(this.LoadControl(controlPath));
				}
				catch{}
			}
		}
	}
}
