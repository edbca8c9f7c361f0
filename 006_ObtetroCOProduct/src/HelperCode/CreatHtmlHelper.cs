namespace Obtetro.COProduct.HelperCode { public class CreatHtmlHelper : Obtetro.Main.HelperCode.CreatHtmlHelper { } }
