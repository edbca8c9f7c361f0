namespace Obtetro.Main.UserMgt
{
    public partial class UserMgt_UserInfoMgt
    {
        protected global::Obtetro.Main.UserMgt.UserMgt_UserInfoMgt_1 UserInfoMgt_1_1;
    }
}
