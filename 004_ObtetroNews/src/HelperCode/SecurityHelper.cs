namespace Obtetro.News.HelperCode { public class SecurityHelper : Obtetro.AppPack.HelperCode.SecurityHelper { } }
