namespace Obtetro.SiteStats.HelperCode { public class SqlHelper : Obtetro.Main.HelperCode.SqlHelper { } }
