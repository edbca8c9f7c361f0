/*
 * Public friend-links page. It picks a link group from the FLItemID query value, or uses the first
 * group in list order. With no group it redirects to message 4. Otherwise it fills the page header
 * with the group name and loads that group's links into dtFLUnit for the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.AppPack.HelperCode;
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.SiteGeneral;
namespace Obtetro.AppPack.Service
{
public class Service_FriendLink : System.Web.UI.Page
{
	public StringHelper oStringHelper = new StringHelper();

	protected SiteGeneral_SiteHead SiteHead1;
	protected SiteGeneral_SiteTail SiteTail1;
	FLUnit oFLUnit = new FLUnit();
	FLUnitCollection oFLUnitCollection = new FLUnitCollection();
	public DataTable dtFLUnit = new DataTable();
	FLItem oFLItem = new FLItem();
	FLItemCollection oFLItemCollection = new FLItemCollection();
	public int FLItemID;
	public string ItemName;
	protected void Page_Load(object sender, EventArgs e)
	{
		if(Request.QueryString["FLItemID"]!=null)
		{
			FLItemID=int.Parse(Request.QueryString["FLItemID"]);
		}
		else
		{
			FLItemID=GetFLItemID();
		}
		// Zero means there was no query value and no group exists. The redirect ends the request
		// before any binding.
		if(FLItemID==0)
		{
			oStringHelper.MessageID=4; 
			Response.Redirect("/AppPack/Message.aspx?MessageId="+oStringHelper.MessageID);
		}
		BindTitle(FLItemID);
		BindList();
	}
	private void BindList()
	{
		dtFLUnit =oFLUnitCollection.ListFLUnitByItemOrd(FLItemID) ;
	}
	public string GetModeName(byte TargetMode)
	{
		// Target mode 0 opens the link in the same window, and every other value opens a new one.
		if(TargetMode==0) return "_self";
		else return "_blank";
	}
	private int GetFLItemID()
	{
		DataTable dt = oFLItemCollection.ListFLItemOrd();
		// The direct (int) cast requires the column to be a 32-bit integer.
		if(dt.Rows.Count>0) return (int)dt.Rows[0]["FLItemID"];
		return 0; 
	}
	private void BindTitle(int FLItemID)
	{
		string SiteTitle="";
		string SiteLink="";
		try
		{
			oFLItem=this.oFLItemCollection.FLItem(FLItemID);
			ItemName=oFLItem.ItemName;
			SiteTitle=ItemName;
			SiteLink+=" > "+ItemName;
		}
		catch{}
		SiteHead1.FLItemID=FLItemID;
		SiteHead1.SiteTitle=SiteTitle;
		SiteHead1.SiteLink=SiteLink;
	}
}
}
