// The mapping editor's windows and views that were not shipped: main screen, name editor, edit mapping window with its
// node mapping tree, attribute mapping list, conditions, relation link and node mapping editor, and the new mapper window.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Model.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using IContextAction = JalvoVan.Std.Bom.UI.Logic.Interfaces.IContextAction;

namespace JalvoVan.Std.Bom.Maps.UI
{
    /// <summary>A context menu filled from action definitions; an item is enabled, and runs its action, when the action is allowed.</summary>
    public class ContextMenuUI : ContextMenuStrip, IContextUI
    {
        /// <summary>
        /// Enabled states are recomputed each time the menu opens, from the actions' AllowOperation
        /// at that moment; items with no action in Tag, separators included, stay disabled.
        /// </summary>
        public ContextMenuUI()
        {
            Opening += delegate
            {
                foreach (ToolStripItem item in Items)
                    item.Enabled = item.Tag != null && ((IContextAction)item.Tag).AllowOperation();
            };
        }

        /// <summary>
        /// Rebuilds the menu from scratch in definition order: a caption of "-" gives a separator,
        /// any other definition an item named after it whose Tag is the action FindAction returns
        /// for its action id, which the click handler allows to be null.
        /// </summary>
        public void SetContext(IActionDefinitionCollection actionDefinitionCollection, IActionsCollection contextActions)
        {
            Items.Clear();
            foreach (IActionDefinition definition in actionDefinitionCollection)
            {
                if (definition.Caption == "-") { Items.Add(new ToolStripSeparator()); continue; }
                ToolStripItem item = Items.Add(definition.Caption);
                item.Name = definition.Name;
                item.Tag = contextActions.FindAction(definition.ActionID);
                item.Click += delegate(object sender, EventArgs e)
                {
                    // The action is read back from the clicked item's Tag, and AllowOperation is
                    // asked again at click time, so a null action or a refused operation does
                    // nothing.
                    IContextAction action = (IContextAction)((ToolStripItem)sender).Tag;
                    if (action != null && action.AllowOperation()) action.Execute();
                };
            }
        }
    }

    /// <summary>
    /// Layout helpers shared by the forms and controls below.
    /// </summary>
    internal static class Views
    {
        /// <summary>
        /// Docks the control, adds it and brings it to the front; WinForms docks from the back of
        /// the z-order forward, so a control added here docks after every sibling already present,
        /// and a Fill control added last takes the room the others leave.
        /// </summary>
        public static T Add<T>(Control parent, T control, DockStyle dock) where T : Control
        {
            control.Dock = dock;
            parent.Controls.Add(control);
            control.BringToFront();
            return control;
        }

        /// <summary>
        /// The name is "btn" plus the text without spaces, e.g. "Save As" gives btnSaveAs; the
        /// button is returned so callers can make it the AcceptButton or CancelButton.
        /// </summary>
        public static Button Button(Control parent, string text, EventHandler click)
        {
            Button button = new Button { Text = text, Name = "btn" + text.Replace(" ", ""), AutoSize = true };
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// An index past the last item clears the selection as -1 instead of throwing; a negative
        /// index is passed to SelectedIndex unchanged.
        /// </summary>
        public static void Select(ComboBox combo, int index) { combo.SelectedIndex = index < combo.Items.Count ? index : -1; }
    }

    /// <summary>
    /// The mapping list window: picking a name raises OnMapSelected with it, and each button or a
    /// double-click raises onMappingActionSelected with an action id string.
    /// </summary>
    public class MainMapScreenForm : Form, IMainMapScreenUI, IMappingListUI, IMappingActionsUI
    {
        public readonly ListBox lstMappings;
        public event OnMapSelected OnMapSelected;
        public event MappingActionSelected onMappingActionSelected;

