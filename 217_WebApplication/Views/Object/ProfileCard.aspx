<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.WebEditor.Views.Object.ProfileCard" %>
<%@ Register TagPrefix="vc" Namespace="JalvoVan.Std.VC.Web.UI.WebControls" Assembly="JalvoVan.Std.VC.Web" %>
<html>
<head><title>Profile card</title><link rel="stylesheet" href="../../Default.css" /></head>
<body>
  <form id="form1" runat="server">
    <vc:ProfileCard id="profileCard" runat="server" />
    <asp:Label id="lblNoData" runat="server" Text="No object" />
  </form>
</body>
</html>
