<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.Register.Register_NoiseImage" %>
