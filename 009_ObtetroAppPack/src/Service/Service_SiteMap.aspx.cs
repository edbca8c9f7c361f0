/*
 * Public site-map page. It picks a site-map item from the query or the first one in order, then
 * sets the header and reads the item's SortStyle. It loads top-level sorts into dtSMSort for the
 * markup. GetCDSort, called from markup, renders the subtree under a sort as HTML. It reads
 * SortStyle, so BindTitle in Page_Load must have run first.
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
public class Service_SiteMap : System.Web.UI.Page
{
	public StringHelper oStringHelper = new StringHelper();

	protected SiteGeneral_SiteHead SiteHead1;
	protected SiteGeneral_SiteTail SiteTail1;
	SMSort oSMSort = new SMSort();
	SMSortCollection oSMSortCollection = new SMSortCollection();
	public DataTable dtSMSort = new DataTable();
	SMItem oSMItem = new SMItem();
	SMItemCollection oSMItemCollection = new SMItemCollection();
	public int SMItemID;
	public string ItemInfo;
	public string ItemName;
	public byte SortStyle;
	protected void Page_Load(object sender, EventArgs e)
	{
		if(Request.QueryString["SMItemID"]!=null)
		{
			SMItemID=int.Parse(Request.QueryString["SMItemID"]);
		}
		else
		{
			SMItemID=GetSMItemID();
		}
		if(SMItemID==0)
		{
			oStringHelper.MessageID=4; 
			Response.Redirect("/AppPack/Message.aspx?MessageId="+oStringHelper.MessageID);
		}
		BindTitle(SMItemID);
		BindList();
	}
	private void BindList()
	{
		// ParentID 0 selects the top-level sorts.
		dtSMSort =oSMSortCollection.ListSMSortByItemIDOrd(0,SMItemID) ;
		 
	}
	public string GetCDSort(int ParentID)
	{
		return GetCDSort_s(ParentID);
	}
	private string GetCDSort_s(int ParentID)
	{
		string ListStr="";
		// Each call runs one query for the direct children of ParentID. Recursion below appends
		// each child's own subtree right after it, giving a depth-first listing.
		DataTable dt=oSMSortCollection.ListSMSortByItemIDOrd(ParentID,SMItemID) ;
		string StyleValue="";
		string ClassValue="";
		// SortStyle 0 floats each entry in the "w20" class. Any other style leaves both style and
		// class empty, so entries stack.
		if(SortStyle==0){ StyleValue="float:left;";ClassValue="w20";}
		if (dt.Rows.Count>0)
		{
			for(int i=0; i<dt.Rows.Count; i++)
			{
				ListStr+="<div class='"+ClassValue+" textList' style='"+StyleValue+"'"+GetDelClass((int)dt.Rows[i]["IsDel"])+">";
				ListStr+=GetLevel(dt.Rows[i]["SortPath"].ToString(),i,dt.Rows.Count);
				// The URL and name are HTML-encoded. Entries without a link render as plain text.
				if(dt.Rows[i]["LinkUrl"].ToString ()!="") ListStr+="<a href='"+HttpUtility.HtmlAttributeEncode(dt.Rows[i]["LinkUrl"].ToString())+"' target='"+GetModeName( (byte)dt.Rows[i]["TargetMode"])+"' >"+HttpUtility.HtmlEncode(dt.Rows[i]["SortName"].ToString())+"</a></div>";
				else ListStr+=HttpUtility.HtmlEncode(dt.Rows[i]["SortName"].ToString())+"</div>";
				
				string ShowStr=GetCDSort_s((int)dt.Rows[i]["SMSortID"]);
				ListStr+=ShowStr;
			}
		}
		return ListStr;
	}
	/// <summary>
	/// 获取预删除样式
	/// </summary>
	private string GetDelClass(int IsDel)
	{
		// Any nonzero IsDel, which is the pre-delete mark, gets the "del" class.
		if(IsDel!=0) return "class=\"del\"";
		return "";
	}
	/// <summary>
	/// 获取层级样式
	/// </summary>
	private string GetLevel(string SortPath,int SortOrder,int SortCount)
	{
		string LevelStr="";
		// The depth is the number of comma-separated parts minus two. For example, "0,5,12" splits
		// into 3 parts, giving depth 1 and one block of six spaces of indent.
		int Level=SortPath.Split (',').Length-2;
		for(int i=0; i<Level; i++)
		{
			LevelStr+="&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
		}
		return LevelStr;
	}
	public string GetModeName(byte TargetMode)
	{
		if(TargetMode==0) return "_self";
		else return "_blank";
	}
	private int GetSMItemID()
	{
		DataTable dt = oSMItemCollection.ListSMItemOrd();
		if(dt.Rows.Count>0) return (int)dt.Rows[0]["SMItemID"];
		return 0; 
	}
	/// <summary>
	/// 绑定标题
	/// </summary>
	/// <param name="SMItemID"></param>
	private void BindTitle(int SMItemID)
	{
		string SiteTitle="";
		string SiteLink="";
		try
		{
			oSMItem=this.oSMItemCollection.SMItem(SMItemID);
			ItemName=oSMItem.ItemName;
			ItemInfo=oSMItem.ItemInfo;
			// If the lookup throws, SortStyle stays 0 and the floating layout is used.
			SortStyle=oSMItem.SortStyle;
			SiteTitle=ItemName;
			SiteLink+=" > "+ItemName;
		}
		catch{}
		SiteHead1.SMItemID=SMItemID;
		SiteHead1.SiteTitle=SiteTitle;
		SiteHead1.SiteLink=SiteLink;
	}
}
}
