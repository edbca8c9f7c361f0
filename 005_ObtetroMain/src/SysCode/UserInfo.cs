namespace Obtetro.Main.SysCode { public class UserInfo : Obtetro.AppPack.SysCode.UserInfo { } }
