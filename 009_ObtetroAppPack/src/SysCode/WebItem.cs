/*
 * Holds one permission-item record as plain properties over private fields: an ID, a name, a clip
 * string, a list order, an integer deletion flag and two byte flags for module and menu. Values
 * are stored unchecked, and nothing here loads, saves or validates them.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.SysCode
{
	/// <summary>
	/// 权限项明细数据类
	/// </summary>	
	public class WebItem
	{
		/// <summary>
		/// 权限项ID
		/// </summary>
		private int m_WebItemID;
		public int WebItemID
		{
			get { return m_WebItemID; }
			set { m_WebItemID = value; }
		}

		/// <summary>
		/// 支持的功能
		/// </summary>
		private string m_ItemName;
		public string ItemName
		{
			get { return m_ItemName; }
			set { m_ItemName = value; }
		}

		/// <summary>
		/// 该功能项的剪辑ID(多个联合编号)
		/// </summary>
		private string m_ItemClip;
		/// <summary>
		/// ItemClip is kept as one string; this class does not split it into separate IDs.
		/// </summary>
		public string ItemClip
		{
			get { return m_ItemClip; }
			set { m_ItemClip = value; }
		}

		/// <summary>
		/// 排序号
		/// </summary>
		private int m_ListOrder;
		public int ListOrder
		{
			get { return m_ListOrder; }
			set { m_ListOrder = value; }
		}

		/// <summary>
		/// 是否已删除
		/// </summary>
		private int m_IsDel;
		public int IsDel
		{
			get { return m_IsDel; }
			set { m_IsDel = value; }
		}

		/// <summary>
		/// 是否模块(可以多选)
		/// </summary>
		private byte m_IsModel;
		/// <summary>
		/// IsModel and IsMenu are bytes, not bools, so either can hold any value from 0 to 255.
		/// </summary>
		public byte IsModel
		{
			get { return m_IsModel; }
			set { m_IsModel = value; }
		}

		/// <summary>
		/// 是否菜单项(菜单项单选)
		/// </summary>
		private byte m_IsMenu;
		public byte IsMenu
		{
			get { return m_IsMenu; }
			set { m_IsMenu = value; }
		}
	}
}
