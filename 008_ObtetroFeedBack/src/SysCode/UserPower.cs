namespace Obtetro.FeedBack.SysCode { public class UserPower : Obtetro.AppPack.SysCode.UserPower { } }
