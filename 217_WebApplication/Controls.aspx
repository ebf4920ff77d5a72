<%@ Page Language="C#" %>
<%@ Register TagPrefix="jv" Namespace="JalvoVan.Std.Web.UI.WebControls" Assembly="JalvoVan.Std.Web" %>
<%@ Register TagPrefix="jvc" Namespace="JalvoVan.Std.Web.UI.WebControls.CustomControls" Assembly="JalvoVan.Std.Web" %>
<%@ Register TagPrefix="jvi" Namespace="JalvoVan.Std.Web.UI.WebControls.ContextIndicator" Assembly="JalvoVan.Std.Web" %>
<%@ Register TagPrefix="jvn" Namespace="JalvoVan.Std.Web.UI.WebControls.Context" Assembly="JalvoVan.Std.Web" %>
<html>
<head><title>JalvoVan.Std.Web controls</title><link rel="stylesheet" href="Default.css" /></head>
<body>
<form id="form1" runat="server">
  <jvi:ContextIndicator id="Indicator" runat="server" ContextDescription="Web controls" />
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
  <asp:PlaceHolder id="Built" runat="server" />
  <span id="DueWas"></span>
  <input type="submit" value="Apply" />
</form>
<script type="text/javascript">
  // The date picker's client events (Page_Load): the date shown before it is edited, and the change made.
  var dueBefore = null;
  function saveDue() { dueBefore = document.getElementById('Due_Date').value; }
  function dueChanged() { document.getElementById('DueWas').innerHTML = 'was ' + dueBefore; }
</script>
</body>
</html>
<script runat="server">
  void Page_Load(object sender, EventArgs e)
  {
    Grid.Columns.AddAt(0, new JalvoVan.Std.Web.UI.WebControls.HtmlInputCheckBoxColumn.HtmlInputCheckBoxColumn());
    Grid.DataSource = new[] { new { Name = "Part A" }, new { Name = "Part B" } };
    Grid.DataBind();

    // The controls that hold others or take client scripts, built as a page of the web editor builds them.
    var tabs = new JalvoVan.Std.Web.UI.WebControls.Tabs.TabSet();
    tabs.ID = "Tabs";
    Built.Controls.Add(tabs);
    tabs.Tabs.Add("General").Controls.Add(new LiteralControl("general panel"));
    tabs.Tabs.Add("History").Controls.Add(new LiteralControl("history panel"));
    tabs.SelectedIndex = 1;

    var tree = new JalvoVan.Std.Web.UI.WebControls.Tree.Tree();
    tree.ID = "Tree";
    Built.Controls.Add(tree);
    var root = tree.Roots.Add("P-100");
    root.Text = "Assembly P-100";
    root.Children.Add("P-110").Text = "Bracket P-110";
    root.Images.Add("file.catservlet/resources/graphic/folder.gif");
    root.Expand();

    var table = new System.Data.DataTable();
    table.Columns.Add("Name");
    table.Columns.Add("Url");
    table.Rows.Add("Wing", "Views/Object/ProfileCard.aspx?CID=10&OID=1");
    table.Rows.Add("WingRib.CATPart", "Views/Object/ProfileCard.aspx?CID=21&OID=5");
    table.Rows.Add("Wing rib review", "Views/Object/ProfileCard.aspx?CID=50&OID=7");
    var treeGrid = new JalvoVan.Std.Web.UI.WebControls.TreeGrid.TreeGrid();
    treeGrid.ID = "Documents";
    var name = new JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo.HyperLinkColumnInfo();
    name.HeaderText = "Name";
    name.DataTextField = "Name";
    name.DataNavigateUrlField = "Url";
    treeGrid.Columns.Add(name);
    treeGrid.AllowPaging = true;
    treeGrid.PageSize = 2;
    treeGrid.DataSource = table;
    Built.Controls.Add(treeGrid);

    var date = new JalvoVan.Std.Web.UI.WebControls.DatePicker();
    date.ID = "Due";
    Built.Controls.Add(date);
    date.Value = new DateTime(2026, 12, 24);
    date.ClientSideSupport.Events.AddToOnEnterEvent("saveDue();");
    date.ClientSideSupport.Events.AddToOnChangeEvent("dueChanged();");

    var list = new JalvoVan.Std.Web.UI.WebControls.CustomControls.DropDownList();
    list.ID = "Kind";
    Built.Controls.Add(list);
    list.Items.Add("Part");
    list.Items.Add("Document");
    list.SelectedValue = "Document";
    list.ReadOnly = true;

    // 142's grid of PLM objects and its task commands, on the signed-in user's session (SignIn.aspx) and the
    // sample data (PLM.xml): the documents of the projects (project 10, link 30, document 20) with their
    // classes' display attributes (218), each linked to its profile card.
    JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession smSession = JalvoVan.Std.Foundation.SessionUtility.SmSession;
    if (smSession == null) return;
    var query = smSession.ObjectStore.NewQuery();
    query.QueryDefinition.Roles.Add(10, "F");
    query.QueryDefinition.Roles.Add(30, "L");
    query.QueryDefinition.Roles.Add(20, "S");
    var objects = new JalvoVan.Std.Web.UI.WebControls.ObjectGrid.ObjectGrid();
    objects.ID = "Objects";
    objects.DataSource = new JalvoVan.Std.Foundation.Data.DataSource.PagedDataSource(query, new[] { "Document" });
    objects.NavigateUrl = "Views/Object/ProfileCard.aspx?CID=(ClassId)&OID=(ObjectId)";
    Built.Controls.Add(objects);
    objects.DataBind();

    // The Perform command of the user's tasks at a workflow node of the inbox (parameter NodeId) for the leading
    // object (CID, OID), shown when the user can perform one of them.
    var taskCommands = new JalvoVan.Std.Web.UI.SmartMenu.CommandBar();
    taskCommands.ID = "TaskCommands";
    taskCommands.AddCommand("Tasks", "PERFORM", "Perform");
    var tasks = new JalvoVan.Std.Web.UI.WebControls.WorkFlow.TaskGrid();
    tasks.ID = "Tasks";
    int nodeId, classId, objectId;
    if (int.TryParse(Request["NodeId"], out nodeId)) tasks.NodeObjectId = nodeId;
    var binder = new JalvoVan.Std.Web.UI.WebControls.Commands.CommandBarBinder.TasksBinder(taskCommands, tasks);
    if (int.TryParse(Request["CID"], out classId) && int.TryParse(Request["OID"], out objectId))
    {
      binder.LeadingObject = new JalvoVan.Std.Foundation.Data.ObjectIdentifier(classId, objectId, null, null);
      tasks.LeadingObjectAsISmObject = smSession.ObjectStore.RetrieveObject((short)classId, objectId);
    }
    // The user performs the tasks as the user's object (internal class USERS, its id the user's).
    tasks.Executor = smSession.ObjectStore.RetrieveObject(smSession.MetaInfo.GetInternalSmClass("USERS").ClassId, smSession.UserMetaInfo.UserId);
    binder.CommandBarContexts["InternalPerformContext"] = "Tasks";
    binder.CommandBarCommands["InternalPerformCommand"] = "PERFORM";
    Built.Controls.Add(taskCommands);
    Built.Controls.Add(tasks);
    Built.Controls.Add(binder);
    binder.DataBind();
  }
</script>
