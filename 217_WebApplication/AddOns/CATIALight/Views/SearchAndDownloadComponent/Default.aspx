<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIALightIntegration.Views.SearchAndDownloadComponent._Default" %>
<html>
<head><title></title></head>
<body>
  <form id="form1" runat="server"></form>
</body>
</html>
