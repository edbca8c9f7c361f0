/*
 * Holds one feedback type's values through plain get/set properties with no checks. Unset fields
 * stay 0 or null, and FBItemID is a bare int, so nothing here checks that such an item exists.
 */
using System.Web;
using Obtetro.FeedBack.HelperCode;
using System.Data.SqlClient;

namespace Obtetro.FeedBack.App_Code
{
    public class FBType
    {
        private int	m_FBTypeID;
		private int	m_FBItemID;
        private string m_TypeName; 
		private int m_ListOrder;
		private int m_IsDel;
		

        public FBType()
        {
        }
		
		public int FBTypeID
		{
			get{ return m_FBTypeID;}
			set{ m_FBTypeID=value;}
		}
		
		public int FBItemID
		{
			get{ return m_FBItemID;}
			set{ m_FBItemID=value;}
		}
		
		public string TypeName
		{
			get{ return m_TypeName;}
			set{ m_TypeName=value;}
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

    }
}
