namespace Obtetro.FeedBack.SysCode { public class SiteFile : Obtetro.Main.SysCode.SiteFile { } }
