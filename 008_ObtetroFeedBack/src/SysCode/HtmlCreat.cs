namespace Obtetro.FeedBack.SysCode { public class HtmlCreat : Obtetro.AppPack.SysCode.HtmlCreat { } }
