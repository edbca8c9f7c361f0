/*
 * Holds one record's fields behind pass-through get/set properties with no checks; strings start
 * as null and ints start at zero.
 */
namespace Obtetro.Hire.SysCode
{
	public class SiteFile
	{
		private int m_SiteFileID;
		private string m_ImgName;
		/// <summary>
		/// ImgName and FileExt are separate strings, and nothing here joins or validates them.
		/// </summary>
		private string m_FileExt;
		private int m_WebItemID;
		public SiteFile()
		{
		}
		/// <summary>
		/// 文件编号
		/// </summary>
		public int SiteFileID {
			get { return m_SiteFileID; }
			set { m_SiteFileID = value; }
		}
		/// <summary>
		/// 文件名称
		/// </summary>
		public string ImgName {
			get { return m_ImgName; }
			set { m_ImgName = value; }
		}
		/// <summary>
		/// 文件后缀
		/// </summary>
		public string FileExt {
			get { return m_FileExt; }
			set { m_FileExt = value; }
		}
		/// <summary>
		/// 网站编号
		/// </summary>
		public int WebItemID {
			get { return m_WebItemID; }
			set { m_WebItemID = value; }
		}
	}
}
