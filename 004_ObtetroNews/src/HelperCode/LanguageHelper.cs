namespace Obtetro.News.HelperCode { public class LanguageHelper : Obtetro.AppPack.HelperCode.LanguageHelper { } }
