/*
 * Runs an admin keyword search over topics under one sort path and pages the results like the
 * topic list does. Page_Load needs both NWSortID and SearchKey and redirects to a message page if
 * either is missing. GetSortPath turns the sort id into a SortPath, the raw key is kept in
 * ShowKey, and ChkSearchKey turns it into the search expression. BindList counts and fetches the
 * page, GetNWCream loads the cream table that IsCream and GetNWCream search, and
 * GetSortNameForPath builds a linked trail of sort names from a comma-separated path.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.News.HelperCode;
using Obtetro.News.App_Code;

namespace Obtetro.News.NewsMgt
{
    public partial class NewsMgt_NWTopicSearch_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        public DataTable dtNWTopic = new DataTable();
        string SortPath;
        public string ShowKey;
        private string SearchKey;
        private DataTable dtNWCream = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["NWSortID"] != null)
            {
                int NWSortID = int.Parse(Request.QueryString["NWSortID"]);
                SortPath = GetSortPath(NWSortID);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/News/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            if (Request.QueryString["SearchKey"] != null)
            {
                ShowKey = Request.QueryString["SearchKey"];
                // ChkSearchKey uses the SearchKey field as scratch space, so its return value must
                // be assigned back here before BindList reads SearchKey.
                SearchKey = ChkSearchKey(ShowKey);

            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/News/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }
            BindList();
            GetNWCream();
        }

        private string ChkSearchKey(string ShowKey)
        {
            string SearchKey2 = "";

            // Trimming happens before the "&nbsp" replacement, so "a&nbsp;" becomes "a " with a
            // space and goes to the multi-word branch, giving "\"a\"".
            SearchKey = ShowKey.TrimStart();
            SearchKey = SearchKey.TrimEnd();
            // The form with a semicolon is replaced first, so its semicolon is not left behind by
            // the shorter pattern.
            SearchKey = SearchKey.Replace("&nbsp;", ' '.ToString());
            SearchKey = SearchKey.Replace("&nbsp", ' '.ToString());
            SearchKey = SearchKey.Replace("\"", "");
            if (SearchKey.IndexOf(' ') != -1)
            {
                // Words are split on spaces with empty entries dropped, then quoted and joined
                // with or: "red  car" becomes "\"red\" or \"car\"".
                SearchKey2 = "\"" + string.Join("\" or \"", SearchKey.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) + "\"";

            }
            else
            {
                // A single word is passed on unquoted.
                SearchKey2 = SearchKey;

            }

            return SearchKey2;
        }

        private void BindList()
        {
            int PageSize = 10;
            int iTotalCount;

            NWTopicCollection NWTopicCollection = new NWTopicCollection();
            iTotalCount = NWTopicCollection.PageNWTopicSearchCon(SortPath, SearchKey);
            if (iTotalCount > 0)
            {
                int CurrentPage = 1;
                if (Request.QueryString["P"] != null)
                {
                    CurrentPage = int.Parse(Request.QueryString["P"]);
                }
                Session["P"] = CurrentPage;

                //设置需要分页的属性并赋值
                PageSet1.PageIndex = CurrentPage;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "NWTopicSearch.aspx";
                PageSet1.TotalCount = iTotalCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = CurrentPage;
                PageSet2.PageSize = PageSize;
                PageSet2.PageUrl = "NWTopicSearch.aspx";
                PageSet2.TotalCount = iTotalCount;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                dtNWTopic = NWTopicCollection.PageNWTopicSearch(SortPath, SearchKey, PageSize, CurrentPage);
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;

            }

        }

        private string GetSortPath(int NWSortID)
        {
            string SortPath;
            // A sort id of 0 and a failed sort lookup both give an empty SortPath.
            if (NWSortID == 0)
            {
                SortPath = "";

            }
            else
            {
                NWSort oNWSort = new NWSort();
                NWSortCollection oNWSortCollection = new NWSortCollection();
                try
                {
                    oNWSort = oNWSortCollection.NWSort(NWSortID);
                    SortPath = oNWSort.SortPath;
                }
                catch
                {
                    SortPath = "";
                }

            }
            return SortPath;
        }

        //得到精彩
        private void GetNWCream()
        {
            NWCreamCollection oNWCreamCollection = new NWCreamCollection();
            dtNWCream = oNWCreamCollection.NWCreams();
        }

        public byte IsCream(int NWTopicID)
        {
            // Same lookup as in the topic list: 1 when the topic has a cream record in dtNWCream,
            // otherwise 0.
            if (dtNWCream.Select("NWTopicID=" + NWTopicID + "").Length > 0)
            {

                return 1;
            }
            else
            {
                return 0;
            }
        }

        public int GetNWCream(int NWTopicID)
        {
            DataRow[] d = dtNWCream.Select("NWTopicID=" + NWTopicID + "");

            if (d.Length > 0)
            {
                return (int)d[0]["NWCreamID"];
            }
            else
            {
                return 0;
            }
        }

        public string GetSortNameForPath(string SortPath)
        {
            return GetSortNameForPath_s(SortPath);
        }

        private string GetSortNameForPath_s(string SortPath)
        {
            string SortName = "";
            //去尾
            SortPath = SortPath.Remove(SortPath.Length - 1, 1);
            string[] aSortID = SortPath.Split(new char[] { ',' });
            for (int i = 1; i < aSortID.Length; i++)
            {
                if (i == 1)
                {
                    // The first kept sort is plain text and later sorts become links to the topic
                    // list, so "1,3,8," yields the name of 3, then " > ", then a link for 8.
                    SortName += GetSorName(int.Parse(aSortID[i]));
                }
                else
                {
                    SortName += "<a href='NWTopicList.aspx?NWSortID="
                                + int.Parse(aSortID[i]) + "' >" + GetSorName(int.Parse(aSortID[i])) + "</a>";

                }
                // The separator goes between entries only, never after the last.
                if (i < aSortID.Length - 1)
                {
                    SortName += " > ";
                }

            }
            return SortName;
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
                // Any failed lookup gives an empty name, which leaves a blank entry in the trail.
                return "";
            }
        }
    }
}
