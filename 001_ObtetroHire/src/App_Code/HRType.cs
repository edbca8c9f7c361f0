/*
 * Plain data holder for one HR type record. It has five private fields, each exposed through a
 * get/set property with no checks, so unset ints read as 0 and an unset TypeName reads as null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace Obtetro.Hire.App_Code
{
	public class HRType//HRTypeConfig属性
	{
		   
		private int m_HRTypeID;

		public int HRTypeID//主键

    	{

    		get {return this.m_HRTypeID;}

    		set {this.m_HRTypeID=value;}

    	}
		    
		private int m_HRItemID;

		public int HRItemID//职位内容

    	{

    		get {return this.m_HRItemID;}

    		set {this.m_HRItemID=value;}

    	}
		    
		private string m_TypeName;

		public string TypeName//分类名称

    	{

    		get {return this.m_TypeName;}

    		set {this.m_TypeName=value;}

    	}
		    
		/// <summary>
		/// IsDel is a plain int, and nothing here limits it to particular flag values.
		/// </summary>
		private int m_IsDel;

		public int IsDel//删除标记

    	{

    		get {return this.m_IsDel;}

    		set {this.m_IsDel=value;}

    	}
		    
		private int m_ListOrder;

		public int ListOrder//排序

    	{

    		get {return this.m_ListOrder;}

    		set {this.m_ListOrder=value;}

    	}
	}
}
