namespace Obtetro.COProduct.HelperCode { public class ProcedureHelper : Obtetro.AppPack.HelperCode.ProcedureHelper { } }
