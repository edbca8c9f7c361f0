/*
 * Holds one permission record as seven fields. Each field is exposed through a property with a
 * plain getter and setter and no checks, and the class neither loads nor saves itself.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;


using Obtetro.Main.HelperCode;

namespace Obtetro.Main.SysCode
{
    public class UserPower
    {
        #region Private member variables
	
		    int m_UserPowerID;
		    string m_PowerName;
		    string m_PowerMemo;
		    int m_IsDel;
		    int m_ListOrder;
		    int m_Icon;
		    bool m_IsShow;

        #endregion
        #region Constructor

        /// <summary>
        /// A new instance starts with zero for every number, null for PowerName and PowerMemo, and
        /// false for IsShow until the properties are set.
        /// </summary>
        public UserPower()
        {
        }

        #endregion

       #region Public Methods and Properties

		
		    public int UserPowerID {get{ return m_UserPowerID ;} set {m_UserPowerID = value; }}
		    public string PowerName {get{ return m_PowerName ;} set {m_PowerName = value; }}
		    public string PowerMemo {get{ return m_PowerMemo ;} set {m_PowerMemo = value; }}
		    public int IsDel {get{ return m_IsDel ;} set {m_IsDel = value; }}
		    public int ListOrder {get{ return m_ListOrder ;} set {m_ListOrder = value; }}
		    public int Icon {get{ return m_Icon ;} set {m_Icon = value; }}
		    public bool IsShow {get{ return m_IsShow ;} set {m_IsShow = value; }}
		     	
		     	
			#endregion
		
	}
}
