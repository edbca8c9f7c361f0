/*
 * Builds the data for a paged message list filtered by item, type, object and reply user.
 * Page_Load reads the filters from the query string and loads the item's object group. It then
 * fills the type and object lookup tables, counts the matching topics and, when there are any,
 * configures both pagers and loads one page into dtFBTopic. The public tables and name helpers
 * hold the results.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.FeedBack.SiteGeneral;
using Obtetro.FeedBack.App_Code;
using Obtetro.FeedBack.HelperCode;

namespace Obtetro.FeedBack.FBMgt
{
    public partial class FBMgt_FBTopicList_1 : System.Web.UI.UserControl
    {
        protected SiteGeneral_PageSet PageSet2;
        protected SiteGeneral_PageSet PageSet1;

        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// This stays an empty table when no topic matches, because BindList only replaces it when
        /// the count is positive.
        /// </summary>
        public DataTable dtFBTopic = new DataTable();
        public DataTable dtFBType = new DataTable();
        public DataTable dtFBObject = new DataTable();
        public int FBItemID;
        public int FBTypeID;
        public int FBObjectID;
        public int ReUserID;
        /// <summary>
        /// Holds the object group string taken from the item; it is empty when the lookup fails,
        /// which makes BindFBObject skip the object table.
        /// </summary>
        private string FBObjects;

        private FBObjectCollection oFBObjectCollection = new FBObjectCollection();
        private FBTypeCollection oFBTypeCollection = new FBTypeCollection();

        protected void Page_Load(object sender, EventArgs e)
        {

            // FBItemID is required; without it the request is redirected to the message page, and
            // since Redirect ends the response nothing below runs.
            if (Request.QueryString["FBItemID"] != null)
            {
                FBItemID = int.Parse(Request.QueryString["FBItemID"]);
                BindFBItem(FBItemID);
            }
            else
            {
                oStringHelper.MessageID = 4;
                Response.Redirect("/FeedBack/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            // Absent filters default to 0, and that value is passed on unchanged to the count and
            // page queries.
            if (Request.QueryString["FBTypeID"] != null)
            {
                FBTypeID = int.Parse(Request.QueryString["FBTypeID"]);
            }
            else
            {
                FBTypeID = 0;
            }

            if (Request.QueryString["FBObjectID"] != null)
            {
                FBObjectID = int.Parse(Request.QueryString["FBObjectID"]);
            }
            else
            {
                FBObjectID = 0;
            }

            if (Request.QueryString["ReUserID"] != null)
            {
                ReUserID = int.Parse(Request.QueryString["ReUserID"]);
            }
            else
            {
                ReUserID = 0;
            }

            BindFBType();
            BindFBObject();

            BindList();
        }

        private void BindFBItem(int FBItemID)
        {
            FBItem oFBItem = new FBItem();
            FBItemCollection oFBItemCollection = new FBItemCollection();
            // Any exception from the lookup is swallowed and leaves FBObjects as "" rather than
            // null, which BindFBObject relies on when it reads Length.
            try
            {
                oFBItem = oFBItemCollection.FBItem(FBItemID);
                FBObjects = oFBItem.FBObject;
            }
            catch
            {
                FBObjects = "";
            }
        }

        private void BindFBType()
        {
            dtFBType = oFBTypeCollection.ListFBTypeOrd(FBItemID);
        }

        private void BindFBObject()
        {
            if (FBObjects.Length > 0)
            {
                dtFBObject = oFBObjectCollection.ListFBObjectByGroup(FBObjects);
            }
        }

        private void BindList()
        {
            // The count query runs first, so the pagers and page query are only set up when there
            // is something to show.
            int PageSize = 10;

            FBTopicCollection oFBTopicCollection = new FBTopicCollection();
            {
                int TotalCount = oFBTopicCollection.PageFBTopicMgtCon(FBItemID, FBTypeID, FBObjectID, ReUserID);

                if (TotalCount > 0)
                {
                    int PageIndex = 1;

                    if (Request.QueryString["P"] != null)
                    {
                        // P defaults to 1; for a request with P=3, both pagers and PageFBTopicMgt
                        // receive PageIndex 3 with PageSize 10.
                        PageIndex = int.Parse(Request.QueryString["P"]);
                    }
                    // The management controls append Session["P"] to their redirect URLs, so the
                    // last viewed page number is kept across actions.
                    Session["P"] = PageIndex;

                    // Both pagers get identical settings, including the full current query string
                    // as PageRequest.
                    PageSet1.PageIndex = PageIndex;
                    PageSet1.PageSize = PageSize;
                    PageSet1.PageUrl = "FBTopicList.aspx";
                    PageSet1.TotalCount = TotalCount;
                    PageSet1.PageStyle = 1;
                    PageSet1.ShowCount = 10;
                    PageSet1.PageRequest = Request.QueryString.ToString();
                    PageSet1.Visible = true;

                    PageSet2.PageIndex = PageIndex;
                    PageSet2.PageSize = PageSize;
                    PageSet2.PageUrl = "FBTopicList.aspx";
                    PageSet2.TotalCount = TotalCount;
                    PageSet2.PageStyle = 1;
                    PageSet2.ShowCount = 10;
                    PageSet2.PageRequest = Request.QueryString.ToString();
                    PageSet2.Visible = true;

                    dtFBTopic = oFBTopicCollection.PageFBTopicMgt(FBItemID, FBTypeID, FBObjectID, ReUserID, PageSize, PageIndex);

                }
                else
                {
                    PageSet1.Visible = false;
                    PageSet2.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns the type name, or "" when the lookup throws for any reason.
        /// </summary>
        public string GetTypeName(int FBTypeID)
        {
            FBType oFBType = new FBType();
            try
            {
                oFBType = oFBTypeCollection.FBType(FBTypeID);
                return oFBType.TypeName;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the object name, or "" if FBObject throws.
        /// </summary>
        public string GetObjectName(int FBObjectID)
        {
            FBObject oFBObject = new FBObject();
            try
            {
                oFBObject = oFBObjectCollection.FBObject(FBObjectID);
                return oFBObject.ObjectName;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Input must not be null, and CutCon must not be negative, otherwise Remove throws. For
        /// example, "  abcdefgh " with CutCon 5 is trimmed to "abcdefgh" (8 characters) and
        /// returned as "abcde...".
        /// </summary>
        public string GetMatter(string Input, int CutCon)
        {
            string Mid = Input;
            // Passing an empty char array to TrimStart or TrimEnd makes them strip white space.
            Mid = Mid.TrimStart(new char[] { });
            Mid = Mid.TrimEnd(new char[] { });
            if (Mid.Length > CutCon)
            {
                Mid = Mid.Remove(CutCon, Mid.Length - CutCon) + "...";
            }
            return Mid;
        }

    }
}
