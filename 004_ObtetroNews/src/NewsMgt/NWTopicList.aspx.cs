/*
 * Sets up the news list page in the shared master: the theme is applied in PreInit, and Page_Load
 * sets the title and the ChpCenter3 caption and flags.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
namespace Obtetro.News.NewsMgt
{
    /// <summary>
    /// 创建时间：2008-9-20
    /// </summary>
    public partial class NewsMgt_NWTopicList : System.Web.UI.Page
    {
        /// <summary>
        /// Casts base.Master once here, so a page attached to another master type fails on first
        /// use.
        /// </summary>
        public new DefaultMaster Master
        {
            get { return (DefaultMaster)base.Master; }
        }

        #region 页面事件
        private void Page_PreInit(object sender, EventArgs e)
        {
            // The theme is set in PreInit because ASP.NET throws if Page.Theme is changed later.
            this.Page.Theme = DefaultMaster.Theme;

           
        }
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "新闻列表";


            // The ChpCenter3 caption repeats the title, and blChpCenter3 is set to true along with
            // it.
            Master.strChpCenter3 = "新闻列表";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
        #endregion
    }
}
