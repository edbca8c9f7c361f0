namespace Obtetro.News.HelperCode { public class XmlHelper : Obtetro.Main.HelperCode.XmlHelper { } }
