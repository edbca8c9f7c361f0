namespace Obtetro.COProduct.HelperCode { public class XmlHelper : Obtetro.Main.HelperCode.XmlHelper { } }
