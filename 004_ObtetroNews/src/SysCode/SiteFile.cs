/*
 * Holds one site file record (its id, file name, extension and owning web item) as plain
 * properties.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.SysCode
{
	public class SiteFile
	{
		public SiteFile()
		{

		}

		#region 初始化
		private int m_SiteFileID;
		private string m_ImgName;
		/// <summary>
		/// The extension is stored apart from ImgName, so anyone who needs the full file name must
		/// join the two.
		/// </summary>
		private string m_FileExt;
		private int m_WebItemID;


		/// <summary>
		/// 编号
		/// </summary>
		public int SiteFileID
		{
			get { return m_SiteFileID; }
			set { m_SiteFileID = value; }
		}
		/// <summary>
		/// 文件名称
		/// </summary>
		public string ImgName
		{
			get { return m_ImgName; }
			set { m_ImgName = value; }
		}
		/// <summary>
		/// 后缀名
		/// </summary>
		public string FileExt
		{
			get { return m_FileExt; }
			set { m_FileExt = value; }
		}
		/// <summary>
		/// 所属网站编号
		/// </summary>
		public int WebItemID
		{
			get { return m_WebItemID; }
			set { m_WebItemID = value; }
		} 
		#endregion
	}
}
