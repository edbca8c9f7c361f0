namespace Obtetro.News.HelperCode { public class SqlHelper : Obtetro.Main.HelperCode.SqlHelper { } }