        public MainMapScreenForm()
        {
            Text = "Copy Tool Mapping Utility";
            Width = 420; Height = 360;
            lstMappings = Views.Add(this, new ListBox(), DockStyle.Fill);
            // A cleared selection raises nothing; setting SelectedItem in SetMappings raises
            // OnMapSelected too when it changes the selection.
            lstMappings.SelectedIndexChanged += delegate { if (lstMappings.SelectedItem != null && OnMapSelected != null) OnMapSelected((string)lstMappings.SelectedItem); };
            // Double-click sends the same id as the Edit button.
            lstMappings.DoubleClick += delegate { Perform("EditMappingAction"); };
            FlowLayoutPanel buttons = Views.Add(this, new FlowLayoutPanel { Height = 36 }, DockStyle.Bottom);
            Views.Button(buttons, "New", delegate { Perform("NewMappingAction"); });
            Views.Button(buttons, "Edit", delegate { Perform("EditMappingAction"); });
            Views.Button(buttons, "Rename", delegate { Perform("RenameMappingAction"); });
            Views.Button(buttons, "Save As", delegate { Perform("SaveAsMappingAction"); });
            Views.Button(buttons, "Delete", delegate { Perform("DeleteConfirmationAction"); });
        }

        /// <summary>Runs a mapping action, as its button does.</summary>
        public void Perform(string actionId) { if (onMappingActionSelected != null) onMappingActionSelected(actionId); }

        /// <summary>
        /// Items.Clear drops the old selection, so a current name that is null or not among the
        /// names leaves nothing selected.
        /// </summary>
        public void SetMappings(string[] mappingNames, string currentMappingName)
        {
            lstMappings.Items.Clear();
            lstMappings.Items.AddRange(mappingNames);
            lstMappings.SelectedItem = currentMappingName;
        }

        /// <summary>
        /// A null or empty name shows the bare title; "Main" gives "Copy Tool Mapping Utility -
        /// Main".
        /// </summary>
        public void SetTitle(string currentMappingName) { Text = "Copy Tool Mapping Utility" + (string.IsNullOrEmpty(currentMappingName) ? "" : " - " + currentMappingName); }
    }

    /// <summary>
    /// Modal prompt for a name; EditName sets its title and text each time it is shown.
    /// </summary>
    public class NameEditorForm : Form, INameEditorScreenUI
    {
        public readonly TextBox txtName;

        public NameEditorForm()
        {
            Width = 320; Height = 110;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            txtName = Views.Add(this, new TextBox(), DockStyle.Top);
            FlowLayoutPanel buttons = Views.Add(this, new FlowLayoutPanel(), DockStyle.Fill);
            // Setting DialogResult closes the modal dialog and becomes what ShowDialog returns;
            // AcceptButton and CancelButton also bind Enter and Esc to these buttons.
            AcceptButton = Views.Button(buttons, "OK", delegate { DialogResult = DialogResult.OK; });
            CancelButton = Views.Button(buttons, "Cancel", delegate { DialogResult = DialogResult.Cancel; });
        }

        /// <summary>
        /// Returns the text as typed on OK, empty included, and null on Cancel or when the window
        /// is closed any other way.
        /// </summary>
        public string EditName(string title, string name)
        {
            Text = title;
            txtName.Text = name;
            return ShowDialog() == DialogResult.OK ? txtName.Text : null;
        }

        /// <summary>
        /// The warning box is owned by this form and captioned with its current title.
        /// </summary>
        public void ShowError(string message) { MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
    }

    /// <summary>
    /// A two-level tree: top nodes are node mappings, their children link mappings, and each
    /// TreeNode's Tag holds the display node it shows.
    /// </summary>
    public class NodeMappingUIControl : TreeView, INodeMappingUI
    {
        private readonly ContextMenuUI contextMenu = new ContextMenuUI();
        public event SelectedNodeMappingChangedEventHandler OnSelectedNodeMappingChanged;
        public event SelectedLinkMappingChangedEventHandler OnSelectedLinkMappingChanged;

