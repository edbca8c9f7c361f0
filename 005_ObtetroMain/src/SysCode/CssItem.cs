/*
 * Plain data holder for one CSS item: an integer ID, a name, an HTML code string and a list-order
 * number, each stored as given through a get/set property with no checks.
 */
namespace Obtetro.Main.SysCode
{
	public class CssItem
	{
		private int m_CssItemID; 
		private string m_ItemName;
		private string m_HtmlCode;
		private int	m_ListOrder;

		/// <summary>
		/// CssItem 的构造函数。
		/// </summary>
		public CssItem()
		{
		}

		public int CssItemID
		{
			set{m_CssItemID=value;}
			get{return m_CssItemID;}
		}

		public string ItemName
		{
			set{m_ItemName=value;}
			get{return m_ItemName;}
		}

		public string HtmlCode
		{
			set{m_HtmlCode=value;}
			get{return m_HtmlCode;}
		}

		public int ListOrder
		{
			set{m_ListOrder=value;}
			get{return m_ListOrder;}
		}
	}
}
