namespace Obtetro.HtmlCreater.HelperCode { public class Cachehelper : Obtetro.AppPack.HelperCode.Cachehelper { } }
