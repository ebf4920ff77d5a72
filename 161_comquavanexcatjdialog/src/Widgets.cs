/*
 * Defines the widgets of a dialog tree as CATDialog subclasses, each keeping its state in plain
 * fields. Program-side setters store a value and most then call refresh with a CATPrivate flag.
 * The _internal methods take a CATNotificationList and apply a user action: they change state and
 * queue a notification on that list instead of sending it. Several of them skip the queue when the
 * value is unchanged. A few methods (setCurrentCard, addMessage, upload) send their notification
 * at once through sendNotification. CATPortal builds a CATWorkArea, which builds two command
 * containers and routes the page's activation requests to them.
 */
using Vector = java.util.Vector;
using Hashtable = java.util.Hashtable;
using Enumeration = java.util.Enumeration;
using CATSession = com.quavanex.catjsystem.CATSession;

namespace com.quavanex.catjdialog
{
	/// <summary>A container laying its children out on a grid (GC constraints), with a default button.</summary>
	public class CATFrame : CATDialog, CATIDefaultButton
	{
		/// <summary>
		/// Maps each child widget object to its GC constraints; a child never passed to
		/// setConstraints reads back as null from getConstraints.
		/// </summary>
		private Hashtable _constraints = new Hashtable();
		/// <summary>
		/// Holds column and row flags in one table under keys "C"+index and "R"+index, so column 2
		/// ("C2") and row 2 ("R2") never overwrite each other.
		/// </summary>
		private Hashtable _resizable = new Hashtable();
		private bool _packed;
		private CATButton _defaultButton;

		public CATFrame(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual void setConstraints(CATDialog iChild, GC iConstraints) { _constraints.put(iChild, iConstraints); }
		public virtual GC getConstraints(CATDialog iChild) { return (GC)_constraints.get(iChild); }
		public virtual void setColumnResizable(int iColumn, int iResizable) { _resizable.put("C" + iColumn, iResizable); }
		public virtual void setRowResizable(int iRow, int iResizable) { _resizable.put("R" + iRow, iResizable); }
		/// <summary>
		/// A column counts as resizable only when a value was stored and is nonzero: after
		/// setColumnResizable(1, 5) this is true, after setColumnResizable(1, 0) false, and an
		/// unset column is false.
		/// </summary>
		public virtual bool isColumnResizable(int iColumn) { object v = _resizable.get("C" + iColumn); return v != null && (int)v != 0; }
		public virtual bool isRowResizable(int iRow) { object v = _resizable.get("R" + iRow); return v != null && (int)v != 0; }
		public virtual void setPacked(bool iPacked) { _packed = iPacked; }
		public virtual bool getPacked() { return _packed; }
		public virtual CATButton getDefaultButton() { return _defaultButton; }
		public virtual void setDefaultButton(CATButton iButton) { _defaultButton = iButton; }
	}

	/// <summary>
	/// A command's panel. Built on a catalog (its message catalog), it hears when the document of its command
	/// changes (onDocumentChanged); OK and Cancel end the command.
	/// </summary>
	public class CATUserDialog : CATFrame, CATITitleDialog
	{
		/// <summary>
		/// Unlike the other constructors, this one registers no document-changed callback, so
		/// onDocumentChanged is never hooked up for panels built this way.
		/// </summary>
		public CATUserDialog() : base(null, null) { }

		public CATUserDialog(CATDialog iParent, string iName) : base(iParent, iName)
		{
			// Hooks this panel's own onDocumentChanged to the document-changed notification, so a
			// subclass only overrides that method to react; the base version does nothing.
			addCallback(getDocumentChangedNotification(), this, "onDocumentChanged", null);
		}

		/// <summary>A panel built from the dialog file iFile (see instanciate), which also names its message catalog.</summary>
		public CATUserDialog(CATDialog iParent, string iName, string iFile) : this(iParent, iName)
		{
			// The same iFile serves twice: first as the message catalog name, then as the dialog
			// file that instanciate builds from, with this panel passed along.
			setMessageCatalog(iFile);
			instanciate(iFile, iName, this);
		}

		public virtual void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, object iData) { }

		/// <summary>
		/// OK and Cancel end the command in the same way; a subclass that must act on OK overrides
		/// onOK and calls the base version to close.
		/// </summary>
		public virtual void onOK(CATDialog iDialog, CATNotification iNotification, object iData) { endCommand(); }

