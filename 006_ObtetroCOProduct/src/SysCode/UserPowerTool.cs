namespace Obtetro.COProduct.SysCode { public class UserPowerTool : Obtetro.AppPack.SysCode.UserPowerTool { } }
