namespace Obtetro.Main.LicenseMgt {

    public partial class LicenseMgt_LicenseView_1 {
    }
}
