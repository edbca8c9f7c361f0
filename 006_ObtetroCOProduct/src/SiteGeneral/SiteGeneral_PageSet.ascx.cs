namespace Obtetro.COProduct.SiteGeneral { public class SiteGeneral_PageSet : Obtetro.AppPack.SiteGeneral.SiteGeneral_PageSet { } }
