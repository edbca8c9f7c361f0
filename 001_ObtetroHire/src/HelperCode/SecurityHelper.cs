namespace Obtetro.Hire.HelperCode { public class SecurityHelper : Obtetro.AppPack.HelperCode.SecurityHelper { } }
