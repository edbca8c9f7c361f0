namespace Obtetro.COProduct.SiteGeneral { public class SiteGeneral_SiteTail : Obtetro.AppPack.SiteGeneral.SiteGeneral_SiteTail { } }
