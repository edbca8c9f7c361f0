namespace Obtetro.Hire.SysCode { public class ToolType : Obtetro.Help.SysCode.ToolType { } }
