<%@ Page Language="C#" AutoEventWireup="false" Inherits="ASPBootstrap.Logon" %>
