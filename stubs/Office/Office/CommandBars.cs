// Stand-in for the Office core command bars (Microsoft.Office.Core CommandBars, CommandBar, CommandBarControl(s),
// CommandBarButton, CommandBarPopup): menus, toolbars and buttons are kept in memory; Execute() plays a user's click.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoControlType { msoControlCustom = 0, msoControlButton = 1, msoControlEdit = 2, msoControlDropdown = 3, msoControlComboBox = 4, msoControlPopup = 10 }
    public enum MsoButtonState { msoButtonUp = 0, msoButtonDown = -1, msoButtonMixed = 2 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }
    public enum MsoAppLanguageID { msoLanguageIDInstall = 1, msoLanguageIDUI = 2, msoLanguageIDHelp = 3, msoLanguageIDExeMode = 4, msoLanguageIDUIPrevious = 5 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>The application's command bars; the host names its menu bar when it builds it.</summary>
    public class CommandBars : IEnumerable
    {
        readonly List<CommandBar> bars = new List<CommandBar>();
        public CommandBar ActiveMenuBar { get; private set; }

        public CommandBars(string menuBarName)
        {
            ActiveMenuBar = Add(menuBarName, MsoBarPosition.msoBarMenuBar, true, false);
        }

        public int Count { get { return bars.Count; } }

        /// <summary>1-based index or the bar's name; an unknown name throws like Office does.</summary>
        public CommandBar this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    CommandBar bar = bars.Find(b => string.Equals(b.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                    if (bar == null) throw new ArgumentException("Invalid command bar name: " + Index);
                    return bar;
                }
                return bars[Convert.ToInt32(Index) - 1];
            }
        }

        public CommandBar Add(object Name = null, object Position = null, object MenuBar = null, object Temporary = null)
        {
            CommandBar bar = new CommandBar(this, Name as string ?? "Custom " + (bars.Count + 1), Position is MsoBarPosition ? (MsoBarPosition)Position : MsoBarPosition.msoBarTop);
            bars.Add(bar);
            return bar;
        }

        internal void Remove(CommandBar bar) { bars.Remove(bar); }

        /// <summary>First control over all bars (menus searched through) matching the given type, id and tag.</summary>
        public CommandBarControl FindControl(object Type, object Tag) { return FindControl(Type, null, Tag, null, null); }

        public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible, object Recursive)
        {
            foreach (CommandBar bar in bars)
            {
                CommandBarControl c = bar.FindControl(Type, Id, Tag, Visible, true);
                if (c != null) return c;
            }
            return null;
        }

        public IEnumerator GetEnumerator() { return bars.GetEnumerator(); }
    }

    public class CommandBar
    {
        readonly CommandBars owner;
        public CommandBar(CommandBars owner, string name, MsoBarPosition position)
        {
            this.owner = owner; Name = name; Position = position; Visible = true; Enabled = true;
            Controls = new CommandBarControls(this);
        }
        public string Name { get; set; }
        public MsoBarPosition Position { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public CommandBarControls Controls { get; private set; }
        public void Delete() { owner.Remove(this); }

        public CommandBarControl FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null, object Recursive = null)
        {
            return Controls.Find(Type, Id, Tag, Visible, Recursive is bool && (bool)Recursive);
        }
    }

    public class CommandBarControls : IEnumerable
    {
        readonly List<CommandBarControl> items = new List<CommandBarControl>();
        internal readonly object Parent;
        internal CommandBarControls(object parent) { Parent = parent; }

        public int Count { get { return items.Count; } }

        /// <summary>1-based index or the control's caption.</summary>
        public CommandBarControl this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    CommandBarControl c = items.Find(i => i.Caption == (string)Index);
                    if (c == null) throw new ArgumentException("Invalid control caption: " + Index);
                    return c;
                }
                return items[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>Adds a button (default) or a popup; Id names a built-in control, Before a 1-based position.</summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            MsoControlType type = Type is MsoControlType ? (MsoControlType)Type : (Type is int ? (MsoControlType)(int)Type : MsoControlType.msoControlButton);
            CommandBarControl c = type == MsoControlType.msoControlPopup ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            c.Type = type;
            // A built-in Id is only stored here, so the control gets no caption or action of its
            // own. Office instead adds that built-in control with its own caption and behaviour.
            c.Id = Id is int && (int)Id != 0 ? (int)Id : 1;
            c.Parameter = Parameter as string;
            c.Owner = this;
            int at = Before is int ? Math.Min(Math.Max((int)Before - 1, 0), items.Count) : items.Count;
            items.Insert(at, c);
            return c;
        }

        internal void Remove(CommandBarControl c) { items.Remove(c); }
        internal int IndexOf(CommandBarControl c) { return items.IndexOf(c) + 1; }

        internal CommandBarControl Find(object type, object id, object tag, object visible, bool recursive)
        {
            foreach (CommandBarControl c in items)
            {
                if ((type == null || Convert.ToInt32(type) == (int)c.Type) && (id == null || Convert.ToInt32(id) == c.Id)
                    && (tag == null || (string)tag == c.Tag) && (visible == null || (bool)visible == c.Visible))
                    return c;
                CommandBarPopup popup = c as CommandBarPopup;
                if (recursive && popup != null)
                {
                    CommandBarControl found = popup.Controls.Find(type, id, tag, visible, true);
                    if (found != null) return found;
                }
            }
            return null;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class CommandBarControl
    {
        internal CommandBarControls Owner;
        public CommandBarControl() { Visible = true; Enabled = true; Caption = ""; Tag = ""; TooltipText = ""; }
        public int Id { get; internal set; }
        public MsoControlType Type { get; internal set; }
        public string Caption { get; set; }
        public string TooltipText { get; set; }
        public string Tag { get; set; }
        public string OnAction { get; set; }
        public string Parameter { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public bool BeginGroup { get; set; }
        public int Index { get { return Owner == null ? 0 : Owner.IndexOf(this); } }
        public object Parent { get { return Owner == null ? null : Owner.Parent; } }
        public void Delete(object Temporary = null) { if (Owner != null) Owner.Remove(this); Owner = null; }
        /// <summary>
        /// Execute on a plain control or a popup does nothing, and no control here ever runs
        /// OnAction. In Office, Execute runs the control's OnAction macro or its built-in action.
        /// </summary>
        public virtual void Execute() { }
    }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonState State { get; set; }
        public MsoButtonStyle Style { get; set; }
        public int FaceId { get; set; }
        public stdole.IPictureDisp Picture { get; set; }
        public stdole.IPictureDisp Mask { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>What the host does for a built-in button when no handler cancels it.</summary>
        public Action DefaultAction;

        /// <summary>Plays a click: the handlers run in order, then the built-in action unless one cancelled it.</summary>
        public override void Execute()
        {
            bool cancel = false;
            if (Click != null) Click(this, ref cancel);
            // A button added with a built-in Id does nothing here unless the host sets
            // DefaultAction, whereas Office performs that command.
            if (!cancel && DefaultAction != null) DefaultAction();
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarPopup() { Controls = new CommandBarControls(this); }
        public CommandBarControls Controls { get; private set; }
    }

    /// <summary>Office's language settings; the host sets the ids it runs with (1033 = English).</summary>
    public class LanguageSettings
    {
        readonly Dictionary<MsoAppLanguageID, int> ids = new Dictionary<MsoAppLanguageID, int>();
        /// <summary>
        /// An id the host never set gives 1033, not the language of the installed Office.
        /// </summary>
        public int LanguageID(MsoAppLanguageID Id) { int v; return ids.TryGetValue(Id, out v) ? v : 1033; }
        public void SetLanguageID(MsoAppLanguageID Id, int lcid) { ids[Id] = lcid; }
    }
}
