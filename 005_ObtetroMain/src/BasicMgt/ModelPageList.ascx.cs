/*
 * Lists model pages for display: every load fills the public dtModelPage table from
 * ModelPageCollection.ModelPages, and when the query string carries MessageId it also clears the
 * "HtmlCreat" cache entry through Cachehelper.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;


namespace Obtetro.Main.BasicMgt
{
	/// <summary>
	/// ModelPageList 的摘要说明。
	/// </summary>
	public class BasicMgt_ModelPageList_1:System.Web.UI.UserControl
	{
		public HelperCode.StringHelper oStringHelper = new Obtetro.Main.HelperCode.StringHelper();
		public DataTable dtModelPage = new DataTable();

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
			// Runs on every request, postbacks included, so the table is always rebuilt before any
			// rendering or cache clearing.
			BindList();
			if (Request.QueryString["MessageId"]!=null)
			{
				HelperCode.Cachehelper Cachehelper = new HelperCode.Cachehelper();
				Cachehelper.DoCacheClear("HtmlCreat");
			}
		}

		void BindList()
		{
			SysCode.ModelPageCollection o = new SysCode.ModelPageCollection() ;
			dtModelPage = o.ModelPages();
		}
	}
}
