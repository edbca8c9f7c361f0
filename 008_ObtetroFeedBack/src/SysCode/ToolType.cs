namespace Obtetro.FeedBack.SysCode { public class ToolType : Obtetro.AppPack.SysCode.ToolType { } }
