/*
 * Loads an XML configuration file once, in the constructor, and answers key lookups from that
 * loaded document's /configuration/appSettings/add entries.
 */
using System.Web;
using System.Xml;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace Obtetro.Help.HelperCode
{
    /// <summary>
    ///配置文件读取类
    /// </summary>
    public class ConfigHelper
    {
        private XmlDocument oXmlDocument = new XmlDocument();
        /// <summary>
        /// 初始化基本信息
        /// </summary>
        public ConfigHelper(string strConfigFile)
        {
            oXmlDocument.Load(strConfigFile);
        }
        /// <summary>
        /// 依据Key值取得Config配置值
        /// </summary>
        /// <param name="strKey">Key</param>
        /// <returns>Value</returns>
        public string GetVale(string strKey)
        {
            string strValue = "";
            XmlNodeList oNodeList = oXmlDocument.SelectNodes("/configuration/appSettings/add");
            // The loop has no early exit, so a key listed twice yields the last match and an
            // unknown key yields the empty string. An add node without a key attribute throws.
            foreach (XmlNode oNode in oNodeList)
            {
                if (oNode.Attributes["key"].Value == strKey)
                {
                    strValue = oNode.Attributes["value"].Value;
                }
            }
            return strValue;
        }
    }
}
