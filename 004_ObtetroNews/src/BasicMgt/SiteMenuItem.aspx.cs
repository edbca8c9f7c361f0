/*
 * Sets up a BasicMgt admin page in two stages. Page_PreInit applies the theme taken from
 * DefaultMaster.Theme, and Page_Load sets Place, the title and the ChpCenter3 values on the
 * DefaultMaster master page. The Profile, ApplicationInstance and Master accessors cast the
 * objects that the base page exposes.
 */
namespace Obtetro.News.BasicMgt
{
	#region Using Directives
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.SessionState;	 
	using System.Web.Security;
	#endregion
	
	/// <summary>
	/// Obtetro.News.BasicMgt.BasicMgt_SiteMenuItem代码隐藏类
	/// </summary>
	public class BasicMgt_SiteMenuItem : System.Web.UI.Page, IRequiresSessionState
	{
	    #region 页面控件顺序成员(按钮事件触发顺序)
	    protected BasicMgt_SiteMenuItem_1 SiteMenuItem_1_1	;	
	    #endregion   

		#region 页面事件响应
		    
		    
		/// <summary>
		/// 页面初始化事件
		/// </summary>
		private void Page_PreInit(object sender, System.EventArgs e)
		{ 
		    // PreInit is the last stage in which Page.Theme can be set without an
		    // InvalidOperationException.
		    Page.Theme = DefaultMaster.Theme;
		}    
		    
		/// <summary>
		/// 页面加载事件
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            //init the Breadcrumb
            Master.Place = 1;
            // The same text goes to the page title and to strChpCenter3, so both show one caption.
            Master.Page.Title = "菜单选项";
            Master.strChpCenter3 = "菜单选项";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;	  
		}

		#endregion

	    #region HttpContext Intrinsic
	    protected System.Web.Profile.DefaultProfile Profile
	    {
	        get 
	        {
	            return (System.Web.Profile.DefaultProfile) Context.Profile;
	        }
	    }
	    
	    protected System.Web.HttpApplication ApplicationInstance
	    {
	        get 
	        {
	            return Context.ApplicationInstance;
	        }
	    }    
	    #endregion
		
		#region WebControl Lib Change-------------------------
		
		public DefaultMaster Master
		{
		    // When no master page is set, base.Master is null, and Page_Load then fails at
		    // Master.Place with a NullReferenceException.
		    get	{return (DefaultMaster)base.Master;}
		}
		
		#endregion

	}
}
