/*
 * Reads the current site's item ID from site settings on every request, then loads the model
 * styles for that item into the public dtModelStyle table that the control's markup reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.AppPack.App_Code;
using Obtetro.AppPack.HelperCode;
namespace Obtetro.AppPack.BasicMgt
{
public class BasicMgt_ModelStyleList_1 : System.Web.UI.UserControl
{
	public StringHelper oStringHelper = new StringHelper();
	public DataTable dtModelStyle = new DataTable();

	public int WebItemID = 0;


	protected void Page_Load(object sender, EventArgs e)
	{
		
		// int.Parse throws if the value from GetSiteBasic(5) is not numeric, so BindList is never
		// reached. BindList filters on WebItemID, so it must be set first.
		WebItemID = int.Parse(Obtetro.AppPack.HelperCode.SiteHelper.GetSiteBasic(5));

			BindList();

	}

	private void BindList()
	{
		ModelStyleCollection ModelStyleCollection = new ModelStyleCollection();
		this.dtModelStyle = ModelStyleCollection.ListModelStyleByItem(this.WebItemID);
	}
}
}
