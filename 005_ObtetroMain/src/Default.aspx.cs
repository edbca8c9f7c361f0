/*
 * Builds the home page layout from stored module rows. Page_Load turns the request path into a
 * page ID with GetModelPageID. It then calls BindModel once for each of the three places: 1 is the
 * head, 2 is the left column and 3 is the right column. For each row, BindModel picks one of five
 * Add methods by ModelMode. Each Add method loads a user control, copies the row's fields onto it
 * and appends it to the container for that place. dtDefaultModel is replaced on every BindModel
 * call, so after Page_Load it holds only the rows for place 3.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.Main
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Set once per request in Page_Load. It is 0 for "/Main/Default.aspx" and for any path
        /// whose page name has no matching row.
        /// </summary>
        private int ModelPageID;
        public StringHelper oStringHelper = new StringHelper();
        /// <summary>
        /// The initial empty table is discarded by the first BindModel call, and each later call
        /// overwrites it again.
        /// </summary>
        public DataTable dtDefaultModel = new DataTable();

        /// <summary>
        /// Hides the base Profile member and casts the context profile to DefaultProfile, so a
        /// profile of another type throws InvalidCastException on access.
        /// </summary>
        new protected DefaultProfile Profile => (DefaultProfile) Context.Profile;

        /// <summary>
        /// Hides the base member and returns the application instance of the current HttpContext.
        /// </summary>
        new protected System.Web.HttpApplication ApplicationInstance => Context.ApplicationInstance;

        protected void Page_Load(object sender, EventArgs e)
        {
            // FilePath is the virtual path of the request without the query string, so query
            // values never reach the regex in GetModelPageID.
            string sPath = Request.FilePath;
            ModelPageID = GetModelPageID(sPath);
            // The call order makes all head modules be added before the left ones, and the left
            // ones before the right ones. Within one place, controls appear in the row order
            // returned by ListDefaultModelOrd.
            BindModel(1, ModelPageID);
            BindModel(2, ModelPageID);
            BindModel(3, ModelPageID);
            // SiteLink gets a " > " prefix before the same language text used for SiteTitle, which
            // is looked up by entry 1016.
            SiteHead1.SiteLink = " > " + LanguageHelper.GetLanContent(1016);
            SiteHead1.SiteTitle = LanguageHelper.GetLanContent(1016);
        }

        #region "私有方法"

        /// <summary>
        /// Bind模型
        /// </summary>
        /// <param name="ModelPlace">模型位置（1头部，2左边、3右边）</param>
        private void BindModel(byte ModelPlace, int ModelPageID)
        {
            // A new collection object is created for each place, and the three calls share nothing
            // but the dtDefaultModel field.
            DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
            // Rows are filtered by both place and page ID. An empty result adds no controls to
            // that place.
            dtDefaultModel = oDefaultModelCollection.ListDefaultModelOrd(ModelPlace, ModelPageID);
            for (int i = 0; i < dtDefaultModel.Rows.Count; i++)
            {
                // Unboxing to byte needs the column to hold a byte value; an int or DBNull value
                // throws InvalidCastException. ModelMode values outside 1 to 5 match no case, and
                // the row is skipped without error.
                switch ((byte) dtDefaultModel.Rows[i]["ModelMode"])
                {
                    // Text module: CustomText and Style are read from the row in addition to the
                    // common layout fields.
                    case 1:
                        // The string columns go through ToString, so a DBNull value arrives as an
                        // empty string. The byte and int casts, by contrast, throw on DBNull.
                        AddTextControl((int) dtDefaultModel.Rows[i]["DefaultModelID"],
                            dtDefaultModel.Rows[i]["ModelName"].ToString(),
                            dtDefaultModel.Rows[i]["CustomText"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ModelPlace"],
                            dtDefaultModel.Rows[i]["ModelWidth"].ToString(),
                            dtDefaultModel.Rows[i]["ModelHeight"].ToString(),
                            dtDefaultModel.Rows[i]["ClassType"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["IsMore"],
                            dtDefaultModel.Rows[i]["MoreUrl"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ShowType"],
                            (byte) dtDefaultModel.Rows[i]["IsTitle"],
                            dtDefaultModel.Rows[i]["StyleString"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["Style"]);
                        break;
                    // Image module: it reads ImgLink and ImgExt in place of CustomText.
                    case 2:
                        AddImgControl((int) dtDefaultModel.Rows[i]["DefaultModelID"],
                            dtDefaultModel.Rows[i]["ModelName"].ToString(),
                            dtDefaultModel.Rows[i]["ImgLink"].ToString(),
                            dtDefaultModel.Rows[i]["ImgExt"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ModelPlace"],
                            dtDefaultModel.Rows[i]["ModelWidth"].ToString(),
                            dtDefaultModel.Rows[i]["ModelHeight"].ToString(),
                            dtDefaultModel.Rows[i]["ClassType"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["IsMore"],
                            dtDefaultModel.Rows[i]["MoreUrl"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ShowType"],
                            (byte) dtDefaultModel.Rows[i]["IsTitle"],
                            dtDefaultModel.Rows[i]["StyleString"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["Style"]);
                        break;
                    // Flash module: neither CustomText nor Style is read for this mode.
                    case 3:
                        AddFlashControl((int) dtDefaultModel.Rows[i]["DefaultModelID"],
                            dtDefaultModel.Rows[i]["ModelName"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ModelPlace"],
                            dtDefaultModel.Rows[i]["ModelWidth"].ToString(),
                            dtDefaultModel.Rows[i]["ModelHeight"].ToString(),
                            dtDefaultModel.Rows[i]["ClassType"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["IsMore"],
                            dtDefaultModel.Rows[i]["MoreUrl"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ShowType"],
                            (byte) dtDefaultModel.Rows[i]["IsTitle"],
                            dtDefaultModel.Rows[i]["StyleString"].ToString());
                        break;
                    // Data module: it reads the full set of binding columns (table, item, cut
                    // lengths, image, title, content, link, date and widths). Each int and byte
                    // cast here needs the column type to match exactly.
                    case 4:
                        AddDataControl((int) dtDefaultModel.Rows[i]["DefaultModelID"],
                            dtDefaultModel.Rows[i]["ModelName"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ModelPlace"],
                            dtDefaultModel.Rows[i]["ModelWidth"].ToString(),
                            dtDefaultModel.Rows[i]["ModelHeight"].ToString(),
                            dtDefaultModel.Rows[i]["ClassType"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["IsMore"],
                            dtDefaultModel.Rows[i]["MoreUrl"].ToString(),
                            (int) dtDefaultModel.Rows[i]["WebItemID"],
                            (int) dtDefaultModel.Rows[i]["TableID"],
                            dtDefaultModel.Rows[i]["TableName"].ToString(),
                            (int) dtDefaultModel.Rows[i]["BindCon"],
                            (byte) dtDefaultModel.Rows[i]["BindMode"],
                            (int) dtDefaultModel.Rows[i]["BindTCut"],
                            (int) dtDefaultModel.Rows[i]["BindCCut"],
                            (byte) dtDefaultModel.Rows[i]["ShowType"],
                            dtDefaultModel.Rows[i]["StyleString"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["IsTitle"],
                            dtDefaultModel.Rows[i]["BindImg"].ToString(),
                            dtDefaultModel.Rows[i]["BindTitle"].ToString(),
                            dtDefaultModel.Rows[i]["BindContent"].ToString(),
                            dtDefaultModel.Rows[i]["BindLink"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["Style"],
                            dtDefaultModel.Rows[i]["StyleCode"].ToString(),
                            dtDefaultModel.Rows[i]["TableColumn"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["BindDate"],
                            dtDefaultModel.Rows[i]["BindImgWidth"].ToString(),
                            dtDefaultModel.Rows[i]["BindUIWidth"].ToString());
                        break;
                    // Script module: it takes the same arguments as the text module except Style.
                    case 5:
                        AddScriptControl((int) dtDefaultModel.Rows[i]["DefaultModelID"],
                            dtDefaultModel.Rows[i]["ModelName"].ToString(),
                            dtDefaultModel.Rows[i]["CustomText"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ModelPlace"],
                            dtDefaultModel.Rows[i]["ModelWidth"].ToString(),
                            dtDefaultModel.Rows[i]["ModelHeight"].ToString(),
                            dtDefaultModel.Rows[i]["ClassType"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["IsMore"],
                            dtDefaultModel.Rows[i]["MoreUrl"].ToString(),
                            (byte) dtDefaultModel.Rows[i]["ShowType"],
                            (byte) dtDefaultModel.Rows[i]["IsTitle"],
                            dtDefaultModel.Rows[i]["StyleString"].ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// 增加文本模型
        /// </summary>
        private void AddTextControl(int DefaultModelID, string ModelName, string CustomText, byte ModelPlace,
            string ModelWidth, string ModelHeight, string ClassType, byte IsMore,
            string MoreUrl, byte ShowType, byte IsTitle, string StyleString, byte Style)
        {
            // LoadControl creates the control from its .ascx path, and the cast to the code-behind
            // type lets its properties be set. The properties are assigned before the control is
            // added to a container, so they are already in place when the control catches up on
            // its lifecycle events.
            CtrlModel.CtrlModel_TextModel page =
                (CtrlModel.CtrlModel_TextModel) Page.LoadControl("/Main/CtrlModel/TextModel.ascx");
            page.DefaultModelID = DefaultModelID;
            page.ModelName = ModelName;
            page.CustomText = CustomText;
            page.ModelWidth = ModelWidth;
            page.ModelHeight = ModelHeight;
            page.ClassType = ClassType;
            page.IsMore = IsMore;
            page.MoreUrl = MoreUrl;
            page.IsTitle = IsTitle;
            page.StyleString = StyleString;
            page.Style = Style;
            // Only places 1, 2 and 3 attach the control. Any other value leaves the loaded control
            // outside the page tree, so it never renders. The same rule holds in every Add method
            // below.
            switch (ModelPlace)
            {
                case 1:
                    // HeadModel, LeftModel and RightModel are the HtmlGenericControl containers
                    // declared in the designer partial class.
                    HeadModel.Controls.Add(page);
                    break;
                case 2:
                    LeftModel.Controls.Add(page);
                    break;
                case 3:
                    RightModel.Controls.Add(page);
                    break;
            }
        }

        /// <summary>
        /// 增加脚本模型
        /// </summary>
        private void AddScriptControl(int DefaultModelID, string ModelName, string CustomText, byte ModelPlace,
            string ModelWidth, string ModelHeight, string ClassType, byte IsMore,
            string MoreUrl, byte ShowType, byte IsTitle, string StyleString)
        {
            // The script module gets CustomText like the text module, but it has no Style property
            // to set.
            CtrlModel.CtrlModel_ScriptModel page =
                (CtrlModel.CtrlModel_ScriptModel) Page.LoadControl("/Main/CtrlModel/ScriptModel.ascx");
            page.DefaultModelID = DefaultModelID;
            page.ModelName = ModelName;
            page.CustomText = CustomText;
            page.ModelWidth = ModelWidth;
            page.ModelHeight = ModelHeight;
            page.ClassType = ClassType;
            page.IsMore = IsMore;
            page.MoreUrl = MoreUrl;
            page.IsTitle = IsTitle;
            page.StyleString = StyleString;
            switch (ModelPlace)
            {
                case 1:
                    HeadModel.Controls.Add(page);
                    break;
                case 2:
                    LeftModel.Controls.Add(page);
                    break;
                case 3:
                    RightModel.Controls.Add(page);
                    break;
            }
        }

        /// <summary>
        /// 增加图片模型
        /// </summary>
        private void AddImgControl(int DefaultModelID, string ModelName, string ImgLink, string ImgExt,
            byte ModelPlace, string ModelWidth, string ModelHeight, string ClassType,
            byte IsMore, string MoreUrl, byte ShowType, byte IsTitle, string StyleString, byte Style)
        {
            // The image module gets ImgLink and ImgExt on top of the fields shared with the text
            // module.
            CtrlModel.CtrlModel_ImgModel page =
                (CtrlModel.CtrlModel_ImgModel) Page.LoadControl("/Main/CtrlModel/ImgModel.ascx");
            page.DefaultModelID = DefaultModelID;
            page.ModelName = ModelName;
            page.ImgLink = ImgLink;
            page.ImgExt = ImgExt;
            page.ModelWidth = ModelWidth;
            page.ModelHeight = ModelHeight;
            page.ClassType = ClassType;
            page.IsMore = IsMore;
            page.MoreUrl = MoreUrl;
            page.IsTitle = IsTitle;
            page.StyleString = StyleString;
            page.Style = Style;
            switch (ModelPlace)
            {
                case 1:
                    HeadModel.Controls.Add(page);
                    break;
                case 2:
                    LeftModel.Controls.Add(page);
                    break;
                case 3:
                    RightModel.Controls.Add(page);
                    break;
            }
        }

        /// <summary>
        /// 增加Flash模型
        /// </summary>
        private void AddFlashControl(int DefaultModelID, string ModelName, byte ModelPlace,
                                     string ModelWidth, string ModelHeight, string ClassType, byte IsMore,
            string MoreUrl, byte ShowType, byte IsTitle, string StyleString)
        {
            // The Flash module gets only the shared layout fields. No content field is copied from
            // the row.
            CtrlModel.CtrlModel_FlashModel page =
                (CtrlModel.CtrlModel_FlashModel) Page.LoadControl("/Main/CtrlModel/FlashModel.ascx");
            page.DefaultModelID = DefaultModelID;
            page.ModelName = ModelName;
            page.ModelWidth = ModelWidth;
            page.ModelHeight = ModelHeight;
            page.ClassType = ClassType;
            page.IsMore = IsMore;
            page.MoreUrl = MoreUrl;
            page.IsTitle = IsTitle;
            page.StyleString = StyleString;
            switch (ModelPlace)
            {
                case 1:
                    HeadModel.Controls.Add(page);
                    break;
                case 2:
                    LeftModel.Controls.Add(page);
                    break;
                case 3:
                    RightModel.Controls.Add(page);
                    break;
            }
        }

        /// <summary>
        /// 增加数据模型
        /// </summary>
        private void AddDataControl(int DefaultModelID, string ModelName, byte ModelPlace, string ModelWidth,
            string ModelHeight, string ClassType, byte IsMore,
            string MoreUrl, int WebItemID, int TableID, string TableName,
            int BindCon, byte BindMode, int BindTCut, int BindCCut,
            byte ShowType, string StyleString, byte IsTitle, string BindImg, string BindTitle, string BindContent,
            string BindLink, byte Style, string StyleCode, string TableColumn, byte BindDate,
            string BindImgWidth, string BindUIWidth)
        {
            // Of the five Add methods, this is the only one that assigns ShowType to the control,
            // along with all the binding settings.
            CtrlModel.CtrlModel_DataModel page =
                (CtrlModel.CtrlModel_DataModel) Page.LoadControl("/Main/CtrlModel/DataModel.ascx");
            page.DefaultModelID = DefaultModelID;
            page.ModelName = ModelName;
            page.ModelWidth = ModelWidth;
            page.ModelHeight = ModelHeight;
            page.ClassType = ClassType;
            page.ShowType = ShowType;
            page.StyleString = StyleString;
            page.IsTitle = IsTitle;
            page.BindImg = BindImg;
            page.BindTitle = BindTitle;
            page.BindContent = BindContent;
            page.BindLink = BindLink;
            page.Style = Style;
            page.WebItemID = WebItemID;
            page.TableID = TableID;
            page.TableName = TableName;
            page.BindCon = BindCon;
            page.BindMode = BindMode;
            page.BindTCut = BindTCut;
            page.BindCCut = BindCCut;
            page.IsMore = IsMore;
            page.MoreUrl = MoreUrl;
            page.StyleCode = StyleCode;
            page.TableColumn = TableColumn;
            page.BindDate = BindDate;
            page.BindImgWidth = BindImgWidth;
            page.BindUIWidth = BindUIWidth;

            // Controls are appended in call order, so the data module keeps its row position among
            // the other modules of the same place.
            switch (ModelPlace)
            {
                case 1:
                    HeadModel.Controls.Add(page);
                    break;
                case 2:
                    LeftModel.Controls.Add(page);
                    break;
                case 3:
                    RightModel.Controls.Add(page);
                    break;
            }
        }


        /// <summary>
        /// 根据URL获取PageID
        /// </summary>
        private int GetModelPageID(string SitePath)
        {
            // 0 is both the result for the default page and the fallback when no page name
            // matches.
            int i = 0;
            ModelPageCollection oModelPageCollection = new ModelPageCollection();
            // The full model page table is loaded on every call, even when the path is the default
            // page and the table goes unused.
            DataTable dtTemp = oModelPageCollection.ModelPages();
            // This is an exact, case-sensitive comparison, so a path that differs only in letter
            // case goes through the regex branch.
            if (SitePath == "/Main/Default.aspx")
            {
                i = 0;
            }
            else
            {
                Regex r;
                // The lookbehind keeps "Model/" out of the match and takes everything up to the
                // first dot. For example, "/Main/Model/News.aspx" gives "News". A path without
                // "Model/" gives an empty match value.
                r = new Regex(@"(?<=Model/)[^.]*");
                string sTemp = r.Match(SitePath).Value;
                // Single quotes are doubled to escape them inside the DataTable.Select filter
                // literal. The empty sort string keeps the rows in table order.
                DataRow[] dr = dtTemp.Select("PageName='" + sTemp.Replace("'", "''") + "'", "");
                // When several rows share the name, the first one wins. With no match, i stays 0,
                // the same value as for the default page.
                if (dr.Length > 0)
                {
                    // The cast needs ModelPageID to be stored as int; any other stored type throws
                    // InvalidCastException.
                    i = (int) dr[0]["ModelPageID"];
                }
            }

            return i;
        }

        #endregion
    }
}
