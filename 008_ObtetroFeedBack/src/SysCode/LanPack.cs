namespace Obtetro.FeedBack.SysCode { public class LanPack : Obtetro.AppPack.SysCode.LanPack { } }
