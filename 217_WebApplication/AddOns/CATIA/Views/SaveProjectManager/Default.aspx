<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager._Default" %>
<html>
<head><title><%= GetPageTitle %></title></head>
<frameset rows="30,*,150" border="0">
  <frame name="<%= ContextIndicatorFrameName %>" src="<%= ContextIndicatorUrl %>" scrolling="no" />
  <frame name="<%= ProjectManagerFrameName %>" src="<%= ProjectManagerUrl %>" />
  <frame name="<%= ProfileCardFrameName %>" src="<%= ProfileCardUrl %>" />
</frameset>
</html>
