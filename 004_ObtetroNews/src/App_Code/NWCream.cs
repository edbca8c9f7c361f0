/*
 * Carries five values for one entry, NWCreamID, NWTopicID, NWSortID, SortPath and ListOrder,
 * through plain properties that store whatever is assigned without checks; the ints start at 0 and
 * SortPath at null until set.
 */
namespace Obtetro.News.App_Code
{
	/// <summary>
	/// Plain record for one featured news entry; it runs no queries.
	/// </summary>
	public class NWCream
	{
	    private int m_NWCreamID;

	    private int m_NWTopicID;

	    private int m_NWSortID;

	    private string m_SortPath;

	    private int m_ListOrder;


		public NWCream()
		{
		}

		public int NWCreamID
		{
		get
		{
				return m_NWCreamID;
		}
		set
		{
				m_NWCreamID = value;
		}
		}

		public int NWTopicID
		{
		get
		{
				return m_NWTopicID;
		}
		set
		{
				m_NWTopicID = value;
		}
		}

		public int NWSortID
		{
		get
		{
				return m_NWSortID;
		}
		set
		{
				m_NWSortID = value;
		}
		}

		public string SortPath
		{
		get
		{
				return m_SortPath;
		}
		set
		{
				m_SortPath = value;
		}
		}

		public int ListOrder
		{
		get
		{
				return m_ListOrder;
		}
		set
		{
				m_ListOrder = value;
		}
		}


	}
}
