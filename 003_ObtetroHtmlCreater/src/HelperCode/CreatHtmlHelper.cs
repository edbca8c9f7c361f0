namespace Obtetro.HtmlCreater.HelperCode { public class CreatHtmlHelper : Obtetro.News.HelperCode.CreatHtmlHelper { } }
