/*
 * Holds one skin row, its ID, name, version, image extension, default and deleted flags and list
 * order, as plain properties; nothing is checked, so any value assigned is kept as is.
 */
namespace Obtetro.Main.SysCode
{
    public class SiteSkin
    {
        private int m_SiteSkinID;
        private string m_SkinName;
        private string m_SkinVersion;
        /// <summary>
        /// ImgExt is stored exactly as given; nothing here adds or strips a leading dot.
        /// </summary>
        private string m_ImgExt;
        /// <summary>
        /// A new SiteSkin has IsDefault and IsDel at 0 and all strings null, so it reads as a
        /// non-default, live skin until fields are set; IsDefault is a byte and IsDel an int, as in
        /// SiteModel.
        /// </summary>
        private byte m_IsDefault;
        private int m_IsDel;
        private int m_ListOrder;

        public SiteSkin()
        { }

        /// <summary>
        /// 皮肤ID
        /// </summary>
        public int SiteSkinID
        {
            get { return m_SiteSkinID; }
            set { m_SiteSkinID = value; }
        }

        /// <summary>
        /// 皮肤名称
        /// </summary>
        public string SkinName
        {
            get { return m_SkinName; }
            set { m_SkinName = value; }
        }

        /// <summary>
        /// 皮肤版本
        /// </summary>
        public string SkinVersion
        {
            get { return m_SkinVersion; }
            set { m_SkinVersion = value; }
        }

        /// <summary>
        /// 图片扩展名
        /// </summary>
        public string ImgExt
        {
            get { return m_ImgExt; }
            set { m_ImgExt = value; }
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
