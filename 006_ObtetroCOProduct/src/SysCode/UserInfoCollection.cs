namespace Obtetro.COProduct.SysCode { public class UserInfoCollection : Obtetro.AppPack.SysCode.UserInfoCollection { } }
