/*
 * Installer step 3. It reads setup.xml from the app pack's Install folder into dtProg, with one
 * row per program entry. The table is also stored in session so it survives past this request. If
 * the file is missing, an error message is put in session and the user is sent to the message
 * page. The button moves the installer to step 4.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.AppPack.HelperCode;
using Obtetro.AppPack.SiteGeneral;
using System.Xml;
using System.IO;
namespace Obtetro.AppPack.InstallCtrl
{
public class InstallCtrl_Step3 : System.Web.UI.UserControl
{
	XmlHelper oXmlHelper= new XmlHelper();
	public DataTable dtProg= new DataTable();
	protected Button btnSend;
	protected HtmlForm Form1;
	protected void Page_Load(object sender, EventArgs e)
	{
// The path is rooted at the site, under the folder named by the AppPackName setting.
string FilePath=Server.MapPath("/"+ SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) +"/Install/")+"setup.xml";
	if (File.Exists(FilePath))
	{
		BindProg(FilePath);
	}
	else
	{
		Session["ErrMsg"] = "抱歉，安装文件：setup.xml丢失。";
		Response.Redirect("/" + SiteHelper.GetSiteBasic(SiteConfig.SiteBasicEnum.AppPackName) + "/MiniMessage.aspx");
	}
   }
		private void BindProg(string XmlFile)
		{
			// The columns are added to a table created with this control instance, so this runs
			// once per request. A second call on the same table would fail on duplicate column
			// names.
			dtProg.Columns.Add("ProgName",Type.GetType ("System.String"));
		dtProg.Columns.Add("ProgVer",Type.GetType ("System.String"));
		dtProg.Columns.Add("ProgSoft",Type.GetType ("System.String"));
		dtProg.Columns.Add("ProgFile",Type.GetType ("System.String"));


		string strProgName="";
		string strProgSoft="";
		string strProgVer="";
		string strProgFile="";
		// Each child of the first "Obtetro" node becomes one row. Its child elements are matched
		// by name to the four columns.
		foreach (XmlNode myProg in getXmlHelper( XmlFile ).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes)
		{
			DataRow ProgRow=dtProg.NewRow() ;
			foreach (XmlNode myNode in myProg.ChildNodes)
			{
				if(myNode.Name == "名称")
				{
					// Empty elements are skipped, so their columns stay DBNull in the row.
					if(myNode.InnerText!="") 
					{
						strProgName = myNode.InnerText;
						ProgRow["ProgName"]=strProgName;
					}
				}
				if(myNode.Name == "标识")
				{
					if(myNode.InnerText!="") 
					{
						strProgSoft = myNode.InnerText;
						ProgRow["ProgSoft"]=strProgSoft;
					}
				}
				if(myNode.Name == "版本")
				{
					if(myNode.InnerText!="") 
					{
						strProgVer = myNode.InnerText;
						ProgRow["ProgVer"]=strProgVer;
					}
				}
				if(myNode.Name == "文件")
				{
					if(myNode.InnerText!="") 
					{
						strProgFile = myNode.InnerText;
						ProgRow["ProgFile"]=strProgFile;
					}
				}
			}
			dtProg.Rows.Add(ProgRow);
		}
		Session["dtProg"]=dtProg;
		}
		private XmlHelper getXmlHelper(string Path)
		{
			// The single XmlHelper field is reloaded on every call.
			oXmlHelper.LoadXML(Path,XmlHelper.LoadType.FromLocalFile);  
			return oXmlHelper;
		}
	protected void btnSend_Click(object sender, EventArgs e)
	{
		// Clears any earlier error, advances to step 4, and puts the current time in the query so
		// each redirect URL is different.
		Session.Remove("ErrMsg");
		Session["InstallStep"]=4;
		Response.Redirect("Default.aspx?t="+DateTime.Now);
	}
}
}
