namespace Obtetro.Main.HelperCode { public class LanguageHelper : Obtetro.AppPack.HelperCode.LanguageHelper { } }
