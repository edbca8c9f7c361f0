/*
 * Turns dynamic site pages into static HTML files. Each job fetches a page over HTTP from RootUrl,
 * rewrites its href links to static names, and writes the result under RootUri. Callers set the
 * properties first, then call DoCreatHtml0, 1 or 2. Each of these queues its work on the thread
 * pool and returns at once. Progress is reported through ProcessPercent and completion through
 * UpdCreatHtml. GetHtmlPage maps a page URL to its static name using the rule row in dtHtmlCreat
 * whose BasePage matches.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using Obtetro.Main.SysCode;
using HtmlCreatCollection = Obtetro.AppPack.SysCode.HtmlCreatCollection;

namespace Obtetro.Main.HelperCode
{
	public class CreatHtmlHelper
	{
		public CreatHtmlHelper()
		{
		}
		private string BasePage_m ; 
		public string BasePage 
		{ 
			set{ BasePage_m = value; } 
			get{ return BasePage_m ; } 
		} 
		private string PageParam_m ; 
		public string PageParam 
		{ 
			set{ PageParam_m = value; } 
			get{ return PageParam_m ; } 
		} 
		private string PageRule_m ; 
		public string PageRule 
		{ 
			set{ PageRule_m = value; } 
			get{ return PageRule_m ; } 
		} 
		private bool IsFull_m = false ; 
		public bool IsFull 
		{ 
			set{ IsFull_m = value; } 
			get{ return IsFull_m ; } 
		} 
		private int LastID_m = 0 ; 
		public int LastID 
		{ 
			set{ LastID_m = value; } 
			get{ return LastID_m ; } 
		} 
		/// <summary>
		/// Jobs 1 and 2 read the first column of each row as the value of PageParam, one page per
		/// row.
		/// </summary>
		private DataTable dtTtlCon_m ; 
		public DataTable dtTtlCon 
		{ 
			set{ dtTtlCon_m = value; } 
			get{ return dtTtlCon_m ; } 
		}
		
		/// <summary>
		/// Rule table read by GetHtmlPage; it needs the columns BasePage, PageMode (byte), LookFor,
		/// SendTo and PageParam.
		/// </summary>
		private DataTable dtHtmlCreat_m ; 
		public DataTable dtHtmlCreat 
		{ 
			set{ dtHtmlCreat_m = value; } 
			get{ return dtHtmlCreat_m ; } 
		}

		/// <summary>
		/// Prefix added to every requested URL; DoHtmlReplace also strips it from hrefs so that
		/// absolute links match the relative keys in BasePage.
		/// </summary>
		private string RootUrl_m ; 
		public string RootUrl 
		{ 
			set{ RootUrl_m = value; } 
			get{ return RootUrl_m ; } 
		}

		/// <summary>
		/// Physical output root; the file path is RootUri plus the static name, with '/' turned
		/// into '\'.
		/// </summary>
		private string RootUri_m ; 
		public string RootUri 
		{ 
			set{ RootUri_m = value; } 
			get{ return RootUri_m ; } 
		}

		private int HtmlCreatID_m = 0 ; 
		public int HtmlCreatID 
		{ 
			set{ HtmlCreatID_m = value; } 
			get{ return HtmlCreatID_m ; } 
		}

		private string EncodeName = "UTF-8";

		private IOHelper oIOHelper = new IOHelper();

		/// <summary>
		/// Written from the worker thread while the caller polls it; values run from 0 to 100.
		/// </summary>
		public double ProcessPercent ;

		public DataTable GetTtlCon( string SqlScript )
		{
			return GetTtlCon_m( SqlScript );
		}

		#region 私有方法段
		private DataTable GetTtlCon_m( string SqlScript )
		{
			Obtetro.Main.HelperCode.SqlHelper helper = new Obtetro.Main.HelperCode.SqlHelper();
			DataTable dtTtlCon;
			// Runs the script as plain text against the "MainBaseConn" connection string.
			dtTtlCon = helper.ExecuteDataTable( ConfigurationManager.ConnectionStrings["MainBaseConn"].ConnectionString , CommandType.Text , SqlScript );
			return dtTtlCon;
		}
		public void DoCreatHtml0()
		{
			try
			{
				// The try only covers queuing; exceptions thrown later inside the work item are
				// not caught here.
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml0_m));
			}
			catch 
			{
			}
		}
		private void DoCreatHtml0_m(object stateInfo)
		{
			// BasePage serves as both the rule key and the URL to map, so a single static file
			// results.
			MadePage( BasePage , GetHtmlPage( BasePage , BasePage ) );
			//添加已创建记录
			UpdCreatHtml( HtmlCreatID );

			ProcessPercent = 100;
		}
		public void DoCreatHtml1()
		{
			try
			{
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml1_m));
			}
			catch 
			{
			}
		}
		private void DoCreatHtml1_m(object stateInfo)
		{
			for( int i=0 ; i<dtTtlCon.Rows.Count ; i++ )
			{
				// For example, BasePage "News.aspx", PageParam "ID" and row value 5 give
				// "News.aspx?ID=5".
				string AspxPage = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];

				MadePage( AspxPage , GetHtmlPage( BasePage , AspxPage ) );
				// This equals i/Count*100, truncated; with i=3 and Count=8 it gives 37. It is
				// computed before the row is done, so 100 is only reached after the loop.
				ProcessPercent = (int)(i*0.1/dtTtlCon.Rows.Count*10*100);
			}
			//添加已创建记录
			UpdCreatHtml( HtmlCreatID );

			ProcessPercent = 100;
		}
		public void DoCreatHtml2()
		{
			try
			{
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoCreatHtml2_m));
			}
			catch 
			{
			}
		}
		private void DoCreatHtml2_m(object stateInfo)
		{
			//计算总页数
			int j=0;
			int k=0;
			for( int i=0 ; i<dtTtlCon.Rows.Count ; i++ )
			{
				//创建首页
				string AspxPage = BasePage + "?" + PageParam + "=" + dtTtlCon.Rows[i][0];
				MadePage( AspxPage , GetHtmlPage( BasePage , AspxPage ) );

				// Fetches the first page a second time to read its page count; a failed request
				// becomes "" and so a count of 1.
				string str = GetWebRequestContent( AspxPage , EncodeName ) ?? "";
				// The value matched by PageRule must parse as an int; no match leaves an empty
				// string, the parse fails and the count falls back to 1.
				string sPage = Regex.Match( str , PageRule ).Value;
				int PageCount = 1;
				try
				{
					PageCount = int.Parse( sPage );
				}
				catch
				{
					PageCount = 1;
				}
				for( int x=0 ; x<PageCount ; x++ )
				{
					k = k + PageCount;
					j++;

					//创建其它页
					AspxPage =  BasePage + "?P=" + ((x+1)).ToString()+ "&" + PageParam + "=" + dtTtlCon.Rows[i][0];
					MadePage( AspxPage , GetHtmlPage( BasePage , AspxPage ) );
					// Example: row i=1 of 4 and page x=1 of 2 give (2/2)*100*0.25 + 0.25*100 = 50.
					ProcessPercent = (double)((x+1)/(double)PageCount)*100*(1/(double)dtTtlCon.Rows.Count)+(i/(double)dtTtlCon.Rows.Count)*100;
				}
				
			}

			//添加已创建记录
			UpdCreatHtml( HtmlCreatID );
		}
		private void UpdCreatHtml( int HtmlCreatID )
		{
			HtmlCreatCollection oHtmlCreatCollection = new HtmlCreatCollection();
			// Records the current time as the last generation time of this job.
			oHtmlCreatCollection.UpdHtmlCreatLast( HtmlCreatID , DateTime.Now );
		}
		public void MadeHtml( string AspxPage , string HtmlPage )
		{
			MadePage( AspxPage , HtmlPage );
		}
		/// <summary>
		/// 生成HTML页面
		/// </summary>
		/// <param name="AspxPage"></param>
		/// <param name="HtmlPage"></param>
		private void MadePage( string AspxPage , string HtmlPage )
		{
			//取得物理路径地址
			string Path = RootUri + HtmlPage.Replace("/","\\");

			//防止访问Aspx页面进行文件的二次创建
			if( AspxPage.IndexOf("IsChk=0")==-1 )
			{
				// Appends with '&' when a query already exists, for example "News.aspx?ID=5"
				// becomes "News.aspx?ID=5&IsChk=0". GetHtmlPage strips the "&IsChk=0" form again.
				if( AspxPage.IndexOf("?")!=-1 )
					AspxPage = AspxPage + "&IsChk=0";
				else
					AspxPage = AspxPage + "?IsChk=0";
			}

			bool IsFileExist = true;

			if( IsFileExist )
			{
				//获取文件信息
				FileInfo oFileInfo = new FileInfo( Path );
				
				string StrHtmlContent;

				//模拟WebRequest 取得页面数据
				StrHtmlContent = GetWebRequestContent( AspxPage , EncodeName );
				// When the request fails, no directory or file is touched.
				if( StrHtmlContent == null )
					return;

				//进行Html页面中Url地址置换处理
				StrHtmlContent = DoHtmlReplace( StrHtmlContent );

				//建立目录
				oIOHelper.ExDir( oFileInfo.DirectoryName );
						
				//输出文件
				oIOHelper.WriteText( Path , StrHtmlContent , EncodeName );
			}
		}
		/// <summary>
		/// 进行Html页面中Url地址置换处理
		/// </summary>
		/// <param name="strFileLine"></param>
		/// <returns></returns>
		private string DoHtmlReplace( string strFileLine )
		{
			//筛选页面中href="URL"的字串中所有的符合值
			Regex regUrl = new Regex(@"(?<=href=\"")[^\""]*(?=\"")");

			//取得所有匹配值
			MatchCollection mUrl = regUrl.Matches( strFileLine );

			//创建以字串长度为排列依据的临时表
			DataTable dtUrlList = new DataTable();
			// UrlLenth exists only so that the rows can be sorted by length.
			dtUrlList.Columns.Add("FileUrl" , typeof( string ) );
			dtUrlList.Columns.Add("UrlLenth" , typeof( int ) );

			for( int m=0 ; m<mUrl.Count ; m++ )
			{
				//字串以长度排列
				string FileUrl = mUrl[m].Value;
				dtUrlList.Rows.Add( new object[] { FileUrl , FileUrl.Length } );
			}

			//以字串长度大的开始取代进行文件Url处理，防止取代文件名字重名时重复取代
			DataRow[] drUrlList = dtUrlList.Select( "","UrlLenth DESC" );

			// For example, "News.aspx?ID=5" is replaced before "News.aspx", so the shorter one
			// cannot corrupt the longer one inside the text.
			for( int m=0 ; m<drUrlList.Length ; m++ )
			{
				//3.取得页面文件名
				string FileUrl =( string )drUrlList[m]["FileUrl"];

				//以替换资讯进行处理
				string Param="";

				// Drops the query, so "News.aspx?ID=5" becomes the key "News.aspx" for the rule
				// lookup.
				if( FileUrl.IndexOf("?")!=-1 )
					Param = FileUrl.Remove( FileUrl.IndexOf("?") , FileUrl.Length - FileUrl.IndexOf("?") );
				else
					Param = FileUrl;
				if( Param.IndexOf( RootUrl )!=-1 )
					Param = Param.Replace( RootUrl , "" );

				// Href values containing ';' are left unchanged.
				if( Param.IndexOf(";")==-1 )
				{
					string FileNewUrl = GetHtmlPage( Param , FileUrl );

					// Skips the Replace when no rule matched, because GetHtmlPage then returns the
					// URL unchanged.
					if( FileNewUrl != FileUrl )
					{
						strFileLine = strFileLine.Replace( FileUrl , FileNewUrl );
					}
				}
			}


			return strFileLine;
		}
		/// <summary>
		/// 得到Html页面Url
		/// </summary>
		/// <param name="PageFullName"></param>
		/// <param name="LookFor"></param>
		/// <param name="SendTo"></param>
		/// <returns></returns>
		private string GetHtmlPage( string PageFullName , string LookFor , string SendTo )
		{
			string FileNewUrl = Regex.Replace( PageFullName , LookFor , SendTo );

			return FileNewUrl;
		}
		/// <summary>
		/// 得到编译后的HTML页面名
		/// </summary>
		/// <param name="PageName">现用页面名</param>
		/// <param name="FullName"></param>
		/// <returns></returns>
		public string GetHtmlUrl( string PageName , string FullName )
		{
			string FileNewUrl = GetHtmlPage( PageName , FullName );

			return FileNewUrl;
		}
		private string GetHtmlPage( string PageName , string FullName )
		{
			string NewFullName="";
						
			DataRow[] rows;
			// Quotes are doubled to keep the DataTable.Select filter valid; a null name is looked
			// up as "".
			rows = dtHtmlCreat.Select(" BasePage='" + (PageName ?? "").Replace("'","''") + "'");//查找分类记录

			if( rows.Length > 0 )
			{
				//！根据页面生成规则，重新生成文件名或地址
				//离线物理URL会使用的替换
				byte PageMode = ( byte )rows[0]["PageMode"];
				if( PageMode == 2 )
				{
					//分页规则
					string LookFor = ( rows[0]["LookFor"] ).ToString();
					string[] LookForList = LookFor.Split(',');
					string SendTo = ( rows[0]["SendTo"] ).ToString();
					string[] SendToList = SendTo.Split(',');

					// In mode 2 LookFor and SendTo are comma lists. The second pair handles URLs
					// with '&' after the start, such as "?P=2&ID=5", and the first pair handles
					// the rest, so both lists need two entries.
					if( FullName.IndexOf("&")> 0 )
					{
						NewFullName = Regex.Replace( FullName , LookForList[1] , SendToList[1] );
					}
					else
					{
						NewFullName = Regex.Replace( FullName , LookForList[0] , SendToList[0] );
					}
				}
				else
				{
					string LookFor = ( rows[0]["LookFor"] ).ToString();
					string SendTo = ( rows[0]["SendTo"] ).ToString();

					NewFullName = Regex.Replace( FullName , LookFor , SendTo );
				}

				//加密参数
				if( PageMode > 0)
				{
					string ParamName = rows[0]["PageParam"].ToString();
					// The lookbehind captures the parameter value up to a space, '|' or '>'.
					string ParamRule = "(?<=" + ParamName + "=)[^ |>]*";
					string ParamValue = Regex.Match( FullName , ParamRule ).Value;
					//取得MD5加密
					string HashValue = FormsAuthentication.HashPasswordForStoringInConfigFile( ParamValue , "md5" );
					// Keeps the first two hex characters of the MD5 hash, which replace the "[E]"
					// marker in the new name.
					HashValue = HashValue.Remove( 2 , HashValue.Length - 2 );
					NewFullName = NewFullName.Replace( "[E]" , HashValue );
				}

				if( NewFullName.IndexOf("&IsChk=0") != -1 )
				{
					NewFullName = NewFullName.Replace("&IsChk=0","");
				}
			}
			else
			{
				// A page with no rule keeps its URL.
				NewFullName = FullName;
			}

			return NewFullName;
		}
		private string GetWebRequestContent( string Url , string EncodeName )
		{
			try
			{
				// Request URLs are always relative to RootUrl.
				string Url_m = RootUrl + Url;
				//模拟WebRequest 取得页面数据并进行处理
				string StrHtmlContent="";
				
				HttpWebRequest oHttpWebRequest = (HttpWebRequest)WebRequest.Create(Url_m); 
				oHttpWebRequest.Method = "Get"; //请求方式为get
				oHttpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.1.4322)";
				HttpWebResponse oHttpWebResponse	= (HttpWebResponse)oHttpWebRequest.GetResponse();
				Stream responseStream = oHttpWebResponse.GetResponseStream();
				// The body is decoded with the given encoding (UTF-8 from EncodeName), whatever
				// charset the response declares.
				StreamReader SR = new StreamReader(responseStream,Encoding.GetEncoding(EncodeName));
				StrHtmlContent =SR.ReadToEnd();
				SR.Close();
				responseStream.Close();
				// Aborting after the body is read releases the request's connection.
				oHttpWebRequest.Abort();

				return StrHtmlContent;

			}
			catch
			{
				// Any failure yields null, so MadePage then leaves the existing file as it is.
				return null;
			}
		}

		#endregion
	}
}
