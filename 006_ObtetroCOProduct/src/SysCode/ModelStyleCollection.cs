namespace Obtetro.COProduct.SysCode { public class ModelStyleCollection : Obtetro.AppPack.App_Code.ModelStyleCollection { } }
