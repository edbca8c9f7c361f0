namespace Obtetro.Hire.MiniCtrl
{
    public partial class MiniCtrl_MiniHead
    {
    }
}
