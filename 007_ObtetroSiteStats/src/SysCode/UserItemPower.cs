namespace Obtetro.SiteStats.SysCode { public class UserItemPower : Obtetro.AppPack.SysCode.UserItemPower { } }
