namespace Obtetro.FeedBack.HelperCode { public class CreatHtmlHelper : Obtetro.Main.HelperCode.CreatHtmlHelper { } }