        public NodeMappingUIControl()
        {
            // Keeps the selected node highlighted while focus is in another pane of the edit
            // window.
            HideSelection = false;
            ContextMenuStrip = contextMenu;
            AfterSelect += delegate(object sender, TreeViewEventArgs e)
            {
                // Tags set by SetNodeMappings are display nodes; a top node raises the node
                // mapping event, a child the link event with the link and its parent's node
                // mapping.
                INodeMappingDisplayNode node = (INodeMappingDisplayNode)e.Node.Tag;
                if (e.Node.Parent == null) { if (OnSelectedNodeMappingChanged != null) OnSelectedNodeMappingChanged(node); }
                else if (OnSelectedLinkMappingChanged != null) OnSelectedLinkMappingChanged(node, (INodeMappingDisplayNode)e.Node.Parent.Tag);
            };
        }

        public IContextUI GetContextMenu() { return contextMenu; }

        /// <summary>
        /// Rebuilds the whole tree, one level of children under each node, and expands every node;
        /// the previous selection is lost.
        /// </summary>
        public void SetNodeMappings(INodeMappingDisplayNode[] nodeMappingDisplayNodes)
        {
            Nodes.Clear();
            foreach (INodeMappingDisplayNode node in nodeMappingDisplayNodes)
            {
                TreeNode treeNode = Nodes.Add(node.Text);
                treeNode.Tag = node;
                foreach (INodeMappingDisplayNode link in node.Children)
                    treeNode.Nodes.Add(new TreeNode(link.Text) { Tag = link });
                treeNode.Expand();
            }
        }
    }

    /// <summary>
    /// Lists the mapper display nodes themselves, so each shows through its ToString and
    /// SelectedItem casts straight back.
    /// </summary>
    public class AttributeMappingUIControl : ListBox, IAttributeMappingUI
    {
        private readonly ContextMenuUI contextMenu = new ContextMenuUI();
        public event SelectedMapperChangedEventHandler OnSelectedMapperChanged;

        public AttributeMappingUIControl()
        {
            ContextMenuStrip = contextMenu;
            SelectedIndexChanged += delegate { if (SelectedItem != null && OnSelectedMapperChanged != null) OnSelectedMapperChanged((IMapperDisplayNode)SelectedItem); };
        }

        public IContextUI GetContextMenu() { return contextMenu; }

        public void SetMappers(IMapperDisplayNode[] mapperDisplayNodes)
        {
            Items.Clear();
            Items.AddRange(mapperDisplayNodes);
        }
    }

    /// <summary>
    /// Add and Delete carry no data: their handlers read ChosenAttribute, ChosenOperator,
    /// ConditionalValue and SelectedCondition from this control.
    /// </summary>
    public class NodeMappingConditionsUIControl : Panel, INodeMappingConditionsUI
    {
        public readonly ComboBox cmbAttribute = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly ComboBox cmbOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly TextBox txtValue = new TextBox();
        public readonly ListBox lstConditions;
        public event AddConditionRequestEventHandler OnAddConditionRequest;
        public event DeleteConditionRequestEventHandler OnDeleteConditionRequest;

        public NodeMappingConditionsUIControl()
        {
            FlowLayoutPanel row = Views.Add(this, new FlowLayoutPanel { Height = 32, AutoSize = true }, DockStyle.Top);
            // The list is docked after the row, so it fills the space below it.
            lstConditions = Views.Add(this, new ListBox(), DockStyle.Fill);
            row.Controls.AddRange(new Control[] { cmbAttribute, cmbOperator, txtValue });
            Views.Button(row, "Add", delegate { if (OnAddConditionRequest != null) OnAddConditionRequest(); });
            Views.Button(row, "Delete", delegate { if (OnDeleteConditionRequest != null) OnDeleteConditionRequest(); });
        }

