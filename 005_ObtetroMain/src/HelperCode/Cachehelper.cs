namespace Obtetro.Main.HelperCode { public class Cachehelper : Obtetro.AppPack.HelperCode.Cachehelper { } }
