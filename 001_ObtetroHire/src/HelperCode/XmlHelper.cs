namespace Obtetro.Hire.HelperCode { public class XmlHelper : Obtetro.Main.HelperCode.XmlHelper { } }
