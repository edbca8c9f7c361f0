namespace Obtetro.COProduct.HelperCode { public class ConfigHelper : Obtetro.AppPack.HelperCode.ConfigHelper { public ConfigHelper(string strConfigFile) : base(strConfigFile) { } } }
