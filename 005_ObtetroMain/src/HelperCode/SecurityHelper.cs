namespace Obtetro.Main.HelperCode { public class SecurityHelper : Obtetro.AppPack.HelperCode.SecurityHelper { } }
