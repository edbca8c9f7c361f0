namespace Obtetro.HtmlCreater.HelperCode { public class IOHelper : Obtetro.AppPack.HelperCode.IOHelper { } }
