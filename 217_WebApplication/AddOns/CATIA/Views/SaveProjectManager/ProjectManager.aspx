<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager.ProjectManager" %>
<%@ Register TagPrefix="vc" Namespace="JalvoVan.Std.VC.Web.UI.WebControls" Assembly="JalvoVan.Std.VC.Web" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<html>
<head runat="server"><title></title><link id="linkLeftAreaStyleCss" runat="server" rel="stylesheet" type="text/css" /></head>
<body>
  <form id="form1" runat="server">
    <vc:VCManager id="vcManager" runat="server" />
    <telerik:RadSplitter id="mainSplitter" runat="server" Orientation="Vertical">
      <telerik:RadPane id="leftPane" runat="server">
        <vc:ObjectTree id="objectTree" runat="server" />
        <asp:Label id="lblNoData" runat="server" />
        <asp:Label id="lblAuthorizationMessage" runat="server" />
      </telerik:RadPane>
      <telerik:RadSplitBar id="verticalSplitBar" runat="server" />
      <telerik:RadPane id="profilaCardPane" runat="server">
        <vc:ProfileCard id="profileCard" runat="server" />
      </telerik:RadPane>
    </telerik:RadSplitter>
    <table>
      <tr><td><input type="checkbox" id="checkBoxAddToDesktop" runat="server" /><asp:Label id="lblAddToDesktop" runat="server" /></td></tr>
      <tr><td><input type="checkbox" id="checkBoxLinkToProject" runat="server" /><asp:Label id="lblLinkToProject" runat="server" /></td></tr>
      <tr id="rowLinkToFolder" runat="server"><td><input type="checkbox" id="checkBoxLinkToFolder" runat="server" /><asp:Label id="lblLinkToFolder" runat="server" /></td></tr>
    </table>
  </form>
</body>
</html>