		public virtual void onCancel(CATDialog iDialog, CATNotification iNotification, object iData) { endCommand(); }

		private void endCommand()
		{
			// The panel removes itself only when its parent is a CATDocumentManager; under any
			// other parent, or with no parent, nothing happens and the panel stays.
			CATDocumentManager m = getParent() as CATDocumentManager;
			if (m != null)
				m._removeCommand(this);
		}
	}

	/// <summary>A framed panel: a content widget and an optional toolbar model whose items fire its toolbar notification.</summary>
	public class CATDialogFrame : CATFrame, CATIToolbarHolder
	{
		private CATDialog _content;
		private CATMenuModel _toolbar;
		private CATToolbarCommandNotification _toolbarNotification = new CATToolbarCommandNotification("DialogFrameToolbar");

		public CATDialogFrame(CATDialog iParent, string iName) : base(iParent, iName) { }

		/// <summary>
		/// Returns the content set by setContent; without one it falls back to the first child, and
		/// to null when there are no children. For example, with no setContent call and children
		/// [A, B], it returns A.
		/// </summary>
		public virtual CATDialog getContent() { return _content != null || getChildrenCount() == 0 ? _content : (CATDialog)_children.elementAt(0); }
		public virtual void setContent(CATDialog iContent) { _content = iContent; }
		public virtual CATMenuModel getToolbar() { return _toolbar; }
		public virtual void setToolbar(CATMenuModel iToolbar) { _toolbar = iToolbar; }
		public virtual CATNotification getToolbarNotification() { return _toolbarNotification; }

		public virtual void _internalActivateToolbar(CATNotificationList iNotifications, string iItem)
		{
			// Builds a fresh notification with the same name on each activation and sets the
			// chosen item on it. Two activations queued in one list therefore each carry their own
			// item, and the _toolbarNotification field is left without one.
			CATToolbarCommandNotification n = new CATToolbarCommandNotification("DialogFrameToolbar");
			n.set(iItem);
			iNotifications.add(this, n);
		}
	}

	/// <summary>A push button.</summary>
	public class CATButton : CATDialog
	{
		private string _image;
		private CATNotification _activated = new CATNotification("ButtonActivated");

		public CATButton(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getImage() { return _image; }
		public virtual void setImage(string iImage) { _image = iImage; }
		public virtual CATNotification getButtonActivatedNotification() { return _activated; }
		/// <summary>
		/// Queues the same shared notification on every call, with no state change and no check for
		/// a click already queued.
		/// </summary>
		public virtual void _internalActivate(CATNotificationList iNotifications) { iNotifications.add(this, _activated); }
	}

	/// <summary>A check box: a state, and a notification when the user changes it.</summary>
	public class CATCheckBox : CATDialog
	{
		protected internal bool _state;
		private CATNotification _stateChanged = new CATNotification("StateChanged");

		public CATCheckBox(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual bool getState() { return _state; }
		/// <summary>
		/// A program-side change refreshes the widget but queues nothing; only _internalSetState,
		/// the user path, fires StateChanged.
		/// </summary>
		public virtual void setState(bool iState) { _state = iState; refresh(CATPrivate._refreshState); }
		public virtual CATNotification getStateChangedNotification() { return _stateChanged; }

		public virtual void _internalSetState(CATNotificationList iNotifications, bool iState)
		{
			// Setting the state it already has queues nothing, so a repeated click with the same
			// value fires no StateChanged.
			if (_state == iState)
				return;
			_state = iState;
			iNotifications.add(this, _stateChanged);
		}
	}

	/// <summary>A radio button: checking it unchecks the buttons of its group under the same parent.</summary>
	public class CATRadioButton : CATCheckBox
	{
		private string _group;

