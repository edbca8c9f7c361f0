<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPItemMgt_1" %>
<table>
<tr><td>分类</td><td><asp:Label ID="lblCOPSortID" runat="server" /></td></tr>
<tr><td>产品名称</td><td><asp:TextBox ID="txtPDName" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtPDName0" runat="server" ControlToValidate="txtPDName" ErrorMessage="请填写产品名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtPDName1" runat="server" ControlToValidate="txtPDName" ValidationExpression="^[\s\S]{0,100}$" ErrorMessage="产品名称最多100字" Display="Dynamic" /></td></tr>
<tr><td>产品介绍</td><td><asp:TextBox ID="txtPDText" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
<tr><td>简介</td><td><asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
<asp:RegularExpressionValidator ID="EtxtMemo1" runat="server" ControlToValidate="txtMemo" ValidationExpression="^[\s\S]{0,400}$" ErrorMessage="简介最多400字" Display="Dynamic" /></td></tr>
<tr><td>日期</td><td><asp:TextBox ID="txtPDDate" runat="server" /></td></tr>
<tr><td>价格</td><td><asp:TextBox ID="txtPrice" runat="server" Text="0" /></td></tr>
<tr><td>会员价</td><td><asp:TextBox ID="txtPMPrice" runat="server" Text="0" /></td></tr>
<tr><td>小图</td><td><input type="file" id="TinyImg" runat="server" /><% if (TinyFileExt != "") { %> <img src="<%= GetCOPItemImg(UpdateID, TinyFileExt, 1) %>" alt="" /><% } %></td></tr>
<tr><td>大图</td><td><input type="file" id="BigImg" runat="server" /><% if (FileExt != "" && IsImg(UpdateID, FileExt)) { %> <a href="<%= GetCOPItemImg(UpdateID, FileExt, 0) %>">查看大图</a><% } %></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtListOrder" runat="server" Text="0" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
