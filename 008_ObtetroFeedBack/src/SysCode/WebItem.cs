namespace Obtetro.FeedBack.SysCode { public class WebItem : Obtetro.AppPack.SysCode.WebItem { } }
