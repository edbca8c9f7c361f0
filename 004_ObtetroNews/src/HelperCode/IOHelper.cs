namespace Obtetro.News.HelperCode { public class IOHelper : Obtetro.AppPack.HelperCode.IOHelper { } }
