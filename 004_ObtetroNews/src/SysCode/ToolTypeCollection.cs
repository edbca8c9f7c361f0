namespace Obtetro.News.SysCode { public class ToolTypeCollection : Obtetro.AppPack.SysCode.ToolTypeCollection { } }
