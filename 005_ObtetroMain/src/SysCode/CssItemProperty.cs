/*
 * Holds one CSS property row in memory: the IDs that tie it to a site skin and a style item, a
 * property name and value pair, form name and format fields, a code value, a default value and a
 * sort position. It has no logic of its own; every property simply reads or writes its backing
 * field, with no checks on range or format.
 */
namespace Obtetro.Main.SysCode
{
    /// <summary>
    /// 样式属性表
    /// </summary>
    public class CssItemProperty
    {
        /// <summary>
        /// Backing fields start as 0 for ints and null for strings until a caller assigns them.
        /// </summary>
        private int m_CssItemPropertyID;
        private int m_SiteSkinID;
        private int m_CssItemID;
        /// <summary>
        /// Name and value are kept as free text; nothing here checks that they form valid CSS.
        /// </summary>
        private string m_PropertyName;
        private string m_PropertyValue;
        private string m_FormName;
        private string m_FormCode;
        private string m_CodeValue;
        /// <summary>
        /// Held apart from PropertyValue, so a caller can compare the current value with the
        /// default or reset to it.
        /// </summary>
        private string m_DefaultValue;
        /// <summary>
        /// Sort position among sibling properties; any int is accepted, including negatives and
        /// duplicates.
        /// </summary>
        private int m_ListOrder;

        /// <summary>
        /// Creates an empty record; callers fill the properties one by one after construction.
        /// </summary>
        public CssItemProperty()
        { }

        /// <summary>
        /// CSS属性ID
        /// </summary>
        public int CssItemPropertyID
        {
            get { return m_CssItemPropertyID; }
            set { m_CssItemPropertyID = value; }
        }
        /// <summary>
        /// 站点皮肤ID
        /// </summary>
        public int SiteSkinID
        {
            get { return m_SiteSkinID; }
            set { m_SiteSkinID = value; }
        }
        /// <summary>
        /// 样式对象ID
        /// </summary>
        public int CssItemID
        {
            get { return m_CssItemID; }
            set { m_CssItemID = value; }
        }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropertyName
        {
            get { return m_PropertyName; }
            set { m_PropertyName = value; }
        }
        /// <summary>
        /// 属性值
        /// </summary>
        public string PropertyValue
        {
            get { return m_PropertyValue; }
            set { m_PropertyValue = value; }
        }
        /// <summary>
        /// 表单名称
        /// </summary>
        public string FormName
        {
            get { return m_FormName; }
            set { m_FormName = value; }
        }
        /// <summary>
        /// 表单格式
        /// </summary>
        public string FormCode
        {
            get { return m_FormCode; }
            set { m_FormCode = value; }
        }
        /// <summary>
        /// Stored as-is with no documentation or validation; its meaning depends on the callers.
        /// </summary>
        public string CodeValue
        {
            get { return m_CodeValue; }
            set { m_CodeValue = value; }
        }
        /// <summary>
        /// 缺省值
        /// </summary>
        public string DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }
        /// <summary>
        /// 列表顺序
        /// </summary>
        public int ListOrder
        {
            get { return m_ListOrder; }
            set { m_ListOrder = value; }
        }
    }
}
