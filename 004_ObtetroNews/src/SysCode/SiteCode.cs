/*
 * Carries one site code record as plain properties: an id and extension number, a name, a code
 * body, default code, two byte flags and the owning web item, with no validation.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.News.SysCode
{
	public class SiteCode
	{
		public SiteCode()
		{

		}

		#region 初始化
		private int m_SiteCodeID;
		private int m_SiteCodeNo;
		private string m_CodeName;
		private string m_CodeBody;
		/// <summary>
		/// DefaultCode is kept apart from CodeBody, and nothing in this class copies one into the
		/// other.
		/// </summary>
		private string m_DefaultCode;
		/// <summary>
		/// OpenStatus and IsRule are bytes rather than bools, so nothing here limits them to 0 and
		/// 1.
		/// </summary>
		private byte m_OpenStatus;
		private int m_WebItemID;
		private byte m_IsRule;


		/// <summary>
		/// 编号
		/// </summary>
		public int SiteCodeID
		{
			get { return m_SiteCodeID; }
			set { m_SiteCodeID = value; }
		}
		/// <summary>
		/// 扩展号
		/// </summary>
		public int SiteCodeNo
		{
			get { return m_SiteCodeNo; }
			set { m_SiteCodeNo = value; }
		}
		/// <summary>
		/// 类型名
		/// </summary>
		public string CodeName
		{
			get { return m_CodeName; }
			set { m_CodeName = value; }
		}
		/// <summary>
		/// 代码体
		/// </summary>
		public string CodeBody
		{
			get { return m_CodeBody; }
			set { m_CodeBody = value; }
		}
		/// <summary>
		/// 默认代码
		/// </summary>
		public string DefaultCode
		{
			get { return m_DefaultCode; }
			set { m_DefaultCode = value; }
		}
		/// <summary>
		/// 附加代码开关
		/// </summary>
		public byte OpenStatus
		{
			get { return m_OpenStatus; }
			set { m_OpenStatus = value; }
		}
		/// <summary>
		/// 所属网站
		/// </summary>
		public int WebItemID
		{
			get { return m_WebItemID; }
			set { m_WebItemID = value; }
		}
		/// <summary>
		/// 是否作为默认规则列出
		/// </summary>
		public byte IsRule
		{
			get { return m_IsRule; }
			set { m_IsRule = value; }
		} 
		#endregion
	}
}
