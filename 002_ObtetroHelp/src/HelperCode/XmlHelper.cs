namespace Obtetro.Help.HelperCode { public class XmlHelper : Obtetro.Main.HelperCode.XmlHelper { } }
