/*
 * Gathers the figures shown on the admin home panel into public fields. Page_Init clears every
 * cache when a logged-in user arrives with MessageId 58. Page_Load reads the power level from
 * session and redirects to the message page when there is none. It then fills the fields in order:
 * role details, license holder, language pack, web item count, default skin, HTML generation flag
 * and last cache time. Only a UserPowerID of 10000 or more also gets the host name, server address
 * and database name.
 */
using SiteServiceCollection = Obtetro.AppPack.SysCode.SiteServiceCollection;
namespace Obtetro.Main.SysMgt
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Obtetro.Main.HelperCode;
    using Obtetro.Main.SysCode;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Data.SqlClient;
    using System.Net;
    using System.Data.SqlTypes;

    /// <summary>
    ///		SysMgt_AdminIndex_1 的摘要说明。
    /// </summary>
    public class SysMgt_AdminIndex_1 : System.Web.UI.UserControl
    {
        public StringHelper oStringHelper = new StringHelper();
        SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
        /// <summary>
        /// Service id whose open state ChkHtmlCreat turns into the yes/no text in IsHtmlCreat.
        /// </summary>
        private int HCServiceID = 10601;       

        public int UserPowerID;
        public string PowerName;
        public string PowerMemo;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public Boolean IsShow;
        public string LicenseName;
        public int WebItemCon;

        public string IsHtmlCreat;
        public DateTime dtCacheTime;
        public string LanName;
        public string WebDomain;
        public string WebIP;
        public string DataBaseName;
        public string SkinName;

        /// <summary>
        /// Running byte total that GetClipSize only ever adds to; it starts at 0 for each new
        /// control instance.
        /// </summary>
        public double ClipSize; //所有文件占用空间
        

        private void Page_Init(object sender, System.EventArgs e)
        {
            // Needs both a session user and a MessageId; a non-numeric MessageId makes int.Parse
            // throw.
            if (Session["UserPowerID"] != null && Request.QueryString["MessageId"] != null)
            {
                int MessageId = int.Parse(Request.QueryString["MessageId"]);
                // This runs in Init, so the clearing is finished before Page_Load reads
                // Cache["CacheTime"] on the same request.
                if (MessageId == 58)
                {
                    Cachehelper Cachehelper = new Cachehelper();
                    Cachehelper.DoCacheClearAll();
                }
            }
        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected new HttpApplication ApplicationInstance
        {
            get
            {
                return (HttpApplication)Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["UserPowerID"] != null)
            {
                // Unboxing cast, so the session value must have been stored as an int, or an
                // InvalidCastException is thrown.
                UserPowerID = (int)Session["UserPowerID"];
            }
            else
            {
                oStringHelper.MessageID = 5;
                // Response.Redirect with one argument ends the request here, so the Bind calls
                // below only run for a session that has UserPowerID.
                Response.Redirect("/Main/MiniMessage.aspx?MessageId=" + oStringHelper.MessageID);
            }

            BindInfo();
            BindLicense();
            BindLanPack();
            BindWebItemCon();
            BindSiteSkin();
            ChkHtmlCreat();

            //上次缓存清除时间
            if (Cache["CacheTime"] != null)
            {
                dtCacheTime = (DateTime)Cache["CacheTime"];
            }
            else
            {
                dtCacheTime = System.DateTime.Now;
            }

            //确保管理员级别开始其他人无权查看
            if (UserPowerID >= 10000)
            {
                BindSysInfo();
            }
        }

        private void BindWebItemCon()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            DataTable dtWebItem = oWebItemCollection.ListWebItemCache();
            // Row count of the cached web item table; an empty table gives 0.
            WebItemCon = dtWebItem.Rows.Count;
        }

        private void ChkHtmlCreat()
        {
            // Only 1 and 0 are mapped; any other return value leaves IsHtmlCreat null.
            switch (oSiteServiceCollection.GetServiceOpen(HCServiceID))
            {
                case 1:
                    IsHtmlCreat = "是";
                    break;
                case 0:
                    IsHtmlCreat = "否";
                    break;
            }
        }

        private void BindLanPack()
        {
            LanPackCollection oLanPackCollection = new LanPackCollection();
            LanName = oLanPackCollection.GetLanPackUse(0);
        }

        private void BindSysInfo()
        {
            // Comes from the request's Server_Name variable, so it is the host name the client
            // addressed.
            WebDomain = Request.ServerVariables["Server_Name"];
            WebIP = "";

            string hostName = Dns.GetHostName();
            // Any exception inside the try is swallowed: WebIP stays the empty string set above
            // and DataBaseName stays null if the failure happens before it is assigned.
            try
            {
                IPHostEntry myself = Dns.Resolve(hostName);

                IPAddress[] ip = myself.AddressList;

                // The first entry of the resolved list is shown; which address that is depends on
                // the resolver's order.
                WebIP = ip[0].ToString();

                IOHelper oIOHelper = new IOHelper();
                string WebConfig = Server.MapPath("/") + "Web.Config";
                string oText = oIOHelper.ReadText(WebConfig, "UTF-8");
                // The lookbehind takes the text after the first lowercase "catalog=" up to the
                // next semicolon, e.g. "initial catalog=SiteDb;user id=x" yields "SiteDb". The
                // match is case-sensitive, and when nothing matches Value is an empty string.
                DataBaseName = System.Text.RegularExpressions.Regex.Match(oText, "(?<=catalog=)[^;]*").Value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the role record for the session's UserPowerID into public fields for the markup.
        /// </summary>
        private void BindInfo()
        {
            UserPower oUserPower = new UserPower();
            UserPowerCollection oUserPowerCollection = new UserPowerCollection();
            oUserPower = oUserPowerCollection.UserPower(UserPowerID);
            PowerName = oUserPower.PowerName;
            PowerMemo = oUserPower.PowerMemo;
            IsDel = oUserPower.IsDel;
            ListOrder = oUserPower.ListOrder;
            Icon = oUserPower.Icon;
            IsShow = oUserPower.IsShow;
        }

        private void BindLicense()
        {
            IOHelper oIOHelper = new IOHelper();
            string oPath = Server.MapPath(@"/Main/LicenseMgt/") + @"Obtetro.License";
            // When the license file is absent, LicenseName stays null.
            if (!File.Exists(oPath)) return;
            string oText = oIOHelper.ReadText(oPath, "gb2312");
            // The file text goes through SDecryptString twice and is split on commas; the first
            // field becomes LicenseName. E.g. decoded "A,B" gives "A", and text with no comma is
            // taken whole.
            string DecText = SecurityHelper.SDecryptString(SecurityHelper.SDecryptString(oText));
            string[] ss = DecText.Split(new char[] { ',' });
            LicenseName = ss[0].ToString();
        }

        private void BindSiteSkin()
        {
            SiteSkinCollection oSiteSkinCollection = new SiteSkinCollection();
            DataTable dtSiteSkin = oSiteSkinCollection.ListSiteSkinOrd();
            // Keeps the first row flagged IsDefault=1 in the order ListSiteSkinOrd returns; if no
            // row matches, SkinName stays null.
            DataRow[] drSiteSkin = dtSiteSkin.Select("IsDefault=1", "");
            if (drSiteSkin.Length > 0)
            {
                SkinName = drSiteSkin[0]["SkinName"].ToString();
            }
        }

        private void BindClipSize()
        {
            // Starts the walk at the application root; because ClipSize only accumulates, calling
            // this twice in one request doubles the figure.
            GetClipSize(Server.MapPath("/"));
        }

        //扫描磁盘目录
        private void GetClipSize(string DirName)
        {
            //遍历指定文件夹下的所有子文件夹及所有文件 
            string[] FilesSystem = Directory.GetFileSystemEntries(DirName);
            // Entries that are directories recurse and files add their length. E.g. a root holding
            // a.txt of 100 bytes and sub\b.txt of 50 bytes gives ClipSize 150.
            foreach (string s in FilesSystem)
            {
                //判断s是不是一个文件夹
                if (Directory.Exists(s))
                {
                    //累加子文件夹的大小
                    GetClipSize(s);
                }
                else
                {
                    //统计文件大小
                    FileInfo FileInfo = new FileInfo(s);
                    ClipSize += FileInfo.Length;
                }
            }
        }
    }
}
