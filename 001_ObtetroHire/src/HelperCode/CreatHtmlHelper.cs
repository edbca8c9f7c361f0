/*
 * Generates static HTML files by fetching this site's pages over HTTP and saving them under a disk
 * root. The caller first sets the public properties: RootUrl as the HTTP prefix, RootUri as the
 * folder root and dtHtmlCreat as the rule table. It also sets BasePage and, for the list modes,
 * PageParam, dtTtlCon and PageRule. It then calls one of the DoCreatHtml methods, which queue the
 * work on the thread pool and return at once. Each queued run goes through MadePage, which fetches
 * a page, rewrites its href links to generated file names with GetHtmlPage and writes the result,
 * while ProcessPercent can be polled from the caller.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;
using System.Web.Security;

namespace Obtetro.Hire.HelperCode
{
    public class CreatHtmlHelper
    {
        public CreatHtmlHelper()
        {
        }
        private string BasePage_m;
        public string BasePage
        {
            set { BasePage_m = value; }
            get { return BasePage_m; }
        }

        private string PageParam_m;
        public string PageParam
        {
            set { PageParam_m = value; }
            get { return PageParam_m; }
        }

        private string PageRule_m;
        public string PageRule
        {
            set { PageRule_m = value; }
            get { return PageRule_m; }
        }

        private bool IsFull_m;
        public bool IsFull
        {
            set { IsFull_m = value; }
            get { return IsFull_m; }
        }

        private int LastID_m;
        public int LastID
        {
            set { LastID_m = value; }
            get { return LastID_m; }
        }

        private DataTable dtTtlCon_m;
        public DataTable dtTtlCon
        {
            set { dtTtlCon_m = value; }
            get { return dtTtlCon_m; }
        }

        private DataTable dtHtmlCreat_m;
        public DataTable dtHtmlCreat
        {
            set { dtHtmlCreat_m = value; }
            get { return dtHtmlCreat_m; }
        }

        /// <summary>
        /// Used both to decode fetched responses and to write the files, so a saved page keeps the
        /// encoding it was read with; the response's own charset header is not consulted.
        /// </summary>
        private string EncodeName = "UTF-8";

        private string RootUrl_m;
        public string RootUrl
        {
            set { RootUrl_m = value; }
            get { return RootUrl_m; }
        }

        private string RootUri_m;
        public string RootUri
        {
            set { RootUri_m = value; }
            get { return RootUri_m; }
        }

        private int HtmlCreatID_m;
        public int HtmlCreatID
        {
            set { HtmlCreatID_m = value; }
            get { return HtmlCreatID_m; }
        }

        /// <summary>
        /// Written by the worker thread while the caller reads it, in the range 0 to 100; nothing
        /// in the DoCreatHtml methods sets it back to 0 when a run starts.
        /// </summary>
        public double ProcessPercent = 0; //生成进度

        private IOHelper oIOHelper = new IOHelper();

        public DataTable GetTtlCon(string SqlScript)
        {
            return GetTtlCon_m(SqlScript);
        }
        /// <summary>
        /// Runs the SQL text as given against MainBaseConn; the list modes read the first column of
        /// the returned rows as the values of PageParam.
        /// </summary>
        private DataTable GetTtlCon_m(string SqlScript)
        {
            SqlHelper oSqlHelper = new SqlHelper();
            DataTable dt = oSqlHelper.ExecuteDataTable(System.Configuration.ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString, CommandType.Text, SqlScript);
            return dt;
        }

        //单页面生成
        public void DoCreatHtml0()
        {
            // A failure to queue is swallowed, so the method returns normally and ProcessPercent
            // keeps its previous value.
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml0_m));
            }
            catch
            { }
        }
        /// <summary>
        /// Both arguments are BasePage, so the file name comes from BasePage's own rule row, or is
        /// BasePage itself when no row matches.
        /// </summary>
        private void DoCreatHtml0_m(object stateInfo)
        {
            MadePage(BasePage, GetHtmlPage(BasePage, BasePage));
            UpdCreatHtml(HtmlCreatID);
            this.ProcessPercent = 100;
        }

        //列表页生成
        public void DoCreatHtml1()
        {
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml1_m));
            }
            catch
            { }
        }
        private void DoCreatHtml1_m(object stateInfo)
        {
            for (int i = 0; i < dtTtlCon.Rows.Count; i++)
            {
                // Each row yields one URL: BasePage list.aspx, PageParam id and a first column of
                // 7 give list.aspx?id=7.
                string PageURL = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];
                MadePage(PageURL, GetHtmlPage(BasePage, PageURL));
                // Equals i divided by the row count times 100, set after row i is written: with 4
                // rows the values are 0, 25, 50 and 75.
                this.ProcessPercent = (int)((i * 0.1 / dtTtlCon.Rows.Count) * 10 * 100);
            }
            UpdCreatHtml(HtmlCreatID);
        }

        //列表带分页生成
        public void DoCreatHtml2()
        {
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml2_m));
            }
            catch
            { }
        }
        private void DoCreatHtml2_m(object stateInfo)
        {
            int TotalPage = 0;
            int NowPage = 0;
            for (int i = 0; i < dtTtlCon.Rows.Count; i++)
            {
                string PageURL = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];
                MadePage(PageURL, GetHtmlPage(BasePage, PageURL));
                // The first page is fetched a second time, raw, only to read its page count with
                // PageRule.
                string Response = GetWebRequestContent(PageURL, EncodeName);
                string TotalPageTemp = System.Text.RegularExpressions.Regex.Match(Response, PageRule).Value;
                int pageCount = 1;
                // An empty match, a failed fetch or any non-numeric text falls back to a single
                // page.
                try
                {
                    pageCount = int.Parse(TotalPageTemp);
                }
                catch
                {
                    pageCount = 1;
                }
                for (int j = 0; j < pageCount; j++)
                {
                    TotalPage = TotalPage + pageCount;
                    NowPage = NowPage + 1;

                    // Pages are numbered from 1, and P is placed first so the URL has an & after
                    // its first parameter, as in list.aspx?P=2&id=7; GetHtmlPage uses this to pick
                    // the second rule pattern in mode 2.
                    PageURL = BasePage + "?P=" + (j + 1) + "&" + PageParam + "=" + dtTtlCon.Rows[i][0];
                    MadePage(PageURL, GetHtmlPage(BasePage, PageURL));
                    // Each row owns an equal share of 100 that fills as its pages finish: with 2
                    // rows, row i = 1 and page j = 0 of 4 give 0.25 * 100 * 0.5 + 50 = 62.5.
                    this.ProcessPercent = ((j + 1) * 1.0 / pageCount) * 100 * (1.0 / dtTtlCon.Rows.Count * 1) + (i * 1.0 / dtTtlCon.Rows.Count) * 100;
                }
            }
            UpdCreatHtml(HtmlCreatID);
        }

        /// <summary>
        /// Stores the current time as the record's last generation time; it runs after the loop
        /// even when some pages were skipped because their fetch failed.
        /// </summary>
        private void UpdCreatHtml(int HtmlCreatID)
        {
            SysCode.HtmlCreatCollection oHtmlCreatCollection = new SysCode.HtmlCreatCollection();
            oHtmlCreatCollection.UpdHtmlCreatLast(HtmlCreatID, DateTime.Now);
        }

        //通用生成html方法
        public void MadeHtml(string AspxPage, string HtmlPage)
        {
            MadePage(AspxPage, HtmlPage);
        }
        private void MadePage(string AspxPage, string HtmlPage)
        {
            // RootUri and the name are joined by plain concatenation, so any separator between
            // them must come from one of the two.
            string Resc = RootUri + HtmlPage.Replace("/", @"\");

            // IsChk=0 goes only on the fetch URL, never on the file name, and only once: a.aspx
            // becomes a.aspx?IsChk=0, and a.aspx?id=7 becomes a.aspx?id=7&IsChk=0.
            if (AspxPage.IndexOf("IsChk=0") == -1)
            {
                if (AspxPage.IndexOf("?") != -1)
                {
                    AspxPage += "&IsChk=0";
                }
                else
                {
                    AspxPage += "?IsChk=0";
                }
            }
            if (true)
            {
                FileInfo fRescFile = new FileInfo(Resc);

                string strResult = GetWebRequestContent(AspxPage, EncodeName);
                // An empty result also stands for a failed fetch, so the existing file, if any, is
                // left untouched.
                if (strResult == "")
                {
                    return;
                }
                strResult = DoHtmlReplace(strResult);

                oIOHelper.ExDir(fRescFile.DirectoryName);
                oIOHelper.WriteText(Resc, strResult, EncodeName);
            }
        }
        private string DoHtmlReplace(string strFileLine)
        {
            // Matches only double-quoted href values; single-quoted or unquoted links stay as they
            // are.
            Regex reUrl = new Regex(@"(?<=href="")[^""]*(?="")");
            MatchCollection aUrls = reUrl.Matches(strFileLine);
            DataTable dtUrls = new DataTable();
            dtUrls.Columns.Add("FileUrl", typeof(string));
            dtUrls.Columns.Add("UrlLenth", typeof(int));
            for (int i = 0; i < aUrls.Count; i++)
            {
                string strFileUrlABS = aUrls[i].Value;
                dtUrls.Rows.Add(new object[] { strFileUrlABS, strFileUrlABS.Length });
            }
            // Longest first, so a URL that contains a shorter one is rewritten before the shorter
            // one's Replace can change part of it: a.aspx?id=10 must go before a.aspx?id=1.
            DataRow[] drUrls = dtUrls.Select("", "UrlLenth DESC");
            for (int k = 0; k < drUrls.Length; k++)
            {
                string strFileUrlABS = drUrls[k]["FileUrl"].ToString();
                string strFileUrlREL = "";
                if (strFileUrlABS.IndexOf("?") != -1)
                {
                    // The query string is cut off to get the page name used as the rule key, while
                    // the full value stays the text to replace.
                    strFileUrlREL = strFileUrlABS.Remove(strFileUrlABS.IndexOf("?"), strFileUrlABS.Length - strFileUrlABS.IndexOf("?"));
                }
                else
                {
                    strFileUrlREL = strFileUrlABS;
                }
                // RootUrl must be non-null here; absolute links on the site reduce to the same key
                // as relative ones.
                if (strFileUrlREL.IndexOf(RootUrl) != -1)
                {
                    strFileUrlREL = strFileUrlREL.Replace(RootUrl, "");
                }
                if (strFileUrlREL.IndexOf(";") == -1)
                {
                    string strFileUrlNEW = GetHtmlPage(strFileUrlREL, strFileUrlABS);
                    if (strFileUrlNEW != strFileUrlABS)
                    {
                        strFileLine = strFileLine.Replace(strFileUrlABS, strFileUrlNEW);
                    }
                }
            }
            return strFileLine;
        }
        //根据条件取得Html地址
        private string GetHtmlPage(string PageFullName, string LookFor, string SendTo)
        {
            string Resc = Regex.Replace(PageFullName, LookFor, SendTo);
            return Resc;
        }
        //取得GetHtmlUrl地址
        public string GetHtmlUrl(string PageName, string FullName)
        {
            return GetHtmlPage(PageName, FullName);
        }
        //取得生成文件的地址
        private string GetHtmlPage(string PageName, string FullName)
        {
            string strFileName = "";
            // Single quotes are doubled so the name stays one literal in the DataTable filter; the
            // first matching rule row wins.
            DataRow[] drHtmlCreat = dtHtmlCreat.Select(" BasePage='" + PageName.Replace("'", "''") + "'");
            if (drHtmlCreat.Length > 0)
            {
                // The cast unboxes directly, so the PageMode column must be of type byte.
                byte PageMode = (byte)drHtmlCreat[0]["PageMode"];
                string PageParam = "";
                if (PageMode == 2)
                {
                    string[] LookFor = drHtmlCreat[0]["LookFor"].ToString().Split(',');
                    string[] SendTo = drHtmlCreat[0]["SendTo"].ToString().Split(',');
                    // In mode 2, LookFor and SendTo each hold comma-separated patterns: index 1
                    // applies when an & appears after the first character, and index 0 otherwise.
                    if (FullName.IndexOf("&") > 0)
                    {
                        strFileName = Regex.Replace(FullName, LookFor[1], SendTo[1]);
                    }
                    else
                    {
                        strFileName = Regex.Replace(FullName, LookFor[0], SendTo[0]);
                    }

                }
                else
                {
                    strFileName = Regex.Replace(FullName, drHtmlCreat[0]["LookFor"].ToString(), drHtmlCreat[0]["SendTo"].ToString());
                }

                if (PageMode > 0)
                {
                    string PageVariable = drHtmlCreat[0]["PageParam"].ToString();
                    // The value of the rule's PageParam runs from after the = up to a space, | or
                    // >; an & does not stop it, so id=7&x=1 yields 7&x=1.
                    string Rule = @"(?<=" + PageVariable + @"=)[^ |>]*";
                    string PV = Regex.Match(FullName, Rule).Value;
                    // The MD5 hex string is cut to its first two characters, which replace the [E]
                    // token, giving at most 256 distinct values.
                    string PVMd5 = FormsAuthentication.HashPasswordForStoringInConfigFile(PV, "md5");
                    PVMd5 = PVMd5.Remove(2, PVMd5.Length - 2);
                    strFileName = strFileName.Replace("[E]", PVMd5);
                }
                strFileName = strFileName.Replace("&IsChk=0", "");
            }
            else
            {
                // A page without a rule row keeps its name, so DoHtmlReplace leaves links to it
                // unchanged.
                strFileName = FullName;
            }
            return strFileName;
        }
        //根据url字符串地址生成html源网页
        private string GetWebRequestContent(string Url, string EncodeName)
        {
            try
            {
                string RootUrl = this.RootUrl + Url;
                string Str = "";
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RootUrl);
                request.Method = "Get";
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.1.4322)";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream rs = response.GetResponseStream();
                StreamReader sr = new StreamReader(rs, Encoding.GetEncoding(EncodeName));
                Str = sr.ReadToEnd();
                sr.Close();
                rs.Close();
                request.Abort();
                return Str;
            }
            catch
            {
                // Any failure, including an HTTP error status, which makes GetResponse throw,
                // yields an empty string.
                return "";
            }
        }
    }
}
