/*
 * Plain holder linking a user power to a tool. The properties pass values straight through to the
 * fields without validation. Unset ints stay 0 and ToolID stays null.
 */
using Obtetro.SiteStats.HelperCode;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.SysCode
{
    public class UserPowerTool
    {
        #region Variables
        private int m_UserPowerToolID;
        private int m_UserPowerID;
        /// <summary>
        /// ToolID is a string, while the other ids here are ints.
        /// </summary>
        private string m_ToolID;
        private int m_ToolTypeID;
        #endregion


        public UserPowerTool() { }

        #region Properties

        public int UserPowerToolID
        {
            get { return m_UserPowerToolID; }
            set { m_UserPowerToolID = value; }
        }

        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }     
        }

        public string ToolID
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }

        public int ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }

        #endregion
    }
}
