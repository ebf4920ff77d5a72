<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.Callback.Callback" %>
<html>
<head><title></title></head>
<body>
  <form id="form1" runat="server"></form>
</body>
</html>
