namespace Obtetro.News.HelperCode { public class StringHelper : Obtetro.AppPack.HelperCode.StringHelper { } }
