/*
 * Runs batch static-page generation for records of a rule table and switches the generation
 * service on or off. Each load reads WebItemID, loads the site items and that item's records,
 * reads the service state and handles a toggle request. A comma list in HtmlCreatID becomes a
 * session queue, and each load generates at most one queued record by filling a fresh
 * CreatHtmlHelper with that record's fields. MadeHtml fetches a page over HTTP from RootUrl,
 * rewrites its href links to static names with the rules in dtHtmlCreat, and writes the result
 * under RootUri.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.App_Code;
using Obtetro.HtmlCreater.HelperCode;
using Obtetro.HtmlCreater.SysCode;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Obtetro.HtmlCreater.BasicMgt
{
    public class BasicMgt_HtmlCreatPro_1 : System.Web.UI.UserControl
    {
        #region 全局变量声明
        public StringHelper oStringHelper = new StringHelper();
        private HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
        /// <summary>
        /// Holds the rules that GetHtmlPage looks up by BasePage; a new DataTable has no columns,
        /// so Select on it throws until a filled table is assigned.
        /// </summary>
        public DataTable dtHtmlCreat = new DataTable();
        /// <summary>
        /// Holds the records listed for the current WebItemID; DoHtmlCreat finds queued IDs only in
        /// this table.
        /// </summary>
        public DataTable dtHtmlCreat1 = new DataTable();
        public DataTable dtWebItem = new DataTable();
        private DataTable dtTtlCon = new DataTable();
        /// <summary>
        /// The same encoding decodes fetched pages and writes the saved files.
        /// </summary>
        private string EncodeName = "UTF-8";
        private SiteServiceCollection oSiteServiceCollection = new SiteServiceCollection();
        /// <summary>
        /// Service ID passed to GetServiceOpen and UpdSiteServiceOpen to read and toggle the
        /// generation service.
        /// </summary>
        private int HCServiceID = 10601;
        private IOHelper oIOHelper = new IOHelper();


        public int WebItemID;
        public string PageName;
        public int HtmlCreatID;
        public Byte IsHtmlCreat;
        private string BasePage;
        private string PageParam;
        private byte PageMode;
        string TtlConSql;
        private bool IsFull;
        private int LastID;
        /// <summary>
        /// RootUrl is put in front of every relative address that is fetched and is removed from
        /// href values; RootUri is the physical base folder for output files and for the
        /// containment check.
        /// </summary>
        private string RootUrl;
        string RootUri;
        private string PageRule;
        public double ProcessPercent;
        #endregion

        #region Web 窗体设计器生成的代码
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(Context.Profile); }
        }
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing WebItemID means 0; a non-numeric value makes int.Parse throw.
            if (Request.QueryString["WebItemID"] != null)
            {
                WebItemID = int.Parse(Request.QueryString["WebItemID"]);
            }
            else
            {
                WebItemID = 0;
            }
            // BindList has to run before the queue handling below, because DoHtmlCreat searches
            // the table it fills.
            BindWebItem();
            BindList();
            if (Request.QueryString["MessageId"] != null)
            {
                int intMess = int.Parse(Request.QueryString["MessageId"]);
                // 57 is the ID that DoSiteService redirects with, so the load right after a toggle
                // clears the SiteService cache before ChkHtmlCreat reads the state again.
                if (intMess == 57)
                {
                    Cachehelper cacheHelper = new Cachehelper();
                    cacheHelper.DoCacheClear("SiteService");
                }
            }
            // IsHtmlCreat has to be read before DoSiteService, which picks the new state by
            // flipping this value.
            ChkHtmlCreat();
            if (Request.Params["btnIsCreat"] != null)
            {
                // DoSiteService ends in Response.Redirect, which ends the response, so nothing
                // after this line runs on a toggle request.
                DoSiteService();
            }
            if (Request.Params["HtmlCreatID"] != null)
            {
                // A new list replaces any queue left in the session; for example,
                // HtmlCreatID=3,7,9 gives the queue [3,7,9].
                string strHCID = Request.Params["HtmlCreatID"].ToString();
                string[] strArray = strHCID.Split(',');  //取出多个生成列表
                ArrayList HCArr = new ArrayList();
                for (int i = 0; i < strArray.Length; i++)
                {
                    HCArr.Add(strArray[i]);
                }
                Session["HCArray"] = HCArr;   //将ID列表写入Session
            }

            // Each load generates only the head of the queue and writes the rest back: with
            // [3,7,9] this load handles 3 and leaves [7,9], and a load that finds the queue empty
            // removes the key. A non-numeric entry makes int.Parse throw before that entry is
            // removed.
            if (Session["HCArray"] != null)
            {
                ArrayList HCArr = (ArrayList)Session["HCArray"];
                if (HCArr.Count > 0)
                {
                    HtmlCreatID = int.Parse(HCArr[0].ToString());  //取当前第一个
                    DoHtmlCreat(HtmlCreatID);                   //生成
                    HCArr.Remove(HCArr[0]);
                    Session["HCArray"] = HCArr;    //除去当前第一个，写回session
                }
                else
                {
                    Session.Remove("HCArray");

                }
            }


        }

        /// <summary>
        /// Does nothing when the ID is not in dtHtmlCreat1. The (byte) and (int) casts unbox, so
        /// PageMode must be stored as a byte and LastID as an int, or an InvalidCastException is
        /// thrown.
        /// </summary>
        private void DoHtmlCreat(int HtmlCreatID)
        {
            DataRow[] DR = dtHtmlCreat1.Select("HtmlCreatID=" + HtmlCreatID, "");
            if (DR.Length > 0)
            {
                CreatHtmlHelper oCreatHtmlHelper = new CreatHtmlHelper();
                PageName = DR[0]["PageName"].ToString();
                oCreatHtmlHelper.BasePage = DR[0]["BasePage"].ToString();
                oCreatHtmlHelper.PageParam = DR[0]["PageParam"].ToString();
                byte PageMode = (byte)DR[0]["PageMode"];
                string strTtlConSql = DR[0]["TtlConSql"].ToString();
                // An empty TtlConSql leaves the helper's dtTtlCon as it is; otherwise GetTtlCon
                // receives that SQL text.
                if (strTtlConSql.Length > 0)
                {

                    oCreatHtmlHelper.dtTtlCon = oCreatHtmlHelper.GetTtlCon(strTtlConSql);
                }
                oCreatHtmlHelper.IsFull = true;
                oCreatHtmlHelper.LastID = (int)DR[0]["LastID"];
                oCreatHtmlHelper.PageRule = DR[0]["PageRule"].ToString();
                // The helper gets the same cached rule table, host URL and physical root that
                // single-page generation uses.
                oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
                oCreatHtmlHelper.RootUrl = "http://" + Request.Url.Authority;
                oCreatHtmlHelper.RootUri = Server.MapPath("/");
                oCreatHtmlHelper.HtmlCreatID = HtmlCreatID;
                Session["CreatHtmlProcess"] = oCreatHtmlHelper;
                // PageMode values other than 0, 1 and 2 generate nothing.
                switch (PageMode)
                {
                    case 0:
                        oCreatHtmlHelper.DoCreatHtml0();
                        break;
                    case 1:
                        oCreatHtmlHelper.DoCreatHtml1();
                        break;
                    case 2:
                        oCreatHtmlHelper.DoCreatHtml2();
                        break;
                }
            }
        }
        private void BindWebItem()
        {
            WebItemCollection oWebItemCollection = new WebItemCollection();
            dtWebItem = oWebItemCollection.ListWebItemCache();
        }
        private void BindList()
        {
            dtHtmlCreat1 = oHtmlCreatCollection.ListHtmlCreatByItemOrd(WebItemID);
        }
        /// <summary>
        /// 验证服务启动状态
        /// </summary>
        private void ChkHtmlCreat()
        {
            // The result is a byte; DoSiteService treats 0 as off and any other value as on.
            IsHtmlCreat = oSiteServiceCollection.GetServiceOpen(HCServiceID);
        }
        /// <summary>
        /// 执行启动/关闭动作
        /// </summary>
        protected void DoSiteService()
        {
            // Any non-zero state is switched to 0, and 0 is switched to 1.
            if (IsHtmlCreat == 0)
            {
                oSiteServiceCollection.UpdSiteServiceOpen(HCServiceID, 1);
            }
            else
            {
                oSiteServiceCollection.UpdSiteServiceOpen(HCServiceID, 0);
            }
            this.Cache.Remove("SiteService");
            oStringHelper.MessageID = 57;
            // Passing WebItemID along makes the reloaded page list the same item's records.
            Response.Redirect("HtmlCreatPro.aspx?MessageId=" + oStringHelper.MessageID + "&WebItemID=" + WebItemID);
        }

        #region 00生成
        public void DoCreatHtml0()
        {
        }
        private void DoCreatHtml0_m()
        {
            MadePage(BasePage, GetHtmlPage(BasePage, BasePage));
            UpdCreatHtml(HtmlCreatID);
            ProcessPercent = 100;
        }
        #endregion

        #region 01生成
        public void DoCreatHtml1()
        {
        }
        private void DoCreatHtml1_m()
        {
            for (int i = 0; i < dtTtlCon.Rows.Count; i++)
            {
                string PageFile = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];
                MadePage(PageFile, GetHtmlPage(BasePage, PageFile));
                ProcessPercent = (int)(i * 0.1 / dtTtlCon.Rows.Count * 10 * 100);
            }
            UpdCreatHtml(HtmlCreatID);
        }
        #endregion

        #region 02生成
        public void DoCreatHtml2()
        {
        }

        /// <summary>
        /// 生成带分页的页面
        /// </summary>
        private void DoCreatHtml2_m()
        {
            int FileCount = 0;
            int Percent = 0;
            for (int i = 0; i < dtTtlCon.Rows.Count; i++)
            {
                //自动生成首页，用来获取总页数
                string BasePage1 = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];
                MadePage(BasePage1, GetHtmlPage(BasePage, BasePage1));


                //页面内容
                string BasePageContant = GetWebRequestContent(BasePage1, EncodeName);
                //匹配页码
                string Pagecon = Regex.Match(BasePageContant, PageRule).Value;

                int Pages = 1;
                try
                {
                    Pages = int.Parse(Pagecon);
                }
                catch
                {

                    Pages = 1;
                }


                for (int j = 0; j < Pages; j++)
                {
                    Percent += Pages;
                    FileCount++;
                    string FilePage = BasePage + "?" + "P=" + (j + 1) + "&" + PageParam + "=" + dtTtlCon.Rows[i][0];
                    MadePage(FilePage, GetHtmlPage(BasePage, FilePage));
                    ProcessPercent = (double)((j + 1) / (double)Pages)*100 *(1/(double)dtTtlCon.Rows.Count)+ ((double)i / (double)dtTtlCon.Rows.Count) * 100  ;
                }
            }
            
            UpdCreatHtml(HtmlCreatID);

            Response.End();
        
        
        }
        #endregion

        #region 生成成功后修改创建时间
        /// <summary>
        /// 生成后写入最后生成时间
        /// </summary>
        /// <param name="HtmlCreatID"></param>
        private void UpdCreatHtml(int HtmlCreatID)
        {
            HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
            oHtmlCreatCollection.UpdHtmlCreatLast(HtmlCreatID, System.DateTime.Now);
        }
        #endregion
        /// <summary>
        /// 生成页面方法
        /// </summary>
        /// <param name="AspxPage">请求的动态页面全名</param>
        /// <param name="HtmlPage">保存的静态页面全名</param>
        public void MadeHtml(string AspxPage, string HtmlPage)
        {
            MadePage(AspxPage, HtmlPage);
        }
        #region 生成页面
        /// <summary>
        /// 生成页面
        /// </summary>
        /// <param name="AspxPage"></param>
        /// <param name="HtmlPage"></param>
        private void MadePage(string AspxPage, string HtmlPage)
        {
            // For example, HtmlPage /news/5.html gives RootUri followed by \news\5.html.
            String RootUriFile = RootUri + HtmlPage.Replace("/", "\\");
            // IsChk=0 is appended only once, with & or ? depending on whether a query already
            // exists: /a.aspx becomes /a.aspx?IsChk=0, and /a.aspx?id=5 becomes
            // /a.aspx?id=5&IsChk=0. GetHtmlPage strips it again, so it never appears in saved
            // names.
            if (AspxPage.IndexOf("IsChk=0") == -1)
            {
                if (AspxPage.IndexOf("?") != -1)
                {
                    AspxPage = AspxPage + "&IsChk=0";
                }
                else
                {
                    AspxPage = AspxPage + "?IsChk=0";
                }
            }
            // Paths that resolve outside RootUri are skipped without notice; nothing is fetched or
            // written for them.
            bool IsCreat = IsUnderRoot(RootUriFile);
            if (IsCreat)
            {
                FileInfo HtmlPagePath = new FileInfo(RootUriFile);//创建文件对象
                string htmlCont = GetWebRequestContent(AspxPage, EncodeName);
                // GetWebRequestContent returns an empty string on any failure, so a failed or
                // empty fetch writes nothing and leaves any existing file as it was.
                if (htmlCont.Length == 0)
                {
                    return;
                }

                ////将子类全部写的相对路径，写为绝对路径，便于SEO
                htmlCont = DoHtmlReplace(htmlCont);

                //创建文件夹
                oIOHelper.ExDir(HtmlPagePath.DirectoryName);
                //写文件
                oIOHelper.WriteText(RootUriFile, htmlCont, EncodeName);
            }
        }
        #endregion

        /// <summary>
        /// Same containment test as the single-page control, but with a literal backslash as the
        /// separator.
        /// </summary>
        private bool IsUnderRoot(string RootUriFile)
        {
            string strRoot = Path.GetFullPath(RootUri);
            if (!strRoot.EndsWith("\\"))
            {
                strRoot += "\\";
            }
            string strFile = Path.GetFullPath(RootUriFile);
            return strFile.StartsWith(strRoot, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 替换页面中的模块链接
        /// </summary>
        /// <param name="strFileLine"></param>
        private string DoHtmlReplace(string strFileLine)
        {
            #region 替换子模块链接
            //将子类全部写的相对路径，写为绝对路径，便于SEO
            Regex urlregex = new Regex("(?<=href=\")[^\"]*(?=\")");
            // Every value between href=" and the next quote is collected with its length, so the
            // rewrite can be ordered.
            MatchCollection os = urlregex.Matches(strFileLine);
            DataTable dtUrl = new DataTable();
            dtUrl.Columns.Add("FileUrl", typeof(string));
            dtUrl.Columns.Add("UrlLenth", typeof(int));
            for (int i = 0; i < os.Count; i++)
            {
                string strUrl = os[i].Value;
                dtUrl.Rows.Add(new object[] { strUrl,strUrl.Length });
            }
            // Longest first, because string.Replace changes every occurrence: with /a.aspx?id=1
            // and /a.aspx?id=12, replacing the shorter one first would also alter the start of the
            // longer one.
            DataRow[] DRUrl = dtUrl.Select("", "UrlLenth DESC");
            for (int i = 0; i < DRUrl.Length; i++)
            {
                // The rule key is the path without its query and without the RootUrl prefix, while
                // the full href is what gets mapped and replaced.
                string strPageFullName = DRUrl[i]["FileUrl"].ToString();
                string strPageName = "";
                if (strPageFullName.IndexOf("?") != -1)
                {
                    strPageName = strPageFullName.Remove(strPageFullName.IndexOf("?"), strPageFullName.Length - strPageFullName.IndexOf("?"));
                }
                else
                {
                    strPageName = strPageFullName;
                }
                if (strPageName.IndexOf(RootUrl) != -1)
                {
                    strPageName = strPageName.Replace(RootUrl, "");
                }
                if (strPageName.IndexOf(";") == -1)//去掉javascript
                {
                    string NewPageName = GetHtmlPage(strPageName, strPageFullName);
                    Response.Write(NewPageName + " | " + strPageFullName+"<br>");
                    // Only hrefs that GetHtmlPage maps to a different name are rewritten; hrefs
                    // with no matching BasePage rule come back unchanged.
                    if (NewPageName != strPageFullName)
                    {

                        strFileLine = strFileLine.Replace(strPageFullName, NewPageName);

                    }

                }
            }
            
            return strFileLine;



            #endregion
        }
        /// <summary>
        /// 子页面全名转静态页面全名
        /// </summary>
        /// <param name="PageFullName">子页面全名</param>
        /// <param name="LookFor">查找串</param>
        /// <param name="SendTo">替换串</param>
        /// <returns></returns>
        private string GetHtmlPage(string PageFullName, string LookFor, string SendTo)
        {
            string strNewPageName = Regex.Replace(PageFullName, LookFor, SendTo);
            return strNewPageName;
        }

        //-------------对外公开方法-------------

        public string GetHtmlUrl(string PageName, string FullName)
        {
            return GetHtmlPage(PageName, FullName);
        }
        /// <summary>
        /// Maps a dynamic address to its static name with the first rule whose BasePage equals
        /// PageName; without a rule, the address is returned with only &amp;IsChk=0 removed. Single
        /// quotes in PageName are doubled to fit the DataTable filter syntax.
        /// </summary>
        private string GetHtmlPage(string PageName, string FullName)
        {
            string strNewPageName = "";
            FullName = FullName.Replace("&IsChk=0", "");
            DataRow[] DR = dtHtmlCreat.Select(" BasePage='" + PageName.Replace("'", "''") + "'");

            if (DR.Length > 0)
            {
                byte PageMode = (byte)DR[0]["PageMode"];
                // Mode 2 rules hold two comma-separated patterns. The second pair is used when an
                // & appears after the first character of the address, and the first pair
                // otherwise; a rule with fewer than two entries makes index [1] throw.
                if (PageMode == 2)
                {
                    string[] strLookFor = DR[0]["LookFor"].ToString().Split(',');
                    string[] strSendTo = DR[0]["SendTo"].ToString().Split(',');
                    if (FullName.IndexOf("&") > 0)
                    {
                        strNewPageName = Regex.Replace(FullName, strLookFor[1], strSendTo[1]);
                    }
                    else
                    {
                        strNewPageName = Regex.Replace(FullName, strLookFor[0], strSendTo[0]);
                    }
                }
                else
                {
                    // LookFor is a regular expression and SendTo its replacement, so group
                    // references such as $1 in SendTo are expanded.
                    strNewPageName = Regex.Replace(FullName, DR[0]["LookFor"].ToString(), DR[0]["SendTo"].ToString());
                }
                // For modes 1 and 2, the value after PageParam= (up to a space, '|' or '>') is
                // hashed with MD5, and the first two hex characters of the digest replace every
                // [E] in the new name; for example, with PageParam id the address ?id=5 hashes the
                // text 5.
                if (PageMode > 0)
                {
                    string strPageParam = DR[0]["PageParam"].ToString();
                    string strLookFor1 = "(?<=" + strPageParam + "=)[^ |>]*";

                    string strCodeValue = Regex.Match(FullName, strLookFor1).Value;

                    string strRegCodeValue = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strCodeValue, "md5");
                    strRegCodeValue = strRegCodeValue.Remove(2, strRegCodeValue.Length - 2);



                    strNewPageName = strNewPageName.Replace("[E]", strRegCodeValue);
                }
                strNewPageName = strNewPageName.Replace("&IsChk=0", "");
            }
            else
            {
                strNewPageName = FullName;
            }
            return strNewPageName;
        }
        /// <summary>
        /// 提交一个HTTP请求并接收返回结果
        /// </summary>
        /// <param name="Url">请求地址非绝对路径</param>
        /// <param name="EncodeName">页面编码</param>
        /// <returns></returns>
        private string GetWebRequestContent(string Url, string EncodeName)
        {
            try
            {
                string strUrl = RootUrl + Url;
                string htmCont = "";
                HttpWebRequest HttpWebRequestBase = (HttpWebRequest)WebRequest.Create(strUrl);
                HttpWebRequestBase.Method = "Get";
                HttpWebRequestBase.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.1.4322)";
                HttpWebResponse myWebResponse = (HttpWebResponse)HttpWebRequestBase.GetResponse();
                Stream StreamBase = myWebResponse.GetResponseStream();

                StreamReader StreamReaderBase = new StreamReader(StreamBase,Encoding.GetEncoding(EncodeName));
                htmCont = StreamReaderBase.ReadToEnd();
                StreamReaderBase.Close();
                StreamBase.Close();
                HttpWebRequestBase.Abort();
                return htmCont;

            }
            catch
            {

                return "";
            }
        }



    }
}
