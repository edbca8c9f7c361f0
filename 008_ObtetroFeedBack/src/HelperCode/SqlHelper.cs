namespace Obtetro.FeedBack.HelperCode { public class SqlHelper : Obtetro.Main.HelperCode.SqlHelper { } }
