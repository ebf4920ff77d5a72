<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.Save.ContextIndicatorPage" %>
<%@ Register TagPrefix="jvc" Namespace="JalvoVan.Std.Web.UI.WebControls.ContextIndicator" Assembly="JalvoVan.Std.Web" %>
<html>
<head><title></title>
<script type="text/javascript">
  function saveCall() { window.parent.frames['<%= SaveFrameName %>'].<%= SaveControlSavedClickedPostbackScriptCall %>(); }
  function cancelCall() { window.parent.frames['<%= SaveFrameName %>'].<%= CancelControlSavedClickedPostbackScriptCall %>(); }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <jvc:ContextIndicator id="ContextIndicator1" runat="server" />
  </form>
</body>
</html>
