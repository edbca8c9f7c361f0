/*
 * Adds site menu entries that point at web info pages or model pages, and loads the candidate
 * lists for the selection screen. Page_Load first turns any posted comma-separated WebInfoID or
 * ModelPageID lists into menu rows through DoTableAdd, then redirects. If nothing was posted, it
 * binds the list chosen by the Item query value into a public DataTable for the markup. Every
 * added entry reuses the single oSiteMenu field, which is filled in and passed by reference to
 * SiteMenuCollection.Add.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
namespace Obtetro.Main.BasicMgt
{
  public partial  class BasicMgt_SiteMenuItem_1 : System.Web.UI.UserControl
  {
      
      public StringHelper oStringHelper = new StringHelper();
	  /// <summary>
	  /// Shared by all DoTableAdd calls; each call overwrites its fields before adding, and the
	  /// success redirect reads its SiteMenuID after the last add.
	  /// </summary>
	  SiteMenu oSiteMenu= new SiteMenu();
	  SiteMenuCollection oSiteMenuCollection= new SiteMenuCollection();
      public int ItemID;
      public DataTable dtWebInfo=new DataTable();
      public DataTable dtModelPage = new DataTable();
      public DataTable dtSiteMenu = new DataTable();
       
      WebInfoCollection oWebInfoCollection = new WebInfoCollection();
      ModelPageCollection oModelPageCollection = new ModelPageCollection();
      protected void Page_Load(object sender, EventArgs e)
      {
           bool IsAdded = false;
           // Item selects the list to show: 1 for web info and 2 for model pages. A missing value
           // defaults to 1, and any other number binds nothing.
           if (Request.QueryString["Item"] != null)
           {
               ItemID = int.Parse(Request.QueryString["Item"]);
           }
           else
           {
               ItemID = 1;
           }

           // Request.Params covers both form fields and the query string; "3,7" adds two entries,
           // and each piece goes through int.Parse, which throws on a non-numeric piece.
           if (Request.Params["WebInfoID"] != null)
           {
               string TableIDList = Request.Params["WebInfoID"];
               if (TableIDList.Length > 0)
               {
                   IsAdded = true;
                   string[] TableListArr = TableIDList.Split(',');
                   for (int TableCount = 0; TableCount < TableListArr.Length; TableCount++)
                   {
                       int WebItemID = 0;
                       string TableName = "WebInfo";
                       int TableID = int.Parse(TableListArr[TableCount]);

                       DoTableAdd(WebItemID, TableName, TableID);
                   }
               }
           }
           if (Request.Params["ModelPageID"] != null)
           {
               string TableIDList = Request.Params["ModelPageID"];
               if (TableIDList.Length > 0)
               {
                   IsAdded = true;
                   string[] TableListArr = TableIDList.Split(',');
                   for (int TableCount = 0; TableCount < TableListArr.Length; TableCount++)
                   {
                       int WebItemID = 0;
                       string TableName = "ModelPage";
                       int TableID = int.Parse(TableListArr[TableCount]);
                       DoTableAdd(WebItemID, TableName, TableID);
                   }
               }

           }
           // The redirect ends the response, so after an add no list is bound.
           if (IsAdded)
           {
               oStringHelper.MessageID = 51;
               Response.Redirect("SiteMenuMgt.aspx?MessageId=" + oStringHelper.MessageID + "&UpdateID=" + oSiteMenu.SiteMenuID);
           }

           switch (ItemID)
           {
               case 1:
                   BindWebInfo();
                   break;
               case 2:
                   BindModelPage();
                   break;


           }

      }

      /// <summary>
      /// Fills the shared oSiteMenu for one source row and saves it; both callers pass WebItemID 0.
      /// </summary>
      private void DoTableAdd(int WebItemID, string TableName, int TableID)
      {
          switch (TableName)
          {
              case "WebInfo":
                  oSiteMenu.MenuName=GetMenuName(TableName, TableID);
                  oSiteMenu.LinkUrl = "/WebInfoSet/WebInfoView.aspx?WebInfoID=" + TableID;
                  break;
              // A model page entry links by page name, so PageName "About" gives
              // /Model/About.aspx, and it is stored with TableID 0 instead of the page's ID; this
              // lookup runs outside the try block.
              case "ModelPage":
                  ModelPage oModelPage=new ModelPage();
                  oModelPage=oModelPageCollection.ModelPage(TableID) ;
                  oSiteMenu.MenuName = oModelPage.PageName;
                  oSiteMenu.LinkUrl = "/Model/" + oModelPage.PageName+".aspx" ;
                  TableID = 0;
                  break;
          }
          try
          {
              // Fixed defaults for every new entry: TargetMode 0, ShowMode 1 and HighLight 0.
              oSiteMenu.TargetMode = 0;
              oSiteMenu.TableName = TableName;
              oSiteMenu.WebItemID = WebItemID;
              oSiteMenu.TableID = TableID;
              oSiteMenu.ShowMode = 1;
              oSiteMenu.HighLight = 0;
              oSiteMenuCollection.Add(ref oSiteMenu);
          }
          catch
          {
              // A failed add redirects with message 1; the redirect ends the response, so any
              // remaining IDs in the list are not added.
              oStringHelper.MessageID = 1;
              Response.Redirect("SiteMenuList.aspx?MessageId=" + oStringHelper.MessageID);
          }

      }
      /// <summary>
      /// Returns the web info title, or an empty string for any other table name or when the lookup
      /// throws.
      /// </summary>
      private string GetMenuName(string TableName, int TableID)
      {
          WebInfo oWebInfo = new WebInfo();
          string DefaultName = "";
          switch (TableName)
          {
              case "WebInfo":
                  try
                  {
                      oWebInfo = oWebInfoCollection.WebInfo(TableID);
                      DefaultName = oWebInfo.Title; ;
                  }
                  catch { }
                  break;
          }
          return DefaultName;
      }


      /// <summary>
      /// Returns the ItemClip of the given web item; lookup errors are not caught here.
      /// </summary>
      private string GetItemClip(int WebItemID)
      {

          WebItem oWebItem = new WebItem();
          WebItemCollection oWebItemCollection = new WebItemCollection();
          oWebItem = oWebItemCollection.WebItem(WebItemID);
          return oWebItem.ItemClip;
      }

      private void BindSiteMenu()
      {
          dtSiteMenu = oSiteMenuCollection.ListSiteMenuMgt(0);
      }


     
      private void BindWebInfo()
      {
          dtWebInfo = oWebInfoCollection.ListWebInfoIsDel();
      }

      private void BindModelPage()
      {
          dtModelPage = oModelPageCollection.ModelPages();
      }
  }
}
