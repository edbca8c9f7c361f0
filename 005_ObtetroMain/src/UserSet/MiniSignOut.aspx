<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.UserSet.UserSet_MiniSignOut" %>
