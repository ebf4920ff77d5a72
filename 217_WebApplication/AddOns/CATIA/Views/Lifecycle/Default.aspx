<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.Lifecycle.Default" %>
<html>
<head><title></title></head>
<body>
  <form id="form1" runat="server"></form>
</body>
</html>
