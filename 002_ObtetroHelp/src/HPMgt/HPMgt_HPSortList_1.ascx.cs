/*
 * Renders the help sort tree as nested table rows for the management screen. BindList loads the
 * sorts under parent 0 into dtHPSort for the markup. GetCDSort builds the HTML for all descendants
 * of a given sort by recursion. Each child gets one row, with indentation from GetLevel, the
 * deleted style from GetDelClass and its action links, followed at once by the rows of its own
 * children.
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
	///		HPMgt_HPSortList_1 的摘要说明。
	/// </summary>
	public partial  class HPMgt_HPSortList_1 : System.Web.UI.UserControl
	{
		public StringHelper oStringHelper = new StringHelper();
		/// <summary>
		/// One collection instance serves every query in the recursion.
		/// </summary>
		HPSortCollection oHPSortCollection = new HPSortCollection();
		public DataTable dtHPSort = new DataTable();
		int ParentID = new int();
		protected Obtetro.Help.CtrlHelp.CtrlHelp_SysSearch SysSearch1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			BindList();
        }

        private void BindList()
        {
            dtHPSort = oHPSortCollection.ListHPSortMgt(0);
        }

        public string GetCDSort(int ParentID)
        {
            return GetCDSort_s(ParentID);
        }
        private string GetCDSort_s(int ParentID)
        {
            // Builds the rows depth first: a row is followed by all its descendants before the
            // next sibling. For example, children A and B, where A has A1, give the order A, A1,
            // B. One query runs for each sort visited, leaves included.
            string myCDSort = "";
            DataTable dt = oHPSortCollection.ListHPSortMgt(ParentID);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string ShowIsDel;
                    // IsDel 0 gives a pre-delete link. Any other value gives a recover link and,
                    // through GetDelClass, marks the row with class del. The column must hold an
                    // int, or the cast throws.
                    if ((int)dt.Rows[i]["IsDel"] == 0)
                    {
                        ShowIsDel = "<td><img src='/Main/Images/predel.gif' alt=''/><a href='HPSortMgt.aspx?PreDelID=" + dt.Rows[i]["HPSortID"] + "'>预删</a></td>";
                    }
                    else
                    {
                        ShowIsDel = "<td><img src='/Main/Images/recover.gif' alt=''/><a href='HPSortMgt.aspx?NoDelID=" + dt.Rows[i]["HPSortID"] + "'>恢复</a></td>";
                    }

                    // Each row links the sort name to its articles, shows its ListOrder, and
                    // carries the order arrows and the child, help, cream, edit, pre-delete or
                    // recover, and delete links.
                    myCDSort += "<tbody><tr " + GetDelClass((int)dt.Rows[i]["IsDel"]) + " ><td > " + GetLevel(dt.Rows[i]["SortPath"].ToString(), i, dt.Rows.Count) + "<a href='HPArticleList.aspx?HPSortID=" + dt.Rows[i]["HPSortID"] + "' >" + dt.Rows[i]["SortName"] + "</a></td><td width='5%'>" + dt.Rows[i]["ListOrder"] + "</td><td width='8%'> <a href=\"HPSortMgt.aspx?DNOrdID=" + dt.Rows[i]["HPSortID"] + "\"><img src=\"/Main/Images/up.gif\" alt=\"\"/></a> <a href=\"HPSortMgt.aspx?UPOrdID=" + dt.Rows[i]["HPSortID"] + "\"><img src=\"/Main/Images/down.gif\" alt=\"\"/></a></td><td><img src='/Main/Images/add.gif' alt=''/><a href='HPSortMgt.aspx?HPSortID=" + dt.Rows[i]["HPSortID"] + "'>子类</a> </td><td><img src='/Main/Images/add.gif' alt=''/><a href='HPArticleList.aspx?HPSortID=" + dt.Rows[i]["HPSortID"] + "'>帮助</a></td><td><img src='/Main/Images/add.gif' alt=''/><a href='HPCreamList.aspx?HPSortID=" + dt.Rows[i]["HPSortID"] + "'>推荐</a></td><td><img src='/Main/Images/change.gif' alt=''/><a href='HPSortMgt.aspx?UpdateID=" + dt.Rows[i]["HPSortID"] + "'>修改</a></td> " + ShowIsDel + "<td><img src='/Main/Images/del.gif' alt=''/><a href='HPSortMgt.aspx?DelID=" + dt.Rows[i]["HPSortID"] + "'>删除</a>";
                    myCDSort += "</td></tr></tbody>";
                    // Recursion stops at a sort whose query returns no children.
                    string myCDSort_s = GetCDSort_s((int)dt.Rows[i]["HPSortID"]);
                    myCDSort += myCDSort_s;
                }
            }
            return myCDSort;
        }
        private string GetDelClass(int IsDel)
        {
            if (IsDel == 0)
            {
                return "";
            }
            else
            {
                return "class=\"del\"";
            }
        }
        private string GetLevel(string SortPath, int SortOrder, int SortCount)
        {
            string strLevel = "";

            // Depth comes from the comma count in SortPath. For example, a path that splits into
            // four parts gives Level 2, so two blocks of six spaces are added and, after the
            // decrement, image n_1.gif is used.
            int Level = SortPath.Split(',').Length - 2;
            for (int i = 0; i < Level; i++)
            {
                strLevel = strLevel + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            }
            Level = Level - 1;
            // The last row among its siblings, at index SortCount - 1, gets tree_n.gif, and every
            // earlier sibling gets tree.gif.
            if (SortOrder == SortCount - 1)
            {
                strLevel = strLevel + "<img src='/Main/Images/tree_n.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + Level + ".gif' />&nbsp;&nbsp;";
            }
            else
            {
                strLevel = strLevel + "<img src='/Main/Images/tree.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + Level + ".gif' />&nbsp;&nbsp;";
            }
            return strLevel;
        }
	}
}