		public CATRadioButton(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getGroup() { return _group; }
		public virtual void setGroup(string iGroup) { _group = iGroup; }

		public override void _internalSetState(CATNotificationList iNotifications, bool iState)
		{
			// Only checking (true) a button that has a group clears its siblings; unchecking, or a
			// null group, touches only this button. Each sibling in the same parent with an equal
			// group is unchecked through its own _internalSetState, which queues StateChanged only
			// if it was checked. Example: A, B, C in group "g" with B checked; checking A unchecks
			// B and queues B's notification, leaves C alone, then queues A's.
			if (iState && _group != null)
				for (int i = 0; i < getParent().getChildrenCount(); i++)
				{
					// The siblings' _group field is read directly; a child that is not a
					// CATRadioButton comes out null from the as-cast and is skipped.
					CATRadioButton r = getParent()._children.elementAt(i) as CATRadioButton;
					if (r != null && r != this && _group.Equals(r._group))
						r._internalSetState(iNotifications, false);
				}
			// Called after the siblings are cleared, so the list holds the siblings' notifications
			// before this button's own. setState, the program path, does none of this sibling
			// clearing.
			base._internalSetState(iNotifications, iState);
		}
	}

	/// <summary>A text with an optional image, shown as a heading when its level is above 0.</summary>
	public class CATLabel : CATDialog
	{
		private string _image;
		private int _level;

		public CATLabel(CATDialog iParent, string iName) : base(iParent, iName) { }
		public CATLabel(CATDialog iParent, string iName, int iLevel) : base(iParent, iName) { _level = iLevel; }

		public virtual string getImage() { return _image; }
		public virtual void setImage(string iImage) { _image = iImage; refresh(CATPrivate._refreshImage); }
		/// <summary>
		/// A null image and an empty string both count as no image; hasTitle applies the same test
		/// to the title.
		/// </summary>
		public virtual bool hasImage() { return _image != null && _image.Length > 0; }
		public virtual bool hasTitle() { return getTitle() != null && getTitle().Length > 0; }
		public virtual int getLevel() { return _level; }
		public virtual void setLevel(int iLevel) { _level = iLevel; }
	}

	/// <summary>A label whose text comes from a key (translated when rendered).</summary>
	public class CATLiveLabel : CATLabel
	{
		private string _key;

		public CATLiveLabel(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getKey() { return _key; }
		public virtual void setKey(string iKey) { _key = iKey; refresh(CATPrivate._refreshText); }
	}

	/// <summary>A label that wraps a long text.</summary>
	public class CATLongText : CATLabel
	{
		public CATLongText(CATDialog iParent, string iName) : base(iParent, iName) { }
	}

	/// <summary>A label the user clicks: sends its navigate notification.</summary>
	public class CATLink : CATLabel
	{
		private CATNotification _navigate = new CATNotification("Navigate");

		public CATLink(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual CATNotification getNavigateNotification() { return _navigate; }
		public virtual void _internalNavigate(CATNotificationList iNotifications) { iNotifications.add(this, _navigate); }
	}

	/// <summary>A link to a URL, opened in a target window.</summary>
	public class CATWebLink : CATLabel
	{
		private string _url, _target;

		public CATWebLink(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getURL() { return _url; }
		public virtual void setURL(string iURL) { _url = iURL; refresh(CATPrivate._refreshUrl); }
		public virtual string getTarget() { return _target; }
		public virtual void setTarget(string iTarget) { _target = iTarget; }
	}

	/// <summary>A text entry: one line (height 1) or more, width and maximum length in characters, maybe a password.</summary>
	public class CATTextField : CATDialog
	{
		/// <summary>
		/// The text is never null: it starts as "" and setText turns null into "".
		/// </summary>
		protected internal string _text = "";
		private int _width = 20, _height = 1, _maxLength;
		private bool _password;
		private string _expectedFormat;
		private CATNotification _modified = new CATNotification("TextModified");

		public CATTextField(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getText() { return _text; }
		/// <summary>
		/// Maps null to "" so getText never returns null; it refreshes with the text flag and
		/// queues no TextModified.
		/// </summary>
		public virtual void setText(string iText) { _text = iText == null ? "" : iText; refresh(CATPrivate._refreshText); }
		public virtual int getWidth() { return _width; }
		public virtual void setWidth(int iWidth) { _width = iWidth; }
		public virtual int getHeight() { return _height; }
		public virtual void setHeight(int iHeight) { _height = iHeight; }
		public virtual int getMaxLength() { return _maxLength; }
		public virtual void setMaxLength(int iMaxLength) { _maxLength = iMaxLength; }
		public virtual bool getPassword() { return _password; }
		public virtual void setPassword(bool iPassword) { _password = iPassword; }
		public virtual string getExpectedFormat() { return _expectedFormat; }
		public virtual void setExpectedFormat(string iFormat) { _expectedFormat = iFormat; }
		public virtual CATNotification getTextModifiedNotification() { return _modified; }

		public virtual void _internalSetText(CATNotificationList iNotifications, string iText)
		{
			// A null from the user side is ignored rather than mapped to "", and the same text as
			// now queues nothing; only a real change fires TextModified.
			if (iText == null || iText.Equals(_text))
				return;
			_text = iText;
			iNotifications.add(this, _modified);
		}
	}

