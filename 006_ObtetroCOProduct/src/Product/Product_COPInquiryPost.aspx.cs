/*
 * Lets a visitor send an inquiry about one product, identified by the COPItemID query value.
 * Page_Load loads the product, labels the button, fills a default caption on first display, and
 * builds the header, breadcrumb and menus through BindTitle. BindTitle takes its display settings
 * from the product's top-level sort via GetCOPCache. On postback Page_Load runs before
 * btnSend_Click, so COPItemID is already set when SetInfo copies the form into the inquiry object
 * and Add stores it. The visitor is then redirected to the product view with message id 405 on
 * success or 1 on failure.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Obtetro.COProduct.App_Code;
using Obtetro.COProduct.CtrlCOP;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.SiteGeneral;

namespace Obtetro.COProduct.Product
{
    public class Product_COPInquiryPost : System.Web.UI.Page
    {
        public StringHelper oStringHelper = new StringHelper();

        /// <summary>
        /// Inquiry filled by SetInfo and passed by reference to Add; GetInfo replaces it with a
        /// loaded record.
        /// </summary>
        private COPInquiry oCOPInquiry = new COPInquiry();
        private COPInquiryCollection oCOPInquiryCollection = new COPInquiryCollection();
        private COPItem oCOPItem = new COPItem();
        private COPItemCollection oCOPItemCollection = new COPItemCollection();
        private COPSort oCOPSort = new COPSort();
        private COPSortCollection oCOPSortCollection = new COPSortCollection();

        /// <summary>
        /// Product id from the query string, set in Page_Load and written into each new inquiry by
        /// SetInfo.
        /// </summary>
        private int COPItemID;
        private DateTime PostTime;
        private byte Status;

        private DataTable dtCOPSort = new DataTable();

        /// <summary>
        /// Product name, used as the page title, the last breadcrumb entry and the end of the
        /// default caption.
        /// </summary>
        public string PDName;
        public byte ShowMode;
        public byte PageSize;
        public int TitleCut;
        public int IntroCut;
        public byte CreamSize;
        public byte AboutSize;
        public byte IsSearch;
        public string BindImgWidth;
        public byte TimeShowMode;
        public byte TypeMenuMode;
        public byte IsPrice;

        protected SiteGeneral_SiteHead SiteHead1;
        protected TextBox txtCaption;
        protected RequiredFieldValidator RtxtCaption0;
        protected RegularExpressionValidator EtxtCaption1;
        protected TextBox txtMatter;
        protected RequiredFieldValidator RtxtMatter1;
        protected RegularExpressionValidator EtxtMatter0;
        protected TextBox txtCOName;
        protected RequiredFieldValidator RtxtCOName0;
        protected RegularExpressionValidator EtxtCOName1;
        protected TextBox txtPostName;
        protected RequiredFieldValidator RtxtPostName0;
        protected RegularExpressionValidator EtxtPostName1;
        protected TextBox txtEmail;
        protected RegularExpressionValidator EtxtEmail0;
        protected TextBox txtTelePhone;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator EtxtTelePhone0;
        protected TextBox txtFax;
        protected RegularExpressionValidator EtxtFax0;
        protected TextBox txtMemo;
        protected Button btnSend;
        protected CtrlCOP_SearchHead SearchHead1;
        protected CtrlCOP_TypeMenu TypeMenu1;
        protected CtrlCOP_COPCreamMenu COPCreamMenu1;
        protected SiteGeneral_SiteTail SiteTail1;

        protected void Page_Load(object sender, EventArgs e)
        {
            //检查参数
            if (Request.QueryString["COPItemID"] != null)
            {
                // int.Parse throws on a non-numeric value; only a missing COPItemID leads to the
                // message page.
                COPItemID = int.Parse(Request.QueryString["COPItemID"]);
                //根据ID获取产品
                oCOPItem = oCOPItemCollection.COPItem(COPItemID);
                PDName = oCOPItem.PDName;
                int COPSortID = oCOPItem.COPSortID;
                btnSend.Text = LanguageHelper.GetLanContent(1014);
                if (!IsPostBack)
                {
                    // Filled only on first display, so a caption the visitor edits is not
                    // overwritten when the form posts back.
                    txtCaption.Text = LanguageHelper.GetLanContent(4011) + oCOPItem.PDName; //询价：；咨询：
                }
                dtCOPSort = oCOPSortCollection.ListCOPSortCache();
                // dtCOPSort must be loaded before BindTitle, which passes it to its COPSort lookup
                // and to each breadcrumb lookup.
                BindTitle(COPSortID);
            }
            else //参数不合法，返回错误页面
            {
                // Without COPItemID the visitor is sent to the shared message page with MessageId
                // 4 instead of seeing the form.
                oStringHelper.MessageID = 4;
                Response.Redirect("/COProduct/Message.aspx?MessageId=" + oStringHelper.MessageID);
            }
        }

        private void GetInfo(int UpdateID)
        {
            // Loads the inquiry with id UpdateID into oCOPInquiry and, on first display only,
            // fills each text box with the matching field passed through GetString.
            oCOPInquiry = oCOPInquiryCollection.COPInquiry(UpdateID);
            if (!IsPostBack)
            {
                txtCaption.Text = oStringHelper.GetString(oCOPInquiry.Caption);
                txtMatter.Text = oStringHelper.GetString(oCOPInquiry.Matter);
                txtCOName.Text = oStringHelper.GetString(oCOPInquiry.COName);
                txtPostName.Text = oStringHelper.GetString(oCOPInquiry.PostName);
                txtEmail.Text = oStringHelper.GetString(oCOPInquiry.Email);
                txtTelePhone.Text = oStringHelper.GetString(oCOPInquiry.TelePhone);
                txtFax.Text = oStringHelper.GetString(oCOPInquiry.Fax);
                txtMemo.Text = oStringHelper.GetString(oCOPInquiry.Memo);
            }
        }

        private void SetInfo()
        {
            // Copies every text box through PutString into oCOPInquiry, then stamps it with the
            // current server time and status 0; btnSend_Click calls this before Add.
            oCOPInquiry.COPItemID = COPItemID;
            oCOPInquiry.Caption = oStringHelper.PutString(txtCaption.Text);
            oCOPInquiry.Matter = oStringHelper.PutString(txtMatter.Text);
            oCOPInquiry.COName = oStringHelper.PutString(txtCOName.Text);
            oCOPInquiry.PostName = oStringHelper.PutString(txtPostName.Text);
            oCOPInquiry.Email = oStringHelper.PutString(txtEmail.Text);
            oCOPInquiry.TelePhone = oStringHelper.PutString(txtTelePhone.Text);
            oCOPInquiry.Fax = oStringHelper.PutString(txtFax.Text);
            oCOPInquiry.Memo = oStringHelper.PutString(txtMemo.Text);
            oCOPInquiry.PostTime = DateTime.Now;
            oCOPInquiry.Status = 0;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            // If SetInfo or Add throws, the message id becomes 1 instead of 405, and the redirect
            // below runs in both cases.
            try
            {
                SetInfo();
                oCOPInquiryCollection.Add(ref oCOPInquiry);
                oStringHelper.MessageID = 405;
            }
            catch
            {
                oStringHelper.MessageID = 1;
            }
            Response.Redirect("COPItemView.aspx?MessageId=" + oStringHelper.MessageID + "&I=" + COPItemID);
        }
        /// <summary>
        /// 绑定标题列表
        /// </summary>

        private void BindTitle(int COPSortID) //取父栏目
        {
            // Builds the breadcrumb from the product's sort path and ends it with the product
            // name, taking display settings from the top-level sort.
            string PageTitle = "";

            string SitePath = "";
            string SiteLink = "";
            int COPSiteID = 0; //最顶层ID
            string SortName = "";
            string SortPath;
            int ParentID;

            //取各栏目相关参数
            SortPath = SiteHelper.GetSiteBasic(6);
            
            try
            {
                // The sort's own path, parent and name are read here, before GetCOPCache replaces
                // oCOPSort with the top-level record.
                oCOPSort = oCOPSortCollection.COPSort(COPSortID, dtCOPSort);
                SitePath = oCOPSort.SortPath;
                ParentID = oCOPSort.ParentID;
                SortName = oCOPSort.SortName;
                
                //取父栏目的路径
                string TdPath = SitePath.Remove(SitePath.Length - 1, 1);
                char[] str = { ',' };
                string[] TdPaths = TdPath.Split(str);

                //如果是父类就选择，如果不是父类就取最顶层的SortID
                if (ParentID != 0)
                {
                    COPSiteID = int.Parse(TdPaths[1]);
                }
                else
                {
                    COPSiteID = COPSortID;
                }

                GetCOPCache(COPSiteID);
                //获取导航
                for (int i = 1; i < TdPaths.Length; i++)
                {
                    string GetSortName = Server.HtmlEncode(oCOPSortCollection.COPSort(int.Parse(TdPaths[i]),dtCOPSort).SortName);
                    if (i == 1)
                    {
                        SiteLink = SiteLink + " > <a href='" + this.ResolveUrl("/COProduct/Product/COPIndex.aspx") + "?S=" + TdPaths[i] + "' >" + GetSortName + "</a>";
                    }
                    else
                    {
                        SiteLink = SiteLink + " > <a href='" + this.ResolveUrl("/COProduct/Product/COPItemList.aspx") + "?S=" + TdPaths[i] + "' >" + GetSortName + "</a>";
                    }
                }
            }
            catch
            {
            }
            // The product name becomes the page title and the final, unlinked crumb, so a path
            // "0,3,7," yields links for 3 and 7 followed by the name.
            PageTitle = PDName;
            SiteLink = SiteLink + " > " + PDName;
            TypeMenu1.COPSortID = COPSortID;
            TypeMenu1.TypeMenuMode = TypeMenuMode;
            TypeMenu1.TypeName = SortName;
            TypeMenu1.COPSiteID = COPSiteID;

            SiteHead1.COPSiteID = COPSiteID;
            SiteHead1.COPSortID = COPSortID;
            SiteHead1.SiteTitle = PageTitle;
            SiteHead1.SiteLink = SiteLink;
            SearchHead1.COPSiteID = COPSiteID;
            // IsSearch 0 hides the search header, and CreamSize 0 hides the cream menu, though
            // TopCon is still set.
            if (IsSearch == 0)
            {
                SearchHead1.Visible = false;
            }
            COPCreamMenu1.COPSortID = COPSortID;
            // The cream menu gets the product sort's own path, read before GetCOPCache replaced
            // oCOPSort.
            COPCreamMenu1.SortPath = SitePath;
            if (CreamSize == 0)
            {
                COPCreamMenu1.Visible = false;
            }
            COPCreamMenu1.TopCon = CreamSize;
        }
        /// <summary>
        /// 根据SiteID来获取缓存
        /// </summary>
        private void GetCOPCache(int COPSiteID)
        {
            // Takes a sort record from the application cache under "COPSort" plus the id, loading
            // and storing it on a miss, then copies its eleven display fields into public fields.
            if (Cache["COPSort" + COPSiteID] != null)
            {
                oCOPSort = (COPSort)Cache["COPSort" + COPSiteID];
            }
            else
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSiteID);
                Cache["COPSort" + COPSiteID] = oCOPSort;
            }
            ShowMode = oCOPSort.ShowMode;
            PageSize = oCOPSort.PageSize;
            TitleCut = oCOPSort.TitleCut;
            IntroCut = oCOPSort.IntroCut;
            CreamSize = oCOPSort.CreamSize;
            AboutSize = oCOPSort.AboutSize;
            IsSearch = oCOPSort.IsSearch;
            BindImgWidth = oCOPSort.BindImgWidth;
            TimeShowMode = oCOPSort.TimeShowMode;
            TypeMenuMode = oCOPSort.TypeMenuMode;
            IsPrice = oCOPSort.IsPrice;
        }
    }
}
