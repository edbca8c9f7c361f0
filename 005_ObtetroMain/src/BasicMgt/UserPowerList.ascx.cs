/*
 * Lists user power levels: every load fills the public dtUserPower table through
 * ListUserPowerByOrder, passing the current session's UserPowerID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;


namespace Obtetro.Main.BasicMgt
{
	/// <summary>
	/// UserPowerList 的摘要说明。
	/// </summary>
	public class BasicMgt_UserPowerList_1:System.Web.UI.UserControl
	{
		public HelperCode.StringHelper oStringHelper = new Obtetro.Main.HelperCode.StringHelper();
		public DataTable dtUserPower = new DataTable();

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
			BindList();
		}

		
		void BindList()
		{
			// Falls back to 0 when the session holds no UserPowerID, so the list call still
			// happens instead of a failed cast.
			int intUserPowerID = 0;
			if(Session["UserPowerID"]!=null)
			{
				intUserPowerID = (int) Session["UserPowerID"] ;
			}
			SysCode.UserPowerCollection o = new SysCode.UserPowerCollection() ;
			dtUserPower = o.ListUserPowerByOrder(intUserPowerID);
		}
		
	}
}