	/// <summary>A list of items, one selected; editable combos take any text. Items may be shown through a translator.</summary>
	public class CATComboBox : CATDialog
	{
		protected internal Vector _items = new Vector();
		protected internal string _selection;
		private bool _editable;
		private int _width = 20;
		private CATITranslator _translator;
		private CATNotification _activated = new CATNotification("ComboActivated");
		private CATNotification _dropDown = new CATNotification("DropDownActivated");

		public CATComboBox(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual void addItem(string iItem) { _items.addElement(iItem); refresh(CATPrivate._refreshContent); }

		public virtual void setItems(string[] iItems)
		{
			// Replaces the whole list rather than appending to it.
			_items = new Vector();
			foreach (string s in iItems)
				_items.addElement(s);
			// A fixed combo drops a selection no longer among the items, while an editable one
			// keeps any text. For example, items [a, b] with b selected, then setItems({a, c}):
			// the selection becomes null, but stays b when editable.
			if (!_editable && !_items.contains(_selection))
				_selection = null;
			refresh(CATPrivate._refreshContent);
		}

		/// <summary>
		/// Goes through setItems, so a fixed combo also loses its selection here.
		/// </summary>
		public virtual void removeAllItems() { setItems(new string[0]); }
		public virtual Enumeration getItems() { return _items.elements(); }
		public virtual string getItem(int iIndex) { return (string)_items.elementAt(iIndex); }
		public virtual int getItemCount() { return _items.size(); }
		public virtual string getSelection() { return _selection; }
		/// <summary>
		/// Gives -1 when nothing is selected or when an editable combo holds text that is not in
		/// the list.
		/// </summary>
		public virtual int getSelectionIndex() { return _items.indexOf(_selection); }

		/// <summary>Selects an item (any text when editable); false when a fixed combo has no such item.</summary>
		public virtual bool setSelection(string iItem)
		{
			// Null is always accepted and clears the selection; any text passes when editable, but
			// a fixed combo refuses an unknown item and returns false with nothing changed.
			if (iItem != null && !_editable && !_items.contains(iItem))
				return false;
			_selection = iItem;
			refresh(CATPrivate._refreshSelection);
			return true;
		}

		/// <summary>
		/// A negative index clears the selection; an index at or past the item count makes
		/// Vector.elementAt throw.
		/// </summary>
		public virtual bool setSelection(int iIndex) { return setSelection(iIndex < 0 ? null : getItem(iIndex)); }
		/// <summary>The text of an editable combo: its selection.</summary>
		public virtual string getText() { return _selection; }
		/// <summary>
		/// Stores any text as the selection without checking the items, even for a fixed combo, and
		/// refreshes with the text flag rather than the selection flag.
		/// </summary>
		public virtual void setText(string iText) { _selection = iText; refresh(CATPrivate._refreshText); }
		public virtual int getWidth() { return _width; }
		public virtual void setWidth(int iWidth) { _width = iWidth; }
		public virtual bool getEditable() { return _editable; }
		public virtual void setEditable(bool iEditable) { _editable = iEditable; }
		public virtual CATITranslator getItemTranslator() { return _translator; }
		public virtual void setItemTranslator(CATITranslator iTranslator) { _translator = iTranslator; }
		public virtual CATNotification getComboActivatedNotification() { return _activated; }
		public virtual CATNotification getDropDownActivatedNotification() { return _dropDown; }

		public virtual void _internalSetSelection(CATNotificationList iNotifications, string iItem)
		{
			// The static object.Equals treats two nulls as equal, so re-selecting the same value,
			// null included, queues nothing. A fixed combo also ignores an unknown item; null from
			// the user clears the selection and queues ComboActivated.
			if (Equals(iItem, _selection) || (iItem != null && !_editable && !_items.contains(iItem)))
				return;
			_selection = iItem;
			iNotifications.add(this, _activated);
		}
	}

