/*
 * Plain data holder for a vote record: a vote ID, a sort ID and its sort path, an article ID and a
 * vote count. Each value is kept in a private field and exposed through a get/set property that
 * does no checking.
 */
using System.Data.SqlClient;

namespace Obtetro.Help.App_Code
{
	public class HPVote
	{
		#region 私有变量
		
		private int			m_HPVoteID;
		private int			m_HPSortID;
		private string		m_SortPath;
		private int			m_HPArticleID;
		private int			m_VoteCon;

		#endregion

		#region 公共变量

		public int HPVoteID
		{
			get
			{
				return m_HPVoteID;
			}
			set
			{
				m_HPVoteID=value;
			}
		}
		public int HPSortID
		{
			get
			{
				return m_HPSortID;
			}
			set
			{
				m_HPSortID=value;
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
				m_SortPath=value;
			}
		}
		public int HPArticleID
		{
			get
			{
				return m_HPArticleID;
			}
			set
			{
				m_HPArticleID=value;
			}
		}
		public int VoteCon
		{
			get
			{
				return m_VoteCon;
			}
			set
			{
				m_VoteCon=value;
			}
		}

		#endregion
		
	

	}
}
