namespace Obtetro.COProduct.HelperCode { public class LanguageHelper : Obtetro.Main.HelperCode.LanguageHelper { } }
