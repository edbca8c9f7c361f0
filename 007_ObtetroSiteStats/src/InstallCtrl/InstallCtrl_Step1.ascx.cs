/*
 * Runs the first install check and enables the button to continue only if every check passes. When
 * the session's install step is 1 or unset, it requires the main site's Web.config to exist and
 * the plugin's Obtetro.config to be absent, and sends any failure to MiniMessage.aspx with
 * Session["ErrMsg"] set. It then probes write access and the OS version. Clicking Send clears the
 * session, sets the step to 2 and reloads Default.aspx, which is how each step here hands over to
 * the next.
 */
namespace Obtetro.SiteStats.InstallCtrl
{
	using System;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SiteStats.HelperCode;
	using SiteStats;
	using System.IO;
	using System.Security.AccessControl;
	using System.Security.Principal;
	/// <summary>
	///		InstallCtrl_Step1 的摘要说明。
	/// </summary>
	public class InstallCtrl_Step1 : System.Web.UI.UserControl
	{
		/// <summary>
		/// Set to 1 or 0 by Page_Load; btnSend is enabled only when all three are 1.
		/// </summary>
		public byte IsSql;
		public byte IsOS;
		public byte IsPower;
		public string BasicClip;
		protected System.Web.UI.WebControls.Button btnSend;
		/// <summary>
		/// Hides the base member to return the current context's profile, cast to DefaultProfile.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			byte bytStep=1;
			// Session holds the step as an object, so it is parsed back through ToString; with no
			// value the wizard starts at step 1.
			if(Session["InstallStep"]!=null)
			{
				bytStep=byte.Parse(Session["InstallStep"].ToString());
			}
			else
			{
				Session["InstallStep"]=1;
				bytStep=1;
			}

			if(bytStep==1)
			{
				Session.Remove("ErrMsg");
				//判断主程序是否存在及安装
				string MainConfigFile=Server.MapPath("/") +"Web.config";
				if(!File.Exists(MainConfigFile))
				{
					Session["ErrMsg"]="错误，Main主程序丢失或未安装，禁止执行插件安装，请在Main主程序下执行安装。";
					Response.Redirect("/" + SiteHelper.GetSiteBasic(7) +"/MiniMessage.aspx");
				}
				//判断插件是否已经安装
				string chkConfigFile=Server.MapPath("/" + SiteHelper.GetSiteBasic(7)) +"\\Obtetro.config";
				// Step 6 writes this file at the end of an install, so its presence stops a second
				// run.
				if(File.Exists(chkConfigFile))
				{
					Session["ErrMsg"]="错误，禁止执行安装，如想重新安装，请删除Qihezi.config文件。";
					Response.Redirect("/" + SiteHelper.GetSiteBasic(7) +"/MiniMessage.aspx");
				}
				
				//检测目录是否有写权限
				IOHelper oIOHelper=new IOHelper();
				BasicClip = Server.MapPath("/" + SiteHelper.GetSiteBasic(7) +"/");
				string chkfile=BasicClip + "log.txt";
				// Write-and-delete probe: any exception from either call sets IsPower to 0 instead
				// of failing the page.
				try
				{
					oIOHelper.WriteText(chkfile, "InstallTime:" + System.DateTime.Now, "gb2312");//写文件
					File.Delete(chkfile);
					IsPower=1;
				}
				catch
				{
					IsPower=0;	
				}
				//检查操作系统是否WIN2000以上
				int osvs=System.Environment.OSVersion.Version.Major;
				// A major version of 5 or higher passes; for example 5 gives IsOS=1 and 4 gives 0.
				if(osvs>=5)
				{
					IsOS=1;
				}
				else
				{
					IsOS=0;
				}
				//检查数据库
				IsSql=1;
				// This is the only place the button's Enabled is set; nothing here disables it.
				if(IsSql==1&&IsOS==1&&IsPower==1)
				{
					btnSend.Enabled=true;
				}
			}

		}

		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			// RemoveAll drops all earlier session data before the step is set to 2.
			Session.RemoveAll();

			Session["InstallStep"]=2;
			Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
		}
	}
}
