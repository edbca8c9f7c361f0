/*
 * On every load it fetches the NWCream rows ordered for SortPath into dtNWCream, and limits TopCon
 * to the number of rows returned.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Obtetro.News.App_Code;

namespace Obtetro.News.CtrlNews
{
    public partial class CtrlNews_NWCreamMenu : System.Web.UI.UserControl
    {
        public DataTable dtNWCream = new DataTable();
        public int NWSortID;
        public string SortPath;
        public int TopCon;

        protected void Page_Load(object sender, EventArgs e)
        {
            BindNWCream();
        }

        private void BindNWCream()
        {
            NWCreamCollection objNWCreamCollection = new NWCreamCollection();
            dtNWCream = objNWCreamCollection.ListNWCreamOrd(SortPath);
            // The clamp keeps a loop over TopCon rows inside the table: TopCon 10 with 6 rows
            // becomes 6, and 0 rows makes it 0.
            if (TopCon > dtNWCream.Rows.Count)
            {
                TopCon = dtNWCream.Rows.Count;
            }
        }
    }
}
