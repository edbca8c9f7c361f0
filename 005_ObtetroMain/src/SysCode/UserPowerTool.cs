namespace Obtetro.Main.SysCode { public class UserPowerTool : Obtetro.AppPack.SysCode.UserPowerTool { } }
