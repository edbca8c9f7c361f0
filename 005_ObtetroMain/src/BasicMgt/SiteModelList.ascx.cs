/*
 * Lists site models in their stored order. A request carrying SiteModelID is forwarded to
 * SiteModelSetUp.aspx for that model before any list is loaded; otherwise the list is bound, and a
 * MessageId of 65 clears the whole cache through Cachehelper.DoCacheClearAll.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;

namespace Obtetro.Main.BasicMgt
{
	/// <summary>
	/// SiteModelList 的摘要说明。
	/// </summary>
	public class BasicMgt_SiteModelList_1:System.Web.UI.UserControl
	{
		public Obtetro.Main.HelperCode.StringHelper oStringHelper = new Obtetro.Main.HelperCode.StringHelper();
		public DataTable dtSiteModel = new DataTable();
		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}
		
		protected System.Web.HttpApplication ApplicationInstance 
		{
	
			get{return this.Context.ApplicationInstance;}
			
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.Params["SiteModelID"]!=null)
			{
				// Parsing to int first means only a numeric ID reaches the redirect URL; any other
				// text throws here.
				int SiteModelID=System.Int32.Parse(Request.Params["SiteModelID"]);
				Response.Redirect("SiteModelSetUp.aspx?SiteModelID="+SiteModelID);
			}

			BindList();

			if( Request.QueryString["MessageId"] !=null)
			{
				int intMessageID = int.Parse(Request.QueryString["MessageId"]);
				if (intMessageID == 65)
				{
					HelperCode.Cachehelper oCachehelper = new HelperCode.Cachehelper();
					oCachehelper.DoCacheClearAll();
				}
			}
		}
 
		private void BindList()
		{
			SysCode.SiteModelCollection o = new SysCode.SiteModelCollection();
			dtSiteModel = o.ListSiteModelOrd();
		}
	}
}
