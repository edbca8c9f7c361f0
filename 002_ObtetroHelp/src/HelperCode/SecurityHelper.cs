namespace Obtetro.Help.HelperCode { public class SecurityHelper : Obtetro.AppPack.HelperCode.SecurityHelper { } }
