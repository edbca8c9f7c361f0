namespace Obtetro.COProduct.HelperCode { public class Cachehelper : Obtetro.AppPack.HelperCode.Cachehelper { } }
