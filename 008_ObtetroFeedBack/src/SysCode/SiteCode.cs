namespace Obtetro.FeedBack.SysCode { public class SiteCode : Obtetro.AppPack.SysCode.SiteCode { } }
