/*
 * Turns one dynamic page into a static HTML file on request. The click handler takes the address
 * typed into txtPageName and strips the site's own scheme-and-host prefix and the query string to
 * get the page name. It asks CreatHtmlHelper.GetHtmlUrl for the output path using the cached rule
 * table, and checks that this path resolves inside the web root. Only then does it call MadeHtml
 * with both addresses. Every outcome ends in a redirect back to HtmlCreatPage.aspx carrying a
 * message ID.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.HtmlCreater.App_Code;
using Obtetro.HtmlCreater.SysCode;
using Obtetro.HtmlCreater.HelperCode;
using HtmlCreat = Obtetro.AppPack.SysCode.HtmlCreat;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;
using System.IO;

namespace Obtetro.HtmlCreater.BasicMgt
{
    public class BasicMgt_HtmlCreatPage_1 : System.Web.UI.UserControl
    {
        protected TextBox txtPageName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Button btnCreat;

        #region 全局变量声明
        public StringHelper oStringHelper = new StringHelper();
        private HtmlCreat oHtmlCreat = new HtmlCreat();
        private HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
        private CreatHtmlHelper oCreatHtmlHelper = new CreatHtmlHelper();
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

        private void Page_Load(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// 生成页面
        /// </summary>
        protected void btnCreat_Click(object sender, EventArgs e)
        {
            // RootUrl is built from the current request's host and port, and it must be set before
            // GetHtmlUrl and MadeHtml run.
            oCreatHtmlHelper.RootUrl = "http://" + Request.Url.Authority;
            string AspxPage = txtPageName.Text;

            //生成的地址
            if (AspxPage.Trim().Length == 0)
            {

                oStringHelper.MessageID = 14;
                oStringHelper.MessWord = "页面地址";
                // Response.Redirect with one argument ends the response, so an empty or blank
                // address never reaches the parsing below.
                Response.Redirect("HtmlCreatPage.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }






            //页面名称

            string PageName = "";

            // Example: with RootUrl set to scheme plus host H, the input H/news.aspx?id=5 becomes
            // /news.aspx?id=5, and PageName becomes /news.aspx; an input without that prefix is
            // used as typed.
            if (AspxPage.IndexOf(oCreatHtmlHelper.RootUrl) != -1)
            {
                AspxPage = AspxPage.Replace(oCreatHtmlHelper.RootUrl, "");
            }

            if (AspxPage.IndexOf("?") != -1)
            {
                // Cuts everything from the first '?' onward, so the rule lookup gets only the
                // path.
                PageName = AspxPage.Remove(AspxPage.IndexOf("?"), AspxPage.Length - AspxPage.IndexOf("?"));
            }
            else
            {
                PageName = AspxPage;
            }


            //获取数据列表
            oCreatHtmlHelper.dtHtmlCreat = oHtmlCreatCollection.ListHtmlCreatForCache();
            // The physical folder of the site root is the base that the output path is resolved
            // against and checked under.
            oCreatHtmlHelper.RootUri = Server.MapPath("/");
            string HtmlPage = oCreatHtmlHelper.GetHtmlUrl(PageName, AspxPage);
            // An output path that resolves outside the web root, for example through ..\ segments,
            // is rejected with the same message as an empty address, and the redirect stops the
            // handler before MadeHtml.
            if (!IsUnderRoot(oCreatHtmlHelper.RootUri, HtmlPage))
            {
                oStringHelper.MessageID = 14;
                oStringHelper.MessWord = "页面地址";
                Response.Redirect("HtmlCreatPage.aspx?MessageId=" + oStringHelper.MessageID + "&MessWord=" + oStringHelper.MessWord);
            }
            oCreatHtmlHelper.MadeHtml(AspxPage, HtmlPage);
            oStringHelper.MessageID = 10601;
            Response.Redirect("HtmlCreatPage.aspx?MessageId=" + oStringHelper.MessageID);

        }

        /// <summary>
        /// Joins RootUri and HtmlPage with '/' turned into '\', normalises both with
        /// Path.GetFullPath and tests a case-insensitive prefix match; the separator appended to
        /// the root keeps a sibling folder such as C:\site2 from matching a root of C:\site.
        /// </summary>
        private bool IsUnderRoot(string RootUri, string HtmlPage)
        {
            string strRoot = Path.GetFullPath(RootUri);
            if (!strRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                strRoot += Path.DirectorySeparatorChar;
            }
            string strFile = Path.GetFullPath(RootUri + HtmlPage.Replace("/", "\\"));
            return strFile.StartsWith(strRoot, StringComparison.OrdinalIgnoreCase);
        }

    }
}
