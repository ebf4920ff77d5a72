<%@ Page Language="C#" %>
<%@ Register TagPrefix="jv" Namespace="JalvoVan.Std.Web.UI.WebControls" Assembly="JalvoVan.Std.Web" %>
<%@ Register TagPrefix="jvc" Namespace="JalvoVan.Std.Web.UI.WebControls.CustomControls" Assembly="JalvoVan.Std.Web" %>
<%@ Register TagPrefix="jvi" Namespace="JalvoVan.Std.Web.UI.WebControls.ContextIndicator" Assembly="JalvoVan.Std.Web" %>
<%@ Register TagPrefix="jvn" Namespace="JalvoVan.Std.Web.UI.WebControls.Context" Assembly="JalvoVan.Std.Web" %>
<html>
<head><title>JalvoVan.Std.Web controls</title><link rel="stylesheet" href="Default.css" /></head>
<body>
<form id="form1" runat="server">
  <jvi:ContextIndicator id="Indicator" runat="server" ContextDescription="Web controls" HelpNavigateUrl="Help.htm" HelpMessage="Help" />
  <jvn:ContextNavigator id="Navigator" runat="server" ViewId="Controls" />
  <jv:TimeZonePicker id="TimeZone" runat="server" />
  <jv:ScrollPane id="Pane" runat="server" Height="60px" />
  <jvc:RadioButtonList id="Choice" runat="server" ReadOnly="true">
    <asp:ListItem Value="a" Selected="True">Alpha</asp:ListItem>
    <asp:ListItem Value="b">Beta</asp:ListItem>
  </jvc:RadioButtonList>
  <asp:DataGrid id="Grid" runat="server" AutoGenerateColumns="false">
    <Columns><asp:BoundColumn DataField="Name" /></Columns>
  </asp:DataGrid>
  <input type="submit" value="Apply" />
</form>
</body>
</html>
<script runat="server">
  void Page_Load(object sender, EventArgs e)
  {
    Grid.Columns.AddAt(0, new JalvoVan.Std.Web.UI.WebControls.HtmlInputCheckBoxColumn.HtmlInputCheckBoxColumn());
    Grid.DataSource = new[] { new { Name = "Part A" }, new { Name = "Part B" } };
    Grid.DataBind();
  }
</script>
