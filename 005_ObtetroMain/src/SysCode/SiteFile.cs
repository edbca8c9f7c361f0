/*
 * Holds one image file record: its ID, file name, extension and an associated WebItemID. The
 * properties only read and write backing fields, with no checks.
 */
namespace Obtetro.Main.SysCode
{
    public class SiteFile
    {
        private int m_SiteFileID;
        private string m_ImgName;
        /// <summary>
        /// Stored apart from ImgName, so callers join the two when building a path.
        /// </summary>
        private string m_FileExt;
        private int m_WebItemID;

        public SiteFile()
        { }

        /// <summary>
        /// 站点Img文件ID
        /// </summary>
        public int SiteFileID
        {
            get { return m_SiteFileID; }
            set { m_SiteFileID = value; }
        }
        /// <summary>
        /// Img文件
        /// </summary>
        public string ImgName
        {
            get { return m_ImgName; }
            set { m_ImgName = value; }
        }
        /// <summary>
        /// Img文件扩展名
        /// </summary>
        public string FileExt
        {
            get { return m_FileExt; }
            set { m_FileExt = value; }
        }

        /// <summary>
        /// Plain int with no documentation; nothing here checks that it refers to an existing
        /// record.
        /// </summary>
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
    }
}
