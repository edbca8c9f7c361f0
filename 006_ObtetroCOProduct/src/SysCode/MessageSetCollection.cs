namespace Obtetro.COProduct.SysCode { public class MessageSetCollection : Obtetro.AppPack.SysCode.MessageSetCollection { } }
