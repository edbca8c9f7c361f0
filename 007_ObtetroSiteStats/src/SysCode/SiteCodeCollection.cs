namespace Obtetro.SiteStats.SysCode { public class SiteCodeCollection : Obtetro.Main.SysCode.SiteCodeCollection { } }
