<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.WebEditor.Views.Searches._Default" %>
<%@ Register TagPrefix="jvi" Namespace="JalvoVan.Std.Web.UI.WebControls.ContextIndicator" Assembly="JalvoVan.Std.Web" %>
<html>
<head><title>Search</title><link rel="stylesheet" href="../../Default.css" /></head>
<body>
  <form id="form1" runat="server">
    <jvi:ContextIndicator id="contextIndicator" runat="server" ContextDescription="Search" />
    <asp:DropDownList id="classList" runat="server" />
    <asp:TextBox id="nameText" runat="server" />
    <asp:Button id="searchButton" runat="server" Text="Search" />
    <asp:PlaceHolder id="results" runat="server" />
    <jvi:ContextIndicator id="objectCommands" runat="server" Visible="false" />
  </form>
</body>
</html>
