<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Main/Default.aspx">首页</a> <a href="/COProduct/Product/COPIndex.aspx">产品</a></div>
