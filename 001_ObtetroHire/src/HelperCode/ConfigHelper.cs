using System.Xml;
namespace Obtetro.Hire.HelperCode
{
 /// <summary>
 /// ConfigHelper 的摘要说明。
 /// </summary>
 public class ConfigHelper
 {
  /// <summary>
  /// Xml文档
  /// </summary>
  private XmlDocument oXmlDocument = new XmlDocument();
  /// <summary>
  /// 初始化
  /// </summary>
  /// <param name="strConfigFile">文件路径</param>
  public ConfigHelper(string strConfigFile)
  {
   // A null resolver keeps Load from fetching any external DTD or entity that the file names.
   oXmlDocument.XmlResolver = null;
   oXmlDocument.Load(strConfigFile);
  }
  /// <summary>
  /// 表示从配置文件中读回key对应的值
  /// </summary>
  /// <param name="strKey">键</param>
  /// <returns>value值</returns>
  public string GetVale(string strKey)
  {
   string strValue = "";
   XmlNodeList xmlnl = oXmlDocument.SelectNodes("/configuration/appSettings/add");
   foreach(XmlNode xmlnInfo in xmlnl)
   {
    // There is no break, so with duplicate keys the last match wins; an unknown key returns "".
    if(xmlnInfo.Attributes["key"].Value == strKey)
    {
     strValue = xmlnInfo.Attributes["value"].Value;
    }
   }
   return strValue;
  }
 }
}
