<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.AjaxFileInfo.AjaxFileInfo_NoiseImage" %>
<asp:Image ID="ImgCode" runat="server" ImageUrl="/Main/Register/NoiseImage.aspx" AlternateText="验证码" />
