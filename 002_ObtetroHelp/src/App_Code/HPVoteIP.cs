/*
 * Holds one record of four values, HPVoteIPID, IPADD, HPArticleID and VoteDate, each behind a
 * plain get/set property with no checks or data access; a new instance starts at 0, null, 0 and
 * DateTime.MinValue.
 */
using System;

namespace Obtetro.Help.App_Code
{
	public class HPVoteIP
	{
		#region 私有变量
		
		private int		m_HPVoteIPID;
		private string		m_IPADD;
		private int		m_HPArticleID;
		private DateTime		m_VoteDate;

		#endregion

		#region 公共变量

		public int HPVoteIPID
		{
			get
			{
				return m_HPVoteIPID;
			}
			set
			{
				m_HPVoteIPID=value;
			}
		}
		public string IPADD
		{
			get
			{
				return m_IPADD;
			}
			set
			{
				m_IPADD=value;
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
		public DateTime VoteDate
		{
			get
			{
				return m_VoteDate;
			}
			set
			{
				m_VoteDate=value;
			}
		}

		#endregion
	}
}