        public void SetAttributes(string[] attributeNames) { cmbAttribute.Items.Clear(); cmbAttribute.Items.AddRange(attributeNames); }
        public void SetOperators(string[] operatorNames) { cmbOperator.Items.Clear(); cmbOperator.Items.AddRange(operatorNames); }
        public void SetConditions(string[] conditions) { lstConditions.Items.Clear(); lstConditions.Items.AddRange(conditions); }
        /// <summary>
        /// Null when no attribute is chosen; ChosenOperator and SelectedCondition give -1 when
        /// nothing is selected.
        /// </summary>
        public string ChosenAttribute { get { return (string)cmbAttribute.SelectedItem; } }
        public int ChosenOperator { get { return cmbOperator.SelectedIndex; } }
        public string ConditionalValue { get { return txtValue.Text; } }
        public int SelectedCondition { get { return lstConditions.SelectedIndex; } }
    }

    /// <summary>
    /// Its events carry the chosen link's index, which matches the order of names given to
    /// SetRelationLinksList after a Clear.
    /// </summary>
    public class RelationLinkUIControl : ComboBox, IRelationLinkUI
    {
        public event RelationLinkChanged OnRelationLinkChanged;

        public RelationLinkUIControl()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // SelectionChangeCommitted fires only for a user's pick, so SetActiveRelationLink
            // raises no OnRelationLinkChanged.
            SelectionChangeCommitted += delegate { if (OnRelationLinkChanged != null) OnRelationLinkChanged(SelectedIndex); };
        }

        public void Clear() { Items.Clear(); }
        public bool Editable { get { return Enabled; } set { Enabled = value; } }
        /// <summary>
        /// Appends to the current items; Clear first to replace the list.
        /// </summary>
        public void SetRelationLinksList(List<string> relationLinksNames) { Items.AddRange(relationLinksNames.ToArray()); }
        public void SetActiveRelationLink(int index) { Views.Select(this, index); }
    }

    /// <summary>The dialog where the source and target types of a new node or link mapping are chosen.</summary>
    public class NodeMappingEditorForm : Form, INodeMappingEditorUI
    {
        public readonly ComboBox cmbSource = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        public readonly ComboBox cmbTarget = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        public event SelectedNodeTypeChangedEventHandler OnSelectedSourceNodeTypeChanged;
        public event SelectedNodeTypeChangedEventHandler OnSelectedTargetNodeTypeChanged;
        public event ApplyChangesEventHandler OnApplyChanges;
        public event CancelChangesEventHandler OnCancelChanges;

        public NodeMappingEditorForm()
        {
            Text = "Node Mapping"; Width = 320; Height = 150;
            FlowLayoutPanel buttons = Views.Add(this, new FlowLayoutPanel(), DockStyle.Fill);
            // The combos go behind the buttons panel in z-order and dock first, source added last
            // so it docks at the very top above target, and the panel fills what is left.
            Controls.Add(cmbTarget); Controls.Add(cmbSource);
            // Only a real selection raises these events, so Open's reset to -1 raises none.
            cmbSource.SelectedIndexChanged += delegate { if (cmbSource.SelectedIndex >= 0 && OnSelectedSourceNodeTypeChanged != null) OnSelectedSourceNodeTypeChanged(cmbSource.SelectedIndex); };
            cmbTarget.SelectedIndexChanged += delegate { if (cmbTarget.SelectedIndex >= 0 && OnSelectedTargetNodeTypeChanged != null) OnSelectedTargetNodeTypeChanged(cmbTarget.SelectedIndex); };
            AcceptButton = Views.Button(buttons, "OK", delegate { DialogResult = DialogResult.OK; });
            CancelButton = Views.Button(buttons, "Cancel", delegate { DialogResult = DialogResult.Cancel; });
        }

        public void SetSourceNodeTypes(string[] nodeTypesNames) { cmbSource.Items.Clear(); cmbSource.Items.AddRange(nodeTypesNames); }
        public void SetTargetNodeTypes(string[] nodeTypesNames) { cmbTarget.Items.Clear(); cmbTarget.Items.AddRange(nodeTypesNames); }
        /// <summary>
        /// True only while the dialog from Open is showing.
        /// </summary>
        public bool IsEditorOpened() { return Visible; }

