/*
 * Adds a default model for a friend-link item chosen by FLItemID, and otherwise loads the lists
 * the page shows. Page_Load reads ModelPageID and, when FLItemID is present, passes it to
 * DoTableAdd. DoTableAdd fills the shared oDefaultModel with fixed layout values, the item's name
 * from GetModelName and the first style row listed for the web item. It then saves the model
 * through DefaultModelCollection.Add and AppProcedure.UpdProcedure. Every path through DoTableAdd
 * ends in a redirect, so the two Bind calls run only when no FLItemID arrives; they fill the
 * public DataTables the markup reads.
 */
using System;
using System.Data;
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.SysCode;
using Obtetro.AppPack.HelperCode;
using DefaultModel = Obtetro.Hire.SysCode.DefaultModel;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.AppPack.BasicMgt
{
    public class BasicMgt_DefaultModelItem_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        private int ModelPageID;

        FLItemCollection oFLItemCollection = new FLItemCollection();

        /// <summary>
        /// One instance per request, filled field by field in DoTableAdd and passed by ref to Add,
        /// so the DefaultModelID read afterwards comes from this same object.
        /// </summary>
        DefaultModel oDefaultModel = new DefaultModel();
        DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();

        public DataTable dtDefaultModel = new DataTable();
        public DataTable dtFLItem = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            // When the query string has no ModelPageID the field keeps its default of 0, and that
            // 0 is what DoTableAdd stores.
            if (Request.QueryString["ModelPageID"] != null)
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);

            // Request.Params also searches form fields, cookies and server variables, so the ID
            // can arrive by GET or POST. A non-numeric value makes int.Parse throw before anything
            // is saved.
            if (Request.Params["FLItemID"] != null)
            {
                int ID = int.Parse(Request.Params["FLItemID"]);
                DoTableAdd(104, "FLUnit", ID);
            }

            // Reached only when FLItemID is absent, because DoTableAdd always redirects and so
            // ends the response.
            BindDefaultModel();
            BindFLItem();
        }

        private void DoTableAdd(int WebItemID, string TableName, int TableID)
        {
            string MoreUrl = "";
            // Only 104 is handled; any other WebItemID leaves ModelName unset and MoreUrl empty.
            // For example, FLItemID 12 gives MoreUrl "/Service/FriendLink.aspx?FLItemID=12".
            switch (WebItemID)
            {
                case 104:
                    oDefaultModel.ModelName = GetModelName(WebItemID, TableID, TableName);
                    MoreUrl = "/Service/FriendLink.aspx?FLItemID=" + TableID;
                    break;
            }

            try
            {
                oDefaultModel.ModelPlace = 3;
                oDefaultModel.ModelWidth = "auto";
                oDefaultModel.ModelHeight = "auto";
                oDefaultModel.ClassType = "";
                oDefaultModel.BindCon = 6;
                oDefaultModel.BindMode = 1;
                oDefaultModel.ShowType = 1;
                oDefaultModel.Style = 0;
                oDefaultModel.CustomText = "";
                oDefaultModel.ModelMode = 4;
                oDefaultModel.ImgLink = "";
                oDefaultModel.ImgExt = "";
                oDefaultModel.IsDel = 0;
                oDefaultModel.ListOrder = 0;
                oDefaultModel.IsTitle = 1;
                oDefaultModel.BindTCut = 56;
                oDefaultModel.BindCCut = 120;
                oDefaultModel.IsMore = 0;
                oDefaultModel.MoreUrl = MoreUrl;
                oDefaultModel.StyleString = "";
                oDefaultModel.TableName = TableName;
                oDefaultModel.WebItemID = WebItemID;
                oDefaultModel.TableID = TableID;
                oDefaultModel.BindImg = "";
                oDefaultModel.BindTitle = "";
                oDefaultModel.BindContent = "";
                oDefaultModel.BindLink = "";
                oDefaultModel.BindDate = 0;
                oDefaultModel.BindImgWidth = "";
                oDefaultModel.BindUIWidth = "";
                oDefaultModel.ModelPageID = ModelPageID;

                // Takes the TableColumn and StyleCode from the first row listed for this WebItemID
                // with 1. If no row comes back, Rows[0] throws and the catch sets MessageID 1.
                ModelStyleCollection modelStyleCollection = new ModelStyleCollection();
                DataTable dtModelStyle = modelStyleCollection.ListModelStyleByItemNo(WebItemID, 1);
                oDefaultModel.TableColumn = dtModelStyle.Rows[0]["TableColumn"].ToString();
                oDefaultModel.StyleCode = dtModelStyle.Rows[0]["StyleCode"].ToString();

                // The model must be added before UpdProcedure runs and before the redirect, which
                // sends its DefaultModelID as UpdateID.
                oDefaultModelCollection.Add(ref oDefaultModel);

                AppProcedure oAppProcedure = new AppProcedure();
                oAppProcedure.UpdProcedure(oDefaultModel);

                oStringHelper.MessageID = 51;
                Response.Redirect("DefaultModelMgt.aspx?MessageId=" + oStringHelper.MessageID + "&ModelMode=4&UpdateID=" + oDefaultModel.DefaultModelID);
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            // Reached after a failure in the try block, so the user returns to this page carrying
            // MessageID 1.
            Response.Redirect("DefaultModelItem.aspx?MessageId=" + oStringHelper.MessageID);
        }

        /// <summary>
        /// Returns the FLItem's ItemName for the "FLUnit" table and an empty string otherwise. A
        /// failed lookup is swallowed, which also leaves the name empty.
        /// </summary>
        private string GetModelName(int WebItemID, int TableID, string TableName)
        {
            FLItem oFLItem = new FLItem();

            string cMenuName = "";
            switch (TableName)
            {
                case "FLUnit":
                    try
                    {
                        oFLItem = oFLItemCollection.FLItem(TableID);
                        cMenuName = oFLItem.ItemName;
                    }
                    catch { }
                    break;
            }

            return cMenuName;
        }

        /// <summary>
        /// Looks up the WebItem by ID and returns its ItemClip, or an empty string if the lookup
        /// throws.
        /// </summary>
        private string GetItemClip(int WebItemID)
        {
            WebItem oWebItem = new WebItem();
            WebItemCollection oWebItemCollection = new WebItemCollection();

            try
            {
                oWebItem = oWebItemCollection.WebItem(WebItemID);
                return oWebItem.ItemClip;
            }
            catch
            {
                return "";
            }
        }

        private void BindDefaultModel()
        {
            dtDefaultModel = oDefaultModelCollection.ListDefaultModelMgtAll();
        }

        private void BindFLItem()
        {
            dtFLItem = oFLItemCollection.ListFLItemOrd();
        }
    }
}
