namespace Obtetro.COProduct.HelperCode { public class LanguageHelper : Obtetro.AppPack.HelperCode.LanguageHelper { } }
