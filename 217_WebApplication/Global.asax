<%@ Application Inherits="JalvoVan.Std.Web.Viewers.Markup.Server.Global" Language="C#" %>
