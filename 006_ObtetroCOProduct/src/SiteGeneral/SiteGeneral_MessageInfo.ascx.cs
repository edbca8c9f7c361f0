namespace Obtetro.COProduct.SiteGeneral { public class SiteGeneral_MessageInfo : Obtetro.AppPack.SiteGeneral.SiteGeneral_MessageInfo { } }
