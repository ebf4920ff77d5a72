/*
 * Hosts the main window of a designer that edits profile cards, which are XML documents kept per
 * class ID and shown on a design surface inside a tab. The constructor builds the controls and
 * creates one DesignSurfaceManager, whose component and selection events mark the card unsaved and
 * decide which menu and toolbar items are enabled. New, Open and Revert first close the current
 * surface through CloseDesignSurface, which can ask to save through CheckSave; then
 * BuildProfileCard or Revert create a fresh HostControl and load the XML into it. The fields
 * m_classId, m_className, m_saved and m_revertStore are shared state that Save, SaveAs, Revert and
 * the close path read and reset. Import and Export pass file paths and the picked class IDs to a
 * lazily created ImportExportUtil.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using Exception = System.Exception;

using ClassesFilteredList = System.Collections.Generic.List<JalvoVan.Std.Application.UnifiedFormDesigner.Logic.ClassInfo>;

using VC = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.VC;
using Win32 = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.Win32;
using DesignSurface = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.DesignSurface;
using DesignSurfaceManager = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.DesignSurfaceManager;

using JalvoVan.Std.Application.UnifiedFormDesigner.GUI.UI.Controls;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;
using JalvoVan.Std.Application.UnifiedFormDesigner.GUI.Properties;
using JalvoVan.Std.Application.UnifiedFormDesigner.GUI.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    public class Editor : Form
    {
        #region Fields

        /// <summary>
        /// Tab text and window title for a card built from the template by New, before it is
        /// attached to a class.
        /// </summary>
        private const string m_defaultDocumentName = "[New Profile Card]";
        /// <summary>
        /// Lowest tab order that Reset Tab Orders uses when the open card belongs to a link class;
        /// for other classes numbering starts at 0.
        /// </summary>
        private const int m_MinLinkTabOrder = 1000;
        /// <summary>
        /// Padding applied to the designer tab page that AddDesigner creates for each new host.
        /// </summary>
        private readonly Padding m_workspacePadding = new Padding(14, 14, 14, 14);
        private readonly DockingWindowManager m_windowManager;
        private DesignSurfaceManager m_designSurfaceManager;
        private HostControl m_hostControl;
        private string m_className;
        /// <summary>
        /// -1 means the open card is not attached to a class; Save then goes through DoSaveAs
        /// first. CloseDesignSurface and a failed Open put it back to -1.
        /// </summary>
        private short m_classId = -1;
        private ISmSession m_smSession;
        private ISmClasses m_classesFilter;
        private SmGUIServices m_smGUIServices;
        /// <summary>
        /// Starts true. Component add, remove and change events set it to false; a successful Save,
        /// Open or Revert sets it back to true. CheckSave only prompts while it is false, and
        /// Save's result is derived from it.
        /// </summary>
        private bool m_saved = true;
        /// <summary>
        /// Holds the XML the open card was loaded from, keyed by the class ID in use at load time,
        /// so Revert can reload it. BuildProfileCard adds the entry and CloseDesignSurface clears
        /// the store, so in the shown flows it holds just the current card's document.
        /// </summary>
        private Dictionary<short, XmlDocument> m_revertStore = new Dictionary<short, XmlDocument>(1);
        /// <summary>
        /// Created on first use by the ImportExportUtil property.
        /// </summary>
        private ImportExportUtil m_importExportUtil = null;
        /// <summary>
        /// Created on first use by the ClassPicker property, which also hooks its loading events.
        /// </summary>
        private ClassPicker m_classPicker;
        /// <summary>
        /// Created on first use by the Storage property, and only when a session exists.
        /// </summary>
        private IStorage m_storage = null;
        #endregion

        #region Methods
        /// <summary>
        /// The session may be null; that is logged, and Storage and ClassesFilter then return null.
        /// The docking window manager is created first because it is a readonly field tied to this
        /// form.
        /// </summary>
        public Editor(ISmSession Session)
        {
            LoggerUtilities.LogDebug("Unified Web Form Designer was started. SmSession is null?: " + (Session == null));
            m_windowManager = new DockingWindowManager(this);

            System.Windows.Forms.Application.EnableVisualStyles();
            m_smSession = Session;
            // InitializeComponent has to run before Initialize and RegisterDockingWindows, because
            // both use controls that it creates.
            InitializeComponent();
            Initialize();
            RegisterDockingWindows();
        }

        /// <summary>
        /// Loads the toolbox, creates the design surface manager while m_classId is still -1, and
        /// sets the title to the bare application title.
        /// </summary>
        private void Initialize()
        {
            PopulateToolbox(m_toolbox);
            InitializeDesigner();
            SetAppTitle(null);

            m_toolbox.ItemDoubleClicked += Toolbox_ItemDoubleClicked;

            designerTabControl.SelectedIndexChanged += designerTabControl_SelectedIndexChanged;
        }

        /// <summary>
        /// Called from the Load handler, after InitializeComponent has set the default texts that
        /// are passed along with each caption key. Open, Import, Export, Save and Save As take
        /// their text from the Messages resources instead of caption keys.
        /// </summary>
        private void SetTranslations()
        {
            menuItemFile.Text = NlsUtils.GetCaption("MNIFILE.Caption", menuItemFile.Text);
            menuItemFileOpen.Text = Messages.Open;
            menuItemFileNew.Text = NlsUtils.GetCaption("MNINEW.Caption", menuItemFileNew.Text);
            menuItemFileClose.Text = NlsUtils.GetCaption("MNICLOSE.Caption", menuItemFileClose.Text);
            menuItemFileExit.Text = NlsUtils.GetCaption("MNIEXIT.Caption", menuItemFileExit.Text);
            menuItemFileExport.Text = Messages.Export;
            menuItemFileImport.Text = Messages.Import;
            menuItemFileRevert.Text = NlsUtils.GetCaption("MNIREVERT.Caption", menuItemFileRevert.Text);
            menuItemFileSave.Text = Messages.Save;
            menuItemFileSaveAs.Text = Messages.SaveAs;

            menuItemEdit.Text = NlsUtils.GetCaption("MNIEDIT.Caption", menuItemEdit.Text);
            menuItemEditCopy.Text = NlsUtils.GetCaption("MNICOPY.Caption", menuItemEditCopy.Text);
            menuItemEditCut.Text = NlsUtils.GetCaption("MNICUT.Caption", menuItemEditCut.Text);
            menuItemEditDelete.Text = NlsUtils.GetCaption("MNIDELETE.Caption", menuItemEditDelete.Text);
            menuItemEditPaste.Text = NlsUtils.GetCaption("MNIPASTE.Caption", menuItemEditPaste.Text);
            menuItemEditRedo.Text = NlsUtils.GetCaption("MNIREDO.Caption", menuItemEditRedo.Text);
            menuItemEditSelectAll.Text = NlsUtils.GetCaption("MNISELECTALL.Caption", menuItemEditSelectAll.Text);
            menuItemEditUndo.Text = NlsUtils.GetCaption("MNIUNDO.Caption", menuItemEditUndo.Text);

            menuItemView.Text = NlsUtils.GetCaption("MNIVIEW.Caption", menuItemView.Text);
            menuItemViewProperties.Text = NlsUtils.GetCaption("MNIPROPERTIES.Caption", menuItemViewProperties.Text);
            menuItemViewToolbox.Text = NlsUtils.GetCaption("MNITOOLBOX.Caption", menuItemViewToolbox.Text);
            

            menuItemTable.Text = NlsUtils.GetCaption("MNITABLE.Caption", menuItemTable.Text);
            menuItemTableDeleteColumn.Text = NlsUtils.GetCaption("MNIDELETECOLUMN.Caption", menuItemTableDeleteColumn.Text);
            menuItemTableDeleteRow.Text = NlsUtils.GetCaption("MNIDELETEROW.Caption", menuItemTableDeleteRow.Text);
            menuItemTableInsertColumn.Text = NlsUtils.GetCaption("MNIINSERTCOLUMN.Caption", menuItemTableInsertColumn.Text);
            menuItemTableInsertRow.Text = NlsUtils.GetCaption("MNIINSERTROW.Caption", menuItemTableInsertRow.Text);
            menuItemTableMergeCells.Text = NlsUtils.GetCaption("MNIMERGECELL.Caption", menuItemTableMergeCells.Text);
            menuItemTableSplitCells.Text = NlsUtils.GetCaption("MNISPLITCELL.Caption", menuItemTableSplitCells.Text);

            menuItemAlign.Text = NlsUtils.GetCaption("MNIALIGN.Caption", menuItemAlign.Text);
            menuItemAlignBottom.Text = NlsUtils.GetCaption("MNIALIGNBOTTOM.Caption", menuItemAlignBottom.Text);
            menuItemAlignCenter.Text = NlsUtils.GetCaption("MNIALIGNCENTER.Caption", menuItemAlignCenter.Text);
            menuItemAlignLeft.Text = NlsUtils.GetCaption("MNIALIGNLEFT.Caption", menuItemAlignLeft.Text);
            menuItemAlignMiddle.Text = NlsUtils.GetCaption("MNIALIGNMIDDLE.Caption", menuItemAlignMiddle.Text);
            menuItemAlignRight.Text = NlsUtils.GetCaption("MNIALIGNRIGHT.Caption", menuItemAlignRight.Text);
            menuItemAlignTop.Text = NlsUtils.GetCaption("MNIALIGNTOP.Caption", menuItemAlignTop.Text);

            menuItemInsert.Text = NlsUtils.GetCaption("MNIINSERT.Caption", menuItemInsert.Text);
            menuItemInsertTab.Text = NlsUtils.GetCaption("MNIINSERTTAB.Caption", menuItemInsertTab.Text);

            menuItemTools.Text = NlsUtils.GetCaption("MNITOOLS.Caption", menuItemTools.Text);
            menuItemToolsProjEd.Text = NlsUtils.GetCaption("MNIPROJECTION.Caption", menuItemToolsProjEd.Text);
            menuItemToolsRenameControls.Text = NlsUtils.GetCaption("MNIRENAMECONTROLS.Caption", menuItemToolsRenameControls.Text);
            menuItemToolsResetTabOrders.Text = NlsUtils.GetCaption("MNIRESETTABORDER.Caption", menuItemToolsResetTabOrders.Text);

            menuItemHelp.Text = NlsUtils.GetCaption("MNIHELP.Caption", menuItemHelp.Text);
            menuItemHelpAbout.Text = NlsUtils.GetCaption("MNIABOUT.Caption", menuItemHelpAbout.Text);


            toolStripNew.ToolTipText = NlsUtils.GetCaption("MNINEW.Hint", toolStripNew.ToolTipText);
            toolStripOpen.ToolTipText = NlsUtils.GetCaption("MNIOPEN.Hint", toolStripOpen.ToolTipText);
            toolStripSave.ToolTipText = NlsUtils.GetCaption("MNISAVE.Hint", toolStripSave.ToolTipText);
            toolStripSaveAs.ToolTipText = NlsUtils.GetCaption("MNISAVEAS.Hint", toolStripSaveAs.ToolTipText);

            toolStripCopy.ToolTipText = NlsUtils.GetCaption("MNICOPY.Hint", toolStripCopy.ToolTipText);
            toolStripCut.ToolTipText = NlsUtils.GetCaption("MNICUT.Hint", toolStripCut.ToolTipText);
            toolStripDelete.ToolTipText = NlsUtils.GetCaption("MNIDELETE.Hint", toolStripDelete.ToolTipText);
            toolStripPaste.ToolTipText = NlsUtils.GetCaption("MNIPASTE.Hint", toolStripPaste.ToolTipText);

            toolStripDeleteColumn.ToolTipText = NlsUtils.GetCaption("MNIDELETECOLUMN.Hint", toolStripDeleteColumn.ToolTipText);
            toolStripDeleteRow.ToolTipText = NlsUtils.GetCaption("MNIDELETEROW.Hint", toolStripDeleteRow.ToolTipText);
            toolStripAddColumn.ToolTipText = NlsUtils.GetCaption("MNIINSERTCOLUMN.Hint", toolStripAddColumn.ToolTipText);
            toolStripAddRow.ToolTipText = NlsUtils.GetCaption("MNIINSERTROW.Hint", toolStripAddRow.ToolTipText);
            toolStripMergeCell.ToolTipText = NlsUtils.GetCaption("MNIMERGECELL.Hint", toolStripMergeCell.ToolTipText);
            toolStripSplitCell.ToolTipText = NlsUtils.GetCaption("MNISPLITCELL.Hint", toolStripSplitCell.ToolTipText);

            toolStripAlignBottom.ToolTipText = NlsUtils.GetCaption("MNIALIGNBOTTOM.Hint", toolStripAlignBottom.ToolTipText);
            toolStripAlignCenter.ToolTipText = NlsUtils.GetCaption("MNIALIGNCENTER.Hint", toolStripAlignCenter.ToolTipText);
            toolStripAlignLeft.ToolTipText = NlsUtils.GetCaption("MNIALIGNLEFT.Hint", toolStripAlignLeft.ToolTipText);
            toolStripAlignMiddle.ToolTipText = NlsUtils.GetCaption("MNIALIGNMIDDLE.Hint", toolStripAlignMiddle.ToolTipText);
            toolStripAlignRight.ToolTipText = NlsUtils.GetCaption("MNIALIGNRIGHT.Hint", toolStripAlignRight.ToolTipText);
            toolStripAlignTop.ToolTipText = NlsUtils.GetCaption("MNIALIGNTOP.Hint", toolStripAlignTop.ToolTipText);

            dwProperties.Text = NlsUtils.GetCaption("PropertiesWindow.Caption", dwProperties.Text);
            dwToolbox.Text = NlsUtils.GetCaption("ToolboxWindow.Caption", dwToolbox.Text);
        }

        /// <summary>
        /// Lets the window manager show, hide and float the two docking windows. WindowClosed keeps
        /// the View menu check marks in step when the user closes one of them.
        /// </summary>
        private void RegisterDockingWindows()
        {
            m_windowManager.RegisterWindow(this.dwProperties);
            m_windowManager.RegisterWindow(this.dwToolbox);
            m_windowManager.WindowClosed += m_windowManager_WindowClosed;
        }

        /// <summary>
        /// The manager is created once for the life of the form, with the session and the class ID
        /// current at that time. The toolbox and the property grid are registered as services by
        /// type, so designer code can look them up through the manager.
        /// </summary>
        private void InitializeDesigner()
        {
            m_designSurfaceManager = new DesignSurfaceManager(AutoSizeDesignSurface,m_smSession,m_classId );
            DesignSurfaceManager.ComponentAdded += DesignSurfaceMgr_ComponentAdded;
            DesignSurfaceManager.ComponentRemoved += DesignSurfaceMgr_ComponentRemoved;
            DesignSurfaceManager.ComponentChanged += DesignSurfaceMgr_ComponentChanged;
            DesignSurfaceManager.SelectionChanged += DesignSurfaceMgr_SelectionChanged;

            DesignSurfaceManager.AddService(typeof(System.Drawing.Design.IToolboxService), m_toolbox);
            DesignSurfaceManager.AddService(typeof(System.Windows.Forms.PropertyGrid), m_propertyGrid);
        }

        /// <summary>
        /// Creates a new host control and places it in the single designer tab. The surface size is
        /// taken from the tab control's current size, for example 503x598 gives (int)(503*0.9)=452
        /// wide and 598/2=299 high.
        /// </summary>
        private void NewDesignSurface(string DocumentName, bool AutoLoad)
        {            
            // The grid is sited again for each new surface; CloseDesignSurface sets the site back
            // to null.
            m_propertyGrid.Site = new PropertyGridSite(DesignSurfaceManager, this);

            DesignSurfaceManager.DesignSurfaceSize = new Size((int)(this.designerTabControl.Width * 0.9), this.designerTabControl.Height / 2);

            // From here on the HostControl property returns this new host, so the three handlers
            // below are attached to every host that gets created.
            m_hostControl = DesignSurfaceManager.GetNewHost(AutoLoad);
            m_hostControl.TabSelected += HostControl_TabClicked;
            m_hostControl.AfterCopyEvent += AfterCopy;
            m_hostControl.RequestDocumentName += this.HostControl_RequestDocumentName;
            

            // AddDesigner clears every existing tab before it adds this one, so only one design
            // tab exists at a time.
            AddDesigner(DocumentName);
            SetDesignMode(true);

            // Subscribe to Undo/Redo commands changes
            IMenuCommandService menuService = HostControl.MenuCommandService;
            MenuCommand command = menuService.FindCommand(StandardCommands.Undo);
            if (command != null)
            {
                command.Enabled = false;
                command.CommandChanged += UndoCommandChanged;
            }
            command = menuService.FindCommand(StandardCommands.Redo);
            if (command != null)
            {
                command.Enabled = false;
                command.CommandChanged += RedoCommandChanged;
            }

            // Paste stays disabled until AfterCopy finds data on the clipboard.
            SetPastModeForSelection(false);
        }

        /// <summary>
        /// Closes the surface in tab 0, removes the tab and respects the user's answer to the save
        /// prompt.
        /// </summary>
        private DialogResult CloseDesignSurface()
        {
            return CloseDesignSurface(false);
        }

        /// <summary>
        /// With Force true, the answer to the save prompt cannot stop the close; the prompt itself
        /// is still shown while the card is unsaved.
        /// </summary>
        private DialogResult CloseDesignSurface(bool Force)
        {
            return CloseDesignSurface(0, true, Force);
        }

        /// <summary>
        /// Used by the tab-close handlers, which pass removeTab false because the tab control
        /// removes the tab itself.
        /// </summary>
        private DialogResult CloseDesignSurface(int index, bool removeTab)
        {
            return  CloseDesignSurface(index,removeTab, false);
        }

        /// <summary>
        /// Returns OK when nothing is open. Otherwise it asks CheckSave, then clears the revert
        /// store, disposes the active surface, resets m_classId, detaches the property grid,
        /// empties the component list, optionally closes the tab and disables design mode.
        /// </summary>
        private DialogResult CloseDesignSurface(int index, bool removeTab, bool force)
        {
            

            if (DesignSurfaceManager.ActiveDesignSurface == null)
                return DialogResult.OK;

            // CheckSave can show a Yes/No/Cancel prompt and may run Save. Cancel, or a Save that
            // leaves the card unsaved, stops the close unless force is set.
            DialogResult haveToSave = CheckSave();
            if (!force & haveToSave != DialogResult.OK)
                return haveToSave;

            // The stored document belongs to the card being closed. Revert copies the store before
            // calling here and puts it back afterwards.
            m_revertStore.Clear();

            DesignSurfaceManager.ActiveDesignSurface.Dispose();
            m_classId = -1;
            // Dispose of designer surface
            m_propertyGrid.Site = null;
            m_propertyGrid.SelectedObjects = null;
            cmbComponents.Items.Clear();

            if (removeTab)
                designerTabControl.CloseTab(index);

            SetAppTitle(null);
            SetDesignMode(false);

            if (designerTabControl.TabPages.Count == 0)
                return DialogResult.OK;

            return DialogResult.OK;
        }

        /// <summary>
        /// Turns on or off, as one group, every command that needs an open card. Open, New, Import,
        /// Export, View and Help are not in the group, so they stay usable when no card is open.
        /// </summary>
        private void SetDesignMode(bool enable)
        {
            m_toolbox.Enabled = menuItemFileClose.Enabled = menuItemFileRevert.Enabled =
                menuItemFileSave.Enabled = toolStripSave.Enabled = menuItemFileSaveAs.Enabled = toolStripSaveAs.Enabled =
                    menuItemEdit.Enabled = toolStripEdit.Enabled = menuItemInsert.Enabled = toolStripInsert.Enabled =
                        menuItemTable.Enabled = toolStripTable.Enabled = menuItemTools.Enabled =
                        menuItemFilePrint.Enabled = menuItemFilePageSetup.Enabled = menuItemFilePrintPreview.Enabled = enable;
        }

        /// <summary>
        /// Keeps Edit &gt; Undo in step with the designer's Undo command; Redo below works the same
        /// way.
        /// </summary>
        private void UndoCommandChanged(object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            menuItemEditUndo.Enabled = command.Enabled;
        }

        private void RedoCommandChanged(object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            menuItemEditRedo.Enabled = command.Enabled;
        }

        /// <summary>
        /// Called from SelectionChanged with true when the selection holds at least one IVCControl.
        /// The same state is passed on to the host so its own edit commands match.
        /// </summary>
        private void SetDesignModeForSelection(bool enable)
        {
            toolStripMergeCell.Enabled = menuItemTableMergeCells.Enabled = toolStripSplitCell.Enabled = menuItemTableSplitCells.Enabled
                = toolStripAlign.Enabled = menuItemAlign.Enabled = toolStripCut.Enabled = menuItemEditCut.Enabled
                    = toolStripCopy.Enabled = menuItemEditCopy.Enabled = enable;
            
            if (HostControl != null)
                HostControl.SetEditEnabled(enable);
        }

        /// <summary>
        /// Delete is allowed for tabs as well as controls, so it can be enabled while Cut, Copy,
        /// Merge and Align are not.
        /// </summary>
        private void SetDeleteModeForSelection(bool enable)
        {
            toolStripDelete.Enabled = menuItemEditDelete.Enabled = enable;

            if (HostControl != null)
                HostControl.SetDeleteEnabled(enable);
        }

        /// <summary>
        /// Paste is turned off for every new surface and turned on by AfterCopy.
        /// </summary>
        private void SetPastModeForSelection(bool enable)
        {
            toolStripPaste.Enabled = menuItemEditPaste.Enabled = enable;

            if (HostControl != null)
                HostControl.SetPastEnabled(enable);
        }

        /// <summary>
        /// Clears the tabs, adds one tab titled tabText and docks the host in it.
        /// RaiseControlEvents is switched off while this happens, and the caller's value is
        /// restored at the end.
        /// </summary>
        private void AddDesigner(string tabText)
        {
            // This also removes the XML viewer or preview tabs, if any were added.
            this.designerTabControl.TabPages.Clear();
            m_toolbox.DesignerHost = HostControl.DesignerHost;

            bool raiseControlEvents = DesignSurfaceManager.RaiseControlEvents;
            DesignSurfaceManager.RaiseControlEvents = false;

            this.designerTabControl.TabPages.Add(tabText);
            // The tab that was just added is the last one in the collection.
            var xx = this.designerTabControl.TabPages[this.designerTabControl.TabPages.Count - 1];
            // The tab control uses a fixed item width of 160, so a long card name can be cut off;
            // the tooltip shows the full name.
            xx.ToolTipText = xx.Text;
            xx.Padding = m_workspacePadding;

            xx.MouseDown += new MouseEventHandler(Tab_MouseDown);
            // Attach the HostControl to the new Tab
            HostControl.Dock = DockStyle.Fill;
            HostControl.Parent = xx;

            // Notifies the component change service that the root component's Controls property is
            // about to change.
            IComponentChangeService componentChangeService = (IComponentChangeService)HostControl.DesignerHost.GetService(typeof(IComponentChangeService));
            componentChangeService.OnComponentChanging(HostControl.DesignerHost.RootComponent, TypeDescriptor.GetProperties(m_hostControl.DesignerHost.RootComponent)["Controls"]);

            // CloseDesignSurface, CheckSave, Open and Revert all act on the surface set as active
            // here.
            DesignSurfaceManager.ActiveDesignSurface = HostControl.DesignSurface;
            DesignSurfaceManager.RaiseControlEvents = raiseControlEvents;
        }

        /// <summary>
        /// The tab text "XML viewer" and the TreeView name "Data" are what
        /// designerTabControl_SelectedIndexChanged looks for, so they have to stay in step with
        /// that handler.
        /// </summary>
        private void CreateNewXMLTAB()
        {
            designerTabControl.TabPages.Add("XML viewer");

            TreeView tv = new TreeView();
            tv.Name = "Data";
            var ss = designerTabControl.TabPages[designerTabControl.TabPages.Count -1];

            ss.Controls.Add(tv);
            tv.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// Adds a tab with a WebBrowser named previewData, which goes to a fixed address as soon as
        /// it is created.
        /// </summary>
        private void CreateNewPreviewTAB()
        {
            designerTabControl.TabPages.Add("Preview viewer");

            WebBrowser wb = new WebBrowser();
            wb.Name = "previewData";
            var ss = designerTabControl.TabPages[designerTabControl.TabPages.Count -1];

            ss.Controls.Add(wb);
            wb.Dock = System.Windows.Forms.DockStyle.Fill;
            wb.Navigate("http://localhost/WebEditor/Default.aspx");            
        }

        /// <summary>
        /// The wait cursor is set and Refresh forces a repaint before the paste command runs, so
        /// the cursor is visible while the paste works; the default cursor is restored afterwards.
        /// </summary>
        private void Paste()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Refresh();
            InvokeMenuService(StandardCommands.Paste);
            this.Cursor = this.DefaultCursor;
        }

        private void Copy()
        {
            InvokeMenuService(StandardCommands.Copy);
        }

        /// <summary>
        /// Raised by the host after a copy. Paste is enabled only when the host reports that data
        /// reached the clipboard.
        /// </summary>
        private void AfterCopy(object sender, EventArgs e)
        {
            if (HostControl.isDataCopiedToClipboard())
                    SetPastModeForSelection(true);
        }

        private void Delete()
        {
            InvokeMenuService(StandardCommands.Delete);
        }

        /// <summary>
        /// The parameter hides the field of the same name; Initialize passes that same field in.
        /// </summary>
        private void PopulateToolbox(Logic.ToolboxService m_toolbox)
        {
            m_toolbox.LoadToolbox();
        }

        /// <summary>
        /// Cut, Copy, Paste, Delete and Select All all run through the host's menu command service.
        /// </summary>
        private void InvokeMenuService(CommandID Command)
        {
            HostControl.InvokeMenuService(Command);           
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Restricted components are kept out of the component list and return before the card is
        /// marked unsaved.
        /// </summary>
        private void DesignSurfaceMgr_ComponentAdded(ComponentEventArgs e)
        {
            if (DesignSurface.IsRestricted(e.Component, Restrictions.ComponentList))
                return;

            cmbComponents.AddItem(e.Component);
            m_saved = false;
        }

        /// <summary>
        /// Every removal marks the card unsaved, whether or not the component was listed.
        /// </summary>
        private void DesignSurfaceMgr_ComponentRemoved(ComponentEventArgs e)
        {
            cmbComponents.Items.Remove(e.Component);
            m_saved = false;
        }

        private void DesignSurfaceMgr_ComponentChanged(ComponentChangedEventArgs e)
        {
            m_saved = false;
        }

        /// <summary>
        /// Edit and delete states are worked out from the full selection, restricted components
        /// included. The property grid and the component list get the selection with restricted
        /// components removed. For example, a selected tab alone enables Delete but not Cut or
        /// Copy, and the list shows an item only when exactly one unrestricted component is
        /// selected.
        /// </summary>
        private void DesignSurfaceMgr_SelectionChanged(ICollection SelectedComponents)
        {
            object[] selection = new object[SelectedComponents.Count];
            SelectedComponents.CopyTo(selection, 0);
            SetDesignModeForSelection(SelectionIsValidForEditing(selection));
            SetDeleteModeForSelection(SelectionIsValidForDelete(selection));

            object[] selectionWithoutRestrictions = DesignSurface.RemoveRestrictedComponents(SelectedComponents, Restrictions.ComponentList);

            if (selectionWithoutRestrictions.Length == 0)
            {
                // Setting SelectedObject to null clears the grid when nothing editable is
                // selected.
                m_propertyGrid.SelectedObject = null;
            }
            else
            {
                m_propertyGrid.SelectedObjects = selectionWithoutRestrictions;
            }

            if (selectionWithoutRestrictions.Length == 1)
            {
                cmbComponents.SelectedItem = selectionWithoutRestrictions[0];
            }
            else
            {
                cmbComponents.SelectedItem = null;
            }
        }

        /// <summary>
        /// True as soon as one element is an IVCControl; an empty selection gives false.
        /// </summary>
        private bool SelectionIsValidForEditing(ICollection collection)
        {
            foreach (object obj in collection)
            {
                if (obj is VC.IVCControl)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same as SelectionIsValidForEditing, but a tab also counts, so Delete can act on tabs.
        /// </summary>
        private bool SelectionIsValidForDelete(ICollection collection)
        {
            foreach (object obj in collection)
            {
                if ((obj is VC.IVCTab) || (obj is VC.IVCControl))
                    return true;
            }

            return false;
        }

        private void ToggleWindow(DockingWindow window)
        {
            m_windowManager.Toggle(window);
        }

        /// <summary>
        /// Null or empty gives the bare application title; a name "Card" gives "Card - " followed
        /// by the application title.
        /// </summary>
        private void SetAppTitle(string name)
        {
            this.Text = (String.IsNullOrEmpty(name) ? "" : name + " - ") + Messages.ApplicationTitle;
        }

        private void New()
        {
            Open(true);
        }

        /// <summary>
        /// When opening, the class picker comes first, so cancelling it leaves the current card
        /// untouched. Then the current surface is closed, which may prompt to save, and the card is
        /// built from the template (New) or from storage. After loading, the selection is cleared
        /// and the card counts as saved.
        /// </summary>
        private void Open(bool New)
        {
            ClassesFilteredList filteredlist = null;
            if (!New)
            {
                filteredlist = ClassPicker.ShowAllClassesWithFilterClasses(ClassesFilter, false, Messages.Open.Replace("&", ""));

                // A null list means the picker was cancelled; an empty list means nothing was
                // picked.
                if (filteredlist == null || filteredlist.Count == 0)
                {
                    return;
                }
                
            }

            // Stops here if the user cancelled the save prompt or the save failed.
            if (CloseDesignSurface() != DialogResult.OK)
                return;

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            //This makes sure the wait cursor is shown before the main thread
            //goes off loading all the profile cards
            this.Refresh();
            

            // Get XmlDocument
            if (New)
            {
                // A new card is built from the template resource. m_classId stays -1, so its first
                // Save goes through DoSaveAs.
                XmlDocument pc = new XmlDocument();
                pc.LoadXml(Resources.PCTemplateString);
                m_className = m_defaultDocumentName;
                BuildProfileCard(pc);
            }
            else
            {
                // Only the first picked class is opened.
                m_classId = filteredlist[0].Id;
                m_className = filteredlist[0].Name;

                //check if the profile document esistes in profile cards
                if (Storage.ProfileCardExists(m_classId))
                {
                    XmlDocument pc = Storage.GetProfileCard(m_classId);
                    BuildProfileCard(pc);
                }
                else
                {
                    // With no card of its own, the class uses the card of its nearest ancestor
                    // that has one. That document is loaded under the picked class's ID, so a
                    // later Save stores it for the picked class.
                    XmlDocument pc = GetParentClassPc(m_classId);
                    if (pc != null)
                    {
                        BuildProfileCard(pc);
                    }
                    else
                    {
                        // Neither the class nor any ancestor has a card. The class ID is reset,
                        // and the surface closed above stays closed.
                        MessageBox.Show(string.Format(Messages.ProfileCardDoesntExist, m_className), Messages.ProfileCardDoesntExistCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        m_classId = -1;
                        this.Cursor = this.DefaultCursor;
                        return;
                    }

                }
                
            }

            // BuildProfileCard catches load errors, so these steps also run after a failed load.
            // m_saved is set true afterwards, which overrides any unsaved marks that component
            // events raised during loading.
            DesignSurfaceManager.ActiveDesignSurface.IsLoading = false;
            SelectionService.SetSelectedComponents(null);
            m_saved = true;
            this.Cursor = this.DefaultCursor;
            return;
        }

        /// <summary>
        /// Walks up the ParentClass chain, starting from the parent of classId, and returns the
        /// first ancestor card found. The loop ends when ParentClass is 0 or less. For example,
        /// class 12 with parent 7 whose parent is 0: class 7 is checked, then the loop stops and
        /// null is returned.
        /// </summary>
        private XmlDocument GetParentClassPc(short classId)
        {
            while ( (classId =m_smSession.MetaInfo.get_SmClass(classId).ParentClass) > 0 )
            {
                if (Storage.ProfileCardExists(classId))
                {
                    return Storage.GetProfileCard(classId);  
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a new surface titled m_className, stores the document for Revert and loads it
        /// into the host. Layout is suspended during the load. Status, title and cursors are reset
        /// whether or not loading succeeded.
        /// </summary>
        private void BuildProfileCard(XmlDocument pc)
        {
            SetStatus("Loading...");

            NewDesignSurface(m_className, false);
            this.Cursor = HostControl.Cursor = Cursors.WaitCursor;
            this.Refresh();
            
            // The document is stored before loading, so Revert has it even if the load below
            // fails. For a new card the key is -1.
            m_revertStore.Add(m_classId, pc);

            this.SuspendLayout();

            try
            {
                HostControl.LoadProfileCard(m_classId, pc);
            }
            catch (Exception ex)
            {
                // A schema validation error gets the invalid-XML message and any other exception
                // the generic load-failure message. Either way the designer keeps whatever was
                // loaded.
                String exceptionMsg;

                if (ex is XmlSchemaValidationException)
                    exceptionMsg = Messages.InvalidProfileCardXml;
                else
                    exceptionMsg = Messages.ProfileCardFailedToLoad;

                MessageBox.Show(exceptionMsg, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.ResumeLayout();

            SetStatus(null);
            SetAppTitle(m_className);
            this.Cursor = HostControl.Cursor = DefaultCursor;
        }

        /// <summary>
        /// After the user confirms, the store, name and class ID are backed up, because
        /// CloseDesignSurface clears the store and resets the ID. The close is forced so a Cancel
        /// answer to the save prompt cannot stop it. The stored document is then loaded into a new
        /// surface directly, without BuildProfileCard's status text and error dialog.
        /// </summary>
        private void Revert()
        {
            if (MessageBox.Show(Messages.RevertConfirm, Messages.ApplicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // Backup the revert store
            Dictionary<short, XmlDocument> bkup = new Dictionary<short, XmlDocument>(m_revertStore);
            string bkupName = m_className;
            short bkupKey = m_classId;

            if (CloseDesignSurface(true) != DialogResult.OK)
                return;

            // Restore the revert store
            m_revertStore = bkup;
            m_className = bkupName;
            m_classId = bkupKey;

            NewDesignSurface(m_className, false);

            // The store holds only the document of the open form, so it is taken whatever class
            // ID it was stored under.
            XmlDocument revertDoc = null;
            foreach (XmlDocument doc in m_revertStore.Values)
                revertDoc = doc;

            HostControl.LoadProfileCard(m_classId, revertDoc);

            DesignSurfaceManager.ActiveDesignSurface.IsLoading = false;
            SetAppTitle(m_className);
            m_saved = true;
        }

        /// <summary>
        /// Gets the common GUI service from the session by name and opens its About dialog. A
        /// failure is only logged, so the user sees nothing.
        /// </summary>
        private void About()
        {
            try
            {
                SmCommonGUI smGUI = (SmCommonGUI)m_smSession.GetService("SmGUISrv.SmCommonGUI");

                ISmRawCommonDialogs rd = (ISmRawCommonDialogs)smGUI.Dialogs;

                rd.OpenJalvoVanAbout((SmSession)m_smSession);
            }
            catch (Exception ex)
            {
                LoggerUtilities.LogError("WFD About:" + ex.Message);
            }
        }

        /// <summary>
        /// A null answer from the prompt means the user cancelled. A duplicate tab name is reported
        /// as a warning; other exceptions are not caught here.
        /// </summary>
        private void AddTab()
        {
            string input = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.InputBox.PromptForString("New Tab Name...", this);
            if (input == null)
            {
                return;
            }

            try
            {
                HostControl.AddTab(input);
            }
            catch (JalvoVan.Std.Application.UnifiedFormDesigner.Logic.TabAlreadyExsistsException ex)
            {
                MessageBox.Show(ex.Message, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void AddRow()
        {
            HostControl.AddRow();
        }

        private void AddColumn()
        {
            HostControl.AddColumn();
        }

        /// <summary>
        /// A NoSelectionException shows a hint. Other exceptions are caught and produce no message.
        /// DeleteRow follows the same pattern.
        /// </summary>
        private void DeleteColumn()
        {
            try
            {
                HostControl.DeleteSelectedColumns();
            }
            catch(Exception ex)
            {
                if (ex is NoSelectionException)
                    MessageBox.Show(Messages.NoColumnSelected, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void DeleteRow()
        {
            try
            {
                HostControl.DeleteSelectedRows();
            }
            catch(Exception ex)
            {
                if (ex is NoSelectionException)
                    MessageBox.Show(Messages.NoRowSelected, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
           
        }

        /// <summary>
        /// Success returns silently. The three known failures map to their own messages, and any
        /// other result shows the fallback text "Unexpected result".
        /// </summary>
        private void MergeCells()
        {
            MergeCellsResult result = HostControl.MergeSelectedCells();
            if (result == MergeCellsResult.Success)
                return;

            string message = "Unexpected result";

            switch (result)
            {
                case MergeCellsResult.InvalidControlCount:
                    message = Messages.InvalidControlCountInCells;
                    break;
                case MergeCellsResult.LessThanTwoCellsSelected:
                    message = Messages.LessThanTwoCellsSelected;
                    break;
                case MergeCellsResult.NotInSameTableArea:
                    message = Messages.SelectionMustBeRectangle;
                    break;
            }

            MessageBox.Show(message, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Success and any result not listed produce no message; the two listed failures show an
        /// information box owned by this form.
        /// </summary>
        private void SplitCells()
        {
            SplitCellResult result = HostControl.SplitSelectedCells();

            switch (result)
            {
                case SplitCellResult.Success:
                    break; //expected result

                case SplitCellResult.NoControlSelected:
                    MessageBox.Show(this, Messages.NoControlsSelected, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                case SplitCellResult.SquareAreaSelected:
                    MessageBox.Show(this, Messages.NoMergesFound, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);                    
                    break;
            }
        }

        /// <summary>
        /// Null resets the label to the idle text without repainting. Any other text forces a
        /// repaint so it shows before the blocking work that follows.
        /// </summary>
        private void SetStatus(String Message)
        {
            if (Message == null)
            {
                toolStripStatusLabel1.Text = Messages.Idle;
            }
            else
            {
                toolStripStatusLabel1.Text = Message;
                this.Refresh();
            }
        }

        /// <summary>
        /// An unattached card (-1) is first attached through DoSaveAs, with a warning and a
        /// different picker caption when attributes are missing; cancelling returns Cancel. An
        /// attached card with missing attributes is not written. The result comes from m_saved
        /// afterwards: OK if the card counts as saved, even when nothing was written this time,
        /// otherwise No.
        /// </summary>
        private DialogResult Save()
        {
            bool canSave = true;

            if (m_classId == -1)
            {
                bool Missing = HostControl.AttributesAreMissing();

                if (Missing)
                {
                    MessageBox.Show(this, Logic.Messages.AttachToClassAndSetAttributes, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
                // After attaching, canSave is still true, so the card is written even if
                // attributes are still missing.
                if (DoSaveAs(Missing ? Messages.AttachToClass : Messages.SaveAs) == DialogResult.Cancel)
                    return DialogResult.Cancel;
            }
            else
            {
                if (HostControl.AttributesAreMissing())
                {
                    MessageBox.Show(this, Logic.Messages.AttributeIsNull, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    canSave = false;
                }
            }

            if (canSave)
            {
                SetStatus("Saving...");
                this.Cursor = Cursors.WaitCursor;

                // A null document from the host means nothing is stored; m_saved stays as it was
                // and the failure box is shown.
                XmlDocument pc = HostControl.Save();
                if (pc != null)
                {
                    m_saved = true;
                    Storage.SaveProfileCard(m_classId, pc);
                }
                else
                {
                    MessageBox.Show(Messages.SaveFailed, Messages.SaveFailedCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            SetStatus(null);
            this.Cursor = this.DefaultCursor;

            if (m_saved == false)
            {
                return DialogResult.No;
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Clears the picker's previous selection and lets the user pick a class. Cancel returns
        /// Cancel. The host is attached to the first picked class and tab 0 is renamed; m_className
        /// and the window title are left as they were.
        /// </summary>
        private DialogResult DoSaveAs(string Caption)
        {
            ClassPicker.ClearSelection();
            ClassesFilteredList filteredlist = ClassPicker.ShowAllClassesWithFilterClasses(ClassesFilter, false, Caption);

            if (filteredlist == null)
                return DialogResult.Cancel;

            m_classId = filteredlist[0].Id;
            HostControl.AttachToClass(m_classId);
            designerTabControl.TabPages[0].Text = filteredlist[0].Name;
            return DialogResult.OK;
        }

        /// <summary>
        /// After attaching, Save takes the attached path, so missing attributes now block the write
        /// with a warning.
        /// </summary>
        private void SaveAs()
        {
            if (DoSaveAs(Messages.SaveAs.Replace("&", "")) == DialogResult.Cancel)
                return;

            Save();
        }

        #region Import Export

        /// <summary>
        /// start the import procedure:
        /// pick import file,
        /// import process will based on the import file:
        /// filter and pick the classes to import
        /// and or update the profiles and or xml definition of the those classes
        /// </summary>
        private void Import()
        {
            // Pick a file to import
            string filePath = GetOpenFilePath();

            // GetOpenFilePath returns an empty string when the dialog is cancelled.
            if (String.IsNullOrEmpty(filePath))
                return;

            // Validate the import file
            XmlDocument xmlDocToImport = GetValidXmlToImport(filePath);
            if (xmlDocToImport == null)
                return; //validation failed

            // Get a list of class-ids matching the import-file classes
            ISmClasses filteredClasses = ImportExportUtil.GetClassesToImport(xmlDocToImport);

            // Null means no class in the system matched the classes in the file.
            if (filteredClasses == null)
            {
                MessageBox.Show(Messages.NoMatchingClassesForImport);
                return;
            }

            // The picker allows several classes to be picked here.
            ClassesFilteredList selectedClasses = ClassPicker.ShowClasses(filteredClasses,
                                                                true, Messages.Import.Replace("&", ""));

            if (selectedClasses == null || selectedClasses.Count <= 0)
                return; //classes weren't selected or dialog was canceled
            // The wait cursor is set only after the picker closes, so it does not cover the
            // dialog.
            Cursor = Cursors.WaitCursor;
            List<short> selectedClassIds = GetClassIds(selectedClasses);

            // Get the names of the selected classes that already have profile cards
            List<string> classesToOverwrite = ImportExportUtil.GetExistingClasses(selectedClassIds);

            if (classesToOverwrite != null && classesToOverwrite.Count > 0)
            {
                StringBuilder sb = new StringBuilder();

                // Joins the names with commas, for example A, B and C become "A, B, C".
                for (int i = 0; i < classesToOverwrite.Count; i++)
                {
                    sb.Append(classesToOverwrite[i]);
                    if (i < classesToOverwrite.Count - 1)
                        sb.Append(", ");
                }

                if (MessageBox.Show(this,
                                    string.Format(Messages.OverwriteExistingClassesOnImport, sb.ToString()),
                                    Messages.ApplicationTitle,
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Question) != DialogResult.OK)
                {
                    // Declining the overwrite leaves storage untouched and restores the cursor.
                    Cursor = Cursors.Default;
                    return;
                }
            }

            // Import
            bool succeeded = ImportExportUtil.Import(filePath, xmlDocToImport, selectedClassIds);

            //restore
            Cursor = Cursors.Default;

            // Import works on storage only; a card that is open in the designer is not reloaded.
            if (succeeded)
                MessageBox.Show(Messages.ImportSucceeded, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(Messages.ImportFailed, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Gets the currently selected (active) document name
        /// </summary>
        private string SelectedDocumentName
        {
            // Returns null when no tab is selected. The host asks for this through its
            // RequestDocumentName event.
            get
            {
                if (designerTabControl == null || designerTabControl.SelectedTab == null)
                    return null;

                return designerTabControl.SelectedTab.Text;
            }
        }

        /// <summary>
        /// Returns OK when nothing is open or nothing changed. Otherwise the user is asked, with
        /// Cancel as the default button: No discards and returns OK, Yes returns Save's result (OK,
        /// No or Cancel), and Cancel returns Cancel. Callers stop on any result other than OK.
        /// </summary>
        private DialogResult CheckSave()
        {
            if (DesignSurfaceManager.ActiveDesignSurface == null)
                return DialogResult.OK;

            if (m_saved)
                return DialogResult.OK;

            DialogResult ans = MessageBox.Show(Messages.SavePrompt, Messages.SavePromptCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);

            if (ans == DialogResult.No)
            {
                return DialogResult.OK;
            }
            else if (ans == DialogResult.Yes)
            {
                return Save();
            }
            else
            {
                return DialogResult.Cancel;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Captions are translated at Load, after the constructor has built all the controls.
        /// </summary>
        private void Editor_Load(object sender, EventArgs e)
        {
            // Set the language
            SetTranslations();
        }

        /// <summary>
        /// Closes the surface without removing the tab, then closes the tab only if the user did
        /// not cancel at the save prompt.
        /// </summary>
        private void designerTabControl_TabCloseRequest(int TabIndex)
        {
            if (CloseDesignSurface(TabIndex, false) == DialogResult.OK)
            {
                designerTabControl.CloseTab(TabIndex);
            }
        }

        /// <summary>
        /// Raised after a tab has closed; runs the surface close for that index without removing a
        /// tab.
        /// </summary>
        private void designerTabControl_TabClosed(int TabIndex)
        {
            this.CloseDesignSurface(TabIndex,false);
        }

        /// <summary>
        /// When the tab titled "XML viewer" is selected, the current card is saved to XML through
        /// the host and shown in the tree named "Data". A null document leaves the tree as it was.
        /// </summary>
        private void designerTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TabControl tc = (System.Windows.Forms.TabControl)sender;
            if (tc.SelectedIndex > -1 && designerTabControl.TabPages.Count > 0)
            {
                var xx = designerTabControl.TabPages[tc.SelectedIndex];
                if (xx.Text == "XML viewer")
                {
                    XmlDocument pc = HostControl.Save();
                    if (pc != null)
                    {
                        XMLTreeFormatter.FormatXML(pc, (TreeView)xx.Controls["Data"]);
                    }
                }
            }
        }

        /// <summary>
        /// Selects in the designer the component picked in the list. For a control, its tab page is
        /// brought to the front first.
        /// </summary>
        private void cmbComponents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbComponents.SelectedItem == null)
                return;

            ISelectionService selectionService = SelectionService;

            ArrayList selected = new ArrayList();
            // Switching the tab can change the list's selection, so the index picked by the user
            // is stored and put back afterwards.
            int tempCmbIndex  = cmbComponents.SelectedIndex;
            selected.Add(cmbComponents.SelectedItem);

            //We cannot simply work by the components.selectedItem because it can either a TabPage or a Control
            //in our designer. We must handle this 2 cases for compatiblity. So, in case that the selected object is a
            //control, we invoke writing the properties of the items' parent which is the TabPage

            if (cmbComponents.SelectedItem is Logic.IDesignerControl)
            {
                Logic.IDesignerControl selectedControl = (Logic.IDesignerControl)cmbComponents.SelectedItem;

                // A control without a tab page is selected directly, without switching tabs.
                if (selectedControl.TabPage != null)
                    //this item was added invoking the items in the properties section, hence no tabPage
                    ((System.Windows.Forms.TabControl)selectedControl.TabPage.Parent).SelectedTab = selectedControl.TabPage;

                cmbComponents.SelectedIndex = tempCmbIndex;
                
            }

            // Selecting a component that is already selected is skipped, so SelectionChanged is
            // not raised again to set this list once more.
            if (cmbComponents.SelectedItem != null && !selectionService.GetComponentSelected(cmbComponents.SelectedItem))
            {
                selectionService.SetSelectedComponents(selected);
            }
        }

        private void Toolbox_ItemDoubleClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking a tab in the host selects that tab in the list, which then selects it in the
        /// designer through cmbComponents_SelectedIndexChanged.
        /// </summary>
        private void HostControl_TabClicked(CTabPage Tab)
        {
            cmbComponents.SelectedItem = Tab;            
        }

        private string HostControl_RequestDocumentName()
        {
            return this.SelectedDocumentName;
        }

        private void menuItemFileNew_Click(object sender, EventArgs e)
        {
            New();
        }

        private void menuItemFileOpen_Click(object sender, EventArgs e)
        {
            Open(false);
        }

        private void menuItemInsertTab_Click(object sender, EventArgs e)
        {
            AddTab();
        }

        private void menuItemEditUndo_Click(object sender, EventArgs e)
        {
            HostControl.InvokeMenuService(StandardCommands.Undo);
        }

        private void menuItemEditRedo_Click(object sender, EventArgs e)
        {
            HostControl.InvokeMenuService(StandardCommands.Redo);
        }

        private void menuItemEditDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// The close result is not used here; a cancelled prompt simply leaves the card open.
        /// </summary>
        private void menuItemClose_Click(object sender, EventArgs e)
        {
            CloseDesignSurface();
        }

        private void menuItemCut_Click(object sender, EventArgs e)
        {
            InvokeMenuService(StandardCommands.Cut);
        }

        private void menuItemPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// Select All does nothing until a host exists.
        /// </summary>
        private void menuItemSelectAll_Click(object sender, EventArgs e)
        {
            if (HostControl != null)
                InvokeMenuService(StandardCommands.SelectAll);
        }

        private void menuItemFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void menuItemViewProperties_Click(object sender, EventArgs e)
        {
            ToggleWindow(dwProperties);
        }

        private void menuItemViewToolbox_Click(object sender, EventArgs e)
        {
            ToggleWindow(dwToolbox);
        }

        private void menuItemInsertColumn_Click(object sender, EventArgs e)
        {
            AddColumn();
        }

        private void menuItemInsertRow_Click(object sender, EventArgs e)
        {
            AddRow();
        }

        private void menuItemMergeCells_Click(object sender, EventArgs e)
        {
            MergeCells();
        }

        private void menuItemSplitCells_Click(object sender, EventArgs e)
        {
            SplitCells();
        }

        /// <summary>
        /// The GUI services object is fetched from the session on every click and kept in
        /// m_smGUIServices. Any failure is shown with the exception's message.
        /// </summary>
        private void menuItemToolsProjEd_Click(object sender, EventArgs e)
        {
            try
            {
                m_smGUIServices = (SmGUIServices)m_smSession.GetService("SmGUISrv.SmGUIServices");
                ((ISmRawGUIStore)m_smGUIServices.GUIStore).ProjectionMaintenance();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Projection Maintenance", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For example, a link class starts numbering at 1000 and any other class at 0.
        /// </summary>
        private void menuItemToolsResetTabOrders_Click(object sender, EventArgs e)
        {
            int startRange = 0;
            if (IsClassAffectedIsALink()) //fix the minimum tabOrder that is used in ResetTabOrders method.
            {
                startRange = m_MinLinkTabOrder;
            }

            HostControl.ResetTabOrders(startRange);
        }

        /// <summary>
        /// False when there is no surface or its class ID is 0 or less, for example a new card that
        /// is not yet attached. The four link and attachment-link class types count as links.
        /// </summary>
        private bool IsClassAffectedIsALink()
        {
            if (HostControl.DesignSurface != null && HostControl.DesignSurface.ClassId > 0)
            {
                ISmClass classAffected = m_smSession.MetaInfo.get_SmClass(HostControl.DesignSurface.ClassId);

                if ((classAffected.ClassType == ClassTypeEnum.SM_CLASS_TYPE_LINK)
                 || (classAffected.ClassType == ClassTypeEnum.SM_CLASS_TYPE_LINK_WITH_FROM_TO_CARD)
                 || (classAffected.ClassType == ClassTypeEnum.SM_CLASS_TYPE_LINK_WITH_FROM_TO_MANY)
                 || (classAffected.ClassType == ClassTypeEnum.SM_CLASS_TYPE_ATTACHMENT_LINK))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Cancel returns quietly and text that is not an integer shows a warning. For example "3"
        /// calls AddRows(3); "0" or "-2" also parse and are passed on as they are.
        /// </summary>
        private void toolStripButtonAddMultipleRows_Click(object sender, EventArgs e)
        {
            string input = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.InputBox.PromptForString("Number of rows...", this);
            if (input == null)
                return;

            int rows;
            if (!int.TryParse(input, out rows))
            {
                MessageBox.Show(Messages.InvalidNumberInPrompt, Messages.InvalidNumberInPromptCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            HostControl.AddRows(rows);
        }

        /// <summary>
        /// Works like the add-rows handler, but for columns.
        /// </summary>
        private void toolStripButtonAddMultipleColumns_Click(object sender, EventArgs e)
        {
            string input = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.InputBox.PromptForString("Number of columns...", this);
            if (input == null)
                return;

            int cols;
            if (!int.TryParse(input, out cols))
            {
                MessageBox.Show(Messages.InvalidNumberInPrompt, Messages.InvalidNumberInPromptCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            HostControl.AddColumns(cols);
        }

        private void toolStripButtonAddRow_ButtonClick(object sender, EventArgs e)
        {
            AddRow();
        }

        private void toolStripButtonAddColumn_ButtonClick(object sender, EventArgs e)
        {
            AddColumn();
        }

        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void toolStripButtonAddTab_Click(object sender, EventArgs e)
        {
            AddTab();
        }

        private void toolStripButtonDeleteColumn_Click(object sender, EventArgs e)
        {
            DeleteColumn();
        }

        private void toolStripDeleteRow_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void toolStripMergeCell_Click(object sender, EventArgs e)
        {
            MergeCells();
        }

        private void toolStripSplitCell_Click(object sender, EventArgs e)
        {
            SplitCells();
        }

        /// <summary>
        /// The toolbar and Align menu handlers below all call the host. Left, Center and Right use
        /// the horizontal method; Top, Middle and Bottom use the vertical one.
        /// </summary>
        private void toolStripAlignBottom_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsV(VC.VerticalAlignEnum.Bottom);
        }

        private void toolStripAlignLeft_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsH(VC.HorizontalAlignEnum.Left);
        }

        private void toolStripAlignRight_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsH(VC.HorizontalAlignEnum.Right);
        }

        private void toolStripAlignTop_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsV(VC.VerticalAlignEnum.Top);
        }

        private void toolStripAlignCenter_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsH(VC.HorizontalAlignEnum.Center);
        }

        private void toolStripAlignMiddle_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsV(VC.VerticalAlignEnum.Middle);
        }

        private void Tab_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void dwProperties_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Any answer other than OK from CheckSave cancels closing, so Cancel or a failed save
        /// keeps the window open.
        /// </summary>
        private void Editor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ask the user to save, I don't know why this isn't done automatically
            // but it looks better this way

            if (this.CheckSave() != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Clears clipboard data held by the host and closes the docking windows, which the window
        /// manager may have floated as separate forms.
        /// </summary>
        private void Editor_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (HostControl != null)
                HostControl.CleanClipboard();

            m_windowManager.CloseForms();
        }

        /// <summary>
        /// Unchecks the View menu item that belongs to the window the user closed, so the next
        /// click shows it again.
        /// </summary>
        private void m_windowManager_WindowClosed(DockingWindow Window)
        {
            if (Window.Equals(dwProperties))
            {
                menuItemViewProperties.Checked = false;
            }
            else if (Window.Equals(dwToolbox))
            {
                menuItemViewToolbox.Checked = false;
            }
        }
        #endregion
        #endregion

        #region Properties
        private DesignSurfaceManager DesignSurfaceManager
        {
            get { return m_designSurfaceManager; }
        }

        private HostControl HostControl
        {
            get { return m_hostControl; }
        }

        /// <summary>
        /// Read from the current host's surface on each use, so a host has to exist; Open and the
        /// list handler use it only once a surface has been built.
        /// </summary>
        private ISelectionService SelectionService
        {
            get { return (ISelectionService)HostControl.DesignSurface.GetService(typeof(ISelectionService)); }
        }

        /// <summary>
        /// Passed to the DesignSurfaceManager constructor; it is always true.
        /// </summary>
        private bool AutoSizeDesignSurface
        {
            get { return true; }
        }

        /// <summary>
        /// Builds the list of classes the pickers offer, and caches it once it is non-empty; an
        /// empty result is rebuilt on the next call. Returns null without a session. Ordinary,
        /// parent and the three link types are included unless they are services. A service is
        /// included only when it is the task class itself or a direct subclass of it, so a service
        /// whose superclass is another class is left out. Of the attachment links, only the task
        /// attachment link is included.
        /// </summary>
        private ISmClasses ClassesFilter
        {
        get
        {
            if (m_classesFilter != null && m_classesFilter.Count > 0)
                return m_classesFilter;
            if (m_smSession == null)
                return null; 

            m_classesFilter = m_smSession.MetaInfo.NewSmClasses();

           
            //The main EH class
            ISmClass tasksClass = m_smSession.MetaInfo.GetInternalSmClass("TDM_PT_TASK");

            //attachment link must be handled first because it may be a service and will not passthrough without this
            ISmClass taskattachmentLinkClass = m_smSession.MetaInfo.GetInternalSmClass("TDM_PT_TASK_ATTCH_LNK");

            ISmClasses allClasses = m_smSession.MetaInfo.SmAllClasses;
            // Placeholder IDs that the comparisons below use when one of the two internal class
            // lookups returns null.
            short attachmentClassId = -32767;
            short tasksClassId = -32767;

            if (tasksClass != null)
            {
                tasksClassId = tasksClass.ClassId;
            }

            if (taskattachmentLinkClass != null)
            {
                attachmentClassId = taskattachmentLinkClass.ClassId;
            }

            for (int i = 0; i < allClasses.Count; i++)
            {
                switch (allClasses[i].ClassType)
                {
                    case ClassTypeEnum.SM_CLASS_TYPE_CLASS:
                    case ClassTypeEnum.SM_CLASS_TYPE_PARENT:
                    case ClassTypeEnum.SM_CLASS_TYPE_LINK:
                    case ClassTypeEnum.SM_CLASS_TYPE_LINK_WITH_FROM_TO_CARD:
                    case ClassTypeEnum.SM_CLASS_TYPE_LINK_WITH_FROM_TO_MANY:
                        if (allClasses[i].IsService  )
                        {
                            // Services are only allowed for sub classes of EH classes
                            if (allClasses[i].ClassId == tasksClassId ||
                                allClasses[i].SuperClassId == tasksClassId
                                )
                            {
                                m_classesFilter.AddClass(allClasses[i].ClassId);
                            }
                        }
                        else
                        {
                            m_classesFilter.AddClass(allClasses[i].ClassId);
                        }
                        break;
                    case ClassTypeEnum.SM_CLASS_TYPE_ATTACHMENT_LINK:
                        if (allClasses[i].ClassId == attachmentClassId)
                        {
                            m_classesFilter.AddClass(allClasses[i].ClassId);
                        }
                        break;
                }
            }

            return m_classesFilter;
            }
        }

        /// <summary>
        /// Created on first use with the session and reused for every import and export.
        /// </summary>
        private ImportExportUtil ImportExportUtil
        {
            get
            {
                if (m_importExportUtil == null)
                    m_importExportUtil = new ImportExportUtil(m_smSession);
                
                return m_importExportUtil;
            }
        }

        /// <summary>
        /// Created on first use. Its loading events are hooked once, here, and swap the cursor and
        /// status text while classes load.
        /// </summary>
        private ClassPicker ClassPicker
        {
        get
        {
            if (m_classPicker == null)
            {
                m_classPicker = new ClassPicker(m_smSession, this);
                m_classPicker.LoadingClasses += m_classPicker_LoadingClasses;
                m_classPicker.LoadCompleted += m_classPicker_LoadCompleted;                            
            }

            return m_classPicker;
        }
        }

        /// <summary>
        /// Stays null while there is no session; otherwise it is created once and reused by Open,
        /// Save and GetParentClassPc.
        /// </summary>
        private IStorage Storage
        {
        get
        {
            if (m_storage == null && m_smSession != null)
                m_storage = new Storage(m_smSession);

            return m_storage;
        }
        }

        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled.
        /// </summary>
        private string GetOpenFilePath()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Filter = "Xml files (*.xml)|*.xml|All files|*.*";

            DialogResult result = fileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                return fileDialog.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Suggests ExportProfileCards.xml and adds the .xml extension when the user leaves it off.
        /// Returns an empty string on cancel.
        /// </summary>
        private string GetSaveFilePath()
        {
            SaveFileDialog fileDialog = new SaveFileDialog();

            fileDialog.Filter = "xml files (*.xml)|*.xml";
            fileDialog.AddExtension = true;
            fileDialog.FileName = "ExportProfileCards.xml";
            DialogResult result = fileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                return fileDialog.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// validates the xml file to import by an XSD
        /// </summary>
        /// <param name="filePath">the file to be imported</param>
        /// <returns>xml document to be imported, or null if validation failes</returns>
        private XmlDocument GetValidXmlToImport(string filePath)
        {
            Cursor = Cursors.WaitCursor;
            // Validate the import file
            XmlDocument xmlDocToImport = ImportExportUtil.GetValidatedXmlToImport(filePath);
            
            //resresh
            Cursor = Cursors.Default;

            //handle validation errors
            string errMessage = ImportExportUtil.ValidationErrorMessage;
            // Validation fails when no document was returned or when any error message was
            // recorded, even if a document came back.
            if (xmlDocToImport == null || !string.IsNullOrEmpty(errMessage))
            {
                string message = string.Format(Messages.ExportImportXmlValidationFailedMessage, errMessage);
                MessageBox.Show(message, Messages.ExportImportValidationFailedCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            //Alert the user he's trying to reimport an old file
            DateTime importedDateTime;
            // A file already imported before asks for confirmation and shows the earlier import
            // time in local time; declining returns null.
            if (ImportExportUtil.GetImportStatus(xmlDocToImport, out importedDateTime) == ImportStatus.AlreadyImported)
            { 
                if (MessageBox.Show(this,
                                string.Format(Messages.FilePreviouslyImported, importedDateTime.ToLocalTime()),
                                Messages.ApplicationTitle,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question) != DialogResult.OK)
                return null;
            }

            //All is fine
            return xmlDocToImport;
        }

        private void menuItemFileImport_Click(object sender, EventArgs e)
        {
            Import();
        }

        /// <summary>
        /// Copies the IDs in the picker's order.
        /// </summary>
        private List<short> GetClassIds(ClassesFilteredList selectedClassIds)
        {
            List<short> classIds = new List<short>(selectedClassIds.Count);
            foreach (ClassInfo classInfo in selectedClassIds)
            {
                classIds.Add(classInfo.Id);
            }

            return classIds;
        }

        /// <summary>
        /// Lets the user pick several classes, then a target file. Cancelling either step, or
        /// picking nothing, exports nothing.
        /// </summary>
        private void menuItemFileExport_Click(object sender, EventArgs e)
        {
            ClassesFilteredList selectedClassIds = ClassPicker.ShowAllClassesWithFilterClasses(ClassesFilter, true, Messages.ClassPickerExportInfo, Messages.Export.Replace("&", ""));
            
            if (selectedClassIds != null && selectedClassIds.Count > 0)
            {
                string filePath = GetSaveFilePath();
                if (!String.IsNullOrEmpty(filePath))
                {
                    Cursor = Cursors.WaitCursor;

                    List<short> ClassIds = GetClassIds(selectedClassIds);

                    bool succeded = ImportExportUtil.Export(ClassIds, filePath);

                    Cursor = Cursors.Default;

                    if (succeded)
                        MessageBox.Show(Messages.ExportSucceeded, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(Messages.ExportFailed, Messages.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void menuItemFileRevert_Click(object sender, EventArgs e)
        {
            Revert();
        }

        private void menuItemAlignLeft_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsH(VC.HorizontalAlignEnum.Left);
        }

        private void menuItemAlignCenter_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsH(VC.HorizontalAlignEnum.Center);
        }

        private void menuItemAlignRight_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsH(VC.HorizontalAlignEnum.Right);
        }

        private void menuItemAlignTop_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsV(VC.VerticalAlignEnum.Top);
        }

        private void menuItemAlignMiddle_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsV(VC.VerticalAlignEnum.Middle);
        }

        private void menuItemAlignBottom_Click(object sender, EventArgs e)
        {
            HostControl.AlignSelectedControlsV(VC.VerticalAlignEnum.Bottom);
        }

        private void menuItemDeleteColumn_Click(object sender, EventArgs e)
        {
            DeleteColumn();
        }

        private void menuItemDeleteRow_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void menuItemToolsRenameControls_Click(object sender, EventArgs e)
        {
            HostControl.RenameControls();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About();
        }

        private void menuItemSaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        private void toolStripCut_Click(object sender, EventArgs e)
        {
            InvokeMenuService(StandardCommands.Cut);
        }

        private void toolStripCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void toolStripPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void menuItemFilePrint_Click(object sender, EventArgs e)
        {
            HostControl.Print();
        }

        private void menuItemFilePrintPreview_Click(object sender, EventArgs e)
        {
            HostControl.PrintPreview();
        }

        private void menuItemFilePageSetup_Click(object sender, EventArgs e)
        {
            HostControl.PageSetup();
        }

        /// <summary>
        /// Restores the cursor and the idle status after the picker has finished loading classes.
        /// </summary>
        private void m_classPicker_LoadCompleted()
        {
            this.Cursor = Cursors.Default;
            SetStatus(null);
            this.Refresh();
        }

        /// <summary>
        /// Shows the wait cursor and loading text, and repaints at once so they are visible while
        /// the picker loads classes.
        /// </summary>
        private void m_classPicker_LoadingClasses()
        {
            this.Cursor = Cursors.WaitCursor;
            SetStatus(Messages.LoadingClasses);
            this.Refresh();
        }

        /// <summary>
        /// Opens help through a newly created GUI services object, not the one fetched from the
        /// session, using a fixed help context number.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SmGUIServices smGuiServices = new SmGUIServicesClass();
            ((ISmRawGUIStore)smGuiServices.GUIStore).OpenHelp(smGuiServices.Session, 21400); 
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys first. Delete runs the Delete command unless the
        /// property grid has focus, so Delete still edits text in a grid cell. Handled stays false,
        /// so the key also reaches the focused control.
        /// </summary>
        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if ((HostControl != null) && (!m_propertyGrid.ContainsFocus) && (Win32.Utils.KeyModifierDetect(e.KeyData, Keys.Delete, false)))
                menuItemEditDelete_Click(null, null);
            
            e.Handled = false;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for components created with it, such as the property grid and the image list,
        /// so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container when disposing from code, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every menu, toolbar, docking window and the tab control, and wires their events.
        /// Most edit, table, align, save and print items start disabled; SetDesignMode and the
        /// selection handlers enable them once a card is open.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Editor));
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainerLeftSide = new System.Windows.Forms.SplitContainer();
            this.dwToolbox = new DockingWindow();
            this.m_toolbox = new JalvoVan.Std.Application.UnifiedFormDesigner.Logic.ToolboxService();
            this.designerTabControl = new TabControl();
            this.dwProperties = new DockingWindow();
            this.cmbComponents = new ComboBox();
            this.m_propertyGrid = new PropertyGrid(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zxzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectionEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListToolBox = new System.Windows.Forms.ImageList(this.components);
            this.toolStripFile = new System.Windows.Forms.ToolStrip();
            this.toolStripNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSaveAs = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileRevert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFilePageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewToolbox = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTableInsertColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTableInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTableDeleteColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTableDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTableMergeCells = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTableSplitCells = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAlignTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAlignMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAlignBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemInsertTab = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsProjEd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolsRenameControls = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsResetTabOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStripAlign = new System.Windows.Forms.ToolStrip();
            this.toolStripAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripAlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripAlignTop = new System.Windows.Forms.ToolStripButton();
            this.toolStripAlignMiddle = new System.Windows.Forms.ToolStripButton();
            this.toolStripAlignBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripEdit = new System.Windows.Forms.ToolStrip();
            this.toolStripCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripTable = new System.Windows.Forms.ToolStrip();
            this.toolStripAddColumn = new System.Windows.Forms.ToolStripButton();
            this.toolStripAddRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripDeleteColumn = new System.Windows.Forms.ToolStripButton();
            this.toolStripDeleteRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripMergeCell = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitCell = new System.Windows.Forms.ToolStripButton();
            this.toolStripInsert = new System.Windows.Forms.ToolStrip();
            this.toolStripAddTab = new System.Windows.Forms.ToolStripButton();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.splitContainerLeftSide.Panel1.SuspendLayout();
            this.splitContainerLeftSide.Panel2.SuspendLayout();
            this.splitContainerLeftSide.SuspendLayout();
            this.dwToolbox.SuspendLayout();
            this.dwProperties.SuspendLayout();
            this.toolStripFile.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStripAlign.SuspendLayout();
            this.toolStripEdit.SuspendLayout();
            this.toolStripTable.SuspendLayout();
            this.toolStripInsert.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 52);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerLeftSide);
            this.splitContainerMain.Panel2.Controls.Add(this.dwProperties);
            this.splitContainerMain.Size = new System.Drawing.Size(885, 598);
            this.splitContainerMain.SplitterDistance = 667;
            this.splitContainerMain.SplitterWidth = 5;
            this.splitContainerMain.TabIndex = 15;
            // 
            // splitContainerLeftSide
            // 
            this.splitContainerLeftSide.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerLeftSide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLeftSide.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLeftSide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainerLeftSide.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLeftSide.Name = "splitContainerLeftSide";
            this.splitContainerLeftSide.Panel1.Controls.Add(this.dwToolbox);
            this.splitContainerLeftSide.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerLeftSide.Panel2.Controls.Add(this.designerTabControl);
            this.splitContainerLeftSide.Size = new System.Drawing.Size(667, 598);
            this.splitContainerLeftSide.SplitterDistance = 159;
            this.splitContainerLeftSide.SplitterWidth = 5;
            this.splitContainerLeftSide.TabIndex = 0;
            // 
            // dwToolbox
            // 
            this.dwToolbox.AutoScroll = true;
            this.dwToolbox.Controls.Add(this.m_toolbox);
            this.dwToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwToolbox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dwToolbox.Location = new System.Drawing.Point(0, 0);
            this.dwToolbox.Name = "dwToolbox";
            this.dwToolbox.Size = new System.Drawing.Size(159, 598);
            this.dwToolbox.State = DockingWindow.WindowStates.Docked;
            this.dwToolbox.TabIndex = 0;
            this.dwToolbox.Text = "Toolbox";
            // 
            // m_toolbox
            // 
            this.m_toolbox.AllowMerge = false;
            this.m_toolbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_toolbox.AutoSize = false;
            this.m_toolbox.CanOverflow = false;
            this.m_toolbox.Dock = System.Windows.Forms.DockStyle.None;
            this.m_toolbox.Enabled = false;
            this.m_toolbox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toolbox.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbox.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.m_toolbox.Location = new System.Drawing.Point(1, 19);
            this.m_toolbox.Name = "m_toolbox";
            this.m_toolbox.SelectedCategory = null;
            this.m_toolbox.Size = new System.Drawing.Size(158, 576);
            this.m_toolbox.TabIndex = 2;
            this.m_toolbox.Text = "toolboxService1";
            // 
            // designerTabControl
            // 
            this.designerTabControl.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.designerTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designerTabControl.EmptyControlBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.designerTabControl.ItemSize = new System.Drawing.Size(160, 22);
            this.designerTabControl.Location = new System.Drawing.Point(0, 0);
            this.designerTabControl.Name = "designerTabControl";
            this.designerTabControl.SelectedIndex = 0;
            this.designerTabControl.ShowToolTips = true;
            this.designerTabControl.Size = new System.Drawing.Size(503, 598);
            this.designerTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.designerTabControl.TabAreaBackColor = System.Drawing.SystemColors.Control;
            this.designerTabControl.TabIndex = 0;
            this.designerTabControl.TabPageBackColor = System.Drawing.SystemColors.Window;
            this.designerTabControl.TabCloseRequested += this.designerTabControl_TabCloseRequest;
            this.designerTabControl.TabClosed += this.designerTabControl_TabClosed;
            this.designerTabControl.SelectedIndexChanged += new System.EventHandler(this.designerTabControl_SelectedIndexChanged);
            // 
            // dwProperties
            // 
            this.dwProperties.Controls.Add(this.cmbComponents);
            this.dwProperties.Controls.Add(this.m_propertyGrid);
            this.dwProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dwProperties.Location = new System.Drawing.Point(0, 0);
            this.dwProperties.Name = "dwProperties";
            this.dwProperties.Size = new System.Drawing.Size(213, 598);
            this.dwProperties.State = DockingWindow.WindowStates.Docked;
            this.dwProperties.TabIndex = 0;
            this.dwProperties.Text = "Properties";
            this.dwProperties.Paint += new System.Windows.Forms.PaintEventHandler(this.dwProperties_Paint);
            // 
            // cmbComponents
            // 
            this.cmbComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbComponents.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbComponents.DropDownHeight = 170;
            this.cmbComponents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComponents.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbComponents.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbComponents.FormattingEnabled = true;
            this.cmbComponents.IntegralHeight = false;
            this.cmbComponents.ItemHeight = 13;
            this.cmbComponents.Location = new System.Drawing.Point(0, 19);
            this.cmbComponents.Name = "cmbComponents";
            this.cmbComponents.Size = new System.Drawing.Size(212, 19);
            this.cmbComponents.TabIndex = 12;
            this.cmbComponents.SelectedIndexChanged += new System.EventHandler(this.cmbComponents_SelectedIndexChanged);
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_propertyGrid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 40);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(213, 555);
            this.m_propertyGrid.TabIndex = 11;
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(172, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.saveToolStripMenuItem.Text = "Save";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            // 
            // saveAsTemplateToolStripMenuItem
            // 
            this.saveAsTemplateToolStripMenuItem.Name = "saveAsTemplateToolStripMenuItem";
            this.saveAsTemplateToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.saveAsTemplateToolStripMenuItem.Text = "Save as Template";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(167, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(167, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            // 
            // toolboxToolStripMenuItem
            // 
            this.toolboxToolStripMenuItem.Checked = true;
            this.toolboxToolStripMenuItem.CheckOnClick = true;
            this.toolboxToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolboxToolStripMenuItem.Name = "toolboxToolStripMenuItem";
            this.toolboxToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.X)));
            this.toolboxToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.toolboxToolStripMenuItem.Text = "Toolbox";
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Checked = true;
            this.propertiesToolStripMenuItem.CheckOnClick = true;
            this.propertiesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            // 
            // eventsToolStripMenuItem
            // 
            this.eventsToolStripMenuItem.Checked = true;
            this.eventsToolStripMenuItem.CheckOnClick = true;
            this.eventsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eventsToolStripMenuItem.Name = "eventsToolStripMenuItem";
            this.eventsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.E)));
            this.eventsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.eventsToolStripMenuItem.Text = "Events";
            // 
            // tabToolStripMenuItem
            // 
            this.tabToolStripMenuItem.Name = "tabToolStripMenuItem";
            this.tabToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.tabToolStripMenuItem.Text = "Tab";
            // 
            // zxzToolStripMenuItem
            // 
            this.zxzToolStripMenuItem.Name = "zxzToolStripMenuItem";
            this.zxzToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
            this.zxzToolStripMenuItem.Text = "zxz";
            // 
            // projectionEditorToolStripMenuItem
            // 
            this.projectionEditorToolStripMenuItem.Name = "projectionEditorToolStripMenuItem";
            this.projectionEditorToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.projectionEditorToolStripMenuItem.Text = "Projection Editor";
            // 
            // scriptEditorToolStripMenuItem
            // 
            this.scriptEditorToolStripMenuItem.Name = "scriptEditorToolStripMenuItem";
            this.scriptEditorToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.scriptEditorToolStripMenuItem.Text = "Script Editor";
            // 
            // imageListToolBox
            // 
            this.imageListToolBox.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBox.ImageStream")));
            this.imageListToolBox.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolBox.Images.SetKeyName(0, "Label");
            this.imageListToolBox.Images.SetKeyName(1, "TextBox");
            this.imageListToolBox.Images.SetKeyName(2, "");
            this.imageListToolBox.Images.SetKeyName(3, "");
            this.imageListToolBox.Images.SetKeyName(4, "");
            this.imageListToolBox.Images.SetKeyName(5, "");
            this.imageListToolBox.Images.SetKeyName(6, "");
            this.imageListToolBox.Images.SetKeyName(7, "");
            this.imageListToolBox.Images.SetKeyName(8, "");
            this.imageListToolBox.Images.SetKeyName(9, "");
            this.imageListToolBox.Images.SetKeyName(10, "");
            this.imageListToolBox.Images.SetKeyName(11, "");
            this.imageListToolBox.Images.SetKeyName(12, "");
            this.imageListToolBox.Images.SetKeyName(13, "");
            this.imageListToolBox.Images.SetKeyName(14, "");
            this.imageListToolBox.Images.SetKeyName(15, "");
            this.imageListToolBox.Images.SetKeyName(16, "");
            this.imageListToolBox.Images.SetKeyName(17, "");
            this.imageListToolBox.Images.SetKeyName(18, "");
            this.imageListToolBox.Images.SetKeyName(19, "TableLayoutPanel");
            // 
            // toolStripFile
            // 
            this.toolStripFile.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripFile.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNew,
            this.toolStripOpen,
            this.toolStripSave,
            this.toolStripSaveAs});
            this.toolStripFile.Location = new System.Drawing.Point(1, 24);
            this.toolStripFile.Name = "toolStripFile";
            this.toolStripFile.Size = new System.Drawing.Size(106, 28);
            this.toolStripFile.TabIndex = 18;
            this.toolStripFile.Text = "toolStrip1";
            // 
            // toolStripNew
            // 
            this.toolStripNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNew.Image = Resources.FileNew;
            this.toolStripNew.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripNew.Name = "toolStripNew";
            this.toolStripNew.Size = new System.Drawing.Size(24, 25);
            this.toolStripNew.ToolTipText = "New";
            this.toolStripNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
            // 
            // toolStripOpen
            // 
            this.toolStripOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripOpen.Image = Resources.Open;
            this.toolStripOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripOpen.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripOpen.Name = "toolStripOpen";
            this.toolStripOpen.Size = new System.Drawing.Size(25, 25);
            this.toolStripOpen.ToolTipText = "Open";
            this.toolStripOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
            // 
            // toolStripSave
            // 
            this.toolStripSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSave.Enabled = false;
            this.toolStripSave.Image = Resources.Save;
            this.toolStripSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSave.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Size = new System.Drawing.Size(23, 25);
            this.toolStripSave.ToolTipText = "Save";
            this.toolStripSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // toolStripSaveAs
            // 
            this.toolStripSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSaveAs.Enabled = false;
            this.toolStripSaveAs.Image = Resources.SaveAs;
            this.toolStripSaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSaveAs.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripSaveAs.Name = "toolStripSaveAs";
            this.toolStripSaveAs.Size = new System.Drawing.Size(24, 25);
            this.toolStripSaveAs.ToolTipText = "Save As";
            this.toolStripSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemView,
            this.menuItemTable,
            this.menuItemAlign,
            this.menuItemInsert,
            this.menuItemTools,
            this.menuItemHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(885, 24);
            this.menuStrip1.TabIndex = 17;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileNew,
            this.menuItemFileOpen,
            this.toolStripSeparator2,
            this.menuItemFileClose,
            this.toolStripSeparator9,
            this.menuItemFileImport,
            this.menuItemFileExport,
            this.toolStripSeparator5,
            this.menuItemFileRevert,
            this.toolStripSeparator19,
            this.menuItemFileSave,
            this.menuItemFileSaveAs,
            this.toolStripSeparator6,
            this.menuItemFilePageSetup,
            this.menuItemFilePrintPreview,
            this.menuItemFilePrint,
            this.toolStripSeparator10,
            this.menuItemFileExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(35, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuItemFileNew
            // 
            this.menuItemFileNew.Image = Resources.FileNew;
            this.menuItemFileNew.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemFileNew.Name = "menuItemFileNew";
            this.menuItemFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.menuItemFileNew.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileNew.Text = "New";
            this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
            // 
            // menuItemFileOpen
            // 
            this.menuItemFileOpen.Image = Resources.Open;
            this.menuItemFileOpen.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemFileOpen.Name = "menuItemFileOpen";
            this.menuItemFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuItemFileOpen.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileOpen.Text = "Open";
            this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(202, 6);
            // 
            // menuItemFileClose
            // 
            this.menuItemFileClose.Enabled = false;
            this.menuItemFileClose.Name = "menuItemFileClose";
            this.menuItemFileClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.menuItemFileClose.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileClose.Text = "Close";
            this.menuItemFileClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(202, 6);
            // 
            // menuItemFileImport
            // 
            this.menuItemFileImport.Image = Resources.Import;
            this.menuItemFileImport.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemFileImport.Name = "menuItemFileImport";
            this.menuItemFileImport.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileImport.Text = "Import";
            this.menuItemFileImport.Click += new System.EventHandler(this.menuItemFileImport_Click);
            // 
            // menuItemFileExport
            // 
            this.menuItemFileExport.Image = Resources.Export;
            this.menuItemFileExport.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemFileExport.Name = "menuItemFileExport";
            this.menuItemFileExport.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileExport.Text = "Export";
            this.menuItemFileExport.Click += new System.EventHandler(this.menuItemFileExport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(202, 6);
            // 
            // menuItemFileRevert
            // 
            this.menuItemFileRevert.Enabled = false;
            this.menuItemFileRevert.Name = "menuItemFileRevert";
            this.menuItemFileRevert.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileRevert.Text = "Revert";
            this.menuItemFileRevert.Click += new System.EventHandler(this.menuItemFileRevert_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(202, 6);
            // 
            // menuItemFileSave
            // 
            this.menuItemFileSave.Enabled = false;
            this.menuItemFileSave.Image = Resources.Save;
            this.menuItemFileSave.Name = "menuItemFileSave";
            this.menuItemFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuItemFileSave.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileSave.Text = "Save";
            this.menuItemFileSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItemFileSaveAs
            // 
            this.menuItemFileSaveAs.Enabled = false;
            this.menuItemFileSaveAs.Image = Resources.SaveAs;
            this.menuItemFileSaveAs.Name = "menuItemFileSaveAs";
            this.menuItemFileSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.S)));
            this.menuItemFileSaveAs.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileSaveAs.Text = "Save As";
            this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(202, 6);
            // 
            // menuItemFilePageSetup
            // 
            this.menuItemFilePageSetup.Enabled = false;
            this.menuItemFilePageSetup.Image = Resources.PageSetup;
            this.menuItemFilePageSetup.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemFilePageSetup.Name = "menuItemFilePageSetup";
            this.menuItemFilePageSetup.Size = new System.Drawing.Size(205, 22);
            this.menuItemFilePageSetup.Text = "Page Setup";
            this.menuItemFilePageSetup.Click += new System.EventHandler(this.menuItemFilePageSetup_Click);
            // 
            // menuItemFilePrintPreview
            // 
            this.menuItemFilePrintPreview.Enabled = false;
            this.menuItemFilePrintPreview.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemFilePrintPreview.Name = "menuItemFilePrintPreview";
            this.menuItemFilePrintPreview.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.P)));
            this.menuItemFilePrintPreview.Size = new System.Drawing.Size(205, 22);
            this.menuItemFilePrintPreview.Text = "Print Preview";
            this.menuItemFilePrintPreview.Click += new System.EventHandler(this.menuItemFilePrintPreview_Click);
            // 
            // menuItemFilePrint
            // 
            this.menuItemFilePrint.Enabled = false;
            this.menuItemFilePrint.Image = Resources.Print;
            this.menuItemFilePrint.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemFilePrint.Name = "menuItemFilePrint";
            this.menuItemFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.menuItemFilePrint.Size = new System.Drawing.Size(205, 22);
            this.menuItemFilePrint.Text = "Print";
            this.menuItemFilePrint.Click += new System.EventHandler(this.menuItemFilePrint_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(202, 6);
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Name = "menuItemFileExit";
            this.menuItemFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.menuItemFileExit.Size = new System.Drawing.Size(205, 22);
            this.menuItemFileExit.Text = "Exit";
            this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditUndo,
            this.menuItemEditRedo,
            this.toolStripSeparator11,
            this.menuItemEditCut,
            this.menuItemEditCopy,
            this.menuItemEditPaste,
            this.menuItemEditDelete,
            this.toolStripSeparator12,
            this.menuItemEditSelectAll});
            this.menuItemEdit.Enabled = false;
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new System.Drawing.Size(37, 20);
            this.menuItemEdit.Text = "Edit";
            // 
            // menuItemEditUndo
            // 
            this.menuItemEditUndo.Enabled = false;
            this.menuItemEditUndo.Name = "menuItemEditUndo";
            this.menuItemEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.menuItemEditUndo.Size = new System.Drawing.Size(167, 22);
            this.menuItemEditUndo.Text = "Undo";
            this.menuItemEditUndo.Click += new System.EventHandler(this.menuItemEditUndo_Click);
            // 
            // menuItemEditRedo
            // 
            this.menuItemEditRedo.Enabled = false;
            this.menuItemEditRedo.Name = "menuItemEditRedo";
            this.menuItemEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Z)));
            this.menuItemEditRedo.Size = new System.Drawing.Size(167, 22);
            this.menuItemEditRedo.Text = "Redo";
            this.menuItemEditRedo.Click += new System.EventHandler(this.menuItemEditRedo_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(164, 6);
            // 
            // menuItemEditCut
            // 
            this.menuItemEditCut.Enabled = false;
            this.menuItemEditCut.Image = Resources.Cut;
            this.menuItemEditCut.Name = "menuItemEditCut";
            this.menuItemEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.menuItemEditCut.Size = new System.Drawing.Size(167, 22);
            this.menuItemEditCut.Text = "Cut";
            this.menuItemEditCut.Click += new System.EventHandler(this.menuItemCut_Click);
            // 
            // menuItemEditCopy
            // 
            this.menuItemEditCopy.Enabled = false;
            this.menuItemEditCopy.Image = Resources.Copy;
            this.menuItemEditCopy.Name = "menuItemEditCopy";
            this.menuItemEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuItemEditCopy.Size = new System.Drawing.Size(167, 22);
            this.menuItemEditCopy.Text = "Copy";
            this.menuItemEditCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            // 
            // menuItemEditPaste
            // 
            this.menuItemEditPaste.Enabled = false;
            this.menuItemEditPaste.Image = Resources.Paste;
            this.menuItemEditPaste.Name = "menuItemEditPaste";
            this.menuItemEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.menuItemEditPaste.Size = new System.Drawing.Size(167, 22);
            this.menuItemEditPaste.Text = "Paste";
            this.menuItemEditPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
            // 
            // menuItemEditDelete
            // 
            this.menuItemEditDelete.Enabled = false;
            this.menuItemEditDelete.Image = Resources.Delete;
            this.menuItemEditDelete.Name = "menuItemEditDelete";
            this.menuItemEditDelete.ShortcutKeyDisplayString = "Del";
            this.menuItemEditDelete.Size = new System.Drawing.Size(167, 22);
            this.menuItemEditDelete.Text = "Delete";
            this.menuItemEditDelete.Click += new System.EventHandler(this.menuItemEditDelete_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(164, 6);
            // 
            // menuItemEditSelectAll
            // 
            this.menuItemEditSelectAll.Name = "menuItemEditSelectAll";
            this.menuItemEditSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuItemEditSelectAll.Size = new System.Drawing.Size(167, 22);
            this.menuItemEditSelectAll.Text = "Select All";
            this.menuItemEditSelectAll.Click += new System.EventHandler(this.menuItemSelectAll_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemViewToolbox,
            this.menuItemViewProperties});
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.Size = new System.Drawing.Size(41, 20);
            this.menuItemView.Text = "View";
            // 
            // menuItemViewToolbox
            // 
            this.menuItemViewToolbox.Checked = true;
            this.menuItemViewToolbox.CheckOnClick = true;
            this.menuItemViewToolbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemViewToolbox.Image = Resources.View_Toolbox;
            this.menuItemViewToolbox.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemViewToolbox.Name = "menuItemViewToolbox";
            this.menuItemViewToolbox.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
                        | System.Windows.Forms.Keys.X)));
            this.menuItemViewToolbox.Size = new System.Drawing.Size(171, 22);
            this.menuItemViewToolbox.Text = "Toolbox";
            this.menuItemViewToolbox.Click += new System.EventHandler(this.menuItemViewToolbox_Click);
            // 
            // menuItemViewProperties
            // 
            this.menuItemViewProperties.Checked = true;
            this.menuItemViewProperties.CheckOnClick = true;
            this.menuItemViewProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemViewProperties.Name = "menuItemViewProperties";
            this.menuItemViewProperties.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.menuItemViewProperties.Size = new System.Drawing.Size(171, 22);
            this.menuItemViewProperties.Text = "Properties";
            this.menuItemViewProperties.Click += new System.EventHandler(this.menuItemViewProperties_Click);
            // 
            // menuItemTable
            // 
            this.menuItemTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemTableInsertColumn,
            this.menuItemTableInsertRow,
            this.toolStripSeparator13,
            this.menuItemTableDeleteColumn,
            this.menuItemTableDeleteRow,
            this.toolStripSeparator16,
            this.menuItemTableMergeCells,
            this.menuItemTableSplitCells});
            this.menuItemTable.Enabled = false;
            this.menuItemTable.Name = "menuItemTable";
            this.menuItemTable.Size = new System.Drawing.Size(45, 20);
            this.menuItemTable.Text = "Table";
            // 
            // menuItemTableInsertColumn
            // 
            this.menuItemTableInsertColumn.Image = Resources.InsertColumn;
            this.menuItemTableInsertColumn.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemTableInsertColumn.Name = "menuItemTableInsertColumn";
            this.menuItemTableInsertColumn.Size = new System.Drawing.Size(143, 22);
            this.menuItemTableInsertColumn.Text = "Insert Column";
            this.menuItemTableInsertColumn.Click += new System.EventHandler(this.menuItemInsertColumn_Click);
            // 
            // menuItemTableInsertRow
            // 
            this.menuItemTableInsertRow.Image = Resources.InsertRow;
            this.menuItemTableInsertRow.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemTableInsertRow.Name = "menuItemTableInsertRow";
            this.menuItemTableInsertRow.Size = new System.Drawing.Size(143, 22);
            this.menuItemTableInsertRow.Text = "Insert Row";
            this.menuItemTableInsertRow.Click += new System.EventHandler(this.menuItemInsertRow_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(140, 6);
            // 
            // menuItemTableDeleteColumn
            // 
            this.menuItemTableDeleteColumn.Image = Resources.DeleteColumn;
            this.menuItemTableDeleteColumn.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemTableDeleteColumn.Name = "menuItemTableDeleteColumn";
            this.menuItemTableDeleteColumn.Size = new System.Drawing.Size(143, 22);
            this.menuItemTableDeleteColumn.Text = "Delete Column";
            this.menuItemTableDeleteColumn.Click += new System.EventHandler(this.menuItemDeleteColumn_Click);
            // 
            // menuItemTableDeleteRow
            // 
            this.menuItemTableDeleteRow.Image = Resources.DeleteRow;
            this.menuItemTableDeleteRow.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemTableDeleteRow.Name = "menuItemTableDeleteRow";
            this.menuItemTableDeleteRow.Size = new System.Drawing.Size(143, 22);
            this.menuItemTableDeleteRow.Text = "Delete Row";
            this.menuItemTableDeleteRow.Click += new System.EventHandler(this.menuItemDeleteRow_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(140, 6);
            // 
            // menuItemTableMergeCells
            // 
            this.menuItemTableMergeCells.Enabled = false;
            this.menuItemTableMergeCells.Image = Resources.MergeCells;
            this.menuItemTableMergeCells.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemTableMergeCells.Name = "menuItemTableMergeCells";
            this.menuItemTableMergeCells.Size = new System.Drawing.Size(143, 22);
            this.menuItemTableMergeCells.Text = "Merge Cells";
            this.menuItemTableMergeCells.Click += new System.EventHandler(this.menuItemMergeCells_Click);
            // 
            // menuItemTableSplitCells
            // 
            this.menuItemTableSplitCells.Enabled = false;
            this.menuItemTableSplitCells.Image = Resources.SplitCell;
            this.menuItemTableSplitCells.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemTableSplitCells.Name = "menuItemTableSplitCells";
            this.menuItemTableSplitCells.Size = new System.Drawing.Size(143, 22);
            this.menuItemTableSplitCells.Text = "Split Cell";
            this.menuItemTableSplitCells.Click += new System.EventHandler(this.menuItemSplitCells_Click);
            // 
            // menuItemAlign
            // 
            this.menuItemAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAlignLeft,
            this.menuItemAlignCenter,
            this.menuItemAlignRight,
            this.toolStripSeparator14,
            this.menuItemAlignTop,
            this.menuItemAlignMiddle,
            this.menuItemAlignBottom});
            this.menuItemAlign.Enabled = false;
            this.menuItemAlign.Name = "menuItemAlign";
            this.menuItemAlign.Size = new System.Drawing.Size(42, 20);
            this.menuItemAlign.Text = "Align";
            // 
            // menuItemAlignLeft
            // 
            this.menuItemAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAlignLeft.Image")));
            this.menuItemAlignLeft.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemAlignLeft.Name = "menuItemAlignLeft";
            this.menuItemAlignLeft.Size = new System.Drawing.Size(108, 22);
            this.menuItemAlignLeft.Text = "Left";
            this.menuItemAlignLeft.Click += new System.EventHandler(this.menuItemAlignLeft_Click);
            // 
            // menuItemAlignCenter
            // 
            this.menuItemAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAlignCenter.Image")));
            this.menuItemAlignCenter.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemAlignCenter.Name = "menuItemAlignCenter";
            this.menuItemAlignCenter.Size = new System.Drawing.Size(108, 22);
            this.menuItemAlignCenter.Text = "Center";
            this.menuItemAlignCenter.Click += new System.EventHandler(this.menuItemAlignCenter_Click);
            // 
            // menuItemAlignRight
            // 
            this.menuItemAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAlignRight.Image")));
            this.menuItemAlignRight.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemAlignRight.Name = "menuItemAlignRight";
            this.menuItemAlignRight.Size = new System.Drawing.Size(108, 22);
            this.menuItemAlignRight.Text = "Right";
            this.menuItemAlignRight.Click += new System.EventHandler(this.menuItemAlignRight_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(105, 6);
            // 
            // menuItemAlignTop
            // 
            this.menuItemAlignTop.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAlignTop.Image")));
            this.menuItemAlignTop.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemAlignTop.Name = "menuItemAlignTop";
            this.menuItemAlignTop.Size = new System.Drawing.Size(108, 22);
            this.menuItemAlignTop.Text = "Top";
            this.menuItemAlignTop.Click += new System.EventHandler(this.menuItemAlignTop_Click);
            // 
            // menuItemAlignMiddle
            // 
            this.menuItemAlignMiddle.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAlignMiddle.Image")));
            this.menuItemAlignMiddle.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemAlignMiddle.Name = "menuItemAlignMiddle";
            this.menuItemAlignMiddle.Size = new System.Drawing.Size(108, 22);
            this.menuItemAlignMiddle.Text = "Middle";
            this.menuItemAlignMiddle.Click += new System.EventHandler(this.menuItemAlignMiddle_Click);
            // 
            // menuItemAlignBottom
            // 
            this.menuItemAlignBottom.Image = ((System.Drawing.Image)(resources.GetObject("menuItemAlignBottom.Image")));
            this.menuItemAlignBottom.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemAlignBottom.Name = "menuItemAlignBottom";
            this.menuItemAlignBottom.Size = new System.Drawing.Size(108, 22);
            this.menuItemAlignBottom.Text = "Bottom";
            this.menuItemAlignBottom.Click += new System.EventHandler(this.menuItemAlignBottom_Click);
            // 
            // menuItemInsert
            // 
            this.menuItemInsert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemInsertTab});
            this.menuItemInsert.Enabled = false;
            this.menuItemInsert.Name = "menuItemInsert";
            this.menuItemInsert.Size = new System.Drawing.Size(48, 20);
            this.menuItemInsert.Text = "Insert";
            // 
            // menuItemInsertTab
            // 
            this.menuItemInsertTab.Image = Resources.NewTab;
            this.menuItemInsertTab.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemInsertTab.Name = "menuItemInsertTab";
            this.menuItemInsertTab.Size = new System.Drawing.Size(92, 22);
            this.menuItemInsertTab.Text = "Tab";
            this.menuItemInsertTab.Click += new System.EventHandler(this.menuItemInsertTab_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsProjEd,
            this.toolStripSeparator17,
            this.menuItemToolsRenameControls,
            this.menuItemToolsResetTabOrders});
            this.menuItemTools.Enabled = false;
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Size = new System.Drawing.Size(44, 20);
            this.menuItemTools.Text = "Tools";
            // 
            // menuItemToolsProjEd
            // 
            this.menuItemToolsProjEd.Image = Resources.Tools_Projection_Editor;
            this.menuItemToolsProjEd.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemToolsProjEd.Name = "menuItemToolsProjEd";
            this.menuItemToolsProjEd.Size = new System.Drawing.Size(159, 22);
            this.menuItemToolsProjEd.Text = "Projection Editor";
            this.menuItemToolsProjEd.Click += new System.EventHandler(this.menuItemToolsProjEd_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(156, 6);
            // 
            // menuItemToolsRenameControls
            // 
            this.menuItemToolsRenameControls.Name = "menuItemToolsRenameControls";
            this.menuItemToolsRenameControls.Size = new System.Drawing.Size(159, 22);
            this.menuItemToolsRenameControls.Text = "Rename Controls";
            this.menuItemToolsRenameControls.Click += new System.EventHandler(this.menuItemToolsRenameControls_Click);
            // 
            // menuItemToolsResetTabOrders
            // 
            this.menuItemToolsResetTabOrders.Name = "menuItemToolsResetTabOrders";
            this.menuItemToolsResetTabOrders.Size = new System.Drawing.Size(159, 22);
            this.menuItemToolsResetTabOrders.Text = "Reset Tab Orders";
            this.menuItemToolsResetTabOrders.Click += new System.EventHandler(this.menuItemToolsResetTabOrders_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpAbout,
            this.toolStripSeparator7,
            this.contentsToolStripMenuItem});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(40, 20);
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Image = Resources.HelpAbout;
            this.menuItemHelpAbout.ImageTransparentColor = System.Drawing.Color.White;
            this.menuItemHelpAbout.Name = "menuItemHelpAbout";
            this.menuItemHelpAbout.Size = new System.Drawing.Size(118, 22);
            this.menuItemHelpAbout.Text = "About";
            this.menuItemHelpAbout.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(115, 6);
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.contentsToolStripMenuItem.Text = "Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(25, 17);
            this.toolStripStatusLabel1.Text = "Idle";
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowMerge = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 649);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusStrip1.Size = new System.Drawing.Size(885, 22);
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripAlign
            // 
            this.toolStripAlign.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripAlign.Enabled = false;
            this.toolStripAlign.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAlignLeft,
            this.toolStripAlignCenter,
            this.toolStripAlignRight,
            this.toolStripAlignTop,
            this.toolStripAlignMiddle,
            this.toolStripAlignBottom});
            this.toolStripAlign.Location = new System.Drawing.Point(394, 25);
            this.toolStripAlign.Name = "toolStripAlign";
            this.toolStripAlign.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripAlign.Size = new System.Drawing.Size(154, 25);
            this.toolStripAlign.TabIndex = 20;
            this.toolStripAlign.Text = "toolStrip2";
            // 
            // toolStripAlignLeft
            // 
            this.toolStripAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAlignLeft.Image = Resources.Align_Left;
            this.toolStripAlignLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAlignLeft.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAlignLeft.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripAlignLeft.Name = "toolStripAlignLeft";
            this.toolStripAlignLeft.Size = new System.Drawing.Size(24, 25);
            this.toolStripAlignLeft.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            this.toolStripAlignLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.toolStripAlignLeft.ToolTipText = "Align to left";
            this.toolStripAlignLeft.Click += new System.EventHandler(this.toolStripAlignLeft_Click);
            // 
            // toolStripAlignCenter
            // 
            this.toolStripAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripAlignCenter.Image")));
            this.toolStripAlignCenter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAlignCenter.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAlignCenter.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripAlignCenter.Name = "toolStripAlignCenter";
            this.toolStripAlignCenter.Size = new System.Drawing.Size(24, 25);
            this.toolStripAlignCenter.ToolTipText = "Align horizontally to center";
            this.toolStripAlignCenter.Click += new System.EventHandler(this.toolStripAlignCenter_Click);
            // 
            // toolStripAlignRight
            // 
            this.toolStripAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripAlignRight.Image")));
            this.toolStripAlignRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAlignRight.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAlignRight.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripAlignRight.Name = "toolStripAlignRight";
            this.toolStripAlignRight.Size = new System.Drawing.Size(24, 25);
            this.toolStripAlignRight.ToolTipText = "Align to right";
            this.toolStripAlignRight.Click += new System.EventHandler(this.toolStripAlignRight_Click);
            // 
            // toolStripAlignTop
            // 
            this.toolStripAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAlignTop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripAlignTop.Image")));
            this.toolStripAlignTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAlignTop.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAlignTop.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripAlignTop.Name = "toolStripAlignTop";
            this.toolStripAlignTop.Size = new System.Drawing.Size(24, 25);
            this.toolStripAlignTop.ToolTipText = "Align to top";
            this.toolStripAlignTop.Click += new System.EventHandler(this.toolStripAlignTop_Click);
            // 
            // toolStripAlignMiddle
            // 
            this.toolStripAlignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAlignMiddle.Image = ((System.Drawing.Image)(resources.GetObject("toolStripAlignMiddle.Image")));
            this.toolStripAlignMiddle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAlignMiddle.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAlignMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripAlignMiddle.Name = "toolStripAlignMiddle";
            this.toolStripAlignMiddle.Size = new System.Drawing.Size(24, 25);
            this.toolStripAlignMiddle.ToolTipText = "Align vertically to middle";
            this.toolStripAlignMiddle.Click += new System.EventHandler(this.toolStripAlignMiddle_Click);
            // 
            // toolStripAlignBottom
            // 
            this.toolStripAlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAlignBottom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripAlignBottom.Image")));
            this.toolStripAlignBottom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAlignBottom.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAlignBottom.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripAlignBottom.Name = "toolStripAlignBottom";
            this.toolStripAlignBottom.Size = new System.Drawing.Size(24, 25);
            this.toolStripAlignBottom.ToolTipText = "Align to bottom";
            this.toolStripAlignBottom.Click += new System.EventHandler(this.toolStripAlignBottom_Click);
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.AllowItemReorder = true;
            this.toolStripEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEdit.Enabled = false;
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCut,
            this.toolStripCopy,
            this.toolStripPaste,
            this.toolStripSeparator8,
            this.toolStripDelete});
            this.toolStripEdit.Location = new System.Drawing.Point(282, 25);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(111, 25);
            this.toolStripEdit.TabIndex = 21;
            this.toolStripEdit.Text = "toolStrip2";
            // 
            // toolStripCut
            // 
            this.toolStripCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCut.Enabled = false;
            this.toolStripCut.Image = Resources.Cut;
            this.toolStripCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripCut.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripCut.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripCut.Name = "toolStripCut";
            this.toolStripCut.Size = new System.Drawing.Size(24, 25);
            this.toolStripCut.ToolTipText = "Cut";
            this.toolStripCut.Click += new System.EventHandler(this.toolStripCut_Click);
            // 
            // toolStripCopy
            // 
            this.toolStripCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCopy.Enabled = false;
            this.toolStripCopy.Image = Resources.Copy;
            this.toolStripCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripCopy.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripCopy.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripCopy.Name = "toolStripCopy";
            this.toolStripCopy.Size = new System.Drawing.Size(24, 25);
            this.toolStripCopy.ToolTipText = "Copy";
            this.toolStripCopy.Click += new System.EventHandler(this.toolStripCopy_Click);
            // 
            // toolStripPaste
            // 
            this.toolStripPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPaste.Enabled = false;
            this.toolStripPaste.Image = Resources.Paste;
            this.toolStripPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripPaste.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripPaste.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripPaste.Name = "toolStripPaste";
            this.toolStripPaste.Size = new System.Drawing.Size(24, 25);
            this.toolStripPaste.ToolTipText = "Paste";
            this.toolStripPaste.Click += new System.EventHandler(this.toolStripPaste_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDelete.Enabled = false;
            this.toolStripDelete.Image = Resources.Delete;
            this.toolStripDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDelete.Name = "toolStripDelete";
            this.toolStripDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripDelete.Text = "toolStripButton3";
            this.toolStripDelete.ToolTipText = "Delete";
            this.toolStripDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripTable
            // 
            this.toolStripTable.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripTable.Enabled = false;
            this.toolStripTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAddColumn,
            this.toolStripAddRow,
            this.toolStripDeleteColumn,
            this.toolStripDeleteRow,
            this.toolStripMergeCell,
            this.toolStripSplitCell});
            this.toolStripTable.Location = new System.Drawing.Point(107, 25);
            this.toolStripTable.Name = "toolStripTable";
            this.toolStripTable.Size = new System.Drawing.Size(154, 27);
            this.toolStripTable.TabIndex = 22;
            this.toolStripTable.Text = "toolStrip2";
            // 
            // toolStripAddColumn
            // 
            this.toolStripAddColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAddColumn.Image = Resources.InsertColumn;
            this.toolStripAddColumn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAddColumn.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAddColumn.Name = "toolStripAddColumn";
            this.toolStripAddColumn.Size = new System.Drawing.Size(24, 24);
            this.toolStripAddColumn.ToolTipText = "Add Column";
            this.toolStripAddColumn.Click += new System.EventHandler(this.toolStripButtonAddColumn_ButtonClick);
            // 
            // toolStripAddRow
            // 
            this.toolStripAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAddRow.Image = Resources.InsertRow;
            this.toolStripAddRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAddRow.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAddRow.Name = "toolStripAddRow";
            this.toolStripAddRow.Size = new System.Drawing.Size(24, 24);
            this.toolStripAddRow.ToolTipText = "Add Row";
            this.toolStripAddRow.Click += new System.EventHandler(this.toolStripButtonAddRow_ButtonClick);
            // 
            // toolStripDeleteColumn
            // 
            this.toolStripDeleteColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDeleteColumn.Image = Resources.DeleteColumn;
            this.toolStripDeleteColumn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDeleteColumn.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDeleteColumn.Name = "toolStripDeleteColumn";
            this.toolStripDeleteColumn.Size = new System.Drawing.Size(24, 24);
            this.toolStripDeleteColumn.ToolTipText = "Delete Column";
            this.toolStripDeleteColumn.Click += new System.EventHandler(this.toolStripButtonDeleteColumn_Click);
            // 
            // toolStripDeleteRow
            // 
            this.toolStripDeleteRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDeleteRow.Image = Resources.DeleteRow;
            this.toolStripDeleteRow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDeleteRow.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDeleteRow.Name = "toolStripDeleteRow";
            this.toolStripDeleteRow.Size = new System.Drawing.Size(24, 24);
            this.toolStripDeleteRow.ToolTipText = "Delete Row";
            this.toolStripDeleteRow.Click += new System.EventHandler(this.toolStripDeleteRow_Click);
            // 
            // toolStripMergeCell
            // 
            this.toolStripMergeCell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMergeCell.Enabled = false;
            this.toolStripMergeCell.Image = Resources.MergeCells;
            this.toolStripMergeCell.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMergeCell.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripMergeCell.Name = "toolStripMergeCell";
            this.toolStripMergeCell.Size = new System.Drawing.Size(24, 24);
            this.toolStripMergeCell.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripMergeCell.ToolTipText = "Merge Cells";
            this.toolStripMergeCell.Click += new System.EventHandler(this.toolStripMergeCell_Click);
            // 
            // toolStripSplitCell
            // 
            this.toolStripSplitCell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitCell.Enabled = false;
            this.toolStripSplitCell.Image = Resources.SplitCell;
            this.toolStripSplitCell.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitCell.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripSplitCell.Name = "toolStripSplitCell";
            this.toolStripSplitCell.Size = new System.Drawing.Size(24, 24);
            this.toolStripSplitCell.ToolTipText = "Split Cell";
            this.toolStripSplitCell.Click += new System.EventHandler(this.toolStripSplitCell_Click);
            // 
            // toolStripInsert
            // 
            this.toolStripInsert.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripInsert.Enabled = false;
            this.toolStripInsert.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAddTab});
            this.toolStripInsert.Location = new System.Drawing.Point(548, 25);
            this.toolStripInsert.Name = "toolStripInsert";
            this.toolStripInsert.Size = new System.Drawing.Size(34, 25);
            this.toolStripInsert.TabIndex = 23;
            this.toolStripInsert.Text = "toolStrip3";
            // 
            // toolStripAddTab
            // 
            this.toolStripAddTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAddTab.Image = Resources.NewTab;
            this.toolStripAddTab.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripAddTab.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripAddTab.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripAddTab.Name = "toolStripAddTab";
            this.toolStripAddTab.Size = new System.Drawing.Size(24, 25);
            this.toolStripAddTab.ToolTipText = "Add Tab";
            this.toolStripAddTab.Click += new System.EventHandler(this.toolStripButtonAddTab_Click);
            // 
            // Editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 671);
            this.Controls.Add(this.toolStripInsert);
            this.Controls.Add(this.toolStripTable);
            this.Controls.Add(this.toolStripEdit);
            this.Controls.Add(this.toolStripAlign);
            this.Controls.Add(this.toolStripFile);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Editor";
            this.Load += new System.EventHandler(this.Editor_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Editor_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Editor_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Editor_KeyDown);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerLeftSide.Panel1.ResumeLayout(false);
            this.splitContainerLeftSide.Panel2.ResumeLayout(false);
            this.splitContainerLeftSide.ResumeLayout(false);
            this.dwToolbox.ResumeLayout(false);
            this.dwProperties.ResumeLayout(false);
            this.toolStripFile.ResumeLayout(false);
            this.toolStripFile.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripAlign.ResumeLayout(false);
            this.toolStripAlign.PerformLayout();
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            this.toolStripTable.ResumeLayout(false);
            this.toolStripTable.PerformLayout();
            this.toolStripInsert.ResumeLayout(false);
            this.toolStripInsert.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainerLeftSide;
        private DockingWindow dwToolbox;
        /// <summary>
        /// Tab control that holds the design tab and raises the close request and closed events
        /// handled above.
        /// </summary>
        private TabControl designerTabControl;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolboxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zxzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectionEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scriptEditorToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListToolBox;
        private System.Windows.Forms.ToolStrip toolStripFile;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileSave;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditUndo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditCut;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditCopy;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditPaste;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemView;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewToolbox;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewProperties;
        private System.Windows.Forms.ToolStripMenuItem menuItemInsert;
        private System.Windows.Forms.ToolStripMenuItem menuItemInsertTab;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsProjEd;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileClose;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileImport;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditRedo;
        private DockingWindow dwProperties;
        /// <summary>
        /// Lists the unrestricted components of the open card; picking one selects it on the
        /// surface.
        /// </summary>
        private ComboBox cmbComponents;
        /// <summary>
        /// Shows the unrestricted selection; it is sited on the manager for each new surface.
        /// </summary>
        private PropertyGrid m_propertyGrid;
        /// <summary>
        /// Serves as both the toolbox strip on screen and the IToolboxService that
        /// InitializeDesigner registers with the manager.
        /// </summary>
        private JalvoVan.Std.Application.UnifiedFormDesigner.Logic.ToolboxService m_toolbox;
        private System.Windows.Forms.ToolStripMenuItem menuItemTable;
        private System.Windows.Forms.ToolStripMenuItem menuItemTableInsertColumn;
        private System.Windows.Forms.ToolStripMenuItem menuItemTableInsertRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem menuItemTableMergeCells;
        private System.Windows.Forms.ToolStripMenuItem menuItemTableSplitCells;
        private System.Windows.Forms.ToolStripMenuItem menuItemAlign;
        private System.Windows.Forms.ToolStripMenuItem menuItemAlignLeft;
        private System.Windows.Forms.ToolStripMenuItem menuItemAlignCenter;
        private System.Windows.Forms.ToolStripMenuItem menuItemAlignRight;
        private System.Windows.Forms.ToolStripMenuItem menuItemAlignTop;
        private System.Windows.Forms.ToolStripMenuItem menuItemAlignMiddle;
        private System.Windows.Forms.ToolStripMenuItem menuItemAlignBottom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem menuItemTableDeleteColumn;
        private System.Windows.Forms.ToolStripMenuItem menuItemTableDeleteRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsResetTabOrders;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRevert;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsRenameControls;
        private System.Windows.Forms.ToolStripButton toolStripSave;
        private System.Windows.Forms.ToolStripButton toolStripSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpAbout;
        private System.Windows.Forms.ToolStripButton toolStripOpen;
        private System.Windows.Forms.ToolStrip toolStripAlign;
        private System.Windows.Forms.ToolStripButton toolStripAlignLeft;
        private System.Windows.Forms.ToolStripButton toolStripAlignCenter;
        private System.Windows.Forms.ToolStripButton toolStripAlignRight;
        private System.Windows.Forms.ToolStripButton toolStripAlignTop;
        private System.Windows.Forms.ToolStripButton toolStripAlignMiddle;
        private System.Windows.Forms.ToolStripButton toolStripAlignBottom;
        private System.Windows.Forms.ToolStrip toolStripEdit;
        private System.Windows.Forms.ToolStripButton toolStripCopy;
        private System.Windows.Forms.ToolStripButton toolStripPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripDelete;
        private System.Windows.Forms.ToolStrip toolStripTable;
        private System.Windows.Forms.ToolStripButton toolStripDeleteRow;
        private System.Windows.Forms.ToolStripButton toolStripDeleteColumn;
        private System.Windows.Forms.ToolStripButton toolStripMergeCell;
        private System.Windows.Forms.ToolStripButton toolStripSplitCell;
        private System.Windows.Forms.ToolStrip toolStripInsert;
        private System.Windows.Forms.ToolStripButton toolStripAddTab;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menuItemFilePrint;
        private System.Windows.Forms.ToolStripMenuItem menuItemFilePageSetup;
        private System.Windows.Forms.ToolStripMenuItem menuItemFilePrintPreview;
        private System.Windows.Forms.ToolStripButton toolStripCut;
        private System.Windows.Forms.ToolStripButton toolStripNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripAddColumn;
        private System.Windows.Forms.ToolStripButton toolStripAddRow;

        #endregion
    }
}
