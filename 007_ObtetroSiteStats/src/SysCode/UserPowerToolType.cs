/*
 * Plain holder linking a user power to a tool type. Its properties store and return values
 * unchanged, with 0 and null as defaults.
 */
using Obtetro.SiteStats.HelperCode;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.SiteStats.SysCode
{
    public class UserPowerToolType
    {
        #region Variables
        private int m_UserPowerToolTypeID;
        private int m_UserPowerID;
        /// <summary>
        /// ToolTypeID is a string here, while UserPowerTool stores its ToolTypeID as an int.
        /// </summary>
        private string m_ToolTypeID;
        #endregion


        public UserPowerToolType() { }

        #region Properties

        public int UserPowerToolTypeID
        {
            get { return m_UserPowerToolTypeID; }
            set { m_UserPowerToolTypeID = value; }
        }

        public int UserPowerID
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }     
        }

        public string ToolTypeID
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }

        #endregion
    }
}
