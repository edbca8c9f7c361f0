/*
 * Sets up the database. The database name is fixed to the catalog found in the main site's
 * Web.config, and the user supplies the server address and credentials. Send first opens a
 * connection to master to test them. It then creates the database if it is missing, runs Main.sql
 * only when the WebItem table is absent, and runs each component script from Session["dtProg"].
 * The final connection string goes to Session["DBConn"] and the step is set to 6. Every failure
 * stores ErrMsg and redirects to Default.aspx.
 */
namespace Obtetro.SiteStats.InstallCtrl
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections;
	using System.IO;
	using System.Web;
	using System.Web.UI.WebControls;
	using SiteStats.HelperCode;
	using SiteStats;	
	using SiteStats.SysCode;
	/// <summary>
	///		InstallCtrl_Step4 的摘要说明。
	/// </summary>
	public class InstallCtrl_Step4 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox txtSqlIP;
		protected System.Web.UI.WebControls.TextBox txtDataBase;
		protected System.Web.UI.WebControls.TextBox txtSqlUser;
		protected System.Web.UI.WebControls.TextBox txtSqlPass;
		private SqlHelper oSqlHelper = new SqlHelper();
		protected System.Web.UI.WebControls.Button btnSend;
		/// <summary>
		/// Holds a database name, not a connection string; Page_Load sets it before btnSend_Click
		/// reads it on the same postback.
		/// </summary>
		private string MainBaseConn;

		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
			if(Session["dtProg"]==null)
			{
				Session["InstallStep"]=3;
				Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
			}

			IOHelper oIOHelper=new IOHelper();
			string ConfigPath = Server.MapPath("/") + "Web.config";
			string value =oIOHelper.ReadText(ConfigPath,"UTF-8");
			// Lookbehind match: takes the text after the first lowercase "catalog=" up to the next
			// semicolon. For example, "initial catalog=StatsDb;user id=x" gives "StatsDb". If
			// nothing matches, the result is an empty string.
			MainBaseConn= System.Text.RegularExpressions.Regex.Match(value,@"(?<=catalog=)[^;]*").Value;

			txtDataBase.Text=MainBaseConn;
			// Disabled so the target database cannot be changed from the form.
			txtDataBase.Enabled=false;

		}
		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			string strSQLIP=txtSqlIP.Text;
			string strSQLUser=txtSqlUser.Text;
			string strSQLPass=txtSqlPass.Text;
			string insSQLDataBase=MainBaseConn;

			bool chkConn=true;
			SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder();
			oBuilder.DataSource=strSQLIP;
			// Connects to master first because the target database may not exist yet.
			oBuilder.InitialCatalog="master";
			oBuilder.Password=strSQLPass;
			oBuilder.PersistSecurityInfo=true;
			oBuilder.UserID=strSQLUser;
			string connectionString = oBuilder.ConnectionString;
				
			using(SqlConnection  oSqlConnection=new SqlConnection(connectionString))
			{
				try
				{

					oSqlConnection.Open();
					oSqlConnection.Close();
					chkConn=true;
				}
				catch(Exception ex)
				{
					chkConn=false;
					Session["ErrMsg"]="抱歉，发生错误：" + ex.Message;
					Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
				}
			}
				
			if(chkConn)
			{
				DoCreatBase(connectionString,insSQLDataBase);//创建新数据库
				// After creation, the catalog is switched to the target database so the scripts
				// run inside it.
				oBuilder.InitialCatalog=insSQLDataBase;
				connectionString=oBuilder.ConnectionString;
				bool chkIsU=true;
				chkIsU=ChkBase(connectionString);
				DataTable dtProg=(DataTable)Session["dtProg"];
				// ChkBase returns true only when WebItem is missing, so Main.sql runs on a fresh
				// database while the component scripts always run.
				if(chkIsU)
				{
					DoInputSQL(connectionString,"Main.sql");//插入数据结构
				}
				for(int j=0; j<dtProg.Rows.Count; j++)
				{
					DoInputSQL(connectionString,dtProg.Rows[j]["ProgFile"].ToString());//插入数据结构
				}

				Session["DBConn"]=connectionString;
				Session.Remove("ErrMsg");
				Session["InstallStep"]=6;
				Response.Redirect("Default.aspx?t=" + System.DateTime.Now);

			}


		}
		private void DoCreatBase(string connectionString, string DataBase)
		{
			string sql = "";
			// The name is escaped twice: a quote is doubled inside the N'' literal, and ] is
			// doubled inside the bracketed identifier, so "a]b" becomes [a]]b].
			sql="Use Master IF not EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'" + DataBase.Replace("'", "''") + "')  CREATE DATABASE [" + DataBase.Replace("]", "]]") + "]";
			try
			{
				oSqlHelper.ExecuteNonQuery(connectionString, System.Data.CommandType.Text, sql);
			}
			catch(Exception ex)
			{
				Session["ErrMsg"]="抱歉，发生错误：" + ex.Message;
				Response.Redirect("Default.aspx?t=" + System.DateTime.Now);	
			}
		}
		/// <summary>
		/// Returns true when dbo.WebItem does not exist as a user table, meaning the database still
		/// needs the main schema.
		/// </summary>
		private bool ChkBase(string DBConn)
		{
			bool IsU=false;
			string sql = "";
			sql="select * from dbo.sysobjects where id = object_id(N'[dbo].[WebItem]') and OBJECTPROPERTY(id, N'IsUserTable') = 1";
			if(oSqlHelper.ExecuteDataTable(DBConn, System.Data.CommandType.Text, sql).Rows.Count>0)
			{
				IsU=false;
			}
			else
			{
				IsU=true;	
			}
			return IsU;
		}
		/// <summary>
		/// Splits a script into batches at lines that are exactly "GO". The match is case-sensitive
		/// and allows no spaces. Empty lines are skipped and every other line is appended followed
		/// by CRLF. For example, "CREATE…", "GO", "INSERT…" gives two batches; the last one is kept
		/// because it is non-blank.
		/// </summary>
		private ArrayList GetSqlList(string SqlScript)
		{
			
			if (!File.Exists(SqlScript))
			{
				Session["ErrMsg"]="抱歉，发生错误：安装文件：" + SqlScript + "文件丢失！";
				Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
			}
			StreamReader sr = File.OpenText(SqlScript);
			ArrayList strList = new ArrayList();
			string strsql = "";
			string temp="";
			while (sr.Peek() > -1)
			{
				temp = sr.ReadLine();
				if( temp == "" )
				{
					continue;
				}
				else
				{
					if (temp != "GO")
					{
						strsql = strsql + temp;
						strsql = strsql + "\r\n";
					}
					else
					{
						strList.Add(strsql);
						strsql="";
					}
				}
					
			}
			if (strsql.Trim() != "")
			{
				strList.Add(strsql);
			}
			sr.Close();
			return strList;
		}
		private void DoInputSQL(string DBConn , string SqlFile)
		{
			// Scripts are read from install\sqlscript under the plugin folder that
			// SiteHelper.GetSiteBasic(7) names.
			string InSql=Server.MapPath("/" + SiteHelper.GetSiteBasic(7) +"\\install\\sqlscript\\");
			string Sql=InSql + SqlFile;
			SqlHelper oSqlHelper = new SqlHelper();
			ArrayList arrSql=GetSqlList(Sql);
			foreach(string strSql in arrSql)
			{
				try
				{
					oSqlHelper.ExecuteNonQuery(DBConn, System.Data.CommandType.Text, strSql);
				}
				catch(Exception ex)
				{
					Session["ErrMsg"]="抱歉，发生错误：" + ex.Message;
					Response.Redirect("Default.aspx?t=" + System.DateTime.Now);
				}	
			}
		}
	}
}
