/*
 * Plain data holder for one model page: an integer ID, a name, an info string and a list-order
 * number, each stored as given through a get/set property with no validation.
 */
namespace Obtetro.Main.SysCode
{
	public class ModelPage
	{
		private int m_ModelPageID;
		private string m_PageName;
		private string m_PageInfo;
		private int	m_ListOrder;

		/// <summary>
		/// ModelPage 的构造函数。
		/// </summary>
		public ModelPage()
		{
		}

		public int ModelPageID
		{
			set{m_ModelPageID=value;}
			get{return m_ModelPageID;}
		}

		public string PageName
		{
			set{m_PageName=value;}
			get{return m_PageName;}
		}

		public string PageInfo
		{
			set{m_PageInfo=value;}
			get{return m_PageInfo;}
		}

		public int ListOrder
		{
			set{m_ListOrder=value;}
			get{return m_ListOrder;}
		}
	}
}