	/// <summary>Tabs: its children, one of them selected by name.</summary>
	public class CATTabPage : CATDialog
	{
		private string _selection;
		private bool _tabVisibility = true;
		private CATNotification _selectionChanged = new CATNotification("TabSelectionChanged");

		public CATTabPage(CATDialog iParent, string iName) : base(iParent, iName) { }

		/// <summary>
		/// The tab names are the children's names in child order, copied into a new Vector, so the
		/// enumeration does not follow later changes.
		/// </summary>
		public virtual Enumeration getTabs()
		{
			Vector v = new Vector();
			for (int i = 0; i < getChildrenCount(); i++)
				v.addElement(((CATDialog)_children.elementAt(i)).getName());
			return v.elements();
		}

		public virtual string getTabTitle(string iTab)
		{
			CATDialog d = getChild(iTab);
			// Falls back to the tab name itself when no child has that name or the child has no
			// title.
			return d == null || d.getTitle() == null ? iTab : d.getTitle();
		}

		public virtual string getSelection()
		{
			// Repairs a stale selection before returning it: when it is null or names a child that
			// is gone, the first child's name replaces it, or null with no children. The repaired
			// value is stored, so it sticks. With tabs [T1, T2] and _selection "Gone", the result
			// is "T1".
			if (_selection == null || getChild(_selection) == null)
				_selection = getChildrenCount() == 0 ? null : ((CATDialog)_children.elementAt(0)).getName();
			return _selection;
		}

		/// <summary>
		/// Stores any name without checking it; getSelection corrects it later if no child has that
		/// name.
		/// </summary>
		public virtual void setSelection(string iTab) { _selection = iTab; refresh(CATPrivate._refreshSelection); }
		public virtual bool getTabVisibility() { return _tabVisibility; }
		public virtual void setTabVisibility(bool iVisible) { _tabVisibility = iVisible; }
		public virtual CATNotification getSelectionChangedNotification() { return _selectionChanged; }

		public virtual void removeAndDestroyTab(string iTab)
		{
			CATDialog d = getChild(iTab);
			// An unknown tab name is ignored; otherwise the tab child is asked to destroy itself.
			if (d != null)
				d.requestDestruction();
		}

		public virtual void _internalSetSelection(CATNotificationList iNotifications, string iTab)
		{
			// Compares against getSelection(), which is the repaired selection, and ignores null,
			// the already current tab and names with no child. Only a real switch to an existing
			// tab fires TabSelectionChanged.
			if (iTab == null || iTab.Equals(getSelection()) || getChild(iTab) == null)
				return;
			_selection = iTab;
			iNotifications.add(this, _selectionChanged);
		}
	}

	/// <summary>Shows one of its children (the current card).</summary>
	public class CATCardContainer : CATDialog
	{
		private string _current;
		private CATNotification _changed = new CATNotification("CurrentCardChanged");

		public CATCardContainer(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getCurrentCard() { return _current; }
		/// <summary>
		/// Sends CurrentCardChanged at once on every call, even for the card already current, and
		/// does not check that a child of that name exists.
		/// </summary>
		public virtual void setCurrentCard(string iCard) { _current = iCard; sendNotification(_changed); }
		public virtual CATNotification getCurrentCardChangedNotification() { return _changed; }
	}

	/// <summary>A message of a message area: its severity (CATMessage.OK ...), its text and its details.</summary>
	public class CATMessage
	{
		public const int OK = 0;
		public const int FAILURE = 1;
		public const int INFO = 2;
		public const int WARNING = 3;
		public const int ERROR = 4;

		/// <summary>
		/// The severity is stored as given; the constructor does no range check against the
		/// constants above.
		/// </summary>
		private int _severity;
		private string _message, _details;

		public CATMessage(int iSeverity, string iMessage, string iDetails)
		{
			_severity = iSeverity; _message = iMessage; _details = iDetails;
		}

		public virtual int getSeverity() { return _severity; }
		public virtual string getMessage(CATSession iSession) { return _message; }
		public virtual string getDetails(CATSession iSession) { return _details; }
		/// <summary>
		/// True for any non-null details, including an empty string.
		/// </summary>
		public virtual bool hasDetails() { return _details != null; }
	}

