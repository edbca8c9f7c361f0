namespace Obtetro.SiteStats.SysCode { public class SiteServiceCollection : Obtetro.AppPack.SysCode.SiteServiceCollection { } }
