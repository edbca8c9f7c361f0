/*
 * Loads one XML configuration file at construction and looks up appSettings add entries by key;
 * each GetVale call rescans the loaded document.
 */
using System.Web;
using System.Xml;


namespace Obtetro.News.HelperCode
{
	/// <summary>
	/// System enviroment
	/// 统一功能类,主要有LogCollection.cs,ConfigHelper.cs,
	/// ProcedureHelper。
	/// ConfigHelper.cs,管理配置文件
	///
	/// 描述
	///		ConfigHelper.cs 操作配置文件类
	/// 版本
	///		V1.0
    /// </summary>
	public class ConfigHelper
	{
		private XmlDocument oXmlDocument = new XmlDocument();

		/// <summary>
		/// Set SetConfigFile Where Webconfig.config
		/// </summary>
		/// <param name="strConfigFile"></param>
		public ConfigHelper( string strConfigFile ) 
		{
			// A null resolver stops Load from fetching external DTDs or entities that the file
			// names.
			oXmlDocument.XmlResolver = null;
			oXmlDocument.Load( strConfigFile );
		}

		/// <summary>
		/// Get Value By Key
		/// </summary>
		/// <param name="strKey"></param>
		/// <returns></returns>
		public string GetVale( string strKey )
		{
			// No match returns the empty string; with several matches the loop runs on and the
			// last one wins.
			string strValue = "";
			XmlNodeList oXmlNodeList = oXmlDocument.SelectNodes( "/configuration/appSettings/add" );
			foreach ( XmlNode oXmlNode in oXmlNodeList ) 
			{
				if ( oXmlNode.Attributes["key"].Value == strKey )
				{
					strValue = oXmlNode.Attributes["value"].Value;
				} 
			}

			return strValue;
		}
	}
}