	/// <summary>Shows the last of its messages (height: lines); the user can open its details or the history.</summary>
	public class CATMessageArea : CATDialog
	{
		/// <summary>
		/// Messages in the order they were added; a message's rank is its index in this vector.
		/// </summary>
		private Vector _messages = new Vector();
		private int _height = 1;
		/// <summary>
		/// -1 means no message's details are shown.
		/// </summary>
		private int _shownDetails = -1;
		private bool _history;
		private CATNotification _message = new CATNotification("NewMessage");

		public CATMessageArea(CATDialog iParent, string iName) : base(iParent, iName) { }

		/// <summary>
		/// Appends the message and sends NewMessage at once, not through a notification list.
		/// </summary>
		public virtual void addMessage(CATMessage iMessage) { _messages.addElement(iMessage); sendNotification(_message); }
		public virtual CATMessage getLastMessage() { return _messages.size() == 0 ? null : (CATMessage)_messages.lastElement(); }
		/// <summary>
		/// -1 when there are no messages; getMessage accepts ranks from 0 up to this value.
		/// </summary>
		public virtual int getLastMessageRank() { return _messages.size() - 1; }
		public virtual CATMessage getMessage(int iRank) { return (CATMessage)_messages.elementAt(iRank); }
		public virtual int getHeight() { return _height; }
		public virtual void setHeight(int iHeight) { _height = iHeight; }
		public virtual CATNotification getMessageNotification() { return _message; }
		public virtual int getShownDetails() { return _shownDetails; }
		public virtual bool isHistoryShown() { return _history; }

		/// <summary>
		/// Both methods only record the user's choice and queue nothing, although they take a
		/// notification list.
		/// </summary>
		public virtual void _internalShowDetails(CATNotificationList iNotifications, int iRank) { _shownDetails = iRank; }
		public virtual void _internalShowHistory(CATNotificationList iNotifications) { _history = true; }
	}

	/// <summary>A framed part of a portal page: its content, border and style.</summary>
	public class CATWebPartFrame : CATDialog
	{
		private bool _border = true;
		private string _style;
		private CATNotification _removeChild = new CATNotification("RemoveChild");

		public CATWebPartFrame(CATDialog iParent, string iName) : base(iParent, iName) { }

		/// <summary>
		/// The content is simply the first child, or null when there are none.
		/// </summary>
		public virtual CATDialog getContent() { return getChildrenCount() == 0 ? null : (CATDialog)_children.elementAt(0); }
		public virtual bool getBorder() { return _border; }
		public virtual void setBorder(bool iBorder) { _border = iBorder; }
		public virtual string getStyle() { return _style; }
		public virtual void setStyle(string iStyle) { _style = iStyle; }
		public virtual CATNotification getRemoveChildNotification() { return _removeChild; }
	}

	/// <summary>Steps of a task with a picture beside them.</summary>
	public class CATWizard : CATDialog
	{
		private string _image, _position;

		public CATWizard(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getImage() { return _image; }
		public virtual void setImage(string iImage) { _image = iImage; }
		public virtual string getPosition() { return _position; }
		public virtual void setPosition(string iPosition) { _position = iPosition; }
	}

	/// <summary>An embedded page (URL) with its tree and toolbar.</summary>
	public class CATBrowser : CATDialog
	{
		private string _url;
		private CATDialog _tree;
		private int _toolbarLayout;
		private bool _toolbarExpanded = true, _systemToolbarVisible = true;

		public CATBrowser(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual string getURL() { return _url; }
		public virtual void setURL(string iURL) { _url = iURL; refresh(CATPrivate._refreshUrl); }
		public virtual CATDialog getTree() { return _tree; }
		/// <summary>The widget shown under the tree (child Property), if any.</summary>
		public virtual CATDialog getProperty() { return getChild("Property"); }
		public virtual void setTree(CATDialog iTree) { _tree = iTree; }
		public virtual int getToolbarLayout() { return _toolbarLayout; }
		public virtual void setToolbarLayout(int iLayout) { _toolbarLayout = iLayout; }
		public virtual bool getToolbarExpanded() { return _toolbarExpanded; }
		public virtual void setToolbarExpanded(bool iExpanded) { _toolbarExpanded = iExpanded; }
		public virtual bool getSystemToolbarVisible() { return _systemToolbarVisible; }
		public virtual void setSystemToolbarVisible(bool iVisible) { _systemToolbarVisible = iVisible; }
	}

