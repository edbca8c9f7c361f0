namespace Obtetro.HtmlCreater.SysCode { public class WebItemCollection : Obtetro.AppPack.SysCode.WebItemCollection { } }
