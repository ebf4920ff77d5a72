<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.Save.Default" %>
<html>
<head><title><%= GetPageTitle %></title></head>
<frameset rows="30,*" border="0">
  <frame name="<%= ContextIndicatorFrameName %>" src="<%= ContextIndicatorUrl %>" scrolling="no" />
  <frame name="<%= SaveFrameName %>" src="<%= SaveUrl %>" />
</frameset>
</html>
