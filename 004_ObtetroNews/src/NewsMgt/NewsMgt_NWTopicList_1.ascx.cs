/*
 * Lists one news sort's topics a page at a time for administrators and tells, for each topic,
 * whether it has a cream record. Page_Load requires NWSortID in the query string and redirects to
 * a message page without it. It then loads every cream record into dtNWCream, and BindList counts
 * the sort's topics and fetches the current page into dtNWTopic. IsCream and GetNWCream answer
 * per-topic lookups against dtNWCream, so that table must be loaded before they are called.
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
    public partial class NewsMgt_NWTopicList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        private int NWSortID;

        public DataTable dtNWTopic = new DataTable();
        private DataTable dtNWCream = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["NWSortID"] != null)
            {
                NWSortID = int.Parse(Request.QueryString["NWSortID"]);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/News/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            GetNWCream();
            BindList();
        }

        private void BindList()
        {
            int PageSize = 12;
            int iTotalCount;

            NWTopicCollection NWTopicCollection = new NWTopicCollection();
            // The count decides whether paging is shown at all, and the page of rows is fetched
            // only when it is positive.
            iTotalCount = NWTopicCollection.PageNWTopicBySortMgtCon(NWSortID);
            if (iTotalCount > 0)
            {

                int CurrentPage = 1;
                if (Request.QueryString["P"] != null)
                {
                    CurrentPage = int.Parse(Request.QueryString["P"]);
                }
                // The page number is kept in the session so the cream management control can
                // redirect back to this page after an add or delete.
                Session["P"] = CurrentPage;

                //设置需要分页的属性并赋值
                PageSet1.PageIndex = CurrentPage;
                PageSet1.PageSize = PageSize;
                PageSet1.PageUrl = "NWTopicList.aspx";
                PageSet1.TotalCount = iTotalCount;
                PageSet1.PageStyle = 1;
                PageSet1.ShowCount = 10;
                PageSet1.PageRequest = Request.QueryString.ToString();
                PageSet1.Visible = true;

                PageSet2.PageIndex = CurrentPage;
                PageSet2.PageSize = PageSize;
                PageSet2.PageUrl = "NWTopicList.aspx";
                PageSet2.TotalCount = iTotalCount;
                PageSet2.PageStyle = 1;
                PageSet2.ShowCount = 10;
                PageSet2.PageRequest = Request.QueryString.ToString();
                PageSet2.Visible = true;

                // When the count is zero, dtNWTopic stays the empty table created by its
                // initializer.
                dtNWTopic = NWTopicCollection.PageNWTopicBySortMgt(NWSortID, PageSize, CurrentPage);
            }
            else
            {
                PageSet1.Visible = false;
                PageSet2.Visible = false;
                   
            }
           
        }



        //得到精彩
        private void GetNWCream()
        {
            NWCreamCollection oNWCreamCollection = new NWCreamCollection();
            dtNWCream = oNWCreamCollection.NWCreams();
        }

        public byte IsCream(int NWTopicID)
        {
            // DataTable.Select applies a filter expression to the in-memory cream table, and the
            // result is returned as 1 or 0.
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
                // Returns the first matching row's NWCreamID, or 0 when the topic has no cream
                // record; the cast requires the column to hold an int.
                return (int)d[0]["NWCreamID"];
            }
            else
            {
                return 0;
            }
        }

    }
}
