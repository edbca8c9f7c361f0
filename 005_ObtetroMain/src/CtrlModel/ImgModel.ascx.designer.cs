namespace Obtetro.Main.CtrlModel {
    
    public partial class CtrlModel_ImgModel {

    }
}
