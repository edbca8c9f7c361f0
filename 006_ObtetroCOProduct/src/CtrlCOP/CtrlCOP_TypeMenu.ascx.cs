/*
 * Builds category menus from a cached table of categories linked by ParentID. Page_Load does
 * nothing unless TypeMenuMode is above zero; in that case it loads the table, and then mode 1
 * fills drCOPSort with the rows under COPSortID, while mode 2 sets TypeName from COPSiteID.
 * GetCDSort renders the whole tree below a parent as indented list items, and it reads the same
 * dtCOPSort. It should therefore be called only after Page_Load has loaded the table.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.App_Code;

namespace Obtetro.COProduct.CtrlCOP
{
    public partial class CtrlCOP_TypeMenu : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        DataTable dtCOPSort = new DataTable();
        COPSort oCOPSort = new COPSort();
        COPSortCollection oCOPSortCollection = new COPSortCollection();
               
        public DataRow[] drCOPSort;
        public string TypeName;
        public int COPSortID;
        public int COPSiteID;//站点ID
        /// <summary>
        /// 0 loads nothing; 1 lists the rows under COPSortID; 2 names the node given by COPSiteID;
        /// other positive values load the table and stop there.
        /// </summary>
        public byte TypeMenuMode = 0;

        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected new HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (TypeMenuMode > 0)
            {
                dtCOPSort = oCOPSortCollection.ListCOPSortCache();
                if (TypeMenuMode == 1)
                {
                    BindList(COPSortID);
                }
                if (TypeMenuMode == 2)
                {
                    TypeName = GetTypeName(this.COPSiteID);//返回类型名
                }
            }
        }
        //数据与控件绑定
        private void BindList(int ParentID)
        {
            drCOPSort = dtCOPSort.Select("ParentID=" + ParentID, "");
            // Leaf case: when the node has no children, its siblings are listed instead. For
            // example, if node 7 sits under 3 and has no rows of its own, drCOPSort gets the rows
            // under 3 and TypeName gets the name of 3.
            if (drCOPSort.Length == 0)
            {
                //取出本级,上一级分类；
                int _ParentID = 0;
                COPSort _s = new COPSort();
                try
                {
                    _s = oCOPSortCollection.COPSort(ParentID, dtCOPSort);
                    _ParentID = _s.ParentID;
                }
                catch
                {
                    // If the node can't be found, the rows whose ParentID is 0 are listed.
                    _ParentID = 0;
                }
                TypeName = GetTypeName(_ParentID);//返回本级类型名
                drCOPSort = dtCOPSort.Select("ParentID=" + _ParentID, "");
            }

        }
        //查询此节点名称
        private string GetTypeName(int COPSortID)
        {
            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID,dtCOPSort);
                return oCOPSort.SortName;
            }
            catch
            {
                // Any lookup failure returns the language text for entry 1006 instead of throwing,
                // so callers always get a string.
                return HelperCode.LanguageHelper.GetLanContent(1006);
            }
        }
        //调用递归函数
        public string GetCDSort(int ParentID)
        {
            return GetCDSort_s(ParentID);
        }
        //生成html菜单数据 递归
        private string GetCDSort_s(int ParentID)
        {
            string sResult = "";
            // The parent ID is written straight into the filter expression.
            DataRow[] drReturn = dtCOPSort.Select("ParentID=" + ParentID, "");
            if (drReturn.Length > 0)
            {
                for (int i = 0; i < drReturn.Length; i++)
                {
                    sResult += "<li> ";
                    sResult += GetLevel(drReturn[i]["SortPath"].ToString(), i, drReturn.Length);
                    // The S query value carries the category ID, and only the name is
                    // HTML-encoded.
                    sResult += "<a href=\"/COProduct/Product/COPItemList.aspx?S="+drReturn[i]["COPSortID"] + "\" >" + HttpUtility.HtmlEncode(Convert.ToString(drReturn[i]["SortName"])) + "</a>";
                    sResult += "</li>";
                    // The recursion runs after each item is appended, so every subtree follows its
                    // parent in one flat run of li elements. Depth shows only through the indent
                    // from GetLevel.
                    string _sResult = GetCDSort_s((int)drReturn[i]["COPSortID"]);
                    sResult += _sResult;
                }
            }
            return sResult;
 
        }
        //获取删除效果
        private string GetDelClass(int IsDel)
        {
            // Any nonzero flag, not just 1, gives the del class.
            if (IsDel != 0)
            {
                return "class=\"del\"";
            }
            return "";
        }
        //根据分类路径获取层级
        private string GetLevel(string SortPath, int SortOrder, int SortCount)
        {
            string rStr = "";
            // A path with n comma-separated parts gives n-2 indent steps. For example, "a,b,c"
            // gives one step, which is two &nbsp;. Paths with fewer than three parts get no
            // indent.
            int SortLvl = SortPath.Split(',').Length - 2;
            for (int i = 0; i < SortLvl; i++)
            {
                rStr += "&nbsp;&nbsp;";
            }

            return rStr;
        }
    }
}
