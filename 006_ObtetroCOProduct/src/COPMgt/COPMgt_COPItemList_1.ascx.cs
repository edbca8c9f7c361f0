/*
 * Lists the products of one sort for management, a page at a time. Page_Load takes COPSortID from
 * the query string and loads the cream rows into dtCOPCream. BindList then sets up two identically
 * configured pagers and loads the current page into dtCOPItem. The public helpers turn a
 * comma-separated sort path into names, and look items up in dtCOPCream.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.HelperCode;

namespace Obtetro.COProduct.COPMgt
{
    public class COPMgt_COPItemList_1 : System.Web.UI.UserControl
    {
        protected Obtetro.COProduct.SiteGeneral.SiteGeneral_PageSet PageSet2;
        protected Obtetro.COProduct.SiteGeneral.SiteGeneral_PageSet PageSet1;
        public StringHelper oStringHelper = new StringHelper();
        public int COPSortID = 0;
        public DataTable dtCOPItem = new DataTable();
        private DataTable dtCOPCream = new DataTable();

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // With no COPSortID the user is sent to message 4. Response.Redirect(string) ends the
            // response, so the loading below does not run. A non-numeric value makes int.Parse
            // throw.
            if (Request.QueryString["COPSortID"] != null) { COPSortID = int.Parse(Request.QueryString["COPSortID"]); }
            else { oStringHelper.MessageID = 4; Response.Redirect("/COProduct/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID); }
            // The cream table has to be filled before IsCream or GetCOPCream(int) query it.
            GetCOPCream();
            BindList();
        }
        private void BindList() {
            int intPageSize = 12;
            App_Code.COPItemCollection oCOPItemCollection = new App_Code.COPItemCollection();
            // LCount is the sort's total item count. It feeds both pagers and decides whether a
            // page is fetched at all.
            int LCount = oCOPItemCollection.PageCOPItemBySortMgtCon(COPSortID);
            if (LCount > 0) {
                int iCurrentIndex = 1;
                // The page number defaults to 1, and a non-numeric P throws.
                if (Request.QueryString["P"] != null) { iCurrentIndex = int.Parse(Request.QueryString["P"]); } //如果分页传递值不为空赋值
                Session["P"] = iCurrentIndex;//用Session保存当前页码
                PageSet1.PageIndex = iCurrentIndex;//当前页码
                PageSet1.PageSize = intPageSize;//分页条数
                PageSet1.PageUrl = "COPItemList.aspx";//分页页面
                PageSet1.TotalCount = LCount;//总记录数
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                PageSet1.PageRequest = Request.QueryString.ToString();//查询数据时所传递过来的参数
                PageSet1.Visible = true;//表示分页控件显示

                PageSet2.PageIndex = iCurrentIndex;//当前页码
                PageSet2.PageSize = intPageSize;//分页条数
                PageSet2.PageUrl = "COPItemList.aspx";//分页页面
                PageSet2.TotalCount = LCount;//总记录数
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();//查询数据时所传递过来的参数
                PageSet2.Visible = true;//表示分页控件显示
                // Only this branch fills dtCOPItem. When the sort has no items, the table stays
                // empty and both pagers are hidden.
                dtCOPItem = oCOPItemCollection.PageCOPItemBySortMgt(COPSortID, intPageSize, iCurrentIndex);
            }
            else { PageSet1.Visible = false; PageSet2.Visible = false; }
        }
        public string GetSortNameForPath(string SortPath) { return GetSortNameForPath_s(SortPath); }
        /// <summary>
        /// Example: "0,3,7," loses its last character and splits into "0", "3" and "7". Index 0 is
        /// skipped, so the result is the names of sorts 3 and 7, each followed by a space.
        /// </summary>
        private string GetSortNameForPath_s(string SortPath) {
            string s = "";
            SortPath = SortPath.Remove((SortPath.Length - 1), 1);
            string[] ss = SortPath.Split(',');
            for (int i = 1; i < ss.Length; i++) { s += GetSorName(int.Parse(ss[i])) + " "; }
            return s;
        }
        public string GetSorName(int COPSortID) {
            App_Code.COPSort oCOPSort = new COPSort();
            App_Code.COPSortCollection oCOPSortCollection = new COPSortCollection();
            // Any failure in the lookup yields an empty name rather than an exception. Names are
            // HTML-encoded for direct output.
            try { oCOPSort = oCOPSortCollection.COPSort(COPSortID); return HttpUtility.HtmlEncode(oCOPSort.SortName); }
            catch { return ""; }
        }
        private void GetCOPCream() {
            App_Code.COPCreamCollection oCOPCreamCollection = new COPCreamCollection();
            dtCOPCream = oCOPCreamCollection.COPCreams();
        }
        /// <summary>
        /// Returns 1 when any cream row has this COPItemID, and 0 otherwise.
        /// </summary>
        public byte IsCream(int COPItemID) { if (dtCOPCream.Select("COPItemID=" + COPItemID, "").Length > 0) { return 1; } else { return 0; } }
        /// <summary>
        /// Returns the COPCreamID of the first matching cream row, or 0 when none matches.
        /// </summary>
        public int GetCOPCream(int COPItemID) { DataRow[] dr = dtCOPCream.Select("COPItemID=" + COPItemID, ""); if (dr.Length > 0) { return (int)dr[0]["COPCreamID"]; } else { return 0; } }
    }
}
