/*
 * Holds one site file record: its id, an image name, a file extension and the WebItemID of the
 * item it belongs to. Each value is a plain get/set property with no checks.
 */
using System;
namespace Obtetro.Help.SysCode
{
    /// <summary>
    /// SiteFile 的摘要说明
    /// </summary>
    public class SiteFile
    {
        //SiteFile的变量
        private Int32 m_SiteFileID;
        /// <summary>
        /// The strings start as null until set, and the Int32 fields start at 0.
        /// </summary>
        private string m_ImgName;
        private string m_FileExt;
        private Int32 m_WebItemID;
        //属性
        public SiteFile()
        { }
        public Int32 SiteFileID
        {
            set { m_SiteFileID = value; }
            get { return m_SiteFileID; }
        }
        public string ImgName
        {
            set { m_ImgName = value; }
            get { return m_ImgName; }
        }
        public string FileExt
        {
            set { m_FileExt = value; }
            get { return m_FileExt; }
        }
        /// <summary>
        /// 项目ID号
        /// </summary>
        public Int32 WebItemID
        {
            set { m_WebItemID = value; }
            get { return m_WebItemID; }
        }
    }
}
