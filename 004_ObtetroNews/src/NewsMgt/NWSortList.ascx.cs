/*
 * Renders the news category tree as HTML table rows for the management page. BindList loads the
 * rows for parent ID 0 into dtNWSort, and the markup calls GetCDSort, which walks the tree
 * depth-first. It queries each category's children and writes their rows right after the parent's
 * row. Each row carries links for settings, reordering, child categories, news and
 * recommendations, plus a pre-delete or restore link chosen by IsDel. GetLevel builds the indent
 * and connector images from the depth implied by SortPath.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using Obtetro.News.App_Code;
using Obtetro.News.HelperCode;
namespace Obtetro.News.NewsMgt
{
    /// <summary>
    /// 创建时间：2007-11-17
    /// </summary>
    public partial class NewsMgt_NWSortList_1 : System.Web.UI.UserControl
    {
        NWSortCollection oNWSortCollection = new NWSortCollection();
        public StringHelper oStringHelper = new StringHelper();//错误提示
        /// <summary>
        /// Filled by BindList with the rows for parent 0. GetCDSort does not read this field; it
        /// queries the rows again.
        /// </summary>
        public DataTable dtNWSort = new DataTable();//新闻分类树状显示
        private int ParentID;
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            BindList();
        }
        /// <summary>
        /// 绑定列表
        /// </summary>
        private void BindList()
        {

            // Runs on every load, postbacks included.
            dtNWSort = oNWSortCollection.ListNWSortMgt(0);
        }
        /// <summary>
        /// 获取分类列表(递归)
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public string GetCDSort(int ParentID)
        {
            // Public entry point for the markup; passing 0 renders the whole tree from the top.
            return GetCDSort_s(ParentID);

        }

        /// <summary>
        /// Makes one ListNWSortMgt call per visited category, plus one for the starting parent. The
        /// recursion stops on a category whose query returns no rows.
        /// </summary>
        private string GetCDSort_s(int ParentID)
        {
            string strSort = "";
            // This local table hides the dtNWSort field, so rendering never changes the field.
            DataTable dtNWSort = oNWSortCollection.ListNWSortMgt(ParentID);
            if (dtNWSort.Rows.Count > 0)
            {
                for (int i = 0; i < dtNWSort.Rows.Count; i++)
                {
                    string strMode = "";
                    // IsDel 0 gets a pre-delete link; any other value gets a restore link. The
                    // cast requires an int column.
                    if ((int)dtNWSort.Rows[i]["IsDel"] == 0)
                        strMode = "<td><img src='/Main/Images/predel.gif' alt=''/><a href='NWSortMgt.aspx?PreDelID=" + dtNWSort.Rows[i]["NWSortID"] + "'>预删</a></td>";
                    else
                        strMode = "<td><img src='/Main/Images/recover.gif' alt=''/><a href='NWSortMgt.aspx?NoDelID=" + dtNWSort.Rows[i]["NWSortID"] + "'>恢复</a></td>";

                    // The row position i and the sibling count go to GetLevel, so the last child
                    // of a parent gets a different connector image.
                    strSort += "<tbody><tr " + GetDelClass((int)dtNWSort.Rows[i]["IsDel"]) + " ><td > " + GetLevel(dtNWSort.Rows[i]["SortPath"].ToString(), i, dtNWSort.Rows.Count) + "<a href='NWTopicList.aspx?NWSortID=" + dtNWSort.Rows[i]["NWSortID"] + "' >" + dtNWSort.Rows[i]["SortName"] + "</a></td><td width='5%'>" + dtNWSort.Rows[i]["ListOrder"] + "</td><td width='8%'> <a href=\"NWSortMgt.aspx?DNOrdID=" + dtNWSort.Rows[i]["NWSortID"] + "\"><img src=\"/Main/Images/up.gif\" alt=\"\"/></a> <a href=\"NWSortMgt.aspx?UPOrdID=" + dtNWSort.Rows[i]["NWSortID"] + "\"><img src=\"/Main/Images/down.gif\" alt=\"\"/></a></td><td><img src='/Main/Images/add.gif' alt=''/><a href='NWSortMgt.aspx?NWSortID=" + dtNWSort.Rows[i]["NWSortID"] + "'>子类</a> </td><td><img src='/Main/Images/add.gif' alt=''/><a href='NWTopicList.aspx?NWSortID=" + dtNWSort.Rows[i]["NWSortID"] + "'>新闻</a></td><td><img src='/Main/Images/add.gif' alt=''/><a href='NWCreamList.aspx?NWSortID=" + dtNWSort.Rows[i]["NWSortID"] + "'>推荐</a></td><td><img src='/Main/Images/change.gif' alt=''/><a href='NWSortMgt.aspx?UpdateID=" + dtNWSort.Rows[i]["NWSortID"] + "'>设置</a></td> " + strMode + "<td><img src='/Main/Images/del.gif' alt=''/><a href='NWSortMgt.aspx?DelID=" + dtNWSort.Rows[i]["NWSortID"] + "'>删除</a>";
                    strSort += "</td></tr></tbody>";
                    // Children are appended right after their parent's row, which gives pre-order
                    // output: parent, its whole subtree, then the next sibling.
                    string strChild = GetCDSort_s((int)dtNWSort.Rows[i]["NWSortID"]);
                    strSort += strChild;
                }
            }
            return strSort;
        }
        private string GetDelClass(int IsDel)
        {
            // Any nonzero IsDel marks the row with the del class, matching the restore link chosen
            // above.
            if (IsDel != 0)
                return "class=\"del\"";
            else
                return "";
        }

        private string GetLevel(string SortPath, int SortOrder, int SortCount)
        {
            string strLine = "";
            // Depth comes from the number of comma-separated parts in SortPath minus 2. Example: a
            // path with four parts gives k = 2, so two indent blocks.
            int k = SortPath.Split(',').Length - 2;
            for (int i = 0; i < k; i++)
            {
                strLine += "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            }
            // The image index is one less than the indent count, so the four-part example uses
            // n_1.gif.
            k--;
            // Only the last sibling (SortOrder == SortCount - 1) gets tree_n.gif; every other row
            // gets tree.gif.
            if (SortOrder == SortCount - 1)
                strLine = strLine + "<img src='/Main/Images/tree_n.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + k + ".gif' />&nbsp;&nbsp;";
            else
                strLine = strLine + "<img src='/Main/Images/tree.gif' alt='' align='absmiddle' />&nbsp;<img src='/Main/Images/n_" + k + ".gif' />&nbsp;&nbsp;";
            return strLine;
        }
    }
}
