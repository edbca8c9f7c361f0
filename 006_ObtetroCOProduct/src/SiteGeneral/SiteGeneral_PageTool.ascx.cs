namespace Obtetro.COProduct.SiteGeneral { public class SiteGeneral_PageTool : Obtetro.AppPack.SiteGeneral.SiteGeneral_PageTool { } }
