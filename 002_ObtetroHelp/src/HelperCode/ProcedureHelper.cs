namespace Obtetro.Help.HelperCode { public class ProcedureHelper : Obtetro.Hire.HelperCode.ProcedureHelper { } }
