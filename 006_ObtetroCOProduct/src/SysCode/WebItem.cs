namespace Obtetro.COProduct.SysCode { public class WebItem : Obtetro.AppPack.SysCode.WebItem { } }
