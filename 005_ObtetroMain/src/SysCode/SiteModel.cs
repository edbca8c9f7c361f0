/*
 * Holds one site template row as plain properties with no validation; a new instance has ModelName
 * null and every number 0, so it counts as neither default nor deleted until set.
 */
namespace Obtetro.Main.SysCode
{
    public class SiteModel
    {
        private int m_SiteModelID;
        private string m_ModelName;
        /// <summary>
        /// IsDefault is a byte while IsDel is an int, so code copying these flags from a data row
        /// must cast each to its own type.
        /// </summary>
        private byte m_IsDefault;
        private int m_IsDel;
        private int m_ListOrder;

        public SiteModel()
        { }

        /// <summary>
        /// 站点模版ID
        /// </summary>
        public int SiteModelID
        {
            get { return m_SiteModelID; }
            set { m_SiteModelID = value; }
        }

        /// <summary>
        /// 模版名称
        /// </summary>
        public string ModelName
        {
            get { return m_ModelName; }
            set { m_ModelName = value; }
        }

        /// <summary>
        /// 是否默认，1=默认
        /// </summary>
        public byte IsDefault
        {
            get { return m_IsDefault; }
            set { m_IsDefault = value; }
        }

        /// <summary>
        /// 是否删除，0=正常，1=已删除
        /// </summary>
        public int IsDel
        {
            get { return m_IsDel; }
            set { m_IsDel = value; }
        }

        /// <summary>
        /// 排列顺序
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
    }
}
