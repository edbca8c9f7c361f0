namespace Obtetro.Hire.SysCode { public class SiteMenuCollection : Obtetro.Help.SysCode.SiteMenuCollection { } }
