/*
 * Holds one item record as four plain properties: an integer ID, a name, an integer deletion flag
 * and a list order. Each is backed by a private field and nothing checks the values.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using Obtetro.AppPack.HelperCode;

namespace Obtetro.AppPack.App_Code
{
	public class FLItem
	{
		private int m_FLItemID;
		public int FLItemID
		{
			get { return m_FLItemID; }
			set { m_FLItemID = value; }
		}
	
		private string m_ItemName;
		public string ItemName
		{
			get { return m_ItemName; }
			set { m_ItemName = value; }
		}

		private int m_IsDel;
		public int IsDel
		{
			get { return m_IsDel; }
			set { m_IsDel = value; }
		}

		/// <summary>
		/// No range or uniqueness is enforced on ListOrder.
		/// </summary>
		private int m_ListOrder;
		public int ListOrder
		{
			get { return m_ListOrder; }
			set { m_ListOrder = value; }
		}

        
    }
}
