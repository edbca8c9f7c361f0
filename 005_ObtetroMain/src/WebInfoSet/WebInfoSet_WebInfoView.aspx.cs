/*
 * Shows one website information record. Load reads the WebInfoID query value and redirects to the
 * message page when it is absent. BindInfo then loads the record through WebInfoCollection and
 * copies its fields into public fields that the markup can read. BindTitle then builds the
 * SiteHead1 title and link from the loaded Title. BindInfo must run before BindTitle, because
 * BindTitle reads the Title field that BindInfo fills.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
//导入代码
using Obtetro.Main.SysCode;
using Obtetro.Main.HelperCode;
using Obtetro.Main.BasicCode;
namespace Obtetro.Main.WebInfoSet {
	public partial class WebInfoSet_WebInfoView : System.Web.UI.Page {
		/// <summary>
		/// This is the header user control that receives SiteTitle and SiteLink in BindTitle.
		/// </summary>
		protected Obtetro.Main.SiteGeneral.SiteGeneral_SiteHead SiteHead1;
		/// <summary>
		/// This object holds MessageID, which builds the redirect URL when no ID is given.
		/// </summary>
		public StringHelper oStringHelper = new StringHelper();//字符串(文件操作)和JS类
        //变量说明
        private int WebInfoID;//网站信息ID
        /// <summary>
        /// This field hides the inherited Page.Title inside this class, so assigning it changes
        /// only this field, not the HTML title.
        /// </summary>
        public string Title;
        public string Content;
        public int IsDel;
        public int ListOrder;
        public int Icon;
        public bool IsShow;

		/// <summary>
		/// The record is identified only by the query string; no postback handling happens here.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e) {
			// int.Parse throws FormatException for a non-numeric value and OverflowException for a
			// value outside the int range; only a missing key is redirected.
			if(Request.QueryString["WebInfoID"]!=null){//网站信息ID，如果没有返回查看错误
				WebInfoID=int.Parse(Request.QueryString["WebInfoID"]);
            }else{
				// MessageID 4 produces /Main/MiniMessage.aspx?MessageId=4.
				oStringHelper.MessageID = 4;//信息ID为空
				// Response.Redirect(string) ends the response by throwing ThreadAbortException, so
				// BindInfo is not reached when the ID is missing.
				Response.Redirect("/Main/MiniMessage.aspx?MessageId="+oStringHelper.MessageID);
            }
			// This runs first because BindTitle reads the Title field that BindInfo sets.
			BindInfo();
            //顶级标题
            BindTitle(WebInfoID);
        }
        //绑定查看信息
        private void BindInfo() {
            WebInfo oWebInfo=new WebInfo();//网站信息
            WebInfoCollection oWebInfoCol=new WebInfoCollection();//网站信息(管理)
            // The record comes from WebInfoCollection.WebInfo using the parsed ID from the query
            // string.
            oWebInfo=oWebInfoCol.WebInfo(WebInfoID);
            // These public fields are copied out so the page markup can render them.
            Title=oWebInfo.Title;
            Content=oWebInfo.Content;
            IsDel=oWebInfo.IsDel;
            ListOrder=oWebInfo.ListOrder;
            Icon=oWebInfo.Icon;
            IsShow=oWebInfo.IsShow;
        }
        //绑定页面标题和链接
        private void BindTitle(int WebInfoID){
            string strLink = "";//菜单顶级链接
            string strTitle = "网站信息 - ";//菜单顶级标题
            // With Title "About", strLink becomes " > About", and the heading at the next line
            // becomes "网站信息 - About" ("website information - About").
            strLink = strLink + " > " +Title ;
            SiteHead1.SiteTitle = strTitle + Title;
            SiteHead1.SiteLink = strLink;
        }
    }
}
