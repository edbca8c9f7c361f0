namespace Obtetro.AppPack.HelperCode { public class CreatHtmlHelper : Obtetro.Main.HelperCode.CreatHtmlHelper { } }
