// Namespaces that MiniMessage.aspx.cs names in using lines and takes nothing from.
namespace Obtetro.Hire.BLL { }
namespace Obtetro.Hire.BLL.SiteMail { }
namespace Obtetro.Hire.Model { }
namespace Obtetro.Hire.Model.SiteMail { }
namespace Obtetro.Hire.DAL { }