        /// <summary>
        /// Clears both choices, shows the dialog modally and, once it closes, raises OnApplyChanges
        /// on OK or OnCancelChanges on any other close.
        /// </summary>
        public void Open()
        {
            cmbSource.SelectedIndex = cmbTarget.SelectedIndex = -1;
            if (ShowDialog() == DialogResult.OK) { if (OnApplyChanges != null) OnApplyChanges(); }
            else if (OnCancelChanges != null) OnCancelChanges();
        }
    }

    /// <summary>
    /// The edit window: node mapping tree left, relation link combo on top, attribute mapper and
    /// condition tabs in the middle, OK and Cancel below; its child views are exposed through the
    /// interface properties.
    /// </summary>
    public class EditMappingForm : Form, IEditMappingUI
    {
        private readonly NodeMappingUIControl nodeMappingUI;
        private readonly AttributeMappingUIControl attributeMappingUI;
        private readonly NodeMappingConditionsUIControl conditionsUI;
        private readonly RelationLinkUIControl relationLinkUI;
        private readonly NodeMappingEditorForm nodeMappingEditorUI = new NodeMappingEditorForm();
        private readonly TabControl tabs;
        private InvalidMappingDisplayerForm invalidMappingDisplayerUI;
        public event OkClickedEventHandler OnOkClicked;

        public EditMappingForm()
        {
            Width = 640; Height = 480;
            // A user close, which Cancel's Close also counts as, is cancelled and turned into
            // Hide, so the same form and its child views stay alive for the next Open.
            FormClosing += delegate(object sender, FormClosingEventArgs e) { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); } };
            tabs = Views.Add(this, new TabControl(), DockStyle.Fill);
            TabPage mappers = new TabPage("Attribute Mapping"), conditions = new TabPage("Conditions");
            // The conditions tab must stay second: ActivateConditionsTab selects index 1.
            tabs.TabPages.AddRange(new[] { mappers, conditions });
            attributeMappingUI = Views.Add(mappers, new AttributeMappingUIControl(), DockStyle.Fill);
            conditionsUI = Views.Add(conditions, new NodeMappingConditionsUIControl(), DockStyle.Fill);
            nodeMappingUI = Views.Add(this, new NodeMappingUIControl { Width = 240 }, DockStyle.Left);
            relationLinkUI = Views.Add(this, new RelationLinkUIControl(), DockStyle.Top);
            FlowLayoutPanel buttons = Views.Add(this, new FlowLayoutPanel { Height = 36 }, DockStyle.Bottom);
            // OK only raises OnOkClicked; the form stays open unless a handler hides or closes it.
            AcceptButton = Views.Button(buttons, "OK", delegate { if (OnOkClicked != null) OnOkClicked(); });
            CancelButton = Views.Button(buttons, "Cancel", delegate { Close(); });
            // Bringing the tabs to the front last makes them dock after the tree, relation combo
            // and buttons, so Fill takes the space those leave.
            tabs.BringToFront();
        }

        public INodeMappingConditionsUI NodeMappingConditionsUI { get { return conditionsUI; } }
        public IAttributeMappingUI AttributeMappingUI { get { return attributeMappingUI; } }
        public INodeMappingUI NodeMappingUI { get { return nodeMappingUI; } }
        public INodeMappingEditorUI NodeMappingEditorUI { get { return nodeMappingEditorUI; } }
        public IRelationLinkUI RelationLinkUI { get { return relationLinkUI; } }

        public IInvalidMappingDisplayerUI InvalidMappingDisplayerUI
        {
            // Created on first use, with this form passed to its constructor, then kept.
            get { return invalidMappingDisplayerUI ?? (invalidMappingDisplayerUI = new InvalidMappingDisplayerForm(this)); }
        }

