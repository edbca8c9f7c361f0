namespace Obtetro.Hire.CtrlHire
{
    public partial class CtrlHire_HireLeft
    {
    }
}
