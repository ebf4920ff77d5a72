/*
 * Adds a menu, a toolbar and a Help-menu item to Excel when Excel loads this COM add-in, and sends
 * each click to a static helper module. Excel calls OnConnection, which stores the application
 * object in STOfficeShared, builds the controls one level at a time, reads the always-activate
 * flag and activates if it is set. Each button sits behind a property whose setter moves the Click
 * handler from the old button to the new one, so assigning a button is what wires it.
 * OnDisconnection deactivates, removes the controls and nulls the properties, which detaches their
 * handlers. One handler takes over a built-in control found by id and runs its own Save As
 * sequence.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Office.Core;
using JalvoVan.Std.Interop.Microsoft.MSADDNDR;

namespace STExcelX
{
    /// <summary>
    /// The Guid and ProgId register this class for COM. The ProgId "STExcel.Connect" is also the
    /// last part of the registry key path that the always-activate click handler reads and writes.
    /// </summary>
    [Guid("30FCDB05-046D-440C-BAB7-F6846489AABF"), ProgId("STExcel.Connect")]
    public class Connect : IDTExtensibility2
    {
        /// <summary>
        /// Each new instance adds a weak reference to itself to the static __ENCList shared by all
        /// instances. Because the reference is weak, the list does not keep instances alive.
        /// </summary>
        [DebuggerNonUserCode]
        public Connect()
        {
            // The local holds the same static list object, and the lock is taken on it. ArrayList
            // is not thread-safe, so the lock keeps concurrent constructors from adding at the
            // same time.
            ArrayList __ENCList = Connect.__ENCList;
            lock (__ENCList)
            {
                Connect.__ENCList.Add(new WeakReference(this));
            }
        }

        /// <summary>
        /// Every button property below uses the same setter pattern. It detaches Click from the
        /// button it currently holds, stores the new value, and attaches Click to the new button if
        /// that is not null. Assigning null therefore only detaches, and assigning a button wires
        /// it with no other step.
        /// </summary>
        private CommandBarButton p_mctlBtnEventsActivate
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsActivate;
            }
            [DebuggerNonUserCode]
            set
            {
                // Detaching first ensures the old button stops calling the handler once it is
                // replaced. If the same button is assigned again, the handler is removed and added
                // back, so it stays subscribed exactly once rather than twice.
                if (_p_mctlBtnEventsActivate != null)
                {
                    _p_mctlBtnEventsActivate.Click -= p_mctlBtnEventsActivate_Click;
                }
                _p_mctlBtnEventsActivate = value;
                if (_p_mctlBtnEventsActivate != null)
                {
                    _p_mctlBtnEventsActivate.Click += p_mctlBtnEventsActivate_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsDeactivate
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsDeactivate;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsDeactivate != null)
                {
                    _p_mctlBtnEventsDeactivate.Click -= p_mctlBtnEventsDeactivate_Click;
                }
                _p_mctlBtnEventsDeactivate = value;
                if (_p_mctlBtnEventsDeactivate != null)
                {
                    _p_mctlBtnEventsDeactivate.Click += p_mctlBtnEventsDeactivate_Click;
                }
            }
        }

        /// <summary>
        /// OnConnection sets this button's State from the stored always-activate flag, and its
        /// click handler toggles both the flag and the State.
        /// </summary>
        private CommandBarButton p_mctlBtnEventsAlwaysActive
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsAlwaysActive;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsAlwaysActive != null)
                {
                    _p_mctlBtnEventsAlwaysActive.Click -= p_mctlBtnEventsAlwaysActive_Click;
                }
                _p_mctlBtnEventsAlwaysActive = value;
                if (_p_mctlBtnEventsAlwaysActive != null)
                {
                    _p_mctlBtnEventsAlwaysActive.Click += p_mctlBtnEventsAlwaysActive_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsFindObj
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsFindObj;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsFindObj != null)
                {
                    _p_mctlBtnEventsFindObj.Click -= p_mctlBtnEventsFindObj_Click;
                }
                _p_mctlBtnEventsFindObj = value;
                if (_p_mctlBtnEventsFindObj != null)
                {
                    _p_mctlBtnEventsFindObj.Click += p_mctlBtnEventsFindObj_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsFindObjByAttr
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsFindObjByAttr;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsFindObjByAttr != null)
                {
                    _p_mctlBtnEventsFindObjByAttr.Click -= p_mctlBtnEventsFindObjByAttr_Click;
                }
                _p_mctlBtnEventsFindObjByAttr = value;
                if (_p_mctlBtnEventsFindObjByAttr != null)
                {
                    _p_mctlBtnEventsFindObjByAttr.Click += p_mctlBtnEventsFindObjByAttr_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsFindObjExamp
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsFindObjExamp;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsFindObjExamp != null)
                {
                    _p_mctlBtnEventsFindObjExamp.Click -= p_mctlBtnEventsFindObjExamp_Click;
                }
                _p_mctlBtnEventsFindObjExamp = value;
                if (_p_mctlBtnEventsFindObjExamp != null)
                {
                    _p_mctlBtnEventsFindObjExamp.Click += p_mctlBtnEventsFindObjExamp_Click;
                }
            }
        }

        /// <summary>
        /// The menu Locate button and the toolbar STLocate button both call STLocate.Locate; only
        /// the controls and properties differ.
        /// </summary>
        private CommandBarButton p_mctlBtnEventsLocate
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsLocate;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsLocate != null)
                {
                    _p_mctlBtnEventsLocate.Click -= p_mctlBtnEventsLocate_Click;
                }
                _p_mctlBtnEventsLocate = value;
                if (_p_mctlBtnEventsLocate != null)
                {
                    _p_mctlBtnEventsLocate.Click += p_mctlBtnEventsLocate_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsWhereUsed
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsWhereUsed;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsWhereUsed != null)
                {
                    _p_mctlBtnEventsWhereUsed.Click -= p_mctlBtnEventsWhereUsed_Click;
                }
                _p_mctlBtnEventsWhereUsed = value;
                if (_p_mctlBtnEventsWhereUsed != null)
                {
                    _p_mctlBtnEventsWhereUsed.Click += p_mctlBtnEventsWhereUsed_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsSave
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsSave;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsSave != null)
                {
                    _p_mctlBtnEventsSave.Click -= p_mctlBtnEventsSave_Click;
                }
                _p_mctlBtnEventsSave = value;
                if (_p_mctlBtnEventsSave != null)
                {
                    _p_mctlBtnEventsSave.Click += p_mctlBtnEventsSave_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsSaveAs
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsSaveAs;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsSaveAs != null)
                {
                    _p_mctlBtnEventsSaveAs.Click -= p_mctlBtnEventsSaveAs_Click;
                }
                _p_mctlBtnEventsSaveAs = value;
                if (_p_mctlBtnEventsSaveAs != null)
                {
                    _p_mctlBtnEventsSaveAs.Click += p_mctlBtnEventsSaveAs_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsSwitch
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsSwitch;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsSwitch != null)
                {
                    _p_mctlBtnEventsSwitch.Click -= p_mctlBtnEventsSwitch_Click;
                }
                _p_mctlBtnEventsSwitch = value;
                if (_p_mctlBtnEventsSwitch != null)
                {
                    _p_mctlBtnEventsSwitch.Click += p_mctlBtnEventsSwitch_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsCheckOut
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsCheckOut;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsCheckOut != null)
                {
                    _p_mctlBtnEventsCheckOut.Click -= p_mctlBtnEventsCheckOut_Click;
                }
                _p_mctlBtnEventsCheckOut = value;
                if (_p_mctlBtnEventsCheckOut != null)
                {
                    _p_mctlBtnEventsCheckOut.Click += p_mctlBtnEventsCheckOut_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsCheckIn
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsCheckIn;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsCheckIn != null)
                {
                    _p_mctlBtnEventsCheckIn.Click -= p_mctlBtnEventsCheckIn_Click;
                }
                _p_mctlBtnEventsCheckIn = value;
                if (_p_mctlBtnEventsCheckIn != null)
                {
                    _p_mctlBtnEventsCheckIn.Click += p_mctlBtnEventsCheckIn_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsRelease
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsRelease;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsRelease != null)
                {
                    _p_mctlBtnEventsRelease.Click -= p_mctlBtnEventsRelease_Click;
                }
                _p_mctlBtnEventsRelease = value;
                if (_p_mctlBtnEventsRelease != null)
                {
                    _p_mctlBtnEventsRelease.Click += p_mctlBtnEventsRelease_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsNewRelease
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsNewRelease;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsNewRelease != null)
                {
                    _p_mctlBtnEventsNewRelease.Click -= p_mctlBtnEventsNewRelease_Click;
                }
                _p_mctlBtnEventsNewRelease = value;
                if (_p_mctlBtnEventsNewRelease != null)
                {
                    _p_mctlBtnEventsNewRelease.Click += p_mctlBtnEventsNewRelease_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsObsolete
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsObsolete;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsObsolete != null)
                {
                    _p_mctlBtnEventsObsolete.Click -= p_mctlBtnEventsObsolete_Click;
                }
                _p_mctlBtnEventsObsolete = value;
                if (_p_mctlBtnEventsObsolete != null)
                {
                    _p_mctlBtnEventsObsolete.Click += p_mctlBtnEventsObsolete_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsLoadProps
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsLoadProps;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsLoadProps != null)
                {
                    _p_mctlBtnEventsLoadProps.Click -= p_mctlBtnEventsLoadProps_Click;
                }
                _p_mctlBtnEventsLoadProps = value;
                if (_p_mctlBtnEventsLoadProps != null)
                {
                    _p_mctlBtnEventsLoadProps.Click += p_mctlBtnEventsLoadProps_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsClassMng
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsClassMng;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsClassMng != null)
                {
                    _p_mctlBtnEventsClassMng.Click -= p_mctlBtnEventsClassMng_Click;
                }
                _p_mctlBtnEventsClassMng = value;
                if (_p_mctlBtnEventsClassMng != null)
                {
                    _p_mctlBtnEventsClassMng.Click += p_mctlBtnEventsClassMng_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsPropMng
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsPropMng;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsPropMng != null)
                {
                    _p_mctlBtnEventsPropMng.Click -= p_mctlBtnEventsPropMng_Click;
                }
                _p_mctlBtnEventsPropMng = value;
                if (_p_mctlBtnEventsPropMng != null)
                {
                    _p_mctlBtnEventsPropMng.Click += p_mctlBtnEventsPropMng_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsFileExplorer
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsFileExplorer;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsFileExplorer != null)
                {
                    _p_mctlBtnEventsFileExplorer.Click -= p_mctlBtnEventsFileExplorer_Click;
                }
                _p_mctlBtnEventsFileExplorer = value;
                if (_p_mctlBtnEventsFileExplorer != null)
                {
                    _p_mctlBtnEventsFileExplorer.Click += p_mctlBtnEventsFileExplorer_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsSTFindObj
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsSTFindObj;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsSTFindObj != null)
                {
                    _p_mctlBtnEventsSTFindObj.Click -= p_mctlBtnEventsSTFindObj_Click;
                }
                _p_mctlBtnEventsSTFindObj = value;
                if (_p_mctlBtnEventsSTFindObj != null)
                {
                    _p_mctlBtnEventsSTFindObj.Click += p_mctlBtnEventsSTFindObj_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsSTLocate
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsSTLocate;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsSTLocate != null)
                {
                    _p_mctlBtnEventsSTLocate.Click -= p_mctlBtnEventsSTLocate_Click;
                }
                _p_mctlBtnEventsSTLocate = value;
                if (_p_mctlBtnEventsSTLocate != null)
                {
                    _p_mctlBtnEventsSTLocate.Click += p_mctlBtnEventsSTLocate_Click;
                }
            }
        }

        private CommandBarButton p_mctlBtnEventsSTSave
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsSTSave;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsSTSave != null)
                {
                    _p_mctlBtnEventsSTSave.Click -= p_mctlBtnEventsSTSave_Click;
                }
                _p_mctlBtnEventsSTSave = value;
                if (_p_mctlBtnEventsSTSave != null)
                {
                    _p_mctlBtnEventsSTSave.Click += p_mctlBtnEventsSTSave_Click;
                }
            }
        }

        /// <summary>
        /// The return after attaching the handler only leaves the setter early; the effect is the
        /// same as the other setters.
        /// </summary>
        private CommandBarButton p_mctlBtnEventsSTSwitch
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsSTSwitch;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsSTSwitch != null)
                {
                    _p_mctlBtnEventsSTSwitch.Click -= p_mctlBtnEventsSTSwitch_Click;
                }
                _p_mctlBtnEventsSTSwitch = value;
                if (_p_mctlBtnEventsSTSwitch != null)
                {
                    _p_mctlBtnEventsSTSwitch.Click += p_mctlBtnEventsSTSwitch_Click;
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike the other buttons, this one is not created by the add-in. It is an existing
        /// control found by id inside p_mctlPopupFile, and assigning it here attaches the add-in's
        /// Click handler to it.
        /// </summary>
        private CommandBarButton p_mctlBtnEventsOfficeSaveAs
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsOfficeSaveAs;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsOfficeSaveAs != null)
                {
                    _p_mctlBtnEventsOfficeSaveAs.Click -= p_mctlBtnEventsOfficeSaveAs_Click;
                }
                _p_mctlBtnEventsOfficeSaveAs = value;
                if (_p_mctlBtnEventsOfficeSaveAs != null)
                {
                    _p_mctlBtnEventsOfficeSaveAs.Click += p_mctlBtnEventsOfficeSaveAs_Click;
                }
            }
        }

        /// <summary>
        /// Holds the item that OnConnection adds to the popup found by id 30010, and only when that
        /// popup is found.
        /// </summary>
        private CommandBarButton p_mctlBtnEventsAboutST
        {
            [DebuggerNonUserCode]
            get
            {
                return _p_mctlBtnEventsAboutST;
            }
            [DebuggerNonUserCode]
            set
            {
                if (_p_mctlBtnEventsAboutST != null)
                {
                    _p_mctlBtnEventsAboutST.Click -= p_mctlBtnEventsAboutST_Click;
                }
                _p_mctlBtnEventsAboutST = value;
                if (_p_mctlBtnEventsAboutST != null)
                {
                    _p_mctlBtnEventsAboutST.Click += p_mctlBtnEventsAboutST_Click;
                    return;
                }
            }
        }

        /// <summary>
        /// IDTExtensibility2 requires this member; the add-in does nothing here.
        /// </summary>
        public void OnBeginShutdown(ref Array custom)
        {
        }

        /// <summary>
        /// Required by IDTExtensibility2; the add-in does nothing when the add-in list changes.
        /// </summary>
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>
        /// Required by IDTExtensibility2; all setup happens in OnConnection, so nothing is left to
        /// do here.
        /// </summary>
        public void OnStartupComplete(ref Array custom)
        {
        }

        /// <summary>
        /// Excel calls this when it unloads the add-in. It deactivates first, then asks
        /// STOfficeShared to remove the controls for the given RemoveMode, then releases the
        /// references held here and in the shared class.
        /// </summary>
        public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            // Deactivation runs while the application reference in STOfficeShared is still set;
            // that reference is cleared only at the end of this method.
            STDeactivate.Deactivate();
            STOfficeShared.RemoveAddInCommandBarButton(RemoveMode);
            // Each of these assignments goes through a property setter where one exists. Setting
            // null therefore detaches Click from the old button, so a control that survives in
            // Excel no longer calls into this object.
            p_mctlPopupJalvoVan = null;
            p_mctlPopupFind = null;
            p_mctlPopupLifeCycle = null;
            p_mctlPopupTools = null;
            p_mctlBtnEventsActivate = null;
            p_mctlBtnEventsDeactivate = null;
            p_mctlBtnEventsAlwaysActive = null;
            p_mctlBtnEventsFindObj = null;
            p_mctlBtnEventsFindObjByAttr = null;
            p_mctlBtnEventsFindObjExamp = null;
            p_mctlBtnEventsLocate = null;
            p_mctlBtnEventsWhereUsed = null;
            p_mctlBtnEventsSave = null;
            p_mctlBtnEventsSaveAs = null;
            p_mctlBtnEventsSwitch = null;
            p_mctlBtnEventsCheckOut = null;
            p_mctlBtnEventsCheckIn = null;
            p_mctlBtnEventsRelease = null;
            p_mctlBtnEventsNewRelease = null;
            p_mctlBtnEventsObsolete = null;
            p_mctlBtnEventsLoadProps = null;
            p_mctlBtnEventsClassMng = null;
            p_mctlBtnEventsPropMng = null;
            p_mctlBtnEventsFileExplorer = null;
            p_mctlToolbarJalvoVan = null;
            p_mctlBtnEventsSTFindObj = null;
            p_mctlBtnEventsSTLocate = null;
            p_mctlBtnEventsSTSave = null;
            p_mctlBtnEventsSTSwitch = null;
            p_mctlBtnEventsOfficeSaveAs = null;
            // The shared document and application references are cleared last. Steps above that
            // run through STOfficeShared can still reach them until this point.
            STOfficeShared.ActiveDoc = null;
            STOfficeShared.gobjAppInstance = null;
        }

        /// <summary>
        /// Excel calls this when it loads the add-in. Every step runs inside one try block, so the
        /// first exception stops all later setup and is reported in a message box. Popups are
        /// created before their children, and a popup's children are created only when the popup is
        /// not null.
        /// </summary>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            // GetObjectValue copies a boxed value type and returns a reference type unchanged. The
            // two objects Excel passes in are kept in fields.
            applicationObject = RuntimeHelpers.GetObjectValue(application);
            addInInstance = RuntimeHelpers.GetObjectValue(addInInst);
            // Err is reset before the try so that the catch reports the description of the
            // exception raised in this call.
            ProjectData.ClearProjectError();
            try
            {
                // The late-bound calls in this method and in the handlers below reach Excel
                // through this shared reference.
                STOfficeShared.gobjAppInstance = RuntimeHelpers.GetObjectValue(application);
                STGlobalVars.ApplicationName = "Microsoft Excel";
                STGlobalVars.ST_OutOfProcess = true;
                // This reads Application.LanguageSettings.LanguageID(msoLanguageIDUI) through late
                // binding. When it equals 1033, the current thread's culture is set to en-US. For
                // any other UI language the culture is left as it was.
                if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "LanguageSettings", new object[0], null, null, null), null, "LanguageID", new object[]
                {
                    MsoAppLanguageID.msoLanguageIDUI
                }, null, null, null), 1033, false))
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                }
                // The last argument true asks for a popup, and the result is cast to
                // CommandBarPopup; a cast failure falls to the catch. A null parent places this
                // popup at the top level, and every menu entry below hangs from it.
                p_mctlPopupJalvoVan = (CommandBarPopup)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniJalvoVan", "&JalvoVan", "JalvoVan", null, true);
                // When the top popup is null, none of its children are created and their
                // properties stay null. Code further down, such as the always-activate State
                // assignment, then uses a null button.
                if (p_mctlPopupJalvoVan != null)
                {
                    // Buttons are created with false as the last argument and cast to
                    // CommandBarButton. Assigning through the properties wires their Click
                    // handlers.
                    p_mctlBtnEventsActivate = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniActivate", "&Activate JALVOVAN", "Activate the JALVOVAN add-in", p_mctlPopupJalvoVan, false);
                    p_mctlBtnEventsDeactivate = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniDeactivate", "&Deactivate JALVOVAN", "Deactivate the JALVOVAN add-in", p_mctlPopupJalvoVan, false);
                    p_mctlBtnEventsAlwaysActive = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniAutoActivate", "Alwa&ys Activate JALVOVAN", "Autoamtically activate the JALVOVAN add-in", p_mctlPopupJalvoVan, false);
                    // Nested popups follow the same rule as the top one: created with true, and
                    // their buttons are created only if the popup is not null.
                    p_mctlPopupFind = (CommandBarPopup)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniFind", "&Find", "Find", p_mctlPopupJalvoVan, true);
                    if (p_mctlPopupFind != null)
                    {
                        p_mctlBtnEventsFindObj = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniFindObject", "&Find Object", "Open the Search Editor", p_mctlPopupFind, false);
                        p_mctlBtnEventsFindObjByAttr = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniFindByAttributes", "Find Object By &Attributes", "Find Object By Attributes", p_mctlPopupFind, false);
                        p_mctlBtnEventsFindObjExamp = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniFindByExample", "Find Object By &Example", "Find Object By Example", p_mctlPopupFind, false);
                    }
                    // The entries are created in this order, so their position in the menu follows
                    // the order of these calls.
                    p_mctlBtnEventsLocate = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniLocate", "&Properties", "Display the document's profile card", p_mctlPopupJalvoVan, false);
                    p_mctlBtnEventsWhereUsed = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniWhereUsed", "&Where used", "Display the where used window", p_mctlPopupJalvoVan, false);
                    p_mctlBtnEventsSave = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniSave", "&Save", "Save the document", p_mctlPopupJalvoVan, false);
                    p_mctlBtnEventsSaveAs = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniSaveAs", "Save &As...", "Save as...", p_mctlPopupJalvoVan, false);
                    p_mctlBtnEventsSwitch = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniShowJalvoVan", "S&witch To JALVOVAN", "&Open the JALVOVAN application", p_mctlPopupJalvoVan, false);
                    // The Life Cycle popup gathers the five lifecycle buttons, which call the
                    // STLifeCycle methods in the handlers below.
                    p_mctlPopupLifeCycle = (CommandBarPopup)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniLifeCycle", "&Life Cycle", "Life Cycle", p_mctlPopupJalvoVan, true);
                    if (p_mctlPopupLifeCycle != null)
                    {
                        p_mctlBtnEventsCheckOut = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniCheckOut", "&Check &Out", "Check out", p_mctlPopupLifeCycle, false);
                        p_mctlBtnEventsCheckIn = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniCheckIn", "Check &In", "Check in", p_mctlPopupLifeCycle, false);
                        p_mctlBtnEventsRelease = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniRelease", "&Release", "Release", p_mctlPopupLifeCycle, false);
                        p_mctlBtnEventsNewRelease = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniNewRelease", "&New release", "New Release", p_mctlPopupLifeCycle, false);
                        p_mctlBtnEventsObsolete = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniObsolete", "&Obsolete", "Obsolete", p_mctlPopupLifeCycle, false);
                    }
                    p_mctlBtnEventsLoadProps = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniLoadProperties", "Load P&roperties", "Load properties", p_mctlPopupJalvoVan, false);
                    // The Tools popup holds the class management, properties management and file
                    // explorer buttons.
                    p_mctlPopupTools = (CommandBarPopup)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniTools", "&Tools", "Tools", p_mctlPopupJalvoVan, true);
                    if (p_mctlPopupTools != null)
                    {
                        p_mctlBtnEventsClassMng = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniClassManagement", "&Class Management", "Display the class management screen", p_mctlPopupTools, false);
                        p_mctlBtnEventsPropMng = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniPropertiesManagement", "&Properties Management", "Display the properties management screen", p_mctlPopupTools, false);
                        p_mctlBtnEventsFileExplorer = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniJALVOVANFileExplorer", "&JALVOVAN Files Explorer", "Display the JALVOVAN Files Explorer", p_mctlPopupTools, false);
                    }
                }
                // controlId is passed by reference to STMenu.ControlById and is reused for each
                // lookup. This one searches the controls of Excel's active menu bar for id 30002,
                // read through late binding.
                int controlId = 30002;
                p_mctlPopupFile = (CommandBarPopup)STMenu.ControlById((CommandBarControls)NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "CommandBars", new object[0], null, null, null), null, "ActiveMenuBar", new object[0], null, null, null), null, "Controls", new object[0], null, null, null), ref controlId);
                controlId = 748;
                // The lookup for id 748 runs in p_mctlPopupFile.Controls. If p_mctlPopupFile is
                // null, this line throws, the catch shows the error, and the toolbar, Help item
                // and activation steps are skipped.
                p_mctlBtnEventsOfficeSaveAs = (CommandBarButton)STMenu.ControlById(p_mctlPopupFile.Controls, ref controlId);
                // CreateAddInToolbarButton takes one more argument than the menu helper: an image
                // file name. The bar itself gets an empty name and true; its buttons get a bitmap
                // name and false.
                p_mctlToolbarJalvoVan = (CommandBar)STOfficeShared.CreateAddInToolbarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniJalvoVan", "&JalvoVan", "JalvoVan", null, "", true);
                if (p_mctlToolbarJalvoVan != null)
                {
                    // The four toolbar buttons repeat the menu's Find Object, Properties, Save and
                    // Switch actions, and each names its own bitmap file.
                    p_mctlBtnEventsSTFindObj = (CommandBarButton)STOfficeShared.CreateAddInToolbarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "STFindObject", "JalvoVan - Find Object", "stbFindObject", p_mctlToolbarJalvoVan, "STFind.bmp", false);
                    p_mctlBtnEventsSTLocate = (CommandBarButton)STOfficeShared.CreateAddInToolbarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "STLocate", "JalvoVan - Properties", "stbLocate", p_mctlToolbarJalvoVan, "STLocate.bmp", false);
                    p_mctlBtnEventsSTSave = (CommandBarButton)STOfficeShared.CreateAddInToolbarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "STSave", "JalvoVan - Save", "stbSave", p_mctlToolbarJalvoVan, "STSave.bmp", false);
                    p_mctlBtnEventsSTSwitch = (CommandBarButton)STOfficeShared.CreateAddInToolbarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "STShowJalvoVan", "Switch To JalvoVan", "stbShowJalvoVan", p_mctlToolbarJalvoVan, "STSwitch.bmp", false);
                }
                // The same menu-bar search is repeated for id 30010. The result is stored in
                // p_mctlPopupHelp and used only as the parent for the About item.
                controlId = 30010;
                p_mctlPopupHelp = (CommandBarPopup)STMenu.ControlById((CommandBarControls)NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "CommandBars", new object[0], null, null, null), null, "ActiveMenuBar", new object[0], null, null, null), null, "Controls", new object[0], null, null, null), ref controlId);
                // The About item is added only when the control with id 30002 was found above and
                // the control with id 30010 is found here.
                if (p_mctlPopupHelp != null)
                {
                    p_mctlBtnEventsAboutST = (CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(RuntimeHelpers.GetObjectValue(application), connectMode, RuntimeHelpers.GetObjectValue(addInInst), "mniAboutST", "About &JalvoVan", "About JalvoVan", p_mctlPopupHelp, false);
                }
                // The flag is cached in STGlobalVars, where the always-activate click handler also
                // updates it.
                STGlobalVars.gST_AlwaysActivateState = STGlobalFunc.ST_GetAlwaysActivate();
                if (STGlobalVars.gST_AlwaysActivateState)
                {
                    STActivate.Activate();
                    // This line assumes the Always Activate button was created. If the JalvoVan
                    // popup could not be made, the button is null, this throws, and the catch
                    // shows the error.
                    p_mctlBtnEventsAlwaysActive.State = MsoButtonState.msoButtonDown;
                }
                else
                {
                    // When the flag is false, the button is shown released. This line, like the
                    // one in the other branch, uses p_mctlBtnEventsAlwaysActive, which is null if
                    // the top popup was not created.
                    p_mctlBtnEventsAlwaysActive.State = MsoButtonState.msoButtonUp;
                }
                // The menu state is refreshed after activation has been decided, so it reflects
                // whether Activate ran.
                STMenu.ST_EnableMenu();
            }
            catch (Exception ex)
            {
                // The exception is copied into Err so that Err().Description can be shown with an
                // OK-only message box. Err is then cleared, and OnConnection returns normally.
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(Information.Err().Description, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Deactivates, then calls ST_EnableMenu so the menu reflects the new state.
        /// </summary>
        private void p_mctlBtnEventsDeactivate_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STDeactivate.Deactivate();
            STMenu.ST_EnableMenu();
        }

        /// <summary>
        /// Toggles the always-activate setting, stored in the current user's registry. For example,
        /// if the value is missing it reads as 0, so 1 is written, the button goes down and the
        /// global flag becomes true. A second click reads 1, writes 0, releases the button and
        /// clears the flag.
        /// </summary>
        private void p_mctlBtnEventsAlwaysActive_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // The key sits in the current-user hive under Excel's Addins key and ends in this
            // class's ProgId.
            string name = "Software\\Microsoft\\Office\\Excel\\Addins\\STExcel.Connect";
            // The key is opened writable because the handler writes to it. If the key does not
            // exist, CreateSubKey makes it.
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(name, true);
            if (reg == null)
            {
                reg = Registry.CurrentUser.CreateSubKey(name);
            }
            string valueName = "AlwaysActivate";
            // GetValue returns 0 when the value is absent, and the comparison is binary. Only a
            // stored 1 takes this branch; 0, a missing value or any other value falls through to
            // the branch that sets the flag.
            if (Operators.ConditionalCompareObjectEqual(RuntimeHelpers.GetObjectValue(reg.GetValue(valueName, 0)), 1, false))
            {
                // An int passed to SetValue is stored as a DWORD, so the value keeps the type that
                // the comparison above expects.
                reg.SetValue(valueName, 0);
                Ctrl.State = MsoButtonState.msoButtonUp;
                STGlobalVars.gST_AlwaysActivateState = false;
                return;
            }
            // Reached for any stored value other than 1, so after this click the setting is always
            // on.
            reg.SetValue(valueName, 1);
            Ctrl.State = MsoButtonState.msoButtonDown;
            STGlobalVars.gST_AlwaysActivateState = true;
        }

        /// <summary>
        /// Activates without calling ST_EnableMenu, unlike the deactivate handler.
        /// </summary>
        private void p_mctlBtnEventsActivate_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STActivate.Activate();
        }

        /// <summary>
        /// Opens the query editor through STFind.QEditor. The toolbar's Find Object button calls
        /// the same method.
        /// </summary>
        private void p_mctlBtnEventsFindObj_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STFind.QEditor();
        }

        /// <summary>
        /// Runs the find-by-attributes search through STFind.QBA.
        /// </summary>
        private void p_mctlBtnEventsFindObjByAttr_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STFind.QBA();
        }

        /// <summary>
        /// Runs the find-by-example search through STFind.QBE.
        /// </summary>
        private void p_mctlBtnEventsFindObjExamp_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STFind.QBE();
        }

        private void p_mctlBtnEventsLocate_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STLocate.Locate();
        }

        /// <summary>
        /// Opens the where-used display through STWhereUsed.WhereUsed.
        /// </summary>
        private void p_mctlBtnEventsWhereUsed_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STWhereUsed.WhereUsed();
        }

        /// <summary>
        /// Saves through STSave.Save. The toolbar's Save button calls the same method.
        /// </summary>
        private void p_mctlBtnEventsSave_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STSave.Save();
        }

        /// <summary>
        /// Calls STSave.SaveAs. This is separate from the built-in Save As control, which has its
        /// own handler further down.
        /// </summary>
        private void p_mctlBtnEventsSaveAs_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STSave.SaveAs();
        }

        /// <summary>
        /// Calls STSwitch.Switch, shared with the toolbar's Switch button.
        /// </summary>
        private void p_mctlBtnEventsSwitch_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STSwitch.Switch();
        }

        /// <summary>
        /// Each Life Cycle button calls one STLifeCycle method directly: CheckOut, CheckIn,
        /// Release, NewRel or Obsolete.
        /// </summary>
        private void p_mctlBtnEventsCheckOut_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STLifeCycle.CheckOut();
        }

        private void p_mctlBtnEventsCheckIn_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STLifeCycle.CheckIn();
        }

        private void p_mctlBtnEventsRelease_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STLifeCycle.Release();
        }

        private void p_mctlBtnEventsNewRelease_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STLifeCycle.NewRel();
        }

        private void p_mctlBtnEventsObsolete_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STLifeCycle.Obsolete();
        }

        /// <summary>
        /// LoadProps takes a bool by reference, so a variable set to true is passed. Any value the
        /// callee writes back is discarded.
        /// </summary>
        private void p_mctlBtnEventsLoadProps_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            bool value = true;
            STProps.LoadProps(ref value);
        }

        /// <summary>
        /// The Tools buttons call STTools.ClassMng, STTools.PropsMng and
        /// STFileExplorer.FileExplorer.
        /// </summary>
        private void p_mctlBtnEventsClassMng_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STTools.ClassMng();
        }

        private void p_mctlBtnEventsPropMng_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STTools.PropsMng();
        }

        private void p_mctlBtnEventsFileExplorer_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STFileExplorer.FileExplorer();
        }

        /// <summary>
        /// The four toolbar handlers call the same methods as their menu counterparts, so a change
        /// to either action should be made in the shared method.
        /// </summary>
        private void p_mctlBtnEventsSTFindObj_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STFind.QEditor();
        }

        private void p_mctlBtnEventsSTLocate_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STLocate.Locate();
        }

        private void p_mctlBtnEventsSTSave_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STSave.Save();
        }

        private void p_mctlBtnEventsSTSwitch_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STSwitch.Switch();
        }

        /// <summary>
        /// Runs on a click of the existing control found by id 748. It shows Excel's Save As
        /// dialog. After a save, it closes the active workbook and reopens it from the first
        /// recent-files entry, raising the recent-files maximum for the duration if it was 0.
        /// </summary>
        private void p_mctlBtnEventsOfficeSaveAs_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // Setting CancelDefault to true stops Excel from running the control's own action
            // after this handler, so only the sequence below runs.
            CancelDefault = true;
            bool maximumRaised = false;
            // If Application.RecentFiles.Maximum is 0, it is raised to 1 for the duration. The
            // reopen step reads RecentFiles(1) after the save, so the list must be able to hold at
            // least one entry.
            if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "RecentFiles", new object[0], null, null, null), null, "Maximum", new object[0], null, null, null), 0, false))
            {
                maximumRaised = true;
                object[] raiseMaximumArgs = new object[]
                {
                    1
                };
                // LateSetComplex assigns Maximum on the RecentFiles object through late binding.
                // maximumRaised records that it must be set back to 0 at the end.
                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "RecentFiles", new object[0], null, null, null), null, "Maximum", raiseMaximumArgs, null, null, false, true);
            }
            // Dialogs is indexed with xlDialogSaveAs to get Excel's built-in Save As dialog.
            Microsoft.Office.Interop.Excel.Dialog dialog = (Microsoft.Office.Interop.Excel.Dialog)NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "Dialogs", new object[]
            {
                Microsoft.Office.Interop.Excel.XlBuiltInDialog.xlDialogSaveAs
            }, null, null, null);
            // Dialog.Show returns true when the user saves and false on cancel, so dialogResult is -1 after
            // a save and 0 after a cancel; -1 is the VB value of True, which the next test
            // compares against.
            long dialogResult = -(dialog.Show(Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value) ? 1 : 0);
            // Only a completed save reloads the workbook. After a cancel, nothing is closed or
            // opened.
            if (dialogResult == -1L)
            {
                // Close is called with no arguments, and then the workbook is opened again from
                // the path of the first recent-files entry, which the save has just updated.
                NewLateBinding.LateCall(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "ActiveWorkbook", new object[0], null, null, null), null, "Close", new object[0], null, null, null, true);
                Microsoft.Office.Interop.Excel.RecentFile recentFile = (Microsoft.Office.Interop.Excel.RecentFile)NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "RecentFiles", new object[]
                {
                    1
                }, null, null, null);
                NewLateBinding.LateCall(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "Workbooks", new object[0], null, null, null), null, "Open", new object[]
                {
                    recentFile.Path
                }, null, null, null, true);
            }
            // Maximum is restored to 0 only if this handler raised it, so a nonzero user setting
            // is never changed.
            if (maximumRaised)
            {
                object[] restoreMaximumArgs = new object[]
                {
                    0
                };
                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "RecentFiles", new object[0], null, null, null), null, "Maximum", restoreMaximumArgs, null, null, false, true);
            }
        }

        /// <summary>
        /// Creates an STAbout and calls ShowAbout. Setting the local to null afterwards only drops
        /// this method's reference.
        /// </summary>
        private void p_mctlBtnEventsAboutST_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            STAbout sTAbout = new STAbout();
            sTAbout.ShowAbout();
            sTAbout = null;
        }

        /// <summary>
        /// Hold the application and add-in objects passed to OnConnection.
        /// </summary>
        private object applicationObject;

        private object addInInstance;

        /// <summary>
        /// The popup fields are plain fields without properties because popups get no Click
        /// handlers. OnDisconnection nulls the four add-in popups.
        /// </summary>
        private CommandBarPopup p_mctlPopupJalvoVan;

        private CommandBarPopup p_mctlPopupFind;

        private CommandBarPopup p_mctlPopupLifeCycle;

        private CommandBarPopup p_mctlPopupTools;

        /// <summary>
        /// AccessedThroughProperty links each backing field to its property. Assignments should go
        /// through the property, because writing the field directly would bypass the handler wiring
        /// in the setter.
        /// </summary>
        [AccessedThroughProperty("p_mctlBtnEventsActivate")]
        private CommandBarButton _p_mctlBtnEventsActivate;

        [AccessedThroughProperty("p_mctlBtnEventsDeactivate")]
        private CommandBarButton _p_mctlBtnEventsDeactivate;

        [AccessedThroughProperty("p_mctlBtnEventsAlwaysActive")]
        private CommandBarButton _p_mctlBtnEventsAlwaysActive;

        [AccessedThroughProperty("p_mctlBtnEventsFindObj")]
        private CommandBarButton _p_mctlBtnEventsFindObj;

        [AccessedThroughProperty("p_mctlBtnEventsFindObjByAttr")]
        private CommandBarButton _p_mctlBtnEventsFindObjByAttr;

        [AccessedThroughProperty("p_mctlBtnEventsFindObjExamp")]
        private CommandBarButton _p_mctlBtnEventsFindObjExamp;

        [AccessedThroughProperty("p_mctlBtnEventsLocate")]
        private CommandBarButton _p_mctlBtnEventsLocate;

        [AccessedThroughProperty("p_mctlBtnEventsWhereUsed")]
        private CommandBarButton _p_mctlBtnEventsWhereUsed;

        [AccessedThroughProperty("p_mctlBtnEventsSave")]
        private CommandBarButton _p_mctlBtnEventsSave;

        [AccessedThroughProperty("p_mctlBtnEventsSaveAs")]
        private CommandBarButton _p_mctlBtnEventsSaveAs;

        [AccessedThroughProperty("p_mctlBtnEventsSwitch")]
        private CommandBarButton _p_mctlBtnEventsSwitch;

        [AccessedThroughProperty("p_mctlBtnEventsCheckOut")]
        private CommandBarButton _p_mctlBtnEventsCheckOut;

        [AccessedThroughProperty("p_mctlBtnEventsCheckIn")]
        private CommandBarButton _p_mctlBtnEventsCheckIn;

        [AccessedThroughProperty("p_mctlBtnEventsRelease")]
        private CommandBarButton _p_mctlBtnEventsRelease;

        [AccessedThroughProperty("p_mctlBtnEventsNewRelease")]
        private CommandBarButton _p_mctlBtnEventsNewRelease;

        [AccessedThroughProperty("p_mctlBtnEventsObsolete")]
        private CommandBarButton _p_mctlBtnEventsObsolete;

        [AccessedThroughProperty("p_mctlBtnEventsLoadProps")]
        private CommandBarButton _p_mctlBtnEventsLoadProps;

        [AccessedThroughProperty("p_mctlBtnEventsClassMng")]
        private CommandBarButton _p_mctlBtnEventsClassMng;

        [AccessedThroughProperty("p_mctlBtnEventsPropMng")]
        private CommandBarButton _p_mctlBtnEventsPropMng;

        [AccessedThroughProperty("p_mctlBtnEventsFileExplorer")]
        private CommandBarButton _p_mctlBtnEventsFileExplorer;

        /// <summary>
        /// The toolbar created by CreateAddInToolbarButton; its four buttons are created only when
        /// it is not null.
        /// </summary>
        private CommandBar p_mctlToolbarJalvoVan;

        [AccessedThroughProperty("p_mctlBtnEventsSTFindObj")]
        private CommandBarButton _p_mctlBtnEventsSTFindObj;

        [AccessedThroughProperty("p_mctlBtnEventsSTLocate")]
        private CommandBarButton _p_mctlBtnEventsSTLocate;

        [AccessedThroughProperty("p_mctlBtnEventsSTSave")]
        private CommandBarButton _p_mctlBtnEventsSTSave;

        [AccessedThroughProperty("p_mctlBtnEventsSTSwitch")]
        private CommandBarButton _p_mctlBtnEventsSTSwitch;

        [AccessedThroughProperty("p_mctlBtnEventsOfficeSaveAs")]
        private CommandBarButton _p_mctlBtnEventsOfficeSaveAs;

        /// <summary>
        /// Holds the control found by id 30002 in the active menu bar; it serves only as the place
        /// to look up control id 748.
        /// </summary>
        private CommandBarPopup p_mctlPopupFile;

        [AccessedThroughProperty("p_mctlBtnEventsAboutST")]
        private CommandBarButton _p_mctlBtnEventsAboutST;

        /// <summary>
        /// Holds the control found by id 30010; it serves only as the parent of the About item.
        /// </summary>
        private CommandBarPopup p_mctlPopupHelp;

        /// <summary>
        /// Static, so every instance adds to the same list. It holds weak references only and is
        /// locked in the constructor.
        /// </summary>
        private static ArrayList __ENCList = new ArrayList();
    }
}
