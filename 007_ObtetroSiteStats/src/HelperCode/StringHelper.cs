namespace Obtetro.SiteStats.HelperCode { public class StringHelper : Obtetro.AppPack.HelperCode.StringHelper { } }
