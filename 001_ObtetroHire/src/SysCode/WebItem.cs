/*
 * Holds one web item's name, clip text, sort position and three flags. Each value is exposed
 * through an unchecked get/set property, with strings null and numbers 0 until set.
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
    public class WebItem
    {
        private Int32 m_WebItemID;
        private String m_ItemName;
        private String m_ItemClip;
        /// <summary>
        /// An Int32, like HRPosition.ListOrder.
        /// </summary>
        private Int32 m_ListOrder;
        /// <summary>
        /// IsDel is an Int32 while the next two flags are bytes. Those can hold only 0 to 255, so
        /// assigning an int to them needs an explicit cast, and a value above 255 throws only
        /// inside a checked context.
        /// </summary>
        private Int32 m_IsDel;
        private byte m_IsModel;
        private byte m_IsMenu;
        public WebItem()
        {
        }
        public Int32  WebItemID 
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        public String  ItemName 
        {
            get { return m_ItemName; }
            set { m_ItemName = value; }
        }
        public String  ItemClip 
        {
            get { return m_ItemClip; }
            set { m_ItemClip = value; }
        }
        public Int32  ListOrder 
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        public Int32  IsDel 
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }
        public byte IsModel
        {
            get { return m_IsModel; }
            set { m_IsModel = value; }
        }
        public byte IsMenu
        {
            get { return m_IsMenu; }
            set { m_IsMenu = value; }
        }
    }
}
