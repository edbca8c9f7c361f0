namespace Obtetro.COProduct.SysCode { public class ToolTypeCollection : Obtetro.AppPack.SysCode.ToolTypeCollection { } }
