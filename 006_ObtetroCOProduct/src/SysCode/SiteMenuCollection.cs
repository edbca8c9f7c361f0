namespace Obtetro.COProduct.SysCode { public class SiteMenuCollection : Obtetro.AppPack.SysCode.SiteMenuCollection { } }
