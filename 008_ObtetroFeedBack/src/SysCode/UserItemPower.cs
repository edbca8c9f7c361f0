namespace Obtetro.FeedBack.SysCode { public class UserItemPower : Obtetro.AppPack.SysCode.UserItemPower { } }
