namespace Obtetro.HtmlCreater.HelperCode { public class SecurityHelper : Obtetro.AppPack.HelperCode.SecurityHelper { } }
