namespace Obtetro.COProduct.HelperCode { public class StringHelper : Obtetro.AppPack.HelperCode.StringHelper { } }
