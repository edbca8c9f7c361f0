/*
 * Holds four int values and one string path as plain get/set properties with no checks, so the
 * ints read 0 and SortPath null until assigned; nothing here loads or saves them.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Help.App_Code
{
	public class HPCream
	{
		private int m_HPCreamID;
		private int m_HPSortID;
		private string m_SortPath;
		private int m_HPArticleID;
		private int m_ListOrder;

		public HPCream()
		{
		}

		public int HPCreamID
		{
			get{return m_HPCreamID;}
			set{m_HPCreamID = value;}
		}

		public int HPSortID
		{
			get{return m_HPSortID;}
			set{m_HPSortID = value;}
		}

		public string SortPath
		{
			get{return m_SortPath;}
			set{m_SortPath = value;}
		}

		public int HPArticleID
		{
			get{return m_HPArticleID;}
			set{m_HPArticleID = value;}
		}

		public int ListOrder
		{
			get{return m_ListOrder;}
			set{m_ListOrder = value;}
		}
	}
}
