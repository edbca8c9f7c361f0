namespace Obtetro.AppPack.HelperCode { public class XmlHelper : Obtetro.Main.HelperCode.XmlHelper { } }
