/*
 * Plain data holder for one WebItem record; its seven private fields are exposed through get/set
 * properties that store values unchanged.
 */
namespace Obtetro.Help.SysCode
{
    public class WebItem
    {

        //公用變量
        private int m_WebItemID;
        private string m_ItemName;
        private string m_ItemClip;
        private int m_ListOrder;
        /// <summary>
        /// IsDel is an int, while IsModel and IsMenu are bytes, so those two accept only 0 to 255.
        /// </summary>
        private int m_IsDel;
        private byte m_IsModel;
        private byte m_IsMenu;
        /// <summary>
        /// The empty constructor leaves the strings null and the numbers 0 until their properties
        /// are set.
        /// </summary>
        public WebItem()
        { }

        //屬性
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        public string ItemName
        {
            get { return m_ItemName; }
            set { m_ItemName = value; }
        }
        public string ItemClip
        {
            get { return m_ItemClip; }
            set { m_ItemClip = value; }
        }
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        public int IsDel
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
