namespace Obtetro.COProduct.HelperCode { public class SqlHelper : Obtetro.Main.HelperCode.SqlHelper { } }
