/*
 * Finishes the install when the session step is 6 and a connection string is present. It copies
 * the plugin's CopyFile folder into /Main, writes Obtetro.config from Obtetro.config.xml, clears
 * cached data through Cachehelper, and ends the session. The copy recurses through subfolders and
 * keeps an existing js or css target unless the source's embedded number is higher.
 */
namespace Obtetro.SiteStats.InstallCtrl
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SiteStats.SysCode;
	using SiteStats.HelperCode;
	using SiteStats;
	using System.IO;
	
	/// <summary>
	///		InstallCtrl_Step6 的摘要说明。
	/// </summary>
	public class InstallCtrl_Step6 : System.Web.UI.UserControl
	{
		private IOHelper oIOHelper = new IOHelper();
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
		protected new System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["InstallStep"]!=null)
			{
				byte bytStep=byte.Parse(Session["InstallStep"].ToString());
				if(bytStep==6)
				{
					// Abandon takes effect only when the request ends, so DBConn can still be read
					// below.
					Session.Abandon();
					Session.Remove("InstallStep");
					if(Session["DBConn"]!=null)
					{
						// Obtetro.config is written only after the copy; once it exists, step 1
						// refuses to run.
						DoCopyFile();//复制文件
						string DBConn=Session["DBConn"].ToString();
						DoConfig(DBConn);//写入配置文件
						Cachehelper oCachehelper = new Cachehelper();
						oCachehelper.DoCacheClearAll();//清除系统全部插件缓存
						Session.Clear();
						Session.Abandon();
					}
				}
			}

		}
		/// <summary>
		/// 复制文件
		/// </summary>
		private void DoCopyFile()
		{
			// Source is CopyFile under the plugin folder; the target is /Main, whose subfolders
			// CopyDir creates as needed.
			string SrcPath=Server.MapPath("/" + SiteHelper.GetSiteBasic(7) +"\\CopyFile\\");
			string AimPath=Server.MapPath("/Main\\");
			if(Directory.Exists(SrcPath))
			{
				CopyDir(SrcPath,AimPath);
			}
			
		}
		/// <summary>
		/// 复制目录
		/// </summary>
		/// <param name="srcPath"></param>
		/// <param name="aimPath"></param>
		private void CopyDir(string srcPath,string aimPath)
		{
			// 检查目标目录是否以目录分割字符结束如果不是则添加之
			if(aimPath[aimPath.Length-1]!=Path.DirectorySeparatorChar)
				aimPath+=Path.DirectorySeparatorChar;
			// 判断目标目录是否存在如果不存在则新建之
			if(!Directory.Exists(aimPath))
				Directory.CreateDirectory(aimPath);
			//得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组
			string[] fileList = Directory.GetFileSystemEntries(srcPath);
			//遍历所有的文件和目录
			foreach(string file in fileList)
			{
				//先当作目录处理如果存在这个目录就递归Copy该目录下面的文件

				if(Directory.Exists(file))
					CopyDir(file,aimPath+Path.GetFileName(file));
					//否则直接Copy文件
				else
				{
					// Subfolders recurse under the same name; a file is copied only when IsCopy
					// allows it, overwriting the target.
					if(IsCopy(file,aimPath+Path.GetFileName(file)))
					{
						File.Copy(file,aimPath+Path.GetFileName(file),true);
					}
					
				}
				
			}


		}
		/// <summary>
		/// 判断是否复制文件及目录
		/// </summary>
		/// <param name="srcFilePath">源文件</param>
		/// <param name="aimFilePath">目标文件</param>
		/// <returns></returns>
		private bool IsCopy(string srcFilePath,string aimFilePath)
		{
			bool IsOk=false;
			try
			{
				if(File.Exists(aimFilePath))
				{
					if(srcFilePath.ToLower().EndsWith("js")|| srcFilePath.ToLower().EndsWith("css"))
					{
						string strSrcCon=oIOHelper.ReadText(srcFilePath,"UTF-8");
						string strVerSrc="";
						if(strSrcCon.Length>10)
						{
							strVerSrc=strSrcCon.Substring(2,6);

						}

						string strAimCon=oIOHelper.ReadText(aimFilePath,"UTF-8");
						string strVerAim="";
						if(strAimCon.Length>10)
						{
							strVerAim=strAimCon.Substring(2,6);
						}

						if(int.Parse(strVerSrc) > int.Parse(strVerAim))
						{
							IsOk=true;
						}
						else
						{
							IsOk=false;
						}

					}
					else
					{
						IsOk=true;
					}
				}
				else
				{
					IsOk=true;
				}
			}
			catch
			{
			}

			return IsOk;
		}
		/// <summary>
		/// 写插件配置文件
		/// </summary>
		/// <param name="DBConn"></param>
		private void DoConfig(string DBConn)
		{
			string SrcFile=Server.MapPath("/" + SiteHelper.GetSiteBasic(7)) +"\\Obtetro.config.xml";
			string AimFile=Server.MapPath("/" + SiteHelper.GetSiteBasic(7)) +"\\Obtetro.config";
			// Copies the text verbatim as UTF-8; the config is not built from DBConn.
			string strCon = oIOHelper.ReadText(SrcFile,"UTF-8");
			oIOHelper.WriteText(AimFile, strCon , "UTF-8");

		}
	}
}