	/// <summary>A date entry: the text the user typed and the date it reads as (null while unreadable).</summary>
	public class CATDateEditor : CATDialog
	{
		private com.quavanex.catjsystem.CATDate _date;
		private string _input;
		private CATNotification _modified = new CATNotification("DateModified");

		public CATDateEditor(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual com.quavanex.catjsystem.CATDate getDate() { return _date; }
		/// <summary>
		/// Clears the typed input, so after a program-side set _internalGetInputValue returns null
		/// and only the date remains.
		/// </summary>
		public virtual void setDate(com.quavanex.catjsystem.CATDate iDate) { _date = iDate; _input = null; refresh(CATPrivate._refreshContent); }
		public virtual string _internalGetInputValue() { return _input; }
		public virtual CATNotification getDateModifiedNotification() { return _modified; }

		public virtual void _internalSetInputValue(CATNotificationList iNotifications, string iText)
		{
			// The raw text is kept even when it does not read as a date, so the user's typing is
			// not lost.
			_input = iText;
			try
			{
				// Blank or whitespace-only text gives a null date without parsing; any other text
				// is parsed with the session's date format 0.
				_date = iText == null || iText.Trim().Length == 0 ? null : getSession().getDateFormat(0).parseDate(iText);
			}
			catch (java.text.ParseException)
			{
				// Unreadable text leaves the date null rather than keeping the previous one.
				_date = null;
			}
			// DateModified is queued on every call, even when the text and date are unchanged.
			iNotifications.add(this, _modified);
		}
	}

	/// <summary>
	/// A file upload button: the extensions it takes. The upload servlet gives it the file sent (it is registered
	/// in the session under its ID); it keeps it and sends its upload notification.
	/// </summary>
	public class CATUploadForm : CATButton, com.quavanex.catjsystem.CATIUploader
	{
		private string[] _extensions;
		private com.quavanex.catjsystem.CATIUploadSupport _file;
		private CATNotification _uploaded = new CATNotification("Uploaded");

		public CATUploadForm(CATDialog iParent, string iName) : base(iParent, iName)
		{
			// Registers under the widget path with '/' replaced by '_' (for example "A/B/Up"
			// becomes "A_B_Up"), and only when a session exists.
			if (getSession() != null)
				com.quavanex.catjsystem.CATUploadServlet.register(getSession(), getID().Replace('/', '_'), this);
		}

		public virtual string[] getAcceptedExtensions() { return _extensions; }
		public virtual void setAcceptedExtensions(string[] iExtensions) { _extensions = iExtensions; }
		public virtual string getID() { return getPath(); }
		public virtual com.quavanex.catjsystem.CATIUploadSupport getUploadedFile() { return _file; }
		public virtual CATNotification getUploadNotification() { return _uploaded; }

		public virtual void upload(CATSession iSession, com.quavanex.catjsystem.CATIUploadSupport iFile)
		{
			// Keeps the file and sends the upload notification at once, outside any notification
			// list.
			_file = iFile;
			sendNotification(_uploaded);
		}

		public override void requestDelayedDestruction()
		{
			// Unregisters by registering null under the same key before the base destruction. The
			// key is rebuilt from getPath, so it matches only if the path has not changed since
			// construction.
			if (getSession() != null)
				com.quavanex.catjsystem.CATUploadServlet.register(getSession(), getID().Replace('/', '_'), null);
			base.requestDelayedDestruction();
		}
	}

	/// <summary>A toolbar showing a menu model (layout 0 vertical, 1 horizontal); a chosen item fires its command notification.</summary>
	public class CATToolbar : CATDialog
	{
		private CATMenuModel _model;
		/// <summary>
		/// Defaults to 1, the horizontal layout.
		/// </summary>
		private int _layout = 1;
		private CATToolbarCommandNotification _command = new CATToolbarCommandNotification("ToolbarCommand");

		public CATToolbar(CATDialog iParent, string iName) : base(iParent, iName) { }

		public virtual CATMenuModel getModel() { return _model; }
		public virtual void setModel(CATMenuModel iModel) { _model = iModel; refresh(CATPrivate._refreshModel); }
		public virtual int getLayout() { return _layout; }
		public virtual void setLayout(int iLayout) { _layout = iLayout; }
		public virtual CATNotification getCommandNotification() { return _command; }

