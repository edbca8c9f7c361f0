/*
 * Lists the components to install. Each child of the first Obtetro node in Install/setup.xml
 * becomes one row of dtProg. The table is stored in Session["dtProg"], where step 4 later finds it
 * and runs each row's ProgFile script. A missing setup.xml sends the user to MiniMessage.aspx with
 * an error. Send advances to step 4.
 */
namespace Obtetro.SiteStats.InstallCtrl
{
	using System;
	using System.Data;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SiteStats.HelperCode;
	using SiteStats;
	using System.Xml;
	using System.IO;
	/// <summary>
	///		InstallCtrl_Step3 的摘要说明。
	/// </summary>
	public class InstallCtrl_Step3 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button btnSend;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		private XmlHelper oXmlHelper = new XmlHelper();
		/// <summary>
		/// A new table is created with each control instance, so BindProg can add its four columns
		/// without clashing with earlier ones.
		/// </summary>
		public DataTable dtProg=new DataTable();
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string setupfile=Server.MapPath("/" + SiteHelper.GetSiteBasic(7) +"/Install/") +  "setup.xml";
			
			if(File.Exists(setupfile))
			{
				BindProg(setupfile);
			}
			else
			{
				Session["ErrMsg"]="抱歉，安装文件：setup.xml丢失。";
				Response.Redirect("/" + SiteHelper.GetSiteBasic(7)+"/MiniMessage.aspx");
			}
		}
		/// <summary>
		/// Element names map to columns: 名称→ProgName, 标识→ProgSoft, 版本→ProgVer, 文件→ProgFile. For
		/// example, &lt;文件&gt;a.sql&lt;/文件&gt; sets ProgFile to "a.sql". Other element names are
		/// ignored, and an empty or missing element leaves that cell DBNull. Every child node, even
		/// one with no matching elements, adds a row.
		/// </summary>
		private void BindProg(string XmlFile)
		{
			dtProg.Columns.Add("ProgName",System.Type.GetType("System.String"));
			dtProg.Columns.Add("ProgVer",System.Type.GetType("System.String"));
			dtProg.Columns.Add("ProgSoft",System.Type.GetType("System.String"));
			dtProg.Columns.Add("ProgFile",System.Type.GetType("System.String"));
			string strProgName="";
			string strProgSoft="";
			string strProgVer="";
			string strProgFile="";
			foreach (System.Xml.XmlNode xn in this.getXmlHelper(XmlFile).GetFirstChildNodeFromCriteria("Obtetro").ChildNodes) 
			{
				DataRow oDataRow=dtProg.NewRow();
				foreach (System.Xml.XmlNode ixn in xn.ChildNodes)
				{
					if(ixn.Name=="名称")
					{
						if(ixn.InnerText!="")
						{
							strProgName=ixn.InnerText;
							oDataRow["ProgName"]=strProgName;
						}
					}
					if(ixn.Name=="标识")
					{
						if(ixn.InnerText!="")
						{
							strProgSoft=ixn.InnerText;
							oDataRow["ProgSoft"]=strProgSoft;
						}
					}
					if(ixn.Name=="版本")
					{
						if(ixn.InnerText!="")
						{
							strProgVer=ixn.InnerText;
							oDataRow["ProgVer"]=strProgVer;
						}
					}
					if(ixn.Name=="文件")
					{
						if(ixn.InnerText!="")
						{
							strProgFile=ixn.InnerText;
							oDataRow["ProgFile"]=strProgFile;
						}
					}
				}
				dtProg.Rows.Add(oDataRow);
			}  
			// Step 4 checks for this key and sends the user back to step 3 when it is absent.
			Session["dtProg"] = dtProg;
		}
		private XmlHelper getXmlHelper(string Path)
		{
			// Reloads the file into the shared oXmlHelper on every call and returns that same
			// instance.
			oXmlHelper.LoadXML(Path, XmlHelper.LoadType.FromLocalFile);
			return oXmlHelper;
		}
		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			Session.Remove("ErrMsg");
			Session["InstallStep"]=4;
			Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
		}


	}
}
