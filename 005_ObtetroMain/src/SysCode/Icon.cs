/*
 * Holds one icon row, IconID, IconType, IconName and IconFile, as plain properties; IconCollection
 * fills them from the sp_GetIcon result and sends them back as procedure parameters, with IconType
 * and IconName as NVarChar and IconFile as VarChar.
 */
namespace Obtetro.Main.SysCode
{
    public class Icon
    {
        private int m_IconID;
        private string m_IconType;
        private string m_IconName;
        private string m_IconFile;

        public Icon()
        { }

        /// <summary>
        /// 图标ID
        /// </summary>
        public int IconID
        {
            get { return m_IconID; }
            set { m_IconID = value; }
        }

        /// <summary>
        /// 图标类型
        /// </summary>
        public string IconType
        {
            get { return m_IconType; }
            set { m_IconType = value; }
        }

        /// <summary>
        /// 图标名称
        /// </summary>
        public string IconName
        {
            get { return m_IconName; }
            set { m_IconName = value; }
        }

        /// <summary>
        /// 图标文件
        /// </summary>
        public string IconFile
        {
            get { return m_IconFile; }
            set { m_IconFile = value; }
        }
    }
}
