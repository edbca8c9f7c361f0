/*
 * Generates static HTML copies of ASPX pages. Each page is fetched over HTTP from RootUrl, its
 * href links are rewritten to their static names using the rules in dtHtmlCreat, and the result is
 * written under RootUri. A caller sets the properties and then calls DoCreatHtml0, 1 or 2, which
 * queue the work on the thread pool and return at once. Mode 0 writes one page, mode 1 writes one
 * page per dtTtlCon row, and mode 2 also writes each row's numbered subpages. Progress is
 * published in ProcessPercent, and the generation record is stamped when a run ends.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading; 
using Obtetro.News.SysCode;

namespace Obtetro.News.HelperCode
{
    public class CreatHtmlHelper
    {
        private string BasePage_m;
        private string PageParam_m;
        private string PageRule_m;
        private bool IsFull_m;
        private int LastID_m;
        private DataTable dtTtlCon_m;
        private DataTable dtHtmlCreat_m;
        private string RootUrl_m;
        private string RootUri_m;
        private int HtmlCreatID_m;
        /// <summary>
        /// Progress from 0 to 100, written by the worker thread. It is public so the caller that
        /// started the run can read it while the worker is still going.
        /// </summary>
        public double ProcessPercent;
        /// <summary>
        /// Used both to decode fetched pages and to write the HTML files.
        /// </summary>
        private string EncodeName = "UTF-8";
        private IOHelper oIOHelper = new IOHelper();

        public CreatHtmlHelper()
        {
        }

        #region 生成义全局的Html文件
        public string BasePage
        {
            get { return BasePage_m; }
            set { BasePage_m = value; }
        }

        public string PageParam
        {
            get { return PageParam_m; }
            set { PageParam_m = value; }
        }

        public string PageRule
        {
            get { return PageRule_m; }
            set { PageRule_m = value; }
        }

        public bool IsFull
        {
            get { return IsFull_m; }
            set { IsFull_m = value; }
        }

        public int LastID
        {
            get { return LastID_m; }
            set { LastID_m = value; }
        }

        /// <summary>
        /// Rows to generate in modes 1 and 2; the first column of each row supplies the parameter
        /// value.
        /// </summary>
        public DataTable dtTtlCon
        {
            get { return dtTtlCon_m; }
            set { dtTtlCon_m = value; }
        }

        /// <summary>
        /// Read by GetHtmlPage, which needs the BasePage, PageMode (a byte), LookFor, SendTo and
        /// PageParam columns.
        /// </summary>
        public DataTable dtHtmlCreat        //生成表部分的记录
        {
            get { return dtHtmlCreat_m; }
            set { dtHtmlCreat_m = value; }
        }

        /// <summary>
        /// RootUrl prefixes every fetched URL and is removed from hrefs. RootUri is the file-system
        /// folder the HTML files are written under.
        /// </summary>
        public string RootUrl
        {
            get { return RootUrl_m; }
            set { RootUrl_m = value; }
        }

        public string RootUri
        {
            get { return RootUri_m; }
            set { RootUri_m = value; }
        }

        /// <summary>
        /// ID of the generation record whose last-run time is stamped when a run finishes.
        /// </summary>
        public int HtmlCreatID 
        {
            get { return HtmlCreatID_m; }
            set { HtmlCreatID_m = value; }
        }

        public DataTable GetTtlCon(string SqlScript)
        {
            return GetTtlCon_m(SqlScript); 
        }

        private DataTable GetTtlCon_m(string SqlScript)
        {
            SqlHelper oSqlHelper = new SqlHelper();
            // Runs the given text as a query on the MainBaseConn connection string and returns the
            // resulting table.
            DataTable dtTtlCon = oSqlHelper.ExecuteDataTable(ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, SqlScript);
            return dtTtlCon;
        }

        public void DoCreatHtml0()
        {
            try
            {

                // Queues the work and returns at once. The catch covers only a failure to queue,
                // not errors inside the worker.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml0_m));
            }
            catch
            {
            }
        }

        private void DoCreatHtml0_m(object stateInfo)
        {
            // Mode 0 writes one page, and its output name is the base page passed through its own
            // rule.
            MadePage(BasePage, GetHtmlPage(BasePage, BasePage));
            UpdCreatHtml(HtmlCreatID);
            ProcessPercent = 100;
        }

        public void DoCreatHtml1()
        {
            try
            {

                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml1_m));
            }
            catch
            {
            }
        }

        private void DoCreatHtml1_m(object stateInfo)
        {
            for (int i = 0; i < dtTtlCon.Rows.Count; i++)
            {
                // Mode 1 builds one URL per row. For example, BasePage show.aspx, PageParam id and
                // row value 12 give show.aspx?id=12.
                string AspxPage = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];
                MadePage(AspxPage, GetHtmlPage(BasePage, AspxPage));
                // Equals i divided by the row count times 100, truncated. For example, with 4 rows
                // it reports 0, 25, 50 and 75.
                ProcessPercent = (int)(((double)i *0.1/ dtTtlCon.Rows.Count) * 10 * 100);
            }
            UpdCreatHtml(HtmlCreatID);
        }

        public void DoCreatHtml2()
        {
            try
            {

                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml2_m));
            }
            catch
            {
            }
        }

        private void DoCreatHtml2_m(object stateInfo)
        { 
            int ii = 0, NumPage=0;
            for (int i = 0; i < dtTtlCon.Rows.Count; i++)
            {

                string AspxPage = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];
                MadePage(AspxPage, GetHtmlPage(BasePage, AspxPage));

                // The page is fetched a second time to find its page count. The PageRule regex
                // match must be an integer; otherwise one page is assumed.
                string strHtmlFile = GetWebRequestContent(AspxPage, EncodeName);
                string strPage = Regex.Match(strHtmlFile ?? "", PageRule).Value;
                int CntPage = 1;
                try
                {
                    CntPage = int.Parse(strPage);
                }
                catch
                {
                    CntPage = 1;
                }

                for (int p = 0; p < CntPage; p++)
                {
                    NumPage = NumPage + CntPage;
                    ii = ii + 1;
                    // Subpages carry P=1 up to CntPage before the row's parameter, so their URLs
                    // contain & and use the second rule pair in mode 2.
                    AspxPage = BasePage + "?P=" + (p+1) + "&" + PageParam + "=" + dtTtlCon.Rows[i][0];
                    MadePage(AspxPage, GetHtmlPage(BasePage, AspxPage));
                    // Adds this row's completed share to the rows already done. For example, with
                    // 2 rows, on row 1 and page 2 of 4: 0.5 × 50 + 50 = 75. The last page of the
                    // last row gives 100.
                    ProcessPercent = ((p + 1.0) / CntPage) * 100.0 * (1.0 / dtTtlCon.Rows.Count) + (i*1.0 / dtTtlCon.Rows.Count) * 100;
                }
            }
            UpdCreatHtml(HtmlCreatID);
        }

        private void UpdCreatHtml(int HtmlCreatID)
        {
            HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
            // Stamps the current time on the generation record after the run's pages are written.
            oHtmlCreatCollection.UpdHtmlCreatLast(HtmlCreatID,System.DateTime.Now);
        }

        #endregion

        #region 工具方法

        public void MadeHtml(string AspxPage, string HtmlPage)
        {
            MadePage(AspxPage, HtmlPage);
        }

        private void MadePage(string AspxPage, string HtmlPage)
        {
            // The output file is RootUri plus the generated name with slashes turned into
            // backslashes. For example, D:\site plus /news/a.html gives D:\site\news\a.html.
            string HtmlPageName = RootUri + HtmlPage.Replace("/", @"\");

            // The fetched URL always carries IsChk=0, added with ? or & as needed. GetHtmlPage
            // later strips &IsChk=0 from generated names.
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
            bool isWriteHtmlPage = true;

            if (isWriteHtmlPage)
            {
                FileInfo ofile = new FileInfo(HtmlPageName);
                string strFileLine = GetWebRequestContent(AspxPage, EncodeName);
                // A failed fetch writes nothing, leaving any earlier file in place.
                if (strFileLine == null)
                {
                    return;
                }
                strFileLine = DoHtmlReplace(strFileLine);
                oIOHelper.ExDir(ofile.DirectoryName);
                oIOHelper.WriteText(HtmlPageName, strFileLine, EncodeName);
            }

        }

        private string DoHtmlReplace(string strFileLine)
        {
            // Collects the value of every double-quoted href in the page.
            String RegText = @"(?<=href="")[^""]*(?="")";
            Regex regex = new Regex(RegText);
            MatchCollection matches = regex.Matches(strFileLine);
            DataTable oDataTable = new DataTable();
            oDataTable.Columns.Add("FileUrl", typeof(string));
            oDataTable.Columns.Add("UrlLenth", typeof(int));
            for (int i = 0; i < matches.Count; i++)
            {
                string s = matches[i].Value;
                oDataTable.Rows.Add(new object[] { s, s.Length });
            }

            // Sorted longest first, so a URL is rewritten before any shorter URL it contains, such
            // as a.aspx?id=12 before a.aspx?id=1. This matters because Replace changes every
            // occurrence.
            DataRow[] dtblUrl = oDataTable.Select("", "UrlLenth DESC");
            for (int j = 0; j < dtblUrl.Length; j++)
            {
                string strHref = (String)dtblUrl[j]["FileUrl"];
                string strHrefPage = "";
                if (strHref.IndexOf("?") != -1)
                {
                    // The page name used to find a rule is the href without its query string and
                    // without RootUrl.
                    strHrefPage = strHref.Remove(strHref.IndexOf("?"), (strHref.Length - strHref.IndexOf("?")));
                }
                else
                {
                    strHrefPage = strHref;
                }

                if (strHrefPage.IndexOf(RootUrl) != -1)
                {
                    strHrefPage = strHrefPage.Replace(RootUrl, "");
                }

                // Hrefs whose page part contains a semicolon are left untouched.
                if (strHrefPage.IndexOf(";") == -1)
                {
                    string newUrl = GetHtmlPage(strHrefPage, strHref);

                    if (newUrl != strHref)
                    {
                        strFileLine = strFileLine.Replace(strHref, newUrl);
                    }
                }
            }

            return strFileLine;
        }

        private string GetHtmlPage(string PageFullName, string LookFor, string SendTo)
        {
            string HtmlPage = Regex.Replace(PageFullName, LookFor, SendTo);
            return HtmlPage;
        }

        public string GetHtmlUrl(string PageName, string FullName)
        {
            return GetHtmlPage(PageName, FullName);
        }

        private string GetHtmlPage(string PageName, string FullName)
        {

            string HtmlPage = "";
            // Looks up the rule whose BasePage equals the page name, doubling quotes for the
            // Select filter. If no rule matches, the name is returned unchanged.
            DataRow[] drPath = dtHtmlCreat.Select(" BasePage='" + PageName.Replace("'", "''") + "'");
            if (drPath.Length > 0)
            {
                // The PageMode column must hold byte values for this cast to succeed.
                byte bytpagemode = (byte)drPath[0]["PageMode"];
                string HtmlUrl = "";
                if (bytpagemode == 2)
                {
                    string[] strLookFor = drPath[0]["LookFor"].ToString().Split(',');
                    string[] strSendTo = drPath[0]["SendTo"].ToString().Split(',');

                    // Mode 2 stores two comma-separated regex pairs. The second pair is used when
                    // the name has an & after its first character, as paged URLs do; otherwise the
                    // first pair is used.
                    if (FullName.IndexOf("&") > 0)
                    {
                        HtmlPage = Regex.Replace(FullName, strLookFor[1], strSendTo[1]);
                    }
                    else
                    {
                        HtmlPage = Regex.Replace(FullName, strLookFor[0], strSendTo[0]);
                    }
                }
                else
                {
                    HtmlPage = Regex.Replace(FullName, drPath[0]["LookFor"].ToString(), drPath[0]["SendTo"].ToString());
                }

                if (bytpagemode > 0)
                {
                    string spStrName = drPath[0]["PageParam"].ToString();
                    // Reads the parameter's value up to a space, a | or a >.
                    string RegText = @"(?<=" + spStrName + "=)[^ |>]*";
                    string strID = Regex.Match(FullName, RegText).Value;
                    // Keeps the first two characters of the value's MD5 hex digest and puts them
                    // where the name has [E], which gives at most 256 distinct prefixes.
                    string strMd5 = FormsAuthentication.HashPasswordForStoringInConfigFile(strID, "md5");
                    strMd5 = strMd5.Remove(2, (strMd5.Length - 2));
                    HtmlPage = HtmlPage.Replace("[E]", strMd5);
                }

                HtmlPage = HtmlPage.Replace("&IsChk=0", "");
            }
            else
            {
                HtmlPage = FullName;
            }
            return HtmlPage;
        }

        private string GetWebRequestContent(string Url, string EncodeName)
        {

            try
            {

                string strRelateUrl = RootUrl + Url;

                string strRequestContent = "";
                // Fetches RootUrl plus the URL with a GET and a fixed user agent. Any exception
                // returns null, including an error status that makes GetResponse throw.
                System.Net.HttpWebRequest myrequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strRelateUrl);
                myrequest.Method = "Get";
                myrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.1.4322)";

                System.Net.HttpWebResponse myresponse = (System.Net.HttpWebResponse)myrequest.GetResponse();


                System.IO.Stream mystream = myresponse.GetResponseStream();
                System.IO.StreamReader myreader = new System.IO.StreamReader(mystream, System.Text.Encoding.GetEncoding(EncodeName));

                strRequestContent = myreader.ReadToEnd();                //返回数据 
                myreader.Close();
                mystream.Close();
                myrequest.Abort();

                return strRequestContent;
            }
            catch
            {
                return null;
            }

        }

        #endregion 
    }
}
