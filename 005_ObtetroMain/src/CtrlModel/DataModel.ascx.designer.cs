namespace Obtetro.Main.CtrlModel {

    public partial class CtrlModel_DataModel {
  
    }
}
