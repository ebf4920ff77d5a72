<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager.ProjectManager" %>
<%@ Register TagPrefix="vc" Namespace="JalvoVan.Std.VC.Web.UI.WebControls" Assembly="JalvoVan.Std.VC.Web" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<html>
<head runat="server"><title></title><link id="linkLeftAreaStyleCss" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript">
  // Filled by the page's startup script: each folder node's description and class by object id, and the caption with its {0}.
  var folderDescriptions = new Array(), folderClasses = new Array(), originalLinkToFolderCaption = '';
  // A node clicked (its id is the path of classId.objectId): it is shown selected; the tree's callback then shows it in the profile card.
  function sm_OnItemClick(nodeId) {
    var items = document.getElementById('objectTree').getElementsByTagName('li');
    for (var i = 0; i < items.length; i++) items[i].className = items[i].id == 'objectTree_' + nodeId ? 'selected' : '';
  }
  // A folder node checked is the one folder to link to: its class, id and description go to the link-to-folder box; unchecked, none.
  function sm_OnFolderCheck(box) {
    var objectId = box.parentNode.id.split('/').pop().split('.')[1], boxes = document.getElementById('objectTree').getElementsByTagName('input');
    for (var i = 0; i < boxes.length; i++) if (boxes[i] != box) boxes[i].checked = false;
    var link = document.getElementById('checkBoxLinkToFolder');
    link.checked = box.checked;
    link.setAttribute('FolderClassId', box.checked ? folderClasses[objectId] : '');
    link.setAttribute('FolderObjectId', box.checked ? objectId : '');
    document.getElementById('lblLinkToFolder').innerHTML = originalLinkToFolderCaption.replace('{0}', box.checked ? folderDescriptions[objectId] : ' - ');
  }
  window.onload = function () {
    var tree = document.getElementById('objectTree');
    if (tree) tree.onclick = function (e) { if (e.target.type == 'checkbox') sm_OnFolderCheck(e.target); };
  };
</script></head>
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
