<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIALightIntegration.Views.DownloadComponent.DownloadComponent" %>
<html>
<head><title>Download Component</title><link rel="stylesheet" href="../../../../Default.css" /></head>
<body>
  <form id="form1" runat="server">
    <asp:Label id="lblNoData" runat="server" Text="No object" />
    <asp:HyperLink id="backLink" runat="server" Text="Back" />
  </form>
</body>
</html>
