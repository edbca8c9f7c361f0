/*
 * Turns the comma-separated COPSortID request value into site menu entries and then redirects;
 * when no ids are posted, it loads the site menu and top-level sort tables instead. Page_Load
 * passes each id to DoTableAdd, which uses GetMenuName and IsTopLevel to fill the single shared
 * oSiteMenu object before handing it to oSiteMenuCollection. GetCDSort renders the sort tree as
 * HTML radio rows by recursing on parent id, with GetLevel supplying indentation and tree images.
 */
using System;
using System.Data;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.SysCode;
using SiteMenu = Obtetro.AppPack.SysCode.SiteMenu;

namespace Obtetro.COProduct.BasicMgt
{
    public class BasicMgt_SiteMenuItem_1 : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            bool HasQueryString=false;
            if(Request.Params["COPSortID"]!=null)
            {
                string COPSortID=Request.Params["COPSortID"];
                if(COPSortID.Length>0)
                {
                    HasQueryString=true;
                    string[] SplitCOPSortID=COPSortID.Split(',');
                    for(int i=0;i<SplitCOPSortID.Length;i++)
                    {
                        // Each piece is parsed as an integer and added with WebItemID 4, so "3,7"
                        // adds two menu entries.
                        DoTableAdd(4,"COPSort",int.Parse(SplitCOPSortID[i]));
                    }
                }
            }

            if(HasQueryString)
            {
                oStringHelper.MessageID=51;
                // The redirect reads SiteMenuID from the shared oSiteMenu after the last Add.
                // Response.Redirect ends the request here, so the binding calls below run only
                // when no ids were posted.
                Response.Redirect("SiteMenuMgt.aspx?MessageId="+oStringHelper.MessageID+"&UpdateID="+oSiteMenu.SiteMenuID);
            }