        /// <summary>
        /// Shows the window modelessly, so the call returns at once.
        /// </summary>
        public void Open() { Show(); }
        public void SetMappingInTitle(string mappingName) { Text = "Edit Mapping - " + mappingName; }
        public void ActivateConditionsTab() { tabs.SelectedIndex = 1; }
    }

    /// <summary>
    /// Picks an attribute and hosts the value editor the caller sets for it; the attribute combo
    /// docks at the top, the editor host fills the rest.
    /// </summary>
    public class DefaultValueMapperEditorControl : Panel, IDefaultValueMapperEditorUI
    {
        public readonly ComboBox cmbAttributes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly Panel editorHost;
        public event ChosenAttributeChangedEventHandler OnChosenAttributeChanged;
        public event DefaultValueChangedEventHandler OnDefaultValueChanged;

        public DefaultValueMapperEditorControl()
        {
            editorHost = Views.Add(this, new Panel(), DockStyle.Fill);
            Controls.Add(cmbAttributes);
            cmbAttributes.SelectedIndexChanged += delegate { if (cmbAttributes.SelectedIndex >= 0 && OnChosenAttributeChanged != null) OnChosenAttributeChanged(cmbAttributes.SelectedIndex); };
        }

        public void SetAttributes(string[] attributes) { cmbAttributes.Items.Clear(); cmbAttributes.Items.AddRange(attributes); }
        public void Open() { Show(); }

        /// <summary>
        /// Replaces the hosted editor; the editor must be a Control, else the cast throws
        /// InvalidCastException, and it is docked to the host's top.
        /// </summary>
        public void SetAttributeEditor(IEditorControlUI editorControlUI)
        {
            editorHost.Controls.Clear();
            Control editor = (Control)editorControlUI;
            editor.Dock = DockStyle.Top;
            editorHost.Controls.Add(editor);
        }

        /// <summary>
        /// Empties the attribute list and removes the hosted editor; with no selection left,
        /// OnChosenAttributeChanged is not raised.
        /// </summary>
        public void ClearContent() { cmbAttributes.Items.Clear(); editorHost.Controls.Clear(); }
    }

    /// <summary>
    /// The attribute combo is added last and docks first, so it sits above the sequence combo; each
    /// event carries the chosen index.
    /// </summary>
    public class SequenceMapperEditorControl : Panel, ISequenceMapperEditorUI
    {
        public readonly ComboBox cmbAttributes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        public readonly ComboBox cmbSequences = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        public event ChosenAttributeChangedEventHandler OnChosenAttributeChanged;
        public event ChosenSequenceChangedEventHandler OnChosenSequenceChanged;

        public SequenceMapperEditorControl()
        {
            Controls.Add(cmbSequences); Controls.Add(cmbAttributes);
            cmbAttributes.SelectedIndexChanged += delegate { if (cmbAttributes.SelectedIndex >= 0 && OnChosenAttributeChanged != null) OnChosenAttributeChanged(cmbAttributes.SelectedIndex); };
            cmbSequences.SelectedIndexChanged += delegate { if (cmbSequences.SelectedIndex >= 0 && OnChosenSequenceChanged != null) OnChosenSequenceChanged(cmbSequences.SelectedIndex); };
        }

        public void SetAttributes(string[] attributes) { cmbAttributes.Items.Clear(); cmbAttributes.Items.AddRange(attributes); }
        public void SetSequences(string[] sequences) { cmbSequences.Items.Clear(); cmbSequences.Items.AddRange(sequences); }
        public void Open() { Show(); }
        /// <summary>
        /// Clears both lists; the resulting -1 selections raise no events.
        /// </summary>
        public void ClearContent() { cmbAttributes.Items.Clear(); cmbSequences.Items.Clear(); }
    }

    /// <summary>The new mapper dialog: the mapper type, the editor of that type, OK and Cancel.</summary>
    public class CreateNewMapperEditorForm : Form, ICreateNewMapperEditorUI
    {
        public readonly CopyMapperUI copyMapperUI = new CopyMapperUI();
        public readonly DefaultValueMapperEditorControl defaultValueMapperUI = new DefaultValueMapperEditorControl();
        public readonly SequenceMapperEditorControl sequenceMapperUI = new SequenceMapperEditorControl();
        public readonly ComboBox cmbMapperType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        /// <summary>
        /// Index-parallel to the combo items: 0 Copy, 1 Default Value, 2 Sequence; picking
        /// "Sequence" (index 2) sends typeof(ISequenceMapper).
        /// </summary>
        private static readonly Type[] mapperTypes = { typeof(ICopyMapper), typeof(IDefaultValueMapper), typeof(ISequenceMapper) };
        public event ChosenMapperTypeChangedEventHandler OnChosenMapperTypeChanged;
        public event ApplyChangesEventHandler OnApplyChanges;
        public event CancelChangesEventHandler OnCancelChanges;

        public CreateNewMapperEditorForm()
        {
            Text = "New Mapper"; Width = 360; Height = 240;
            Panel host = Views.Add(this, new Panel(), DockStyle.Fill);
            // All three editors share one Fill host and start hidden; the type change handler
            // hides them all, so showing the chosen one is up to the OnChosenMapperTypeChanged
            // subscriber.
            foreach (Control editor in new Control[] { copyMapperUI, defaultValueMapperUI, sequenceMapperUI })
            {
                editor.Dock = DockStyle.Fill;
                editor.Visible = false;
                host.Controls.Add(editor);
            }
            // The type combo sits behind the host in z-order and docks first at the top.
            Controls.Add(cmbMapperType);
            cmbMapperType.Items.AddRange(new object[] { "Copy", "Default Value", "Sequence" });
            cmbMapperType.SelectedIndexChanged += delegate
            {
                // -1 comes from clearing the choice, as SelectCopyMapperUI does first, and is
                // ignored.
                if (cmbMapperType.SelectedIndex == -1) return;
                copyMapperUI.Visible = defaultValueMapperUI.Visible = sequenceMapperUI.Visible = false;
                if (OnChosenMapperTypeChanged != null) OnChosenMapperTypeChanged(mapperTypes[cmbMapperType.SelectedIndex]);
            };
            FlowLayoutPanel buttons = Views.Add(this, new FlowLayoutPanel { Height = 36 }, DockStyle.Bottom);
            AcceptButton = Views.Button(buttons, "OK", delegate { if (OnApplyChanges != null) OnApplyChanges(); });
            // Neither button closes the dialog itself; that is left to the events' handlers, for
            // example through CloseEditor.
            CancelButton = Views.Button(buttons, "Cancel", delegate { if (OnCancelChanges != null) OnCancelChanges(); });
        }

        public ICopyMapperEditorUI CopyMapperEditorUI { get { return copyMapperUI; } }
        public IDefaultValueMapperEditorUI DefaultValueMapperEditorUI { get { return defaultValueMapperUI; } }
        public ISequenceMapperEditorUI SequenceMapperEditorUI { get { return sequenceMapperUI; } }
        /// <summary>
        /// Write-only: true disables the whole form, its editors and buttons with it.
        /// </summary>
        public bool Disable { set { Enabled = !value; } }

        /// <summary>
        /// Resetting to -1 first makes setting 0 a real change, so the event fires and the copy
        /// editor is chosen again even when Copy was already selected.
        /// </summary>
        public void SelectCopyMapperUI()
        {
            cmbMapperType.SelectedIndex = -1;
            cmbMapperType.SelectedIndex = 0;
        }

        /// <summary>
        /// Shown modelessly and hidden rather than closed, so the same instance and its editors can
        /// be opened again.
        /// </summary>
        public void Open() { Show(); }
        public void CloseEditor() { Hide(); }
    }
}
