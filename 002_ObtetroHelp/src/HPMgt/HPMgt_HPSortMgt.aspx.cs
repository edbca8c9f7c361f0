/*
 * Page that hosts the sort management control; it sets the site theme in PreInit and the master
 * page's title and heading fields in Page_Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Help.HPMgt
{
	/// <summary>
	///		HPMgt_HPSortMgt 的摘要说明。
	/// </summary>
	public partial class HPMgt_HPSortMgt : System.Web.UI.Page
	{
        protected HPMgt.HPMgt_HPSortMgt_1 HPSortMgt_1_1;
		
		/// <summary>
		/// Typed shortcut to the master page. The cast throws if the page is placed under a
		/// different master.
		/// </summary>
		public new DefaultMaster Master
		{
			get
			{
				return (DefaultMaster)base.Master;
			}
		}

		private void Page_PreInit(object sender, System.EventArgs e)
		{
            // Must happen in PreInit, since ASP.NET rejects a theme change after that stage.
            Page.Theme = DefaultMaster.Theme;
		}

        private void Page_Load(object sender, System.EventArgs e)
        {
            Master.Place = 1;
            Master.Page.Title = "分类管理";
            Master.strChpCenter3 = "分类管理";
            Master.cssChpCenter3 = "1";
            Master.bgChpCenter3 = "1";
            Master.blChpCenter3 = true;
        }
	}
}
