namespace Obtetro.HtmlCreater.HelperCode { public class StringHelper : Obtetro.AppPack.HelperCode.StringHelper { } }
