namespace Obtetro.COProduct.SysCode { public class ToolCollection : Obtetro.AppPack.SysCode.ToolCollection { } }
