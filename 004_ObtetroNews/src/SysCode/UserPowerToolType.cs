/*
 * Pairs a UserPowerID with a ToolTypeID under its own id, as plain properties.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.SysCode
{
	public class UserPowerToolType
	{
		public UserPowerToolType()
		{

		}

		#region 初始化
		private int m_UserPowerToolTypeID;
		private int m_UserPowerID;
		/// <summary>
		/// ToolTypeID is a string while the other ids are ints, so it is stored as given with no
		/// numeric parsing.
		/// </summary>
		private string m_ToolTypeID;


		/// <summary>
		/// 编号
		/// </summary>
		public int UserPowerToolTypeID
		{
			get { return m_UserPowerToolTypeID; }
			set { m_UserPowerToolTypeID = value; }
		}
		/// <summary>
		/// 权限编号
		/// </summary>
		public int UserPowerID
		{
			get { return m_UserPowerID; }
			set { m_UserPowerID = value; }
		}
		/// <summary>
		/// 操作元素分类编号
		/// </summary>
		public string ToolTypeID
		{
			get { return m_ToolTypeID; }
			set { m_ToolTypeID = value; }
		} 
		#endregion
	}
}
