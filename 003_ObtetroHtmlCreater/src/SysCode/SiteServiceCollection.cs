namespace Obtetro.HtmlCreater.SysCode { public class SiteServiceCollection : Obtetro.AppPack.SysCode.SiteServiceCollection { } }
