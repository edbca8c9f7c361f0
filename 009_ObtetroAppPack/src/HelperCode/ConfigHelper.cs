/*
 * Loads an XML file once in the constructor and then looks up values among its
 * /configuration/appSettings/add elements in that in-memory copy. Later edits to the file are not
 * seen by this instance.
 */
using System.Web;
using System.Xml;//XML引用命名空间

namespace Obtetro.AppPack.HelperCode
{
    /// <summary>
    /// 配置文件管理类
    /// </summary>
    public class ConfigHelper
    {
        XmlDocument oXmlDocument = new XmlDocument();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strConfigFile">配置文件路径</param>
        public ConfigHelper(string strConfigFile)
        {
            // With the resolver cleared, Load does not fetch external DTDs or entities that the
            // file refers to.
            oXmlDocument.XmlResolver = null;
            oXmlDocument.Load(strConfigFile);

        }

        /// <summary>
        /// 获取key的value
        /// </summary>
        /// <param name="strKey">key</param>
        /// <returns></returns>
        public string GetVale(string strKey)
        {
            //定义返回字符型变量
            string strValue = "";
            XmlNodeList oXmlNodeList = oXmlDocument.SelectNodes("/configuration/appSettings/add");
            foreach (XmlNode oXmlNode in oXmlNodeList)
            {
                // The loop does not break, so every element is checked: with duplicate keys the
                // last match wins, and with no match the empty string is returned. An add element
                // with no key attribute makes this line throw NullReferenceException.
                if (oXmlNode.Attributes["key"].Value == strKey)
                {
                    strValue = oXmlNode.Attributes["value"].Value;
                }
            }
            return strValue;
        }

    }
}
