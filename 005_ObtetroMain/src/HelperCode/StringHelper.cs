namespace Obtetro.Main.HelperCode { public class StringHelper : Obtetro.AppPack.HelperCode.StringHelper { } }
