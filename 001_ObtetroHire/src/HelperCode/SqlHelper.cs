namespace Obtetro.Hire.HelperCode { public class SqlHelper : Obtetro.Main.HelperCode.SqlHelper { } }
