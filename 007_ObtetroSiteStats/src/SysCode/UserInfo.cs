namespace Obtetro.SiteStats.SysCode { public class UserInfo : Obtetro.AppPack.SysCode.UserInfo { } }
