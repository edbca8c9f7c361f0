<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="UserNameChk" Src="~/Main/AjaxFileInfo/UserNameChk.ascx" %>
<html>
<head><title>用户名检查</title></head>
<body>
<form method="get" action="/Main/AjaxFileInfo/UserNameChk.aspx">
<input type="text" name="PUserName" /> <input type="submit" value="检查" />
</form>
<uc:UserNameChk ID="UserNameChk1" runat="server" />
</body>
</html>
