namespace Obtetro.Help.SysCode { public class ToolTypeCollection : Obtetro.Hire.SysCode.ToolTypeCollection { } }
