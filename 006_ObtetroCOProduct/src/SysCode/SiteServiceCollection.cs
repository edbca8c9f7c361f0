namespace Obtetro.COProduct.SysCode { public class SiteServiceCollection : Obtetro.AppPack.SysCode.SiteServiceCollection { } }
