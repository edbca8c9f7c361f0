/*
 * Plain data holder: five private fields exposed through get/set properties of the same names with
 * no validation, and an empty constructor.
 */
namespace Obtetro.AppPack.SysCode
{
    /// <summary>
    /// 系统安装语言包配置项目
    /// </summary>
    public class LanPack
    {
        #region 基本属性
        /// <summary>
        /// Ints start at 0 and strings at null until a setter runs.
        /// </summary>
        private int m_LanPackID;
        private string m_LanName;
        private string m_XmlName;
        /// <summary>
        /// IsUse is a byte, not a bool, so it holds 0 through 255; nothing here limits it to two
        /// states.
        /// </summary>
        private byte m_IsUse;
        private int m_ListOrder;

        /// <summary>
        /// 属性名:LanPackID
        /// </summary>
        public int LanPackID
        {
            get { return m_LanPackID; }
            set { m_LanPackID = value; }
        }
        /// <summary>
        /// 属性名:LanName
        /// </summary>
        public string LanName
        {
            get { return m_LanName; }
            set { m_LanName = value; }
        }
        /// <summary>
        /// 属性名:XmlName
        /// </summary>
        public string XmlName
        {
            get { return m_XmlName; }
            set { m_XmlName = value; }
        }
        /// <summary>
        /// 属性名:IsUse
        /// </summary>
        public byte IsUse
        {
            get { return m_IsUse; }
            set { m_IsUse = value; }
        }
        /// <summary>
        /// 属性名:ListOrder
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LanPack()
        {
        }
        #endregion
    }
}
