<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Web.Viewers.Markup.Server.Declare" %>
