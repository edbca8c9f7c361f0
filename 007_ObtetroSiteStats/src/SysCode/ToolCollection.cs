namespace Obtetro.SiteStats.SysCode { public class ToolCollection : Obtetro.AppPack.SysCode.ToolCollection { } }
