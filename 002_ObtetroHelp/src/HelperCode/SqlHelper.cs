namespace Obtetro.Help.HelperCode { public class SqlHelper : Obtetro.Main.HelperCode.SqlHelper { } }
