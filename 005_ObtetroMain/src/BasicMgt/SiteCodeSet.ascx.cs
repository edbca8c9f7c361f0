/*
 * Edits per-module site code snippets. Page_Load loads the module table, reads WebItemID from the
 * query (0 when absent) and loads that module's codes into dtSiteCode. It then acts on one
 * request: saving posted bodies and statuses, restoring defaults, or copying one code from module
 * 0 to every module. Each action redirects back to SiteCodeSet.aspx with a MessageID, and a
 * request carrying MessageID clears the "SiteCode" cache item.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Obtetro.Main.HelperCode;

namespace Obtetro.Main.BasicMgt
{
	/// <summary>
	///		SiteCodeSet 的摘要说明。
	/// </summary>
	public class BasicMgt_SiteCodeSet_1 : System.Web.UI.UserControl
	{
	
		public Obtetro.Main.HelperCode.StringHelper oStringHelper = new Obtetro.Main.HelperCode.StringHelper();
		public DataTable dtSiteCode = new DataTable();
		private Obtetro.Main.SysCode.SiteCode oSiteCode = new Obtetro.Main.SysCode.SiteCode();
		private Obtetro.Main.SysCode.SiteCodeCollection oSiteCodeCollection = new Obtetro.Main.SysCode.SiteCodeCollection();
		private Obtetro.Main.SysCode.WebItemCollection oWebItemCollection = new Obtetro.Main.SysCode.WebItemCollection();

		public int WebItemID;
		public DataTable dtWebItem = new DataTable();

		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile)this.Context.Profile;}
		}
		
		protected System.Web.HttpApplication ApplicationInstance 
		{
			get{return this.Context.ApplicationInstance;}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			BindWebItem();
			if (Request.QueryString["WebItemID"] != null)
			{
				WebItemID = int.Parse(Request.QueryString["WebItemID"]);
			}
			else
			{
				WebItemID = 0;
			}
			// BindList must run before SetSiteCode and SetDefault, which walk dtSiteCode; without
			// it they would loop over an empty table and change nothing.
			BindList(WebItemID);
			// Response.Redirect ends the request, so once one action redirects, the later checks
			// in this method are not reached.
			if (Request.Params["btnSend"] != null)
			{
				SetSiteCode();
			}
			if (Request.Params["btnDefault"] != null)
			{
				SetDefault();
			}
			if (Request.QueryString["SiteCodeNo"] != null)
			{
				int intSiteCodeNo = int.Parse(Request.QueryString["SiteCodeNo"]);
				// Reads the code as stored for module 0, then writes its body and open status to
				// every module listed in dtWebItem; with two modules listed, that is two body
				// updates and two status updates.
				oSiteCode = oSiteCodeCollection.GetSiteCodeByNoID(intSiteCodeNo, 0);
				string strCodeBody = oSiteCode.CodeBody;
				byte bytOpenStatus = oSiteCode.OpenStatus;

				for (int i = 0; i < dtWebItem.Rows.Count; i++)
				{
					int intWebItemID = (int) dtWebItem.Rows[i]["WebItemID"];
					oSiteCodeCollection.UpdSiteCodeBody(intSiteCodeNo, strCodeBody, intWebItemID);
					oSiteCodeCollection.UpdSiteCodeStatus(intSiteCodeNo, bytOpenStatus, intWebItemID);
				}
				oStringHelper.MessageID = 57;
				Response.Redirect("SiteCodeSet.aspx?MessageID=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
			}

			if (Request.QueryString["MessageID"] != null)
			{
				HelperCode.Cachehelper Cachehelper = new HelperCode.Cachehelper();
				Cachehelper.DoCacheClearItem("SiteCode");
			}
		}
		private void BindWebItem()
		{
			dtWebItem = oWebItemCollection.ListWebItemCache();
		}
		/// <summary>
		/// 更新
		/// </summary>
		private void SetSiteCode()
		{
			for (int i = 0; i < dtSiteCode.Rows.Count; i++)
			{
				// Form fields are named CodeBody_ and OpenStatus_ followed by SiteCodeNo, e.g.
				// CodeBody_3 for code 3; a missing field leaves that part of the row unchanged.
				if (Request.Params["CodeBody_" + dtSiteCode.Rows[i]["SiteCodeNo"]] != null)
				{
					string strCodeBody = Request.Params["CodeBody_" + dtSiteCode.Rows[i]["SiteCodeNo"]].ToString();
					strCodeBody = strCodeBody.Replace("©","&copy;");
					oSiteCodeCollection.UpdSiteCodeBody((int) dtSiteCode.Rows[i]["SiteCodeNo"], strCodeBody, WebItemID);
				}
				if (Request.Params["OpenStatus_" + dtSiteCode.Rows[i]["SiteCodeNo"]] != null)
				{
					// byte.Parse throws for non-numeric text or values outside 0 to 255.
					byte bytOpenStatus = byte.Parse(Request.Params["OpenStatus_" + dtSiteCode.Rows[i]["SiteCodeNo"]].ToString());
					oSiteCodeCollection.UpdSiteCodeStatus((int) dtSiteCode.Rows[i]["SiteCodeNo"], bytOpenStatus, WebItemID);
				}
			}
			oStringHelper.MessageID = 58;
			Response.Redirect("SiteCodeSet.aspx?MessageID=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
		}
		/// <summary>
		/// 默认
		/// </summary>
		private void SetDefault()
		{
			for (int i = 0; i < dtSiteCode.Rows.Count; i++)
			{
				// Only the body is reset to DefaultCode; the open status is left as it is.
				string strCodeBody = dtSiteCode.Rows[i]["DefaultCode"].ToString();
				oSiteCodeCollection.UpdSiteCodeBody((int) dtSiteCode.Rows[i]["SiteCodeNo"], strCodeBody, WebItemID);
			}
			oStringHelper.MessageID = 56;
			Response.Redirect("SiteCodeSet.aspx?MessageID=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
		}

		private void BindList(int WebItemID)
		{
			dtSiteCode = oSiteCodeCollection.ListSiteCodeByNo(WebItemID);
		}

		/// <summary>
		/// 设置各模块的站点代码数据缓存的项时间
		/// </summary>
		private void SetCache(int WebItemID)
		{
			// Registers a startup script, keyed by the module ID, that sends a GET to that
			// module's Ajax.aspx asking it to clear its SiteCode cache.
			string strItemClip=GetItemClip(WebItemID);
			this.Page.RegisterStartupScript(WebItemID.ToString(),"<script language=javascript>ajax({type:'GET',url:'/"+strItemClip+"/Ajax.aspx',id:'',query:'AjaxTemplate=/Main/AjaxFileInfo/ClearCache&Ctype=SiteCode',callback:'ac'})</script>");
		}

		/// <summary>
		/// 获取模块剪辑
		/// </summary>
		private string GetItemClip(int WebItemID)
		{
			// Returns the matching module's ItemClip, or "Main" when no row matches the ID.
			DataRow[] oDataRow=dtWebItem.Select("WebItemID="+WebItemID,"");
			if(oDataRow.Length>0)
				return oDataRow[0]["ItemClip"].ToString();
			return "Main";
		}

		public bool GetIsRule(byte IsRule,int WebItemID)
		{
			// True only for module 0 with IsRule equal to 1; any other module or IsRule value
			// yields false.
			bool blnDisabled = false;
			if(WebItemID == 0)
			{
				if(IsRule == 1)
				{
					blnDisabled = true;
				}
			}
			return blnDisabled;
		}

	}
}
