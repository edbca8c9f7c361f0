<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="SiteFileTool" Src="~/Main/AjaxFileInfo/SiteFileTool.ascx" %>
<html>
<head><title>图片</title></head>
<body>
<uc:SiteFileTool ID="SiteFileTool1" runat="server" />
</body>
</html>
