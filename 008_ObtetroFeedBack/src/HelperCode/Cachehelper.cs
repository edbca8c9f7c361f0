namespace Obtetro.FeedBack.HelperCode { public class Cachehelper : Obtetro.AppPack.HelperCode.Cachehelper { } }
