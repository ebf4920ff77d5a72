/*
 * Holds the data and state behind table, tree, preferences-page and message-box widgets, and the
 * preference lookups that shape a table. A CATKeyTableModel answers per-key, per-column questions,
 * with defaults that subclasses override. CATTable and CATTree keep selection, sort, filters, open
 * nodes and scroll position. Their public setters call refresh, while their _internal* setters
 * instead queue a notification on the CATNotificationList they are given. CATJDialogPrefs reads
 * column order, widths and heights from a CATSetting under the repository name the model supplies.
 * When a value is absent, it falls back to the model's or the table's own values.
 */
using Vector = java.util.Vector;
using Hashtable = java.util.Hashtable;
using CATSession = com.quavanex.catjsystem.CATSession;
using CATSetting = com.quavanex.catjsystem.CATSetting;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The rows of a table by key and its columns: what each cell shows (text, type bits CELL_*, image, link, state).
	/// A model tells its tables of changes by sending CATPrivate._refreshContent.
	/// </summary>
	public class CATKeyTableModel : CATCallbackSource
	{
		/// <summary>
		/// Values returned by getColumnAlignment.
		/// </summary>
		public const int ALIGN_LEFT = 0;
		public const int ALIGN_CENTER = 1;
		public const int ALIGN_RIGHT = 2;
		/// <summary>
		/// CELL_TEXT is 0 and every other flag is a distinct power of two, so getType can combine
		/// them as bits; for example, CELL_LINK | LINK_SERVER gives 18.
		/// </summary>
		public const int CELL_TEXT = 0;
		public const int CELL_PIX = 1;
		public const int CELL_LINK = 2;
		public const int CELL_CHECKBOX = 4;
		public const int CELL_RADIO = 8;
		public const int LINK_SERVER = 16;
		public const int LIVE = 32;
		/// <summary>
		/// Returned by default from getCellTruncatePolicy. It lies outside the 0 and 1 of
		/// CATJDialogPrefs.CELL_TRUNCATE and CORNER_TRUNCATE.
		/// </summary>
		public const int WIDGET_SPEC = -1;

		public virtual void activate(CATSession iSession) { }
		/// <summary>
		/// Callbacks registered on the model receive _refreshContent, so a model subclass calls
		/// this after its data changes.
		/// </summary>
		public virtual void refreshContent() { sendNotification(CATPrivate._refreshContent); }
		/// <summary>
		/// With the base defaults there are no keys and no columns, so a model that overrides
		/// nothing shows an empty table.
		/// </summary>
		public virtual int getKeyCount() { return 0; }
		/// <summary>
		/// Output parameter: the caller allocates oKeys, and the base implementation leaves it as
		/// given.
		/// </summary>
		public virtual void getKeys(int iOffset, string[] oKeys) { }
		public virtual int getColumnCount() { return 0; }
		public virtual string getColumnTitle(int iColumn) { return null; }
		public virtual int getColumnWidth(int iColumn) { return 0; }
		public virtual int getColumnAlignment(int iColumn) { return ALIGN_LEFT; }
		public virtual bool isColumnSortable(int iColumn) { return false; }
		public virtual bool isColumnFilterable(int iColumn) { return false; }
		public virtual string getAdvancedFilterEditor(int iColumn) { return null; }
		public virtual string getCell(string iKey, int iColumn) { return null; }
		public virtual int getType(string iKey, int iColumn) { return CELL_TEXT; }
		public virtual int getLevel(string iKey, int iColumn) { return 0; }
		public virtual string getImage(string iKey, int iColumn) { return null; }
		public virtual string getLink(string iKey, int iColumn) { return null; }
		public virtual int getLinkTarget(string iKey, int iColumn) { return 0; }
		public virtual string getLinkTargetFrame(string iKey, int iColumn) { return null; }
		public virtual string getTooltip(string iKey, int iColumn) { return null; }
		public virtual bool getState(string iKey, int iColumn) { return false; }
		/// <summary>
		/// Derived from getState: true gives 1 and false gives 0. Overriding getState alone covers
		/// two-state cells, and a third value needs this method overridden.
		/// </summary>
		public virtual int get3State(string iKey, int iColumn) { return getState(iKey, iColumn) ? 1 : 0; }
		public virtual bool getEnable(string iKey, int iColumn) { return true; }
		public virtual int getCellTruncatePolicy(CATTable iTable) { return WIDGET_SPEC; }

		/// <summary>The setting repository of a table's display preferences: by default its path.</summary>
		public virtual string getTablePrefsRepository(CATTable iTable) { return "CATJDialogTable" + iTable.getPath().Replace('/', '.'); }

		/// <summary>Tells the model which columns a table shows, in their order (so it may compute only those).</summary>
		public virtual void giveDisplayedColumns(CATTable iTable, int[] iColumns) { }
	}

	/// <summary>A model whose cells may hold names resolved when shown.</summary>
	public class CATKeyTableModelTypeExCollab : CATKeyTableModel
	{
		/// <summary>
		/// The base reports no live names; subclasses override per cell.
		/// </summary>
		public virtual bool isALiveName(string iKey, int iColumn) { return false; }
	}

	/// <summary>The column a table was last sorted on, and its direction.</summary>
	public class CATColumnSort
	{
		/// <summary>
		/// _col is a model column index, not a displayed position.
		/// </summary>
		public int _col;
		public bool _ascending;

		public CATColumnSort(int iColumn, bool iAscending) { _col = iColumn; _ascending = iAscending; }
	}

	/// <summary>A selected cell: its row key and its column.</summary>
	public class CATCellSelection
	{
		/// <summary>
		/// Row key and model column of the one selected cell.
		/// </summary>
		public string _key;
		public int _column;

		public CATCellSelection(string iKey, int iColumn) { _key = iKey; _column = iColumn; }
	}

	/// <summary>
	/// A table over a CATKeyTableModel: shows getHeight() rows from the first line, pages by line group, keeps the
	/// selected keys (or cell), the column sort and filters.
	/// </summary>
	public class CATTable : CATDialog, CATIMenuProvider
	{
		/// <summary>
		/// Of these modes, only MULTIPLE_SELECT_ROW makes getMultipleSelection true.
		/// </summary>
		public const int NO_SELECT = 0;
		public const int SINGLE_SELECT_ROW = 1;
		public const int MULTIPLE_SELECT_ROW = 2;
		public const int SINGLE_SELECT_CELL = 3;
		/// <summary>
		/// Property name under which _internalSetAdvancedEditor stores a [table, column] pair on
		/// the editor dialog, for advEditor to find by walking up parents.
		/// </summary>
		private const string ADV_EDITOR = "CATTable.AdvancedFilterEditor";

		/// <summary>
		/// Null until setKeyModel is called.
		/// </summary>
		private CATKeyTableModel _model;
		/// <summary>
		/// Defaults: scrolled to the top, paging by 20 lines, 10 rows shown, no minimum width,
		/// single-row selection.
		/// </summary>
		private int _firstLine, _lineGroup = 20, _height = 10, _minWidth, _selectionMode = SINGLE_SELECT_ROW;
		/// <summary>
		/// Never null: both setters replace a null argument with an empty array.
		/// </summary>
		private string[] _selectedKeys = new string[0];
		/// <summary>
		/// Null until _internalSetSelection runs. Cell selection is kept apart from _selectedKeys.
		/// </summary>
		private CATCellSelection _selection;
		/// <summary>
		/// Null until the first sort; _internalSort reads it to choose the direction.
		/// </summary>
		private CATColumnSort _lastSort;
		/// <summary>
		/// Maps a column index to its filter text. Only non-empty filters are stored, so an absent
		/// entry means the column is unfiltered.
		/// </summary>
		private Hashtable _filters = new Hashtable();
		private CATMenuModel _toolbar, _menu;
		/// <summary>
		/// Stored and returned as is; this class never reads it.
		/// </summary>
		private object _shiftID;
		private CATSetting _prefsRepo;
		/// <summary>
		/// Each notification is created once per table. The getters hand out the same instances
		/// that the _internal* methods queue.
		/// </summary>
		private CATNotification _rowSelect = new CATNotification("RowSelect");
		private CATNotification _cellSelect = new CATNotification("CellSelect");
		private CATNotification _cellAction = new CATNotification("CellAction");
		private CATNotification _sort = new CATNotification("Sort");
		private CATMenuNotification _menuNotification = new CATMenuNotification("TableMenu");

		public CATTable(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual CATKeyTableModel getKeyModel() { return _model; }

		/// <summary>
		/// A new model starts scrolled to its first row, and _refreshModel asks the display to
		/// rebuild from it.
		/// </summary>
		public virtual void setKeyModel(CATKeyTableModel iModel)
		{
			_model = iModel;
			_firstLine = 0;
			refresh(CATPrivate._refreshModel);
		}

		public virtual int getFirstLine() { return _firstLine; }
		/// <summary>
		/// Negative lines clamp to 0 (-5 becomes 0). There is no upper bound against getKeyCount.
		/// </summary>
		public virtual void setFirstLine(int iLine) { _firstLine = System.Math.Max(0, iLine); refresh(CATPrivate._refreshScrollbar); }
		public virtual int getLineGroup() { return _lineGroup; }
		public virtual void setLineGroup(int iLines) { _lineGroup = iLines; }
		public virtual int getHeight() { return _height; }
		public virtual void setHeight(int iRows) { _height = iRows; }
		public virtual int getMinWidth() { return _minWidth; }
		public virtual void setMinWidth(int iWidth) { _minWidth = iWidth; }
		public virtual int getSelectionMode() { return _selectionMode; }
		public virtual void setSelectionMode(int iMode) { _selectionMode = iMode; }
		public virtual bool getMultipleSelection() { return _selectionMode == MULTIPLE_SELECT_ROW; }
		public virtual string[] getSelectedKeys() { return _selectedKeys; }

		/// <summary>
		/// This public setter refreshes the selection display but queues no RowSelect.
		/// _internalSetSelectedKeys does the reverse.
		/// </summary>
		public virtual void setSelectedKeys(string[] iKeys)
		{
			_selectedKeys = iKeys == null ? new string[0] : iKeys;
			refresh(CATPrivate._refreshSelection);
		}

		public virtual CATCellSelection getSelection() { return _selection; }
		public virtual CATColumnSort getLastSort() { return _lastSort; }
		/// <summary>
		/// Returns null when the column has no filter.
		/// </summary>
		public virtual string getFilter(int iColumn) { return (string)_filters.get(iColumn); }

		public virtual void setFilter(int iColumn, string iFilter)
		{
			// A null or empty filter clears the column; for example, setFilter(2, "") removes
			// column 2's entry. Either way the content is refreshed.
			if (iFilter == null || iFilter.Length == 0)
				_filters.remove(iColumn);
			else
				_filters.put(iColumn, iFilter);
			refresh(CATPrivate._refreshContent);
		}

		public virtual CATMenuModel getToolbar() { return _toolbar; }
		public virtual void setToolbar(CATMenuModel iToolbar) { _toolbar = iToolbar; }
		public virtual void setMenu(CATMenuModel iMenu) { _menu = iMenu; }
		public virtual bool hasMenu() { return _menu != null; }
		/// <summary>
		/// The context is ignored: one menu serves every context.
		/// </summary>
		public virtual CATMenuModel getMenu(object iContext) { return _menu; }
		public virtual CATMenuNotification getMenuNotification() { return _menuNotification; }
		public virtual CATNotification getRowSelectNotification() { return _rowSelect; }
		public virtual CATNotification getCellSelectNotification() { return _cellSelect; }
		public virtual CATNotification getCellActionNotification() { return _cellAction; }
		public virtual CATNotification getSortNotification() { return _sort; }
		public virtual object _internalGetShiftID() { return _shiftID; }
		/// <summary>
		/// Opaque value kept for the caller between calls.
		/// </summary>
		public virtual void _internalSetShiftID(object iID) { _shiftID = iID; }

		/// <summary>The preferences being customised (null when no customisation is going on).</summary>
		public virtual CATSetting _internalGetPrefsRepo() { return _prefsRepo; }
		/// <summary>
		/// Pass null to end a customisation, as getter's summary describes.
		/// </summary>
		public virtual void _internalSetPrefsRepo(CATSetting iRepo) { _prefsRepo = iRepo; }

		/// <summary>
		/// Queues RowSelect on the caller's list and asks for no refresh, unlike setSelectedKeys.
		/// Null becomes an empty array.
		/// </summary>
		public virtual void _internalSetSelectedKeys(CATNotificationList iNotifications, string[] iKeys)
		{
			_selectedKeys = iKeys == null ? new string[0] : iKeys;
			iNotifications.add(this, _rowSelect);
		}

		/// <summary>
		/// Replaces the cell selection with a new object and queues CellSelect. The row key
		/// selection is left as it was.
		/// </summary>
		public virtual void _internalSetSelection(CATNotificationList iNotifications, string iKey, int iColumn)
		{
			_selection = new CATCellSelection(iKey, iColumn);
			iNotifications.add(this, _cellSelect);
		}

		/// <summary>Sorts on a column: the same column again turns the direction.</summary>
		public virtual void _internalSort(CATNotificationList iNotifications, int iColumn)
		{
			// Direction rule traced: with no sort, column 2 gives (2, ascending). Column 2 again
			// gives (2, descending), and a third time gives (2, ascending). Any other column, say
			// 3, restarts at (3, ascending).
			_lastSort = new CATColumnSort(iColumn, _lastSort == null || _lastSort._col != iColumn || !_lastSort._ascending);
			iNotifications.add(this, _sort);
		}

		/// <summary>
		/// Clamps like setFirstLine, but it neither refreshes nor queues a notification.
		/// </summary>
		public virtual void _internalSetFirstLine(CATNotificationList iNotifications, int iLine) { _firstLine = System.Math.Max(0, iLine); }

		/// <summary>Marks a command as the advanced filter editor of a column of this table.</summary>
		public virtual void _internalSetAdvancedEditor(CATDialog iEditor, int iColumn)
		{
			// The column is boxed into the object array; advEditor callers unbox it with (int).
			iEditor.setProperty(ADV_EDITOR, new object[] { this, iColumn });
		}

		/// <summary>
		/// Walks from iFrom through its parents and returns the first dialog carrying ADV_EDITOR,
		/// so any widget nested inside the editor finds its table. Returns null if no ancestor is
		/// marked.
		/// </summary>
		private static object[] advEditor(CATDialog iFrom)
		{
			for (CATDialog d = iFrom; d != null; d = d.getParent())
				if (d.getProperty(ADV_EDITOR) != null)
					return (object[])d.getProperty(ADV_EDITOR);
			return null;
		}

		/// <summary>The table whose column filter the editor holding iFrom edits.</summary>
		public static CATDialog advEditorGetTable(CATDialog iFrom)
		{
			// Null when iFrom is not inside a marked editor.
			object[] e = advEditor(iFrom);
			return e == null ? null : (CATDialog)e[0];
		}

		public static string advEditorGetCurFilterValue(CATDialog iFrom)
		{
			object[] e = advEditor(iFrom);
			// Null either when no editor encloses iFrom or when the column has no filter.
			return e == null ? null : ((CATTable)e[0]).getFilter((int)e[1]);
		}

		public static void advEditorSetFilterValue(CATDialog iFrom, string iFilter)
		{
			object[] e = advEditor(iFrom);
			// Does nothing outside an editor. Otherwise it goes through setFilter, so an empty
			// value clears the filter and the table refreshes.
			if (e != null)
				((CATTable)e[0]).setFilter((int)e[1], iFilter);
		}
	}

	/// <summary>
	/// A table's display preferences, read from its settings repository (CATKeyTableModel.getTablePrefsRepository):
	/// Columns (displayed column order, comma separated), Width.&lt;col&gt;, MinHeight, TruncatePolicy, ToolbarPolicy.
	/// </summary>
	public class CATJDialogPrefs
	{
		/// <summary>
		/// Values of the global TruncatePolicy setting.
		/// </summary>
		public const int CELL_TRUNCATE = 0;
		public const int CORNER_TRUNCATE = 1;
		/// <summary>
		/// Global repository for the toolbar and truncate policies. The per-table values live
		/// instead under the model's getTablePrefsRepository name.
		/// </summary>
		private const string REPOSITORY = "CATJDialogPrefs";

		/// <summary>How toolbars show (0 icons, 1 icons and text...), from the global preferences.</summary>
		public static int getToolbarDisplayPolicy(CATSetting iSetting)
		{
			// Defaults to 0 when unset.
			return iSetting.getInt(REPOSITORY, "ToolbarPolicy", 0);
		}

		public static int getTableToolbarDisplayPolicy(CATSetting iSetting)
		{
			// Falls back to ToolbarPolicy, then to 0. For example, with only ToolbarPolicy=1 set,
			// tables get 1.
			return iSetting.getInt(REPOSITORY, "TableToolbarPolicy", getToolbarDisplayPolicy(iSetting));
		}

		public static int getCellTruncatePolicy(CATSetting iSetting)
		{
			// Defaults to CELL_TRUNCATE (0).
			return iSetting.getInt(REPOSITORY, "TruncatePolicy", CELL_TRUNCATE);
		}

		public static int getMinimumHeight(CATSetting iSetting, CATTable iTable, CATKeyTableModel iModel)
		{
			// Per-table value; when unset, it falls back to the table's getHeight (10 unless set).
			return iSetting.getInt(iModel.getTablePrefsRepository(iTable), "MinHeight", iTable.getHeight());
		}

		public static int getColWidth(CATSetting iSetting, CATTable iTable, CATKeyTableModel iModel, int iColumn)
		{
			// Key is "Width." plus the model column index, such as "Width.3". When unset, it falls
			// back to the model's getColumnWidth.
			return iSetting.getInt(iModel.getTablePrefsRepository(iTable), "Width." + iColumn, iModel.getColumnWidth(iColumn));
		}

		/// <summary>The columns shown, in their order: the preference, else all the model's.</summary>
		public static int[] getDisplayedColsOrder(CATSetting iSetting, CATTable iTable, CATKeyTableModel iModel)
		{
			// Read from the per-table repository. By default this is "CATJDialogTable" followed by
			// the table path with '/' turned into '.'.
			string cols = iSetting.getString(iModel.getTablePrefsRepository(iTable), "Columns", null);
			if (cols != null)
			{
				// "2, 0,,1" parses to [2, 0, 1]: empty entries are dropped and spaces trimmed.
				// Text that is not a number makes int.Parse throw, and values are not checked
				// against getColumnCount.
				string[] s = cols.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
				int[] r = new int[s.Length];
				for (int i = 0; i < s.Length; i++)
					r[i] = int.Parse(s[i].Trim());
				return r;
			}
			// With no Columns preference, every model column shows in model order, such as [0, 1,
			// 2] for three columns.
			int[] res = new int[iModel.getColumnCount()];
			for (int i = 0; i < res.Length; i++)
				res[i] = i;
			return res;
		}

		/// <summary>All the columns: the displayed ones first, then the hidden ones.</summary>
		public static int[] getAllColsOrder(CATSetting iSetting, CATTable iTable, CATKeyTableModel iModel)
		{
			// Re-reads the preference on every call; nothing is cached.
			int[] shown = getDisplayedColsOrder(iSetting, iTable, iModel);
			int[] all = new int[iModel.getColumnCount()];
			int n = 0;
			// Shown columns first, skipping indexes at or beyond the model's count. With 4 columns
			// and shown [2, 0], this gives [2, 0, 1, 3]; with 3 columns and shown [5, 1], it gives
			// [1, 0, 2].
			foreach (int c in shown)
				if (c < all.Length)
					all[n++] = c;
			// Fills the remaining slots with the hidden columns in ascending order, stopping once
			// the array is full.
			for (int c = 0; c < all.Length && n < all.Length; c++)
				if (System.Array.IndexOf(shown, c) < 0)
					all[n++] = c;
			return all;
		}

		public static bool isDisplayedCol(CATSetting iSetting, CATTable iTable, CATKeyTableModel iModel, int iColumn)
		{
			// Recomputes the displayed order on every call, so each check reads the setting again.
			return System.Array.IndexOf(getDisplayedColsOrder(iSetting, iTable, iModel), iColumn) >= 0;
		}

		/// <summary>The settings are read from files only: no table preference can be written, so none is customisable.</summary>
		public static bool isCustomizable(CATTable iTable, CATKeyTableModel iModel) { return false; }

		public static bool isExportable(CATTable iTable, CATKeyTableModel iModel)
		{
			// True only with a session whose environment holds CATJDialogTableExport set to
			// exactly "true". The comparison is case-sensitive, and a missing value reads as
			// "false".
			return iTable.getSession() != null && "true".Equals(iTable.getSession().getEnv().getValue("CATJDialogTableExport", "false"));
		}

		public static void resetTablePrefs(CATSetting iSetting, CATTable iTable, CATKeyTableModel iModel) { }

		public static void save(CATSetting iSetting) { }
	}

	/// <summary>What a tree shows of a node: label, icon, children keys and whether it can open.</summary>
	public class CATTreeNodeInfo
	{
		private string _label, _icon;
		private string[] _children;
		private bool _expandable;

		public CATTreeNodeInfo(string iLabel, string iIcon, string[] iChildrenKeys, bool iExpandable)
		{
			// Arrays are kept as passed, with no copy and no null replacement.
			_label = iLabel; _icon = iIcon; _children = iChildrenKeys; _expandable = iExpandable;
		}

		public virtual string getLabel() { return _label; }
		public virtual string getIcon() { return _icon; }
		public virtual string[] getChildrenKeys() { return _children; }
		public virtual bool isExpandable() { return _expandable; }
	}

	/// <summary>A tree's content by key path (the keys from the root to a node).</summary>
	public abstract class CATKeyPathTreeModel : CATCallbackSource
	{
		public abstract string getRootKey(CATTree iTree);

		public abstract CATTreeNodeInfo getNodeInfo(CATTree iTree, string[] iKeyPath, bool iExpanded);
	}

	/// <summary>A key path model over a tree whose keys name their node alone.</summary>
	public abstract class CATTreeModelWrapper : CATKeyPathTreeModel
	{
		/// <summary>
		/// pathOf uses the result as a key path only when it is a string array.
		/// </summary>
		public abstract object key2Node(string iKey);
	}

	/// <summary>
	/// A tree over a CATKeyPathTreeModel; in key path mode nodes are named by their path, otherwise by their key.
	/// Keeps which nodes are open and the selection.
	/// </summary>
	public class CATTree : CATDialog, CATIMenuProvider
	{
		private CATKeyPathTreeModel _model;
		/// <summary>
		/// Defaults: key path mode, single selection, scrollable, root shown.
		/// </summary>
		private bool _keyPathMode = true, _multiple, _scrollable = true, _displayRoot = true;
		/// <summary>
		/// No setters: these minimums stay at 10 rows and 20 width.
		/// </summary>
		private int _minRows = 10, _minWidth = 20;
		/// <summary>
		/// Keys are the newline-joined key path and values the path array. A path is open exactly
		/// when its entry is present.
		/// </summary>
		private Hashtable _expanded = new Hashtable();
		/// <summary>
		/// Never null, since null is replaced on every set. Each entry is a key path from the root
		/// to a node.
		/// </summary>
		private string[][] _selection = new string[0][];
		private CATMenuModel _menu;
		private CATNotification _selectionNotification = new CATNotification("TreeSelection");
		private CATNotification _expandNotification = new CATNotification("TreeExpand");
		private CATNotification _collapseNotification = new CATNotification("TreeCollapse");
		private CATMenuNotification _menuNotification = new CATMenuNotification("TreeMenu");

		public CATTree(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual CATKeyPathTreeModel getKeyPathModel() { return _model; }
		public virtual void setKeyPathModel(CATKeyPathTreeModel iModel) { _model = iModel; refresh(CATPrivate._refreshTree); }
		public virtual bool isKeyPathMode() { return _keyPathMode; }
		public virtual void setKeyPathMode(bool iMode) { _keyPathMode = iMode; }
		public virtual bool getMultipleSelection() { return _multiple; }
		public virtual void setMultipleSelection(bool iMultiple) { _multiple = iMultiple; }
		public virtual bool getScrollable() { return _scrollable; }
		public virtual bool getDisplayRoot() { return _displayRoot; }
		public virtual void setDisplayRoot(bool iDisplay) { _displayRoot = iDisplay; }
		public virtual int getMinRows() { return _minRows; }
		public virtual int getMinWidth() { return _minWidth; }
		public virtual void setMenu(CATMenuModel iMenu) { _menu = iMenu; }
		public virtual bool hasMenu() { return _menu != null; }
		public virtual CATMenuModel getMenu(object iContext) { return _menu; }
		public virtual CATMenuNotification getMenuNotification() { return _menuNotification; }
		public virtual CATNotification getSelectionNotification() { return _selectionNotification; }
		public virtual CATNotification getExpandNotification() { return _expandNotification; }
		public virtual CATNotification getCollapseNotification() { return _collapseNotification; }

		/// <summary>
		/// For example, ["root", "a"] becomes "root\na".
		/// </summary>
		private static string join(string[] iPath) { return string.Join("\n", iPath); }

		/// <summary>
		/// An empty path counts as open, so the top level is always shown.
		/// </summary>
		public virtual bool isKeyPathExpanded(string[] iKeyPath) { return iKeyPath.Length == 0 || _expanded.get(join(iKeyPath)) != null; }

		/// <summary>
		/// Expanding an open path rewrites the same entry, but queues TreeExpand again.
		/// </summary>
		public virtual void _internalExpandKeyPath(CATNotificationList iNotifications, string[] iKeyPath)
		{
			_expanded.put(join(iKeyPath), iKeyPath);
			iNotifications.add(this, _expandNotification);
		}

		public virtual void _internalCollapseKeyPath(CATNotificationList iNotifications, string[] iKeyPath)
		{
			// Removes only this path's entry. Entries of its descendants stay in _expanded.
			_expanded.remove(join(iKeyPath));
			iNotifications.add(this, _collapseNotification);
		}

		/// <summary>A key alone names its node through the model (CATTreeModelWrapper), else it is a path of one key.</summary>
		private string[] pathOf(string iKey)
		{
			// With a CATTreeModelWrapper whose key2Node returns a string array, that array is the
			// path. Any other model or result gives the one-key path [iKey].
			CATTreeModelWrapper w = _model as CATTreeModelWrapper;
			string[] p = w == null ? null : w.key2Node(iKey) as string[];
			return p != null ? p : new string[] { iKey };
		}

		public virtual void _internalExpand(CATNotificationList iNotifications, string iKey) { _internalExpandKeyPath(iNotifications, pathOf(iKey)); }
		public virtual void _internalCollapse(CATNotificationList iNotifications, string iKey) { _internalCollapseKeyPath(iNotifications, pathOf(iKey)); }

		public virtual string[][] getSelectedKeyPaths() { return _selection; }
		/// <summary>
		/// First selected path, or null when nothing is selected.
		/// </summary>
		public virtual string[] getSelectedKeyPath() { return _selection.Length == 0 ? null : _selection[0]; }

		public virtual string[] getSelectedKeys()
		{
			string[] keys = new string[_selection.Length];
			for (int i = 0; i < keys.Length; i++)
				keys[i] = _selection[i][_selection[i].Length - 1];
			return keys;
		}

		/// <summary>
		/// Null on empty selection, so an empty getSelectedKeys()[0] is never indexed.
		/// </summary>
		public virtual string getSelectedKey() { return _selection.Length == 0 ? null : getSelectedKeys()[0]; }

		public virtual void setSelectedKeyPaths(string[][] iPaths)
		{
			// The public setter refreshes the display and queues no TreeSelection, unlike
			// _internalSetSelectedKeyPaths.
			_selection = iPaths == null ? new string[0][] : iPaths;
			refresh(CATPrivate._refreshSelection);
		}

		public virtual void _internalSetSelectedKeyPaths(CATNotificationList iNotifications, string[][] iPaths)
		{
			_selection = iPaths == null ? new string[0][] : iPaths;
			iNotifications.add(this, _selectionNotification);
		}

		public virtual void _internalSetSelectedKeyPath(CATNotificationList iNotifications, string[] iPath)
		{
			// A null path clears the selection rather than selecting a null path.
			_internalSetSelectedKeyPaths(iNotifications, iPath == null ? null : new string[][] { iPath });
		}

		public virtual void _internalSetSelectedKeys(CATNotificationList iNotifications, string[] iKeys)
		{
			// Null keys give an empty selection; otherwise each key is mapped through pathOf.
			string[][] paths = new string[iKeys == null ? 0 : iKeys.Length][];
			for (int i = 0; i < paths.Length; i++)
				paths[i] = pathOf(iKeys[i]);
			_internalSetSelectedKeyPaths(iNotifications, paths);
		}

		public virtual void _internalSetSelectedKey(CATNotificationList iNotifications, string iKey)
		{
			// A null key clears the selection.
			_internalSetSelectedKeys(iNotifications, iKey == null ? null : new string[] { iKey });
		}
	}

	/// <summary>A preferences page: its content, its setting, and callbacks run after the page is submitted.</summary>
	public class CATOptionPanel : CATDialog
	{
		private CATSetting _setting;
		/// <summary>
		/// Callbacks live on this private source rather than on the panel itself, and are grouped
		/// by notification name.
		/// </summary>
		private CATCallbackSource _afterSubmit = new CATCallbackSource();

		public CATOptionPanel(CATDialog iParent, string iName) : base(iParent, iName) { }

		/// <summary>
		/// The content is the first child; null when there are no children.
		/// </summary>
		public virtual CATDialog getContent() { return getChildrenCount() == 0 ? null : (CATDialog)_children.elementAt(0); }

		public virtual CATSetting getSetting()
		{
			// Created on first use from the session environment, so getSession must be non-null by
			// then. Later calls return the same object.
			if (_setting == null)
				_setting = new CATSetting(getSession().getEnv(), false);
			return _setting;
		}

		public virtual void registerToAfterSubmit(string iName, object iTarget, string iMethod, object iData)
		{
			// Each call builds a new CATNotification from iName. _internalAfterSubmit later sends
			// another one built from the same name.
			_afterSubmit.addCallback(new CATNotification(iName), iTarget, iMethod, iData);
		}

		public virtual void unRegisterToAfterSubmit(string iName, object iTarget, string iMethod, object iData)
		{
			_afterSubmit.removeCallback(new CATNotification(iName), iTarget, iMethod, iData);
		}

		/// <summary>The page was submitted: runs the callbacks registered under iName.</summary>
		public virtual void _internalAfterSubmit(string iName)
		{
			_afterSubmit.sendNotification(new CATNotification(iName));
		}
	}

	/// <summary>A message box: title, message, type (CATDocumentManager.INFORMATION ... CONFIRMATION) and its buttons' notifications.</summary>
	public class CATDialogBox : CATDialogFrame
	{
		private string _message;
		private int _type, _style;
		/// <summary>
		/// One notification per button, created with the box and returned by its getter.
		/// </summary>
		private CATNotification _ok = new CATNotification("OK"), _cancel = new CATNotification("CANCEL"), _close = new CATNotification("CLOSE");

		public CATDialogBox(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getMessage() { return _message; }
		public virtual void setMessage(string iMessage) { _message = iMessage; }
		public virtual int getType() { return _type; }
		public virtual void setType(int iType) { _type = iType; }
		public virtual int getStyle() { return _style; }
		public virtual void setStyle(int iStyle) { _style = iStyle; }
		public virtual CATNotification getOKNotification() { return _ok; }
		public virtual CATNotification getCANCELNotification() { return _cancel; }
		public virtual CATNotification getCLOSENotification() { return _close; }
	}
}
