<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager.ContextIndicatorPage" %>
<%@ Register TagPrefix="jvc" Namespace="JalvoVan.Std.Web.UI.WebControls.ContextIndicator" Assembly="JalvoVan.Std.Web" %>
<html>
<head><title></title></head>
<body>
  <form id="form1" runat="server">
    <input type="hidden" id="project" <%= ProjectClassIdHtmlAttribute %> <%= ProjectObjectIdHtmlAttribute %> />
    <input type="hidden" id="folder" <%= FolderClassIdHtmlAttribute %> <%= FolderObjectIdHtmlAttribute %> />
    <jvc:ContextIndicator id="ContextIndicator1" runat="server" />
  </form>
</body>
</html>
