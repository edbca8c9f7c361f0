/*
 * Builds the tool menu for the signed-in user's power level. Tool types and tools joined to that
 * power level are cached per level under keys that end in the level number. The tool types are
 * then narrowed to the current site's ID band. GetAppPath, called from markup, maps a tool ID to
 * its site folder through the cached web-item table loaded last in Page_Load.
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
namespace Obtetro.AppPack.CtrlSys
{
public class CtrlSys_ToolTypeList_2 : System.Web.UI.UserControl
{
	WebItemCollection oWebItemCollection = new WebItemCollection();
	DataTable dtWebItem = new DataTable();
	public DataRow[] drToolType;
	public DataTable dtToolType = new DataTable();
	public DataTable dtTool = new DataTable();
	protected void Page_Load(object sender, EventArgs e)
	{
		int UserPowerID=1;
		// With no power level in session, level 1 is used.
		if(Session["UserPowerID"]!=null) UserPowerID=(int)(Session["UserPowerID"]);
		else UserPowerID=1;
		ToolTypeCollection oToolTypeCollection = new ToolTypeCollection();
		ToolCollection oToolCollection = new ToolCollection();
		// A cache entry set through the indexer has no expiry, so changes to power assignments
		// show only after the entry is evicted.
		if(Cache["dtToolType"+UserPowerID]!=null) 
			dtToolType=(DataTable)Cache["dtToolType"+UserPowerID];
		else
		{dtToolType = oToolTypeCollection.JoinToolTypeByUserPower(UserPowerID);
			Cache["dtToolType"+UserPowerID]=dtToolType;}
		int SiteID= int.Parse(Obtetro.AppPack.HelperCode.SiteHelper.GetSiteBasic(5));
		// Site 0 takes type IDs below 100. Any other site takes IDs strictly between SiteID*100
		// and SiteID*100+100. For example, site 3 selects 301–399, and 300 itself is excluded.
		if(SiteID==0)
			drToolType = dtToolType.Select("ToolTypeID<100","");
		else
			drToolType=dtToolType.Select("ToolTypeID>"+SiteID*100+" and ToolTypeID<"+(SiteID*100+100),"");
		if(Cache["dtTool"+UserPowerID]!=null) 
			dtTool=(DataTable)Cache["dtTool"+UserPowerID];
		else
		{dtTool = oToolCollection.JoinToolByUserPower(UserPowerID);
			Cache["dtTool"+UserPowerID]=dtTool;}
		dtWebItem=oWebItemCollection.ListWebItemCache();
	}
	public string GetAppPath(int ToolID)
	{
		string ResultStr="";
		if(ToolID.ToString().Length>2)
		{
			// Drops the last two digits to get the item ID. For example, tool 1205 gives item 12,
			// while tools with one or two digits fall back to "/Main".
			int WebItemID=int.Parse (ToolID.ToString().Remove(ToolID.ToString().Length-2,2));
			ResultStr=GetItemClip(WebItemID);
		}
		else
		{
			ResultStr="/Main";
		}
		return ResultStr;
	}
	private string GetItemClip(int WebItemID)
	{
		// If no row matches the item ID, "/Main" is returned.
		DataRow[] object_dr=dtWebItem.Select("WebItemID="+WebItemID,"");
		if(object_dr.Length>0)
		{
			return "/"+object_dr[0]["ItemClip"].ToString();
		}
		return "/Main";
	}
}
}
