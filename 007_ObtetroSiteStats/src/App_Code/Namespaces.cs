namespace Obtetro.SiteStats.LogCode { }
namespace Obtetro.SiteStats.XmlCode { }
