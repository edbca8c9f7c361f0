/*
 * Master page for the product back end: on every load it resolves the user from an encrypted
 * cookie and the session, checks that the user's power level may use the requested page, and
 * redirects to a message page when either step fails. It then sets column widths and panel
 * visibility, optionally shows a message chosen by query string, loads the topic table and left
 * menu, and builds a breadcrumb from the product sort path. Session keys UserInfoID, UserName,
 * UserPowerID and UserPowerName carry the user between requests. ChkUserSession must run before
 * CheckPower, because it is what fills Session["UserPowerID"].
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.COProduct.HelperCode;
using Obtetro.COProduct.SysCode;
using Obtetro.COProduct.App_Code;
using Tool = Obtetro.AppPack.SysCode.Tool;
using UserInfo = Obtetro.AppPack.SysCode.UserInfo;
using UserPower = Obtetro.Help.SysCode.UserPower;
using UserPowerCollection = Obtetro.Help.SysCode.UserPowerCollection;
using MessageSet = Obtetro.AppPack.SysCode.MessageSet;

namespace Obtetro.COProduct
{
    public partial class DefaultMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Static, so one value is shared by every request and instance, and each Page_Load
        /// overwrites it from configuration.
        /// </summary>
        public static string Theme;//当前网站前台的主题文件名，主题文件在目录App_Themes下
        /// <summary>
        /// Width strings for the three columns, filled by SetPlace from Place; they are left unset
        /// when Place is not 1 to 10.
        /// </summary>
        public string LeftWidth, CenterWidth, RightWidth;
        /// <summary>
        /// Each panel has a name here and matching bl, bg and css fields below; Page_Load and
        /// SetUserTool set the name, background and css values for the panels they switch on.
        /// </summary>
        public string strChpLeft0, strChpLeft1, strChpLeft2, strChpLeft3, strChpLeft4, strChpLeft5, strChpLeft6, strChpCenter1, strChpCenter2, strChpCenter3, strChpCenter4, strChpCenter5, strChpCenter6, strChpCenter7, strChpRight1, strChpRight2, strChpRight3;
        /// <summary>
        /// Visibility flags read by TableVisible; a true flag only ever turns a panel on, never
        /// off.
        /// </summary>
        public bool blChpLeft0 = false, blChpLeft1 = false, blChpLeft2 = false, blChpLeft3 = false, blChpLeft4 = false, blChpLeft5 = false, blChpLeft6 = false, blChpCenter1 = false, blChpCenter2 = false, blChpCenter3 = false, blChpCenter4 = false, blChpCenter5 = false, blChpCenter6 = false, blChpCenter7 = false, blChpRight1 = false, blChpRight2 = false, blChpRight3 = false;
        public string bgChpLeft0, bgChpLeft1, bgChpLeft2, bgChpLeft3, bgChpLeft4, bgChpLeft5, bgChpLeft6, bgChpCenter1, bgChpCenter2, bgChpCenter3, bgChpCenter4, bgChpCenter5, bgChpCenter6, bgChpCenter7, bgChpRight1, bgChpRight2, bgChpRight3;
        public string cssChpLeft0, cssChpLeft1, cssChpLeft2, cssChpLeft3, cssChpLeft4, cssChpLeft5, cssChpLeft6, cssChpCenter1, cssChpCenter2, cssChpCenter3, cssChpCenter4, cssChpCenter5, cssChpCenter6, cssChpCenter7, cssChpRight1, cssChpRight2, cssChpRight3;
        public string SitePath, MgtDefault;
        /// <summary>
        /// Selects one of ten width presets in SetPlace; any other value leaves the widths unset.
        /// </summary>
        public int Place;//版式
        /// <summary>
        /// Replaced on every load by BindWebItem with the cached topic list.
        /// </summary>
        public DataTable dtWebItem = new DataTable();//专题表已绑定

        public string SiteNav, SiteBar;
        /// <summary>
        /// Set from the COPSortID query value, then overwritten by GetItemString with the item's
        /// own sort when COPItemID is given.
        /// </summary>
        public int COPSortID;
        public string SiteName;

        /// <summary>
        /// 产品分类操作类
        /// </summary>
        private COPSort oCOPSort = new COPSort();

        /// <summary>
        /// 产品分类操作类
        /// </summary>
        private COPSortCollection oCOPSortCollection = new COPSortCollection();       

        /// <summary>
        /// The order matters: authentication and permission run first so that a redirect happens
        /// before any content work is done.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            int UserPowerID;
            UserPowerID = ChkUserSession();//验证用户
            CheckPower(UserPowerID);//验证权限
            //显示后台版权
            lblVersion.Text = SiteHelper.GetSiteBasic(3);

            //取得配置文件键值
            MgtDefault = System.Configuration.ConfigurationManager.AppSettings["MgtDefault"];

            //完成当前页面位置的确定
            SitePath = Request.FilePath;
            SetPlace();
            TableVisible();//设定显示层
            
            //当前网站前台的主题文件名
            Theme = System.Configuration.ConfigurationManager.AppSettings["Theme"];

            // Any MessageID switches on centre panel 2 with a message; a non-numeric value makes
            // int.Parse throw, because it is not guarded.
            if (Request.QueryString["MessageID"] != null)
            {
                tbCenter2.Visible = true;
                cssChpCenter2 = "1";
                strChpCenter2 = "信息";
                bgChpCenter2 = "1";
                string MessWord = "";
                if (Request.QueryString["MessWord"] != null)
                {
                    // Encoded here because getMessage inserts MessWord unchanged into the message
                    // text as placeholder {0}.
                    MessWord = Server.HtmlEncode(Request.QueryString["MessWord"]);
                }
                //取得提示信息
                lblMessage.Text = getMessage(int.Parse(Request.QueryString["MessageID"]), MessWord);
            }

            //取得专题列表
            BindWebItem();
            //定义左侧菜单
            SetUserTool();
            //设定站点导航
            GetSiteNav();

        }

        #region'验证访问权限

        /// <summary>
        /// 验证用户Session,并绑定到Session
        /// </summary>
        /// <returns>当前用户权限</returns>
        private int ChkUserSession()
        {
            // Power 1 is the fallback whenever the session holds no power ID.
            int UserPowerID = 1;
            // Cookie checking happens only when the IsChkAdminPower key exists, whatever its
            // value; without it only the session is consulted.
            if (System.Configuration.ConfigurationManager.AppSettings["IsChkAdminPower"] != null)
            {
                if (Request.Cookies["UserInfoID"] != null)
                {
                    int CookieUserInfoID = 0;
                    try
                    {
                        // The cookie holds an encrypted user ID; a failed decrypt or parse sends
                        // the user to the login message page.
                        CookieUserInfoID = int.Parse(SecurityHelper.SDecryptString(Request.Cookies["UserInfoID"].Value));
                    }
                    catch
                    {
                        Response.Redirect("~/MiniMessage.aspx?MessageId=3");//尊敬的用户，您还没有登录！
                    }
                    bool blSessionTrue;
                    // The user record is reloaded only when the session has no ID or holds a
                    // different one from the cookie, so a matching session skips the database
                    // lookup.
                    if (Session["UserInfoID"] == null)
                    {
                        blSessionTrue = false;
                    }
                    else
                    {
                        //Cookie与Session是否匹配
                        if (CookieUserInfoID != (int)Session["UserInfoID"])
                        {
                            blSessionTrue = false;
                        }
                        else
                        {
                            blSessionTrue = true;
                        }
                    }
                    if (!blSessionTrue)
                    {
                        // The session ID is set before GetUserInfo, which then stores name and
                        // power under the same session.
                        Session["UserInfoID"] = CookieUserInfoID;
                        GetUserInfo((int)Session["UserInfoID"]);
                    }

                }	//end if(Request.Cookies["UserInfoID"]!= null)
            }	//end if(System.Configuration.ConfigurationManager.AppSettings["IsChkAdminPower"]!=null)
            // A session with no power ID, for example when the cookie check is skipped, falls back
            // to power 1.
            if (Session["UserPowerID"] != null)
            {
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                UserPowerID = 1;
            }
            return (UserPowerID);
        }

        /// <summary>
        /// 根据UserPowerID确定当前用户是否可以使用当前地址请求
        /// 如果是，则开放请求页面
        /// 否则，转向到信息提示页面
        /// </summary>
        /// <param name="UserPowerID">用户权限ID</param>
        private void CheckPower(int UserPowerID)
        {
            // Access is denied unless a match is found below; any exception during the lookup also
            // denies it.
            bool blCanUsePage = false;
            string PageURL = Request.FilePath;
            
            Tool oTool = new Tool();
            ToolCollection oToolCollection = new ToolCollection();

            // Site basic 5 gives the tool type used to find the tool for this URL.
            int ToolTypeID = int.Parse(SiteHelper.GetSiteBasic(5));

            string RequestRawUrl = SiteHelper.GetSiteBasic(7);
            // Strips the site prefix plus the following slash. For example, with a 10-character
            // prefix "/COProduct", "/COProduct/COPMgt/List.aspx" becomes "COPMgt/List.aspx". This
            // runs outside the try, so the path must be longer than the prefix.
            PageURL = PageURL.Remove(0, RequestRawUrl.Length + 1);
            try
            {
                oTool = oToolCollection.GetToolByUrl(PageURL, ToolTypeID);
                UserPowerTool oUserPowerTool = new UserPowerTool();
                UserPowerToolCollection oUserPowerToolCollection = new UserPowerToolCollection();
                // Loads the tool list that this power level has for the tool's type.
                oUserPowerTool = oUserPowerToolCollection.GetUserPowerToolByUserPower(UserPowerID, oTool.ToolTypeID);
                string ToolID = oUserPowerTool.ToolID;
                // ToolID is a comma-separated list such as "3,7,12". A page whose tool ID is 7
                // matches; a blank or non-numeric entry throws and is treated as denial.
                string[] arrRight = ToolID.Split(',');
                for (int i = 0; i < arrRight.Length; i++)
                {
                    if (int.Parse(arrRight[i]) == oTool.ToolID)
                    {
                        blCanUsePage = true;
                    }
                }
            }
            catch
            {
                blCanUsePage = false;
            }
            if (!blCanUsePage)
            {
                // Response.Redirect ends the request here, so the rest of Page_Load does not run
                // for a denied user.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=3");//请先登录网站
            }
        }

        /// <summary>
        /// 根据UserInfoID取得用户名称和权限
        /// 并存储在Session中
        /// </summary>
        /// <param name="UserInfoID">用户ID</param>
        private void GetUserInfo(int UserInfoID)
        {
            bool blHaveUserInfo = true;

            UserInfo oUserInfo = new UserInfo();
            UserInfoCollection oUserInfoCollection = new UserInfoCollection();
            try
            {
                // A missing user or any failure while reading it leads to the redirect below, and
                // the session keeps the cookie ID.
                oUserInfo = oUserInfoCollection.UserInfo(UserInfoID);
                Session["UserName"] = oUserInfo.UserName;
                Session["UserPowerID"] = oUserInfo.UserPowerID;

                // Stores an empty name when the power record cannot be read.
                Session["UserPowerName"] = GetUserPower(oUserInfo.UserPowerID);
                blHaveUserInfo = true;

            }
            catch
            {
                blHaveUserInfo = false;
            }

            if (!blHaveUserInfo)
            {
                Response.Redirect("~/MiniMessage.aspx?MessageId=3");//请重新登录网站
            }
        }

        /// <summary>
        /// 根据权限ID取得权限名称
        /// </summary>
        /// <param name="UserPowerID">权限ID</param>
        /// <returns></returns>
        private string GetUserPower(int UserPowerID)
        {
            UserPower oUserPower = new UserPower();
            UserPowerCollection oUserPowerCollection = new UserPowerCollection();

            try
            {
                oUserPower = oUserPowerCollection.UserPower(UserPowerID);
                return oUserPower.PowerName;
            }
            catch
            {
                // Failures give an empty name instead of stopping the page.
                return "";
            }
        }

        #endregion

        #region '读取配置信息

        /// <summary>
        /// 取得专题列表
        /// </summary>
        private void BindWebItem()
        {
            //取得数据列表
            WebItemCollection oWebItemCollection = new WebItemCollection();
            // Returns a cached list, so repeated loads do not query each time.
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }

        /// <summary>
        /// 确定左菜单值
        /// </summary>
        public void SetUserTool()
        {
            String PagePath = Request.Path;
            //正则表达式
            PagePath =System.Text.RegularExpressions.Regex.Match(PagePath,@"(?<=/)\w*(?=/)").ToString();

            // The left menu panel is always shown, whatever the path.
            tbLeft1.Visible = true;
            cssChpLeft1 = "1";
            strChpLeft1 = "功能菜单";
            bgChpLeft1 = "1";
        }


        
        #endregion

        #region '版式管理

        /// <summary>
        /// 取得信息
        /// </summary>
        /// <param name="intMessageID">信息ID</param>
        /// <param name="MessWord">替换词</param>
        /// <returns></returns>
        private string getMessage(int intMessageID, string MessWord)
        {
            MessageSet oMessageSet = new MessageSet();
            MessageSetCollection oMessageSetCollection = new MessageSetCollection();

            try
            {
                oMessageSet = oMessageSetCollection.MessageSet(intMessageID);
                // The stored content is a format string; MessWord fills {0}. An unknown ID or a
                // malformed format string returns the fixed error text instead.
                return string.Format(oMessageSet.Content, MessWord);

            }
            catch
            {
                return "错误！";
            }
        }

        /// <summary>
        /// 读取当前版式值，并设定各单元宽度
        /// </summary>
        private void SetPlace()
        {
            // Cases 1 is in percent; the others are pixel counts that add up to about 746 across
            // the three columns.
            switch (Place)
            {
                case 1:
                    LeftWidth = "20%";
                    CenterWidth = "79%";
                    RightWidth = "1%";
                    break;
                case 2:
                    LeftWidth = "156";
                    CenterWidth = "430";
                    RightWidth = "160";
                    break;
                case 3:
                    LeftWidth = "0";
                    CenterWidth = "590";
                    RightWidth = "156";
                    break;
                case 4:
                    LeftWidth = "0";
                    CenterWidth = "746";
                    RightWidth = "0";
                    break;
                case 5:
                    LeftWidth = "186";
                    CenterWidth = "560";
                    RightWidth = "0";
                    break;
                case 6:
                    LeftWidth = "0";
                    CenterWidth = "560";
                    RightWidth = "186";
                    break;
                case 7:
                    LeftWidth = "156";
                    CenterWidth = "295";
                    RightWidth = "295";
                    break;
                case 8:
                    LeftWidth = "295";
                    CenterWidth = "295";
                    RightWidth = "156";
                    break;
                case 9:
                    LeftWidth = "206";
                    CenterWidth = "550";
                    RightWidth = "0";
                    break;
                case 10:
                    LeftWidth = "250";
                    CenterWidth = "500";
                    RightWidth = "0";
                    break;
            }
        }

        /// <summary>
        /// 根据各显示标记
        /// 决定是否显示左侧、中间及右侧的某几个div
        /// </summary>
        private void TableVisible()
        {
            // Runs after SetPlace and before the MessageID and SetUserTool steps, which switch on
            // their own panels directly.
            if (blChpLeft0)
            {
                tbLeft0.Visible = true;
            }
            if (blChpLeft1)
            {
                tbLeft1.Visible = true;
            }
            if (blChpLeft2)
            {
                tbLeft2.Visible = true;
            }
            if (blChpLeft3)
            {
                tbLeft3.Visible = true;
            }
            if (blChpLeft4)
            {
                tbLeft4.Visible = true;
            }
            if (blChpLeft5)
            {
                tbLeft5.Visible = true;
            }
            if (blChpCenter1)
            {
                tbCenter1.Visible = true;
            }
            if (blChpCenter2)
            {
                tbCenter2.Visible = true;
            }
            if (blChpCenter3)
            {
                tbCenter3.Visible = true;
            }
            if (blChpCenter4)
            {
                tbCenter4.Visible = true;
            }
            if (blChpCenter5)
            {
                tbCenter5.Visible = true;
            }
            if (blChpCenter6)
            {
                tbCenter6.Visible = true;
            }
            if (blChpCenter7)
            {
                tbCenter7.Visible = true;
            }
            if (blChpRight1)
            {
                tbRight1.Visible = true;
            }
            if (blChpRight2)
            {
                tbRight2.Visible = true;
            }
            if (blChpRight3)
            {
                tbRight3.Visible = true;
            }
        }

        #endregion


        /// <summary>
        /// 取得站点的目录导航
        /// 供用户确定当前所处的站点位置及返回
        /// </summary>
        private void GetSiteNav()
        {
            // The first crumb always links to the MgtDefault page taken from configuration.
            string strPro = "<a href='.." + System.Configuration.ConfigurationManager.AppSettings["MgtDefault"] + ".aspx'>产品</a>";
            string strSort = "";

            //确定COPSortID
            COPSortID = 0;
            if (Request.QueryString["COPSortID"] != null)
            {
                COPSortID = int.Parse(Request.QueryString["COPSortID"]);
                strSort = GetSortString(COPSortID);
            }

            // When both IDs are given, the item path replaces the sort path.
            if (Request.QueryString["COPItemID"] != null)
            {
                int COPItemID = int.Parse(Request.QueryString["COPItemID"]);
                strSort = GetItemString(COPItemID);
            }

            // SiteNav is "Products" followed by zero or more " > " crumbs.
            SiteNav = strPro + strSort;
        }

        /// <summary>
        /// Turns a sort's ancestor path into crumbs; any failure, such as an unknown ID or an empty
        /// path, yields an empty string.
        /// </summary>
        private string GetSortString(int COPSortID)
        {
            string strPath = "";

            try
            {
                // Shares the oCOPSort field with GetSorName, which overwrites it inside the loop.
                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                string COPSortPath = oCOPSort.SortPath;
                // SortPath ends with a trailing separator. For example, "0,3,8," becomes "0,3,8",
                // which splits to ["0","3","8"].
                COPSortPath = COPSortPath.Remove(COPSortPath.Length - 1, 1);
                string[] COPSortArray = COPSortPath.Split(',');
                if (COPSortArray.Length > 1)
                {
                    // Index 0 is skipped. With the example above, index 1 (3) gives a plain " >
                    // name", and index 2 (8) gives " > <a href=...COPSortID=8 >name</a>".
                    for (int i = 1; i < COPSortArray.Length; i++)
                    {
                        if (i == 1)
                        {
                            strPath = strPath + " > " + GetSorName(int.Parse(COPSortArray[i]));
                        }
                        else
                        {
                            strPath = strPath + " > <a href=/COProduct/COPMgt/COPItemList.aspx?COPSortID=" + COPSortArray[i] + " >" + GetSorName(int.Parse(COPSortArray[i])) + "</a>";
                        }
                    }
                }
            }
            catch
            {
            }

            return strPath;

        }

        /// <summary>
        /// Builds the item's sort crumbs followed by a crumb with the product name linking to the
        /// list for its sort. An unknown item returns an empty string.
        /// </summary>
        private string GetItemString(int COPItemID)
        {
            Obtetro.COProduct.App_Code.COPItem oCOPItem = new Obtetro.COProduct.App_Code.COPItem();
            Obtetro.COProduct.App_Code.COPItemCollection oCOPItemCollection = new Obtetro.COProduct.App_Code.COPItemCollection();
            string strPath = "";

            try
            {
                oCOPItem = oCOPItemCollection.COPItem(COPItemID);
                // Replaces the field that GetSiteNav set from the query, so COPSortID reflects the
                // item's sort afterwards.
                COPSortID = oCOPItem.COPSortID;
                strPath = GetSortString(COPSortID) +  " > <a href=COPItemList.aspx?COPSortID=" + COPSortID + " >" +
                    oCOPItem.PDName + "</a>";
                return strPath;

            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Names are HTML-encoded before they go into the breadcrumb markup; an unknown ID gives an
        /// empty name.
        /// </summary>
        private string GetSorName(int COPSortID)
        {
            try
            {
                oCOPSort = oCOPSortCollection.COPSort(COPSortID);
                return HttpUtility.HtmlEncode(oCOPSort.SortName);
            }
            catch
            {
                return "";
            }
        }
    }
}
