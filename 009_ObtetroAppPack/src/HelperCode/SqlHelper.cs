namespace Obtetro.AppPack.HelperCode { public class SqlHelper : Obtetro.Main.HelperCode.SqlHelper { } }
