namespace Obtetro.SiteStats.HelperCode { public class XmlHelper : Obtetro.Main.HelperCode.XmlHelper { } }
