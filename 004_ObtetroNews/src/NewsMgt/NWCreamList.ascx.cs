/*
 * Loads the data behind a category management view. Page_Load reads NWSortID from the query
 * string, looks up that category's SortPath, and BindList fills the public dtNWCream table from
 * NWCreamCollection.ListNWCreamMgt using that path. The public helpers turn a comma-separated sort
 * path into a breadcrumb of category names, or look up a single category or topic name. Any of
 * these lookups returns an empty string when it throws.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.App_Code;
using Obtetro.News.HelperCode;

namespace Obtetro.News.NewsMgt
{
    public class NewsMgt_NWCreamList_1 : UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtNWCream = new DataTable();
        public int NWSortID;
        string SortPath;
protected System.Web.Profile.DefaultProfile Profile 
{ get 
{ return (System.Web.Profile.DefaultProfile ) Context.Profile; } 
}

protected HttpApplication ApplicationInstance
{ get 
{ return Context.ApplicationInstance; } 
    }    

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["NWSortID"] != null)
            {
                NWSortID = Int32.Parse(Request.QueryString["NWSortID"]);
                NWSort oNWSort = new NWSort();
                NWSortCollection oNWSortCollection = new NWSortCollection();
                // A failed lookup is swallowed and SortPath stays null, so BindList still runs and
                // passes that null path on.
                try
                {
                    oNWSort = oNWSortCollection.NWSort(NWSortID);
                    SortPath = oNWSort.SortPath;
                }
                catch
                {
                }
            }
            else
            {
                oStringHelper.MessageID = 4;
                // Response.Redirect(url) ends the response by default, so BindList is not reached
                // when NWSortID is missing.
                Response.Redirect("/News/MiniMessage.aspx?MessageId="+oStringHelper.MessageID);
            }
            BindList();
        }

        private void BindList()
        {
            NWCreamCollection oNWCreamCollection = new NWCreamCollection();
            dtNWCream = oNWCreamCollection.ListNWCreamMgt(SortPath);
        }

        public string GetSortNameForPath(string SortPath)
        {
            return GetSortNameForPath_s(SortPath);
        }

        private string GetSortNameForPath_s(string SortPath)
        {
            string SortPathHtml = "";

            // Drops the trailing comma that stored paths end with. An empty SortPath makes Remove
            // throw, so callers must pass at least one character.
            SortPath = SortPath.Remove(SortPath.Length - 1, 1);

            string[] itemArr = SortPath.Split(',');
            // Index 0 is the leading root marker and is skipped. For "0,3,7," the result is the
            // plain name of 3, then " > ", then a link to NWTopicList.aspx?NWSortID=7 around the
            // name of 7. Only the first level is unlinked, and no separator follows the last.
            for (int i = 1; i < itemArr.Length; i++)
            {
                if (i == 1)
                {
                    SortPathHtml += GetSorName(Int32.Parse(itemArr[i]));
                }
                else
                {
                    SortPathHtml += "<a href='NWTopicList.aspx?NWSortID=" + int.Parse(itemArr[i]) + "' >" + GetSorName(int.Parse(itemArr[i])) + "</a>";
                }
                if (i < itemArr.Length - 1)
                {
                    SortPathHtml += " > ";
                }
            }

            return SortPathHtml;
        }

        public string GetSorName(int NWSortID)
        {
            NWSort oNWSort = new NWSort();
            NWSortCollection oNWSortCollection = new NWSortCollection();
            try
            {
                oNWSort = oNWSortCollection.NWSort(NWSortID);
                return oNWSort.SortName;
            }
            catch
            {
                return "";
            }
        }

        public string GetNWName(int NWTopicID)
        {
            NWTopic oNWTopic = new NWTopic();
            NWTopicCollection oNWTopicCollection = new NWTopicCollection();
            try
            {
                oNWTopic = oNWTopicCollection.NWTopic(NWTopicID);
                return oNWTopic.Caption;
            }
            catch
            {
                return "";
            }
        }
    }
}
