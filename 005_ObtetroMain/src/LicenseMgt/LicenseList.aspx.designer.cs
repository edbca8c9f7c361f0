namespace Obtetro.Main.LicenseMgt {
    
    
    public partial class LicenseMgt_LicenseList_1 {
    }
}
