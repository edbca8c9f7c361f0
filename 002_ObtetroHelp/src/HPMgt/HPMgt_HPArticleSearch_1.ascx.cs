/*
 * Runs a keyword search over help articles, optionally limited to one sort, and exposes the
 * results and cream lookups to the control's markup. Page_Load needs both HPSortID and SearchKey
 * in the query string. The sort ID becomes a sort path through GetSortPath, and the raw key
 * becomes a query term through ChkSearchKey; only then does BindList run the search. BindHPCream
 * loads every cream row, not just those in the sort, so GetHPCream can answer for any article in
 * the results.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.Help.HelperCode;
using Obtetro.Help.App_Code;

namespace Obtetro.Help.HPMgt
{
	/// <summary>
	///		HPMgt_HPArticleSearch_1 的摘要说明。
	/// </summary>
	public partial  class HPMgt_HPArticleSearch_1 : System.Web.UI.UserControl
	{
		protected Obtetro.Help.CtrlHelp.CtrlHelp_SysSearch SysSearch1;
		public StringHelper oStringHelper = new StringHelper();
		public DataTable dtHPArticle = new DataTable();
		string SortPath;
		/// <summary>
		/// Holds the key exactly as it came in the query string, while SearchKey holds the
		/// rewritten form that is passed to the search.
		/// </summary>
		public string ShowKey;
		string SearchKey;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//HPSortID
			if(Request.QueryString["HPSortID"]!=null)
			{
				int HPSortID=int.Parse(Request.QueryString["HPSortID"]);			
				// A missing HPSortID redirects and ends the request, so the search never runs
				// without first resolving a sort path.
				SortPath=GetSortPath(HPSortID);
			}
			else
			{
				oStringHelper.MessageID = 4;
				Response.Redirect("/Help/MiniMessage.aspx?MessageId="+ oStringHelper.MessageID);
			}

			//SearchKey
			if (Request.QueryString["SearchKey"] != null)			
			{	
				ShowKey = Request.QueryString["SearchKey"];
				SearchKey = ChkSearchKey(ShowKey);
			}
			else			
			{
				oStringHelper.MessageID = 4;
				Response.Redirect("/Help/MiniMessage.aspx?MessageId="+ oStringHelper.MessageID);
			}
			
			BindList();
			BindHPCream();
		}

		private string ChkSearchKey(string ShowKey)
		{
			string myKey = "";
			// Uses the SearchKey field as a working buffer. Page_Load overwrites it with the
			// returned value afterwards.
			SearchKey=ShowKey.TrimStart();
			SearchKey=SearchKey.TrimEnd();
			SearchKey=SearchKey.Replace("&nbsp"," ");
			SearchKey=SearchKey.Replace("&nbsp;"," ");

			//检测多关键词
			int i = SearchKey.IndexOf(" ");
			if(i!=-1)
			{
				// A space splits the key into quoted terms joined by or. For example, print setup
				// becomes "print" or "setup", each word in double quotes. A key without a space is
				// returned unquoted.
				myKey = "\"" + SearchKey.Replace(" ","\" or \"") + "\"";
            }
            else
            {
				myKey=SearchKey;
			}
			return myKey;
		}

		private void BindList()
        {
            HPArticleCollection oHPArticleCollection = new HPArticleCollection();
            try
            {
                // Any exception from the search redirects back to the search page with MessageId
                // 13 and the label text as MessWord.
                dtHPArticle = oHPArticleCollection.SearchHPArticleBySort(SortPath, SearchKey);
            }
            catch
            {
                oStringHelper.MessageID = 13;
                oStringHelper.MessWord = "搜索关键字";
                Response.Redirect("HPArticleSearch.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
		}

		private string GetSortPath(int HPSortID)
		{
			string mySortPath="";
			// Sort ID 0 means no sort restriction and gives an empty path. A failed lookup also
			// gives an empty path, so it is treated the same as ID 0.
			if(HPSortID==0)
			{
				mySortPath="";
			}
			else
			{
				HPSort oHPSort = new HPSort();
				HPSortCollection oHPSortCollection = new HPSortCollection();
				try
				{
					oHPSort=oHPSortCollection.HPSort(HPSortID);
					mySortPath=oHPSort.SortPath;
				}
				catch
				{
					mySortPath="";
				}
			}
			return mySortPath;
		}

        private void BindHPCream()
        {
            HPCreamCollection oHPCreamCollection = new HPCreamCollection();
            dtHPCream = oHPCreamCollection.HPCreams();
        }

        private DataTable dtHPCream = new DataTable();
        public int GetHPCream(int HPArticleID)
        {
            // Same lookup as in the article list control: the first matching HPCreamID for the
            // article, or 0 when there is none.
            DataRow[] dr = dtHPCream.Select("HPArticleID=" + HPArticleID, "");
            if (dr.Length > 0)
            {
                return (int)dr[0]["HPCreamID"];
            }
            else
            {
                return 0;
            }
        }

	}
}
