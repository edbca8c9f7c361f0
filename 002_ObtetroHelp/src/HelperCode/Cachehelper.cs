namespace Obtetro.Help.HelperCode { public class Cachehelper : Obtetro.Hire.HelperCode.Cachehelper { } }
