/*
 * Lists the default-page modules for one model page and supplies display helpers for each row.
 * Page_Load reads ModelPageID from the query string, using 0 when it is absent. It then resolves
 * the page's title and preview link and loads the web item table once per request. GetDefaultModel
 * queries modules for a placement using that ModelPageID, so its results belong to the requested
 * page only after Page_Load has run. GetItemName and GetItemClip look rows up in dtWebItem, which
 * stays empty until BindWebItem fills it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using DefaultModelCollection = Obtetro.Hire.SysCode.DefaultModelCollection;

namespace Obtetro.Main.BasicMgt
{
    public class BasicMgt_DefaultModelList_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();

        #region 自用变量

        private byte ModelPalce;

        /// <summary>
        /// Set in Page_Load; 0 stands for the site home page rather than a model page.
        /// </summary>
        public int ModelPageID;
        public string ModelPagename;
        public string ModelPageUrl;

        private DefaultModelCollection oDefaultModelCollection = new DefaultModelCollection();
        public DataTable dtDefaultModel = new DataTable();

        private WebItemCollection oWebItemCollection = new WebItemCollection();
        /// <summary>
        /// Filled by BindWebItem and searched by WebItemID for bound-mode (mode 4) rows.
        /// </summary>
        public DataTable dtWebItem = new DataTable();

        #endregion

        #region 自用方法

        private void BindModePage(int ModelPageID)
        {
            // A model page gets the title "PageName(PageInfo)" and a link under /Main/Model/. For
            // example PageName "News" and PageInfo "list" give "News(list)" and
            // "/Main/Model/News.aspx?IsChk=0". ResolveUrl leaves a root-relative path unchanged.
            if (ModelPageID != 0)
            {
                ModelPage oModelPage = new ModelPage();
                ModelPageCollection oModelPageCollection = new ModelPageCollection();
                oModelPage = oModelPageCollection.ModelPage(ModelPageID);
                ModelPagename = oModelPage.PageName + "(" + oModelPage.PageInfo + ")";
                ModelPageUrl = this.ResolveUrl("/Main/Model/") + oModelPage.PageName + ".aspx?IsChk=0";
            }
            else
            {
                ModelPagename = "Default (首页)";
                ModelPageUrl = this.ResolveUrl("/Main/Default.aspx") + "?IsChk=0";
            }
        }

        public DataTable GetDefaultModel(byte ModelPalce)
        {
            return oDefaultModelCollection.ListDefaultModelMgt(ModelPalce, ModelPageID);
        }

        private void BindWebItem()
        {
            dtWebItem = oWebItemCollection.ListWebItemForModel();
        }

        #endregion

        #region 页面方法
        /// <summary>
        /// Maps placement codes 1, 2 and 3 to the head, left and right labels; any other code
        /// yields an empty string.
        /// </summary>
        public string GetModelPalceName(byte Input)
        {
            string Output = "";
            switch (Input)
            {
                case 1:
                    Output = "头";
                    break;
                case 2:
                    Output = "左";
                    break;
                case 3:
                    Output = "右";
                    break;
            }
            return Output;
        }

        /// <summary>
        /// Maps mode codes 1 to 5 to the text, image, FLASH, bound and script labels; an unknown
        /// code gives an empty string.
        /// </summary>
        public string GetModelModeName(byte ModelMode)
        {
            string VarModelName = "";
            switch (ModelMode)
            {
                case 1:
                    VarModelName = "文本";
                    break;
                case 2:
                    VarModelName = "图片";
                    break;
                case 3:
                    VarModelName = "FLASH";
                    break;
                case 4:
                    VarModelName = "绑定";
                    break;
                case 5:
                    VarModelName = "脚本";
                    break;
            }
            return VarModelName;
        }

        /// <summary>
        /// Only mode 4 rows have an item name. For other modes the empty Output is returned. When
        /// no row in dtWebItem matches, indexing Drs[0] throws and the catch leaves Output empty.
        /// </summary>
        public string GetItemName(int WebItemID, byte ModelMode)
        {
            string Output = "";
            if (ModelMode == 4)
            {
                try
                {
                    DataRow[] Drs = dtWebItem.Select("WebItemID=" + WebItemID, "");
                    Output = Drs[0]["ItemName"].ToString();
                }
                catch { }
            }
            return Output;
        }

        /// <summary>
        /// For mode 4 returns "/" plus the item's ItemClip, so ItemClip "Shop" gives "/Shop". Other
        /// modes and unmatched IDs fall back to "/Main".
        /// </summary>
        public string GetItemClip(int WebItemID, byte ModelMode)
        {
            string Output = "/Main";
            if (ModelMode == 4)
            {
                try
                {
                    DataRow[] Drs = dtWebItem.Select("WebItemID=" + WebItemID, "");
                    Output = "/" + Drs[0]["ItemClip"].ToString();
                }
                catch { Output = "/Main"; }
            }
            return Output;
        }
        #endregion

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["ModelPageID"] != null)
            {
                // int.Parse throws on a non-numeric value, so only a well-formed ID reaches
                // BindModePage.
                ModelPageID = int.Parse(Request.QueryString["ModelPageID"]);
            }
            else
            {
                ModelPageID = 0;
            }
            BindModePage(ModelPageID);
            BindWebItem();
        }

        #endregion
    }
}
