namespace Obtetro.HtmlCreater.App_Code { }
