/*
 * Carries the fields of one feedback record. Every property only stores and returns its private
 * field, with no validation and no derived values, so defaults show through until set.
 */
using System;

namespace Obtetro.FeedBack.App_Code
{
    /// <summary>
    /// Record for one feedback post and its reply.
    /// </summary>
    public class FBTopic
    {
		private int m_FBTopicID;
		private int m_FBItemID;
		private int m_FBTypeID;
		private int m_FBObjectID;
		private string m_Matter;
		private string m_SendUser;
		/// <summary>
		/// DateTime is a value type, so an unset SendTime or ReTime reads DateTime.MinValue, not
		/// null, and cannot be told apart from an explicit MinValue.
		/// </summary>
		private DateTime m_SendTime;
		private string m_SendIP;
		private string m_SendUserInfo;
		private string m_NetContact;
		private string m_ContactWay;
		private string m_ReMatter;
		/// <summary>
		/// ReUserID reads 0 until set, and string fields such as ReMatter read null.
		/// </summary>
		private int m_ReUserID;
		private DateTime m_ReTime;
		/// <summary>
		/// IsDel is an int, so any int value is accepted.
		/// </summary>
		private int m_IsDel;

        /// <summary>
        /// Empty constructor; all fields keep their defaults.
        /// </summary>
        public FBTopic()
        {
        }
		
		public int FBTopicID
		{
			get{ return m_FBTopicID;}
			set{ m_FBTopicID=value;}
		}
		
		public int FBItemID
		{
			get{ return m_FBItemID;}
			set{ m_FBItemID=value;}
		}
		
		public int FBTypeID
		{
			get{ return m_FBTypeID;}
			set{ m_FBTypeID=value;}
		}
		
		public int FBObjectID
		{
			get{ return m_FBObjectID;}
			set{ m_FBObjectID=value;}
		}
		
		public string Matter
		{
			get{ return m_Matter;}
			set{ m_Matter=value;}
		}
		
		public string SendUser
		{
			get{ return m_SendUser;}
			set{ m_SendUser=value;}
		}
		
		public DateTime SendTime
		{
			get{ return m_SendTime;}
			set{ m_SendTime=value;}
		}
		
		public string SendIP
		{
			get{ return m_SendIP;}
			set{ m_SendIP=value;}
		}
		
		public string SendUserInfo
		{
			get{ return m_SendUserInfo;}
			set{ m_SendUserInfo=value;}
		}
		
		public string NetContact
		{
			get{ return m_NetContact;}
			set{ m_NetContact=value;}
		}
		
		public string ContactWay
		{
			get{ return m_ContactWay;}
			set{ m_ContactWay=value;}
		}
		
		public string ReMatter
		{
			get{ return m_ReMatter;}
			set{ m_ReMatter=value;}
		}
		
		public int ReUserID
		{
			get{ return m_ReUserID;}
			set{ m_ReUserID=value;}
		}
		
		public DateTime ReTime
		{
			get{ return m_ReTime;}
			set{ m_ReTime=value;}
		}
		
		public int IsDel
		{
			get{ return m_IsDel;}
			set{ m_IsDel=value;}
		}

    }
}
