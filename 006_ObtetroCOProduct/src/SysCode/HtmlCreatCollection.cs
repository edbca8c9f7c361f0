namespace Obtetro.COProduct.SysCode { public class HtmlCreatCollection : Obtetro.AppPack.SysCode.HtmlCreatCollection { } }
