/*
 * Sets up a BasicMgt admin page with the same two steps as the other pages. PreInit applies
 * DefaultMaster.Theme, then Load writes this page's caption and ChpCenter3 flags into the
 * DefaultMaster master page. The accessors near the top cast the base objects to the types the
 * page uses.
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
	/// Obtetro.News.BasicMgt.BasicMgt_SiteMenuMgt代码隐藏类
	/// </summary>
	public class BasicMgt_SiteMenuMgt : System.Web.UI.Page, IRequiresSessionState
	{
	    #region 页面控件顺序成员(按钮事件触发顺序)
	    /// <summary>
	    /// This field has the type of the page's BasicMgt_SiteMenuMgt_1 control, and this class
	    /// never reads or writes it.
	    /// </summary>
	    protected BasicMgt_SiteMenuMgt_1 SiteMenuMgt_1_1	;	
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
	            // This returns the HttpApplication instance that serves the current request, taken
	            // from the page's Context.
	            return Context.ApplicationInstance;
	        }
	    }    
	    #endregion
		
		#region WebControl Lib Change-------------------------
		
		public DefaultMaster Master
		{
		    get	{return (DefaultMaster)base.Master;}
		}
		
		#endregion

		
		#region 页面事件响应
		    
		    
		/// <summary>
		/// 页面初始化事件
		/// </summary>
		private void Page_PreInit(object sender, System.EventArgs e)
		{ 
		    Page.Theme = DefaultMaster.Theme;
		}    
		    
		/// <summary>
		/// 页面加载事件
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            //init the Breadcrumb
            Master.Place = 1;
            // Master.Page refers back to this page, so this sets its own title, and strChpCenter3
            // repeats the same literal.
            Master.Page.Title = "菜单编辑";
            Master.strChpCenter3 = "菜单编辑";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;	  
		}

		#endregion

	}
}
