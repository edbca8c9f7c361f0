namespace Obtetro.FeedBack.HelperCode { public class XmlHelper : Obtetro.Main.HelperCode.XmlHelper { } }
