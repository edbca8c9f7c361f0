/*
 * Holds one pairing of a UserPowerID with a tool, together with the tool's type ID. Each value is
 * set through an unchecked get/set property.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obtetro.Hire.SysCode
{
    public class UserPowerTool
    {
        private Int32 m_UserPowerToolID;
        private Int32 m_UserPowerID;
        /// <summary>
        /// Unlike every other ID in these classes, this one is a string, so it stays null until set
        /// instead of defaulting to 0.
        /// </summary>
        private String m_ToolID;
        private Int32 m_ToolTypeID;

        public UserPowerTool()
        {
        }
        public Int32  UserPowerToolID 
        {
            get { return m_UserPowerToolID; }
            set { m_UserPowerToolID = value; }
        }
        public Int32  UserPowerID 
        {
            get { return m_UserPowerID; }
            set { m_UserPowerID = value; }
        }
        public String  ToolID 
        {
            get { return m_ToolID; }
            set { m_ToolID = value; }
        }
        public Int32  ToolTypeID 
        {
            get { return m_ToolTypeID; }
            set { m_ToolTypeID = value; }
        }
    }
}