		public virtual void _internalActivate(CATNotificationList iNotifications, string iItem)
		{
			// A fresh notification per activation, carrying the chosen item, so items queued in
			// one list stay distinct; the _command field is never given an item.
			CATToolbarCommandNotification n = new CATToolbarCommandNotification("ToolbarCommand");
			n.set(iItem);
			iNotifications.add(this, n);
		}
	}

	/// <summary>A document manager shown as the tabs of its commands.</summary>
	public class CATCommandContainer : CATDocumentManager
	{
		public CATCommandContainer(CATDialog iParent, string iName) : base(iParent, iName) { }
	}

	/// <summary>A command container whose commands are fixed.</summary>
	public class CATStaticCommandContainer : CATCommandContainer
	{
		public CATStaticCommandContainer(CATDialog iParent, string iName) : base(iParent, iName) { }
	}

	/// <summary>
	/// The commands area of a portal: the persistent commands (activate) and the transient ones stacked over them.
	/// It takes the page's activation requests.
	/// </summary>
	public class CATWorkArea : CATDialog
	{
		public class CATPersistentCmdContainer : CATCommandContainer
		{
			public CATPersistentCmdContainer(CATDialog iParent, string iName) : base(iParent, iName) { }
		}

		public class CATTransientCmdContainer : CATCommandContainer
		{
			public CATTransientCmdContainer(CATDialog iParent, string iName) : base(iParent, iName) { }
		}

		private CATCommandContainer _persistent, _transient;

		public CATWorkArea(CATDialog iParent, string iName) : base(iParent, iName)
		{
			// The two containers become children of this area named "CmdArea" and "StackArea".
			_persistent = new CATPersistentCmdContainer(this, "CmdArea");
			_transient = new CATTransientCmdContainer(this, "StackArea");
			// Both callbacks are registered on the page hookup found from iParent, so activation
			// requests raised on the page reach this work area.
			CATCallbackSource page = CATPrivate.getPageHookup(iParent);
			page.addCallback(new CATPrivate.CATActivateNotification(null, true, null, null), this, "onActivate", null);
			page.addCallback(new CATPrivate.CATStackFromClassNotification(null, null, null), this, "onStackFromClass", null);
		}

		public virtual CATDialog getPersistentArea() { return _persistent; }
		public virtual CATDialog getTransientArea() { return _transient; }

		public virtual void onActivate(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATPrivate.CATActivateNotification n = (CATPrivate.CATActivateNotification)iNotification;
			// A stack request goes to the transient container and any other request to the
			// persistent one. The command instance returned is stored back into the notification,
			// which is then consumed.
			n.setCommandInstance(n.isStack() ? _transient._internalDoStack(true, n.getCommand(), n.getDocument()) : _persistent._internalDoActivate(true, n.getCommand(), n.getDocument()));
			n.consume();
		}

		public virtual void onStackFromClass(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATPrivate.CATStackFromClassNotification n = (CATPrivate.CATStackFromClassNotification)iNotification;
			// A stack-from-class request always goes to the transient container, with the command
			// class and name taken from the notification.
			n.setCommandInstance(_transient._internalDoStack(true, false, n.getCommandClass(), n.getDocument(), n.getCommandName()));
			n.consume();
		}
	}

	/// <summary>A portal page: a header, a work area and starter areas (children Header, WorkArea, Starter0..n).</summary>
	public class CATPortal : CATDocumentManager
	{
		public CATPortal(CATDialog iParent, string iName) : base(iParent, iName)
		{
			// Builds the work area through the virtual constructWorkArea. An override must still
			// create a CATWorkArea child named "WorkArea"; otherwise getWorkArea returns null when
			// no such child exists, or throws on the cast when the child is of another type.
			constructWorkArea("WorkArea");
		}

		public virtual void constructWorkArea(string iName) { new CATWorkArea(this, iName); }
		public virtual CATDialog getHeader() { return getChild("Header"); }
		public virtual CATWorkArea getWorkArea() { return (CATWorkArea)getChild("WorkArea"); }
		public virtual CATDialog getStarterArea(int iArea) { return getChild("Starter" + iArea); }

		public virtual int countStarterAreas()
		{
			int count = 0;
			// Counts Starter0, Starter1 and so on, up to the first missing number. With Starter0,
			// Starter1 and Starter3 present, the result is 2, and Starter3 is never counted.
			while (getChild("Starter" + count) != null)
				count++;
			return count;
		}
	}
}
