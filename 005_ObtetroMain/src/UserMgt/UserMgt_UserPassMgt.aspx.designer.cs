namespace Obtetro.Main.UserMgt
{
    public partial class UserMgt_UserPassMgt
    {
        protected global::Obtetro.Main.UserMgt.UserMgt_UserPassMgt_1 UserPassMgt_1_1;
    }
}
