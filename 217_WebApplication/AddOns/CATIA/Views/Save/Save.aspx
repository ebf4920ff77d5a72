<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.Save.Save" %>
<%@ Register TagPrefix="jvs" Namespace="JalvoVan.Std.Web.UI.WebControls.Save" Assembly="JalvoVan.Std.Web" %>
<html>
<head><title></title></head>
<body>
  <form id="form1" runat="server">
    <table>
      <tr id="linkToProjectRow" runat="server"><td><asp:Label id="lblLinkToProject" runat="server" /></td></tr>
      <tr id="linkToFolderRow" runat="server"><td><asp:Label id="lblLinkToFolder" runat="server" /></td></tr>
    </table>
    <jvs:Save id="Save1" runat="server" />
  </form>
</body>
</html>
