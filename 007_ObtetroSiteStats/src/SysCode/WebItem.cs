/*
 * Plain entity for one web item. Each value lives in a private field behind a get/set property
 * with no checks. A new WebItem starts with zero numbers and null strings until a caller fills it.
 */
namespace Obtetro.SiteStats.SysCode
{
	/// <summary>
	/// 页面栏目实体类
	/// </summary>
	public class WebItem
	{
		private int m_WebItemID;
		private string m_ItemName;
		private string m_ItemClip;
		private int m_ListOrder;
		private int m_IsDel;


		public WebItem()
		{

		}

		
		/// <summary>
		/// 系统编号
		/// </summary>
		public int WebItemID
		{
			get { return m_WebItemID; } 
			set { m_WebItemID = value; }
		}
		

		
		/// <summary>
		/// 栏目名称
		/// </summary>
		public string ItemName
		{
			get { return m_ItemName; } 
			set { m_ItemName = value; }
		}
		

		
		/// <summary>
		/// 栏目片段
		/// </summary>
		public string ItemClip
		{
			get { return m_ItemClip; } 
			set { m_ItemClip = value; }
		}

		

		
		/// <summary>
		/// 排列顺序
		/// </summary>
		public int ListOrder
		{
			get { return m_ListOrder; } 
			set { m_ListOrder = value; }
		}
		

		
		/// <summary>
		/// 是否删除
		/// </summary>
		public int IsDel
		{
			get { return m_IsDel; } 
			set { m_IsDel = value; }
		}


        /// <summary>
        /// IsModel and IsMenu are bytes while IsDel is an int, and nothing here limits any of them
        /// to 0 or 1.
        /// </summary>
        private byte m_IsModel;
        /// <summary>
        /// 模块栏目
        /// </summary>
        public byte IsModel
        {
            get { return m_IsModel; }
            set { m_IsModel = value; }
        }

	    private byte m_IsMenu;
        /// <summary>
        /// 导航栏目
        /// </summary>
        public byte IsMenu
        {
            get { return m_IsMenu; }
            set { m_IsMenu = value; }
        }
	}
}
