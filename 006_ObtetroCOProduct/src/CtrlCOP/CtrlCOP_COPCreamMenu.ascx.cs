/*
 * Loads a table of records for the path in SortPath when the page loads, keeping it in the public
 * dtCOPCream field, and then lowers TopCon so it is never more than the number of rows loaded;
 * SortPath and TopCon must therefore be set before Page_Load runs.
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
using Obtetro.COProduct.App_Code;


namespace Obtetro.COProduct.CtrlCOP
{
    public partial class CtrlCOP_COPCreamMenu : System.Web.UI.UserControl
    {
        public DataTable dtCOPCream = new DataTable();
        /*
         * 类型IDD
         * 路径
         * 获取前几条文章
         * 
         * 
         */
        public int COPSortID;
        public string SortPath;
        public int TopCon;//取前几条

        /// <summary>
        /// Hides the base Profile and casts the context profile to DefaultProfile, so reading it
        /// throws if the profile is of another type.
        /// </summary>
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
            BindCOPCream();
        }
        private void BindCOPCream()
        {
            COPCreamCollection COPList = new COPCreamCollection();
            dtCOPCream = COPList.ListCOPCreamOrd( SortPath);
            
            // Only ever lowers TopCon: with 3 rows, a TopCon of 5 becomes 3, while 2 stays 2.
            if(TopCon > ( dtCOPCream.Rows.Count))//检查TOP条数
            {
                TopCon = dtCOPCream.Rows.Count;
            }
            
        }
    }
}
