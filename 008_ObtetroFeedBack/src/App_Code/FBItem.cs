/*
 * Holds one feedback item's values in memory: each property reads or writes its private field with
 * no checks and no database access, so unset ints stay 0 and unset strings stay null until a
 * caller assigns them.
 */
using System.Web;
using Obtetro.FeedBack.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.FeedBack.App_Code
{
    public class FBItem
    {
        private int	m_FBItemID;
        private string m_ItemName; 
        private string m_ItemInfo;
		/// <summary>
		/// Typed as byte, so it only holds values from 0 to 255.
		/// </summary>
		private byte m_Status;
		private int m_ListOrder;
		private int m_IsDel;
        private string m_FBObject; 
		

        public FBItem()
        {
        }
		
		public int FBItemID
		{
			get{ return m_FBItemID;}
			set{ m_FBItemID=value;}
		}
		
		public string ItemName
		{
			get{ return m_ItemName;}
			set{ m_ItemName=value;}
		}
		
		public string ItemInfo
		{
			get{ return m_ItemInfo;}
			set{ m_ItemInfo=value;}
		}
		
		public byte Status
		{
			get{ return m_Status;}
			set{ m_Status=value;}
		}
		
		public int ListOrder
		{
			get{ return m_ListOrder;}
			set{ m_ListOrder=value;}
		}
		
		public int IsDel
		{
			get{ return m_IsDel;}
			set{ m_IsDel=value;}
		}
		
		public string FBObject
		{
			get{ return m_FBObject;}
			set{ m_FBObject=value;}
		}

    }
}
