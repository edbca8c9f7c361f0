/*
 * Backs a form for adding and editing one site menu entry, and also handles single actions passed
 * in the query string: pre-delete, undo pre-delete, physical delete and moving an entry up or
 * down. Page_Load fills the order list on first load and, for an edit, loads the record into
 * oSiteMenu. Each query action ends in a redirect to the list page with a message ID. The button
 * handlers copy the form into the same oSiteMenu field and save it through oSiteMenuCollection.
 * Because the record is reloaded in Page_Load, the update handler edits that record rather than a
 * blank one.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.AppPack.SysCode;
using Obtetro.AppPack.HelperCode;
namespace Obtetro.AppPack.BasicMgt
{
public class BasicMgt_SiteMenuMgt_1 : System.Web.UI.UserControl
{
	public StringHelper oStringHelper = new StringHelper();
	SiteMenu oSiteMenu = new SiteMenu();
	SiteMenuCollection oSiteMenuCollection = new SiteMenuCollection();
	int UserInfoID = 0;
	string WebItemID;
	int TableID;
	int IsDel;
	public int UpdateID;
	protected TextBox txtMenuName;
	protected RequiredFieldValidator RtxtMenuName0;
	protected RegularExpressionValidator EtxtMenuName1;
	protected TextBox txtLinkUrl;
	protected RequiredFieldValidator RtxtLinkUrl0;
	protected RegularExpressionValidator EtxtLinkUrl1;
	protected RadioButtonList rblTargetMode;
	protected RadioButtonList rblShowMode;
	protected DropDownList ddlListOrder;
	protected Button btnSend;
	protected Button btnUpdate;
	#region 初始化加载事件
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)//第一次打开
		{
			CtrlBind ();
		}

		// This runs on postbacks too, so UpdateID and the loaded record are already set before
		// btnUpdate_Click runs.
		if (Request.QueryString["UpdateID"] != null)
		{
			UpdateID = int.Parse(Request.QueryString["UpdateID"]);
			btnSend.Visible = false;
			btnUpdate.Visible = true;
			GetInfo(UpdateID);
		}

		// Must come before the PreDelID branch, because DoPreDel stores UserInfoID as the
		// pre-delete mark.
		UserInfoID = GetUserInfoID();

		// Response.Redirect(string) ends the request, so only the first matching query key below
		// takes effect.
		if (Request.QueryString["PreDelID"] != null)//预删除
		{
			int PreDelID = int.Parse(Request.QueryString["PreDelID"]);
			DoPreDel(PreDelID);
			oStringHelper.MessageID = 53; 
			Response.Redirect ("SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);

		}

		if (Request.QueryString["NoDelID"] != null)//反删除
		{
			int NoDelID = int.Parse(Request.QueryString["NoDelID"]);
			DoNoDel(NoDelID);
			oStringHelper.MessageID = 56; 
			Response.Redirect ("SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);

		}

		if (Request.QueryString["DelID"] != null)//物理删除
		{
			int DelID = int.Parse(Request.QueryString["DelID"]);
			DoDel(DelID);
			oStringHelper.MessageID = 53; 
			Response.Redirect ("SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);
		}

		if (Request.QueryString["DNOrdID"] != null)//反
		{
			int UpdateID = int.Parse(Request.QueryString["DNOrdID"]);
			// The Step sign sets the direction. DNOrdID passes -1 and UPOrdID passes +1 to
			// UpdSiteMenuOrd.
			int Step = -1;
			oSiteMenuCollection.UpdSiteMenuOrd(UpdateID,Step);
			oStringHelper.MessageID = 52; 
			Response.Redirect ("SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);
		}

		if (Request.QueryString["UPOrdID"] != null)//正
		{
			int UpdateID = int.Parse(Request.QueryString["UPOrdID"]);
			int Step = 1;
			oSiteMenuCollection.UpdSiteMenuOrd(UpdateID,Step );
			oStringHelper.MessageID = 52; 
			Response.Redirect ("SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);
		}

	}
	#endregion
	#region 内部方法
	private void GetInfo(int UpdateID)//获取更新信息
	{
		oSiteMenu = oSiteMenuCollection.SiteMenu(UpdateID);
		// The controls are filled only on first load, so a postback keeps the user's edits instead
		// of resetting them to the stored values.
		if (!IsPostBack)
		{
			txtMenuName.Text = oStringHelper.GetString(oSiteMenu.MenuName);
			txtLinkUrl.Text = oStringHelper.GetString(oSiteMenu.LinkUrl);

			rblTargetMode.ClearSelection();
			for (int i = 0; i < rblTargetMode.Items.Count; i++)
			{
				if (rblTargetMode.Items[i].Value == oSiteMenu.TargetMode.ToString())
				{
					rblTargetMode.Items[i].Selected = true;
					break;
				}
			}
			ddlListOrder.ClearSelection();
			// ListItemCollection.IndexOf compares both text and value. If the stored order is not
			// in the list, it is added at the top and selected. For example, with options 0–5 and
			// a stored order of 9, "9" is inserted at index 0.
			int ListOrderPos=ddlListOrder.Items.IndexOf(new ListItem (oSiteMenu.ListOrder.ToString(),oSiteMenu.ListOrder.ToString()));
			if(ListOrderPos!=-1)
			{
				ddlListOrder.Items[ListOrderPos].Selected = true;
			}
			else
			{
				ddlListOrder.Items.Insert(0,new ListItem (oSiteMenu.ListOrder.ToString(),oSiteMenu.ListOrder.ToString()));
				ddlListOrder.Items[0].Selected = true;
			}
			rblShowMode.ClearSelection();
			for (int i = 0; i < rblShowMode.Items.Count; i++)
			{
				if (rblShowMode.Items[i].Value == oSiteMenu.ShowMode.ToString())
				{
					rblShowMode.Items[i].Selected = true;
					break;
				}
			}

		}
	}
	#endregion
	#region 设置入库信息
	private void SetAddInfo()
	{
		oSiteMenu.MenuName = txtMenuName.Text.TrimStart().TrimEnd();
		oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();
		oSiteMenu.TargetMode = Byte.Parse(rblTargetMode.SelectedItem.Value);
		if(oSiteMenu.LinkUrl.IndexOf ("http://")==-1)
		{
			oSiteMenu.WebItemID =int.Parse ( Obtetro.AppPack.HelperCode.SiteHelper.GetSiteBasic(5));
		}
		else
		{
			oSiteMenu.WebItemID =0 ;
		}
		
		oSiteMenu.TableID =0;
		oSiteMenu.TableName ="";
		oSiteMenu.IsDel = 0;
		oSiteMenu.ListOrder = int.Parse (ddlListOrder.SelectedItem.Value);
		oSiteMenu.ShowMode = Byte.Parse(rblShowMode.SelectedItem.Value);
	}
	/// <summary>
	/// Only the editable fields are overwritten. WebItemID, TableID and IsDel keep the values
	/// loaded by GetInfo.
	/// </summary>
	private void SetUpdInfo()
	{
		oSiteMenu.MenuName = txtMenuName.Text.TrimStart().TrimEnd();
		oSiteMenu.LinkUrl = txtLinkUrl.Text.Trim();
		oSiteMenu.TargetMode = Byte.Parse(rblTargetMode.SelectedItem.Value);
		oSiteMenu.ListOrder = int.Parse (ddlListOrder.SelectedItem.Value);
		oSiteMenu.ShowMode = Byte.Parse(rblShowMode.SelectedItem.Value);
		oSiteMenu.HighLight = 0;
	}
	#endregion
	#region 内容入库，更新事件
	/// <summary>
	/// 数据添加入库
	/// </summary>
	protected void btnSend_Click(object sender, EventArgs e)
	{

		try
		{
			SetAddInfo();
			// Passed by ref, so Add may replace or fill in oSiteMenu.
			oSiteMenuCollection.Add(ref this.oSiteMenu);
			oStringHelper.MessageID = 51;   
		}
		catch 
		{
			// Any exception from building or saving the record becomes message 1. The redirect
			// still happens.
			oStringHelper.MessageID = 1;   
		}
		Response.Redirect ("SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);
	}
	/// <summary>
	/// 数据更新
	/// </summary>
	protected void btnUpdate_Click(object sender, EventArgs e)
	{
		try
		{
			SetUpdInfo();
			// The query-string ID is applied here because SetUpdInfo does not set the key.
			oSiteMenu.SiteMenuID = UpdateID;
			oSiteMenuCollection.UpdSiteMenuMgt(oSiteMenu);
			oStringHelper.MessageID = 52;   
		}
		catch 
		{
			oStringHelper.MessageID = 1;   
		}
		Response.Redirect ("/Main/BasicMgt/SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);
	}
	#endregion
	#region 删除操作
	private void DoDel(int DelID)//物理删除
	{
		oSiteMenuCollection.Delete(DelID);
	}

	private void DoPreDel(int PreDelID)//预删除
	{
		oSiteMenu.SiteMenuID = PreDelID;
		// A nonzero IsDel marks the entry as pre-deleted and records which user did it. It is 0 if
		// no user is in session.
		oSiteMenu.IsDel = this.UserInfoID;
		oSiteMenuCollection.PreDelete(oSiteMenu);
	}

	private void DoNoDel(int NoDelID)//反删除
	{
		oSiteMenu.SiteMenuID = NoDelID;
		// Uses the same PreDelete call, but IsDel 0 clears the mark.
		oSiteMenu.IsDel = 0;
		oSiteMenuCollection.PreDelete(oSiteMenu);
	}
	#endregion
	private void CtrlBind()//初始化数据
	{
		Obtetro.AppPack.SysCode.SiteMenuCollection oSiteMenuCollection = new Obtetro.AppPack.SysCode.SiteMenuCollection();
		int iCount = oSiteMenuCollection.SiteMenus().Rows.Count;
		// The array has one slot more than there are menus, and index 0 stays 0. For example, 3
		// menus give the options 0, 1, 2, 3, and "0" is selected by default.
		int[] intOrder=new int[iCount+1];
		for(int i=1; i<=iCount; i++) intOrder[i]=i;
		ddlListOrder.DataSource=intOrder;
		ddlListOrder.DataBind();
		ddlListOrder.Items[0].Selected = true;
	}
	#region 页面登录初始化
	private int GetUserInfoID()
	{
		if (Session["UserInfoID"] != null)
		{
			// The unboxing cast throws if the session holds anything other than a boxed int. With
			// no session value, the field's current value is returned, which is 0 unless set
			// earlier.
			UserInfoID = (int)Session["UserInfoID"];
		}
		return UserInfoID;
	}
	#endregion
}
}
