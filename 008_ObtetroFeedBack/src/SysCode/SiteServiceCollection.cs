namespace Obtetro.FeedBack.SysCode { public class SiteServiceCollection : Obtetro.AppPack.SysCode.SiteServiceCollection { } }
