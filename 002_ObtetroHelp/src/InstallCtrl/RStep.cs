namespace Obtetro.Help.InstallCtrl
{
    /// <summary>
    /// Session["InstallStep"] 的安装步骤。Install_Default reads the step back with Byte.Parse.
    /// </summary>
    public class RStep
    {
        public const int Step3 = 3;
        public const int Step4 = 4;
        public const int Step5 = 5;
        public const int Step6 = 6;
    }
}
