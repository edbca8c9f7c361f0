/*
 * Adds, edits, reorders and deletes cream records, choosing the action from query string keys in
 * Page_Load. It reads Session["P"] and HPSortID first and fills the order dropdown on the first
 * load. Then each key that is present (UpdateID, DelID, DelIDs, UPOrdID, DNOrdID, HPArticleID)
 * triggers its action in that order. Every action except UpdateID ends in a Response.Redirect,
 * which stops the request, so the first of them found wins. GetInfo or SetAddInfo fills the
 * oHPCream field, and the update or add path then sends it to the collection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using Obtetro.Help.HelperCode;
using Obtetro.Help.App_Code;


namespace Obtetro.Help.HPMgt
{
	/// <summary>
	///		HPMgt_HPCreamMgt_1 的摘要说明。
	/// </summary>
	public partial  class HPMgt_HPCreamMgt_1 : System.Web.UI.UserControl
	{
		public StringHelper oStringHelper = new StringHelper();
		/// <summary>
		/// Shared within one request by GetInfo, SetAddInfo, SetUpdInfo and the add and update
		/// handlers.
		/// </summary>
		HPCream oHPCream = new HPCream();
		HPCreamCollection oHPCreamCollection = new HPCreamCollection();

        protected System.Web.UI.WebControls.Label lblHPArticleID;
        protected System.Web.UI.WebControls.DropDownList ddlListOrder;
		protected System.Web.UI.WebControls.Button btnSend;
        protected System.Web.UI.WebControls.Button btnUpdate;

        /// <summary>
        /// Set from the query string in Page_Load. On postback the button handlers run after
        /// Page_Load, so they see these values.
        /// </summary>
        private int HPArticleID = 0;
        private int UpdateID=0;
        private int HPSortID = 0;
        private int HelpTypeID = 0;
        /// <summary>
        /// The page index the article list stored in Session["P"], or 0 when the session has none.
        /// It is used only to build return links.
        /// </summary>
        private int PageIndex = 0;
        public string ParentPath;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["P"] != null)
			{
				// Unboxing cast: the article list stores an int, and a value of any other type
				// here would throw.
				PageIndex = (int)Session["P"];
			}
			else
			{
				PageIndex = 0;
			}
			if(!Page.IsPostBack)
			{
				// Runs only on the first load, so a dropdown selection posted back is kept rather
				// than rebuilt.
				CtrlBind();
            }

            //HPSortID
            if(Request.QueryString["HPSortID"]!=null)
            {
                HPSortID=int.Parse(Request.QueryString["HPSortID"]);

                HPSort oHPSort = new HPSort();
                HPSortCollection oHPSortCollection = new HPSortCollection();
                try
                {
                    oHPSort = oHPSortCollection.HPSort(HPSortID);
                    // A failed lookup is ignored and leaves ParentPath null, and SetAddInfo then
                    // copies that into a new record.
                    ParentPath=oHPSort.SortPath;
                }
                catch{}
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/Help/MiniMessage.aspx?MessageId="+ oStringHelper.MessageID);
            }

            //UpdateID
            if(Request.QueryString["UpdateID"]!=null)
            {
                UpdateID=int.Parse(Request.QueryString["UpdateID"]);

                // Edit mode: shows the update button in place of the add button and loads the
                // record.
                btnSend.Visible=false;
                btnUpdate.Visible=true;
                
                GetInfo(UpdateID);
            }

			//DelID
			if(Request.QueryString["DelID"]!=null)
			{
				int DelID = int.Parse(Request.QueryString["DelID"]);
				DoDel(DelID);
				oStringHelper.MessageID = 53;
				// DelID returns to the article list at the saved page, while DelIDs returns to the
				// cream list.
				Response.Redirect("HPArticleList.aspx?P="+PageIndex+"&MessageId="+oStringHelper.MessageID+"&HPSortID="+HPSortID);
			}
			//DelIDs
			if(Request.QueryString["DelIDs"]!=null)
			{
				string DelIDs = Request.QueryString["DelIDs"];
				// Expects a trailing comma. For example, "4,9," becomes "4,9", and records 4 and 9
				// are deleted in that order. Each part must parse as an int.
				DelIDs = DelIDs.Remove(DelIDs.Length-1,1);
				string[] myDelIDs = DelIDs.Split(',');
				for(int i=0; i<myDelIDs.Length;i++)
				{
					int DelID = int.Parse(myDelIDs[i]);
					DoDel(DelID);
				}
				oStringHelper.MessageID = 53;
				Response.Redirect("HPCreamList.aspx?MessageId="+oStringHelper.MessageID+"&HPSortID="+HPSortID);
			}

            //UPOrd
            if (Request.QueryString["UPOrdID"] != null)
            {
                int ListOrder = 1;//增大1-->从小到大-->1在上
                int HPCreamID = int.Parse(Request.QueryString["UPOrdID"]);
                // The sort is taken from the cream record itself so the redirect goes to that
                // record's list. A failed lookup gives 0.
                HPSortID = GetHPSortIDByCream(HPCreamID);
                // Passes 1 here and -1 for DNOrdID to UpdHPCreamOrd, the same method
                // btnUpdate_Click calls with the dropdown value.
                UpdateOrd(HPCreamID,ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HPCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            //DNOrd
            if (Request.QueryString["DNOrdID"] != null)
            {
                int ListOrder = -1;//缩小1-->从小到大-->1在上
                int HPCreamID = int.Parse(Request.QueryString["DNOrdID"]);
                HPSortID = GetHPSortIDByCream(HPCreamID);
                UpdateOrd(HPCreamID,ListOrder);
                oStringHelper.MessageID = 52;
                Response.Redirect("HPCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
            }

            //HPArticleID
            if (Request.QueryString["HPArticleID"] != null)
            {
                HPArticleID = int.Parse(Request.QueryString["HPArticleID"]);

                // The sort comes from the article and overrides the query string value, so the new
                // record and the return link both use the article's sort.
                HPSortID = GetHPSortID(HPArticleID);

                //检查是否重复推荐
                if(oHPCreamCollection.TopHPCreamByArticle(HPArticleID).Rows.Count>0)
                {
                    oStringHelper.MessageID = 10201;
                    Response.Redirect("HPCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
                }

                DoHPCreamAdd();
            }
		}

        private void UpdateOrd(int HPCreamID, int ListOrder)
        {
            oHPCreamCollection.UpdHPCreamOrd(HPCreamID, ListOrder);
        }

        private void GetInfo(int UpdateID)
        {
            // Loaded on every request that has UpdateID, postbacks included, so btnUpdate_Click
            // finds oHPCream already filled.
            oHPCream=oHPCreamCollection.HPCream(UpdateID);
            //HPArticleID

            if (!IsPostBack)
            {
                HPArticle oHPArticle = new HPArticle();
                HPArticleCollection oHPArticleCollection = new HPArticleCollection();
                oHPArticle=oHPArticleCollection.HPArticle(oHPCream.HPArticleID);
                lblHPArticleID.Text = oHPArticle.Caption;

                //ListOrder
                ddlListOrder.ClearSelection();
                // Finds the option equal to the stored order. ListItem equality compares both text
                // and value, and both are the order number here.
                int i = ddlListOrder.Items.IndexOf(new ListItem(oHPCream.ListOrder.ToString(), oHPCream.ListOrder.ToString()));
                if (i != -1)
                {
                    ddlListOrder.Items[i].Selected = true;
                }
                else
                {
                    // An order outside the generated range, for example 7 when the options run
                    // from 1 to 5, is inserted at the top and selected so the current value still
                    // shows.
                    ddlListOrder.Items.Insert(0, new ListItem(oHPCream.ListOrder.ToString(), oHPCream.ListOrder.ToString()));
                    ddlListOrder.Items[0].Selected = true;
                }
            }
        }

		private void SetAddInfo()
		{
            oHPCream.HPArticleID = HPArticleID;
            // A new record starts at order 0, below the smallest dropdown option of 1.
            oHPCream.ListOrder = 0;
            oHPCream.HPSortID = HPSortID;
            oHPCream.SortPath =ParentPath;
        }

        private void SetUpdInfo()
        {
            // Reads the posted dropdown value. Any failure here is caught by btnUpdate_Click and
            // reported as message 1.
            oHPCream.ListOrder = int.Parse(ddlListOrder.SelectedItem.Value);
        }

		private void DoHPCreamAdd()
		{
            try
            {
                SetAddInfo();
                // Add takes the record by ref, so the collection can write back into oHPCream.
                oHPCreamCollection.Add(ref oHPCream);
                oStringHelper.MessageID = 10202;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Whether the add succeeded or failed, control returns to the article list at the
            // saved page with MessageId 10202 or 1.
            Response.Redirect("HPArticleList.aspx?P=" + PageIndex + "&MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
        }

		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			// Uses the HPArticleID, HPSortID and ParentPath gathered in Page_Load. Without an
			// HPArticleID query value, HPArticleID stays 0.
			DoHPCreamAdd();
        }

        protected void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                SetUpdInfo();
                // UpdateID comes from the query string on this postback, and GetInfo has already
                // loaded the rest of the record.
                oHPCream.HPCreamID = UpdateID;
                oHPCreamCollection.UpdHPCreamOrd(oHPCream.HPCreamID, oHPCream.ListOrder);
                oStringHelper.MessageID = 52;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("HPCreamList.aspx?MessageId=" + oStringHelper.MessageID + "&HPSortID=" + HPSortID);
        }

		private void DoDel(int DelID)
		{
			oHPCreamCollection.Delete(DelID);
		}

		private void CtrlBind()
		{
            int AddOrder = 1;
            int i;

            HPCreamCollection oHPCreamCollection = new HPCreamCollection();
            // Counts cream records across all sorts, not only the current one.
            DataTable dtHPCream = oHPCreamCollection.HPCreams();

            //添加项目从1-->项目数+1
            i = dtHPCream.Rows.Count + AddOrder;

            int[] arrayOrder = new int[i];
			for (int j=0;j<i;j++)
			{
                arrayOrder[j] = j + 1;
			}
            ddlListOrder.DataSource = arrayOrder;
            ddlListOrder.DataBind();
            // Option 1 is preselected. For an edit, GetInfo moves the selection to the record's
            // stored order.
            ddlListOrder.Items[0].Selected = true;

        }

        private int GetHPSortID(int HPArticleID)
        {
            HPArticle oHPArticle = new HPArticle();
            HPArticleCollection oHPArticleCollection = new HPArticleCollection();
            try
            {
                oHPArticle=oHPArticleCollection.HPArticle(HPArticleID);
                return oHPArticle.HPSortID;
            }
            catch
            {
                return 0;
            }
        }
        private int GetHPSortIDByCream(int HPCreamID)
        {
            // Local instances shadow the fields, so this lookup leaves oHPCream untouched.
            HPCream oHPCream = new HPCream();
            HPCreamCollection oHPCreamCollection = new HPCreamCollection();
            try
            {
                oHPCream = oHPCreamCollection.HPCream(HPCreamID);
                return oHPCream.HPSortID;
            }
            catch
            {
                return 0;
            }
        }
	}
}