            BindSiteMenu();
            BindCOPSort();
        }

        /// <summary>
        /// The switch sets the name and link only for "COPSort"; any other table name keeps
        /// whatever MenuName and LinkUrl the shared object already holds.
        /// </summary>
        private void DoTableAdd(int WebItemID,string TableName,int TableID)
        {
            string ItemClip="";
            switch(TableName)
            {
                case "COPSort":
                    oSiteMenu.MenuName=GetMenuName(TableName,TableID);
                    // IsTopLevel returns true when the lookup fails, so an unknown id gets the
                    // COPIndex link.
                    if(IsTopLevel(TableID,TableName))
                        oSiteMenu.LinkUrl="/Product/COPIndex.aspx?S="+TableID;
                    else
                        oSiteMenu.LinkUrl="/Product/COPItemList.aspx?S="+TableID;
                    break;
                default:
                    break;
            }
            try
            {
                oSiteMenu.TargetMode=0;
                oSiteMenu.TableName=TableName;
                oSiteMenu.WebItemID=WebItemID;
                oSiteMenu.TableID=TableID;
                oSiteMenu.ShowMode=1;
                // The same oSiteMenu instance is reused for every id in the Page_Load loop, and
                // each call overwrites the fields set above before adding it by ref.
                oSiteMenuCollection.Add(ref oSiteMenu);
            }
            catch
            {
                // Any exception while filling or adding sends the user to the list page with
                // message 1, and the ids after the failing one are not added.
                oStringHelper.MessageID=1;
                Response.Redirect("/Main/BasicMgt/SiteMenuList.aspx?MessageId="+oStringHelper.MessageID);
            }
        }

        private string GetMenuName(string TableName,int TableID)
        {
            COPSort	oCOPSort=new COPSort();
            string MenuName="";
            switch(TableName)
            {
                case "COPSort":
                    try
                    {
                        // A failed lookup is swallowed, so the menu name stays an empty string.
                        oCOPSort=oCOPSortCollection.COPSort(TableID);
                        MenuName=oCOPSort.SortName;
                    }
                    catch
                    {
                    }
                    break;
                default:
                    break;
            }
            return MenuName;
        }

        private string GetItemClip(int WebItemID)
        {
            WebItem oWebItem=new WebItem();
            WebItemCollection oWebItemCollection=new WebItemCollection();
            oWebItem=oWebItemCollection.WebItem(WebItemID);
            return oWebItem.ItemClip;
        }

        private void BindCOPSort()
        {
            // Loads the sorts whose parent id is 0 into the public table.
            dtCOPSort = oCOPSortCollection.ListCOPSortOrd(0);
        }

        public string GetCDSort(int ParentID)
        {
            string CDSort="";
            CDSort=GetCDSort_s(ParentID);
            return CDSort;
        }
        private string GetCDSort_s(int ParentID)
        {
            StringBuilder sb=new StringBuilder();
            DataTable dt=oCOPSortCollection.ListCOPSortOrd(ParentID);
            if(dt.Rows.Count>0)
            {
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    // Each child row becomes its own table holding a radio named COPSortID, the
                    // field Page_Load later reads back. The sort name is HTML-encoded, while the
                    // id is written unquoted.
                    sb.Append("<table><tbody><tr  ><td > "+GetLevel(dt.Rows[i]["SortPath"].ToString(),i,dt.Rows.Count)+"<input id='COPSortID' type='radio'   name='COPSortID' value="+dt.Rows[i]["COPSortID"]+" />"+HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[i]["SortName"]))+"</td>");
                    sb.Append("</td></tr></tbody></table>");
                    // The recursive call appends the subtree right after its parent row, giving
                    // depth-first order with children under each node.
                    string t=GetCDSort_s((int)dt.Rows[i]["COPSortID"]);
                    sb.Append(t);
                }
            }

            return sb.ToString();
        }

        private string GetLevel(string SortPath,int SortOrder,int SortCount)
        {
            string Level="";
            // The level is the number of comma-separated path parts minus 2: "0,5,9" gives 3
            // parts, so level 1 and one six-space indent.
            int SortLevel=SortPath.Split(',').Length-2;
            for(int i=0;i<SortLevel;i++)
            {
                Level+="&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            }
            // After the decrement, the "0,5,9" example selects n_0.gif.
            SortLevel--;
            // Only the last sibling (index Count-1) gets tree_n.gif; earlier siblings get
            // tree.gif.
            if(SortOrder==SortCount-1)
                Level=Level+"<img src='/Main/Images/tree_n.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_"+SortLevel+".gif' />&nbsp;&nbsp;";
            else
                Level=Level+"<img src='/Main/Images/tree.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_"+SortLevel+".gif' />&nbsp;&nbsp;";
            return Level;
        }

        private void BindSiteMenu()
        {
            // Loads the site menu rows listed under parent id 0.
            dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(0);
        }

        private bool IsTopLevel(int TableID,string TableName)
        {
            COPSort oCOPSort=new COPSort();
            bool result=true;
            switch(TableName)
            {
                case "COPSort":
                    try
                    {
                        oCOPSort=oCOPSortCollection.COPSort(TableID);
                        // Only a ParentID of 0 counts as top level; if the lookup throws, result
                        // keeps its initial true.
                        if(oCOPSort.ParentID==0)
                        {
                            result=true;
                        }
                        else
                        {
                            result=false;
                        }
                    }
                    catch
                    {
                    }
                    break;
                default:
                    break;
            }
            return result;
        }
        #region 描述
    public StringHelper oStringHelper=new StringHelper();
    private COPSortCollection oCOPSortCollection=new COPSortCollection();
    /// <summary>
    /// Shared by every DoTableAdd call in one request, so its fields carry over between added
    /// entries.
    /// </summary>
    private SiteMenu oSiteMenu=new SiteMenu();
    private SiteMenuCollection oSiteMenuCollection=new SiteMenuCollection();
    public DataTable dtCOPSort=new DataTable();
    public DataTable dtSiteMenu=new DataTable();
    #endregion


    protected System.Web.Profile.DefaultProfile Profile
	{
		get 
		{
			return (System.Web.Profile.DefaultProfile)base.Context.Profile;
		}
	}
	protected HttpApplication ApplicationInstance
	{
		get 
		{
			return base.Context.ApplicationInstance;
		}
	}
    }
}
