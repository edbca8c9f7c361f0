/*
 * Wraps one XmlDocument: LoadXML replaces it with a new document read from a file path or an XML
 * string, and later XPath queries run against whatever was loaded last.
 */
using System;
using System.Xml;
namespace Obtetro.Main.HelperCode
{
    /// <summary>
    /// XML 文件读取：载入文档后按 XPath 条件取节点。
    /// </summary>
    public class XmlHelper
    {
        public enum LoadType { FromString, FromLocalFile }
        private XmlDocument oXmlDocument = new XmlDocument();
        public XmlHelper()
        {
        }
        public void LoadXML(string Source, LoadType oLoadType)
        {
            oXmlDocument = new XmlDocument();
            if (oLoadType == LoadType.FromLocalFile)
            {
                oXmlDocument.Load(Source);
            }
            else
            {
                oXmlDocument.LoadXml(Source);
            }
        }
        public XmlNode GetFirstChildNodeFromCriteria(string Criteria)
        {
            // Returns the first node matching the XPath, or null when none matches, including
            // before any LoadXML call.
            return oXmlDocument.SelectSingleNode(Criteria);
        }
    }
}
