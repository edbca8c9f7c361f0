namespace Obtetro.News.HelperCode { public class LanguageHelper : Obtetro.Main.HelperCode.LanguageHelper { } }
