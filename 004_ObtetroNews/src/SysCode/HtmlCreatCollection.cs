namespace Obtetro.News.SysCode { public class HtmlCreatCollection : Obtetro.AppPack.SysCode.HtmlCreatCollection { } }
