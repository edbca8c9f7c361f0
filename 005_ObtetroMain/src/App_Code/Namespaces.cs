namespace Obtetro.Main.BasicCode { }
namespace Obtetro.Main.HTMLControl { }
namespace Obtetro.Main.BasePage { }
