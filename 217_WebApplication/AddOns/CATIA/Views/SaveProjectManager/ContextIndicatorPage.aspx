<%@ Page Language="C#" AutoEventWireup="false" Inherits="JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager.ContextIndicatorPage" %>
<%@ Register TagPrefix="jvc" Namespace="JalvoVan.Std.Web.UI.WebControls.ContextIndicator" Assembly="JalvoVan.Std.Web" %>
<html>
<head><title></title>
<script type="text/javascript">
  // Save and Advanced: the save view with the links and the desktop choice ticked in the project manager (its check boxes' attributes);
  // a link not ticked keeps its placeholder, which the save view reads as no link.
  function redirectToSave(performSave) {
    var manager = __JalvoVan_Navigation_getFrame('<%= ProjectManagerFrameName %>').document;
    var project = manager.getElementById('checkBoxLinkToProject'), folder = manager.getElementById('checkBoxLinkToFolder');
    var url = performSave ? '<%= HttpUtility.JavaScriptStringEncode(GetSaveUrl(true)) %>' : '<%= HttpUtility.JavaScriptStringEncode(GetSaveUrl(false)) %>';
    if (project.checked) url = url.replace('<%= LinkToProjectClassIdFormat %>', project.getAttribute('<%= ProjectClassIdHtmlAttribute %>')).replace('<%= LinkToProjectObjectIdFormat %>', project.getAttribute('<%= ProjectObjectIdHtmlAttribute %>'));
    if (folder.checked) url = url.replace('<%= LinkToFolderClassIdFormat %>', folder.getAttribute('<%= FolderClassIdHtmlAttribute %>')).replace('<%= LinkToFolderObjectIdFormat %>', folder.getAttribute('<%= FolderObjectIdHtmlAttribute %>'));
    url = url.replace('<%= AddToDesktopFormat %>', manager.getElementById('checkBoxAddToDesktop').checked);
    // the host application's parameters (ap.*) of this page go on to the save view
    var ap = window.location.search.substring(1).split('&').filter(function (p) { return p.indexOf('ap.') == 0; }).join('&');
    if (ap) url += (url.indexOf('?') < 0 ? '?' : '&') + ap;
    (__JalvoVan_Navigation_getFrame('<%= ContentFrameName %>') || window.top).location.href = url;
  }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <jvc:ContextIndicator id="ContextIndicator1" runat="server" />
  </form>
</body>
</html>
