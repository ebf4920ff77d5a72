namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    using JalvoVan.Std.Application.UnifiedFormDesigner.Logic.Win32;


    /// <summary>
    /// Manages <see cref="DockingWindow"/>s within a container like the main window.
    /// </summary>
    internal class DockingWindowManager
    {
        internal delegate void WindowClosedHandler(DockingWindow window);

        internal event WindowClosedHandler WindowClosed;

        #region Provate Members
        
        //  Local Windows hook for detecting Focus events on all windows
        private LocalWindowsHook m_localWindowsHook;

        //  Hook event handler
        private LocalWindowsHook.HookEventHandler m_hookEventHandler;

        //  Variables managing our selected window
        private DockingWindow m_selectedWindow;

        //  Manage floating windows
        private Collection<FloatingForm> m_floatingForms = new Collection<FloatingForm>();

        /// <summary>
        /// Floating forms are shown owned by this window, so they stay above it.
        /// </summary>
        private readonly IWin32Window m_owner;

        #endregion
        #region Constructor

        /// <summary>
        /// Creates a DockingWindowManager
        /// </summary>
        /// <param name="owner"></param>
        internal DockingWindowManager(IWin32Window owner)
        {
            m_owner = owner;
            // A WH_GETMESSAGE hook sees mouse-down messages in any child, so clicks activate the
            // pane under the cursor even when focus events do not fire.
            m_localWindowsHook = new LocalWindowsHook(HookType.WH_GETMESSAGE);
            m_hookEventHandler = new LocalWindowsHook.HookEventHandler(HookEventHandler);
            // The delegate is kept in a field so it lives as long as the manager.
            m_localWindowsHook.HookInvoked += m_hookEventHandler;
            m_localWindowsHook.Install();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Registers the specified <see cref="DockingWindow"/>.
        /// </summary>
        /// <param name="window"></param>
        public void RegisterWindow(DockingWindow window)
        {
            window.FloatRequested += Window_FloatRequested;
            window.GotFocus += Window_GotFocus;
            window.LostFocus += Window_LostFocus;
            window.CloseClicked += Window_CloseClicked;
        }

        internal void CloseForms()
        {
            // Closes and disposes every floating form but leaves the collection holding the
            // disposed forms.
            foreach (FloatingForm floatingForm in this.m_floatingForms)
            {
                floatingForm.Close();
                floatingForm.Dispose();
            }
        }

        #region Event Handlers

        /// <summary>
        /// Order matters: the docking parent is saved and the docked view hidden before the window
        /// is moved into the floating form.
        /// </summary>
        void Window_FloatRequested(DockingWindow window)
        {
            //  Fire off event to store the current DockingParent
            window.SetDockingParent();
            
            //  Close any view so that it won't be in the way of the Floating window being built up
            this.Hide(window);

            //  Only create a new floating form if one isn't already present
            if (window.FloatingParent == null)
            {
                FloatingForm f = new FloatingForm();
                f.DockRequested += this.FloatingForm_DockRequested;
                f.HideRequested += this.FloatingForm_HideRequested;

                //  Move the form where the mouse is
                f.Location = window.PointToScreen(Point.Empty);
                window.SetFloatingParent(f);

                this.m_floatingForms.Add(f);
            }

            //  Set the DockingWindow in the FloatingForm to the Window    
            window.FloatingParent.SetContent(window);

            window.FloatingParent.Show(this.m_owner);
            window.FloatingParent.Text = window.Text;

            //  Fire off the set view event for the region type
            window.SetFloatingView();

            //  Set floating state
            window.State = DockingWindow.WindowStates.Floating;
        }

        void FloatingForm_HideRequested(FloatingForm form)
        {
            this.Hide(form.Content);
            
            // Throws if nothing subscribes to WindowClosed.
            WindowClosed.Invoke(form.Content);
        }

        void FloatingForm_DockRequested(FloatingForm parent, DockingWindow window)
        {
            parent.Hide();

            // Re-parents into the stored DockingParent, which must have been saved by an earlier
            // float.
            window.DockingParent.Controls.Add(window);
            window.State = DockingWindow.WindowStates.Docked;
            this.Show(window);
            window.SetDockedView();
        }

        /// <summary>
        /// A docked window must sit directly in a Panel of a SplitContainer; the casts throw
        /// otherwise.
        /// </summary>
        public void Hide(DockingWindow window)
        {
            //  Hide the window depending on what state it's in
            if (window.State == DockingWindow.WindowStates.Docked)
            {
                window.Visible = false;
                // Collapsing the panel hands its space to the other side of the split.
                Panel p = (Panel)window.Parent;
                this.ClosePanel(p);
            }
            else
            {
                window.FloatingParent.Hide();
            }
        }

        public void Show(DockingWindow window)
        {
            //  Show the window depending on what state it's in
            if (window.State == DockingWindow.WindowStates.Docked)
            {
                window.Visible = true;
                Panel p = (Panel)window.Parent;
                this.OpenPanel(p);
            }
            else
            {
                window.FloatingParent.Show();
            }
        }

        public void Toggle(DockingWindow window)
        {
            if (window.IsShowing)
                this.Hide(window);
            else
                this.Show(window);
        }

        private void OpenPanel(Panel panel)
        {
            //  How should the panel "Open" ?
            SplitContainer p = (SplitContainer)panel.Parent;

            if (p.Panel1.Equals(panel))
                p.Panel1Collapsed = false;
            else
                p.Panel2Collapsed = false;
        }

        private void ClosePanel(Panel panel)
        {
            //  How should the panel "Close" ?
            SplitContainer p = (SplitContainer)panel.Parent;

            if (p.Panel1.Equals(panel))
                p.Panel1Collapsed = true;
            else
                p.Panel2Collapsed = true;
        }

        private void SetActiveWindow()
        {
            // Activates the pane holding the focused control; focus can sit outside any pane,
            // giving null.
            DockingWindow w = GetPaneFromHandle(User32.GetFocus ( ));

            //  Fix null ref exception
            if (w == null)
                return;

            w.Activate ( );
        }

        void Window_CloseClicked(DockingWindow sender)
        {
            this.Hide(sender);

            WindowClosed.Invoke(sender);
        }

        void Window_LostFocus(object sender, EventArgs e)
        {
            // Only the tracked selected window is deactivated; focus leaving any other window is
            // ignored.
            if (this.m_selectedWindow == sender)
            {
                this.m_selectedWindow.Deactivate();
                this.m_selectedWindow = null;
            }
        }

        void Window_GotFocus(object sender, EventArgs e)
        {
            // Refocusing the window already selected changes nothing.
            if (this.m_selectedWindow == sender)
                return;

            //  Deactivate, if need be
            if (this.m_selectedWindow != null)
                this.m_selectedWindow.Deactivate();

            //  Make the current DockingWindow active
            this.m_selectedWindow = (DockingWindow)sender;
            this.m_selectedWindow.Activate();
        }

        private class HookEventArgs : EventArgs
        {
            public Int32 HookCode;
            public IntPtr wParam;
            public IntPtr lParam;
        }

        /// <summary>
        /// Local windows hook
        /// </summary>
        private class LocalWindowsHook : IDisposable
        {
            #region Fields

            //  Windows hook we'll be using for this class
            private HookType m_hookType;

            //  Invoke event handler
            internal event HookEventHandler HookInvoked;

            //Delegate to the event that will trigger with our hook that hooks on all events
            internal delegate void HookEventHandler(object sender, HookEventArgs e);

            //  Hook handle
            private IntPtr m_hHook = IntPtr.Zero;

            #endregion
            #region Constructor

            internal LocalWindowsHook(HookType hook) { m_hookType = hook; }

            #endregion
            #region Members

            public IntPtr CoreHookProc(Int32 code, IntPtr wParam, IntPtr lParam)
            {
                // Negative codes must go straight to the next hook without processing.
                if (code < 0)
                    return User32.CallNextHookEx(this.m_hHook, code, wParam, lParam);

                //  Let clients determine what to do
                HookEventArgs e = new HookEventArgs();
                e.HookCode = code;
                e.wParam = wParam;
                e.lParam = lParam;
                OnHookInvoked(e);

                //  Yield to the next hook in the chain
                return User32.CallNextHookEx(this.m_hHook, code, wParam, lParam);
            }

            /// <summary>
            /// Reinstalling drops any earlier hook first so only one handle is ever held.
            /// </summary>
            public void Install()
            {
                //  If already installed, uninstall first
                if (this.m_hHook != IntPtr.Zero)
                    this.Uninstall();

                uint threadID = User32.GetCurrentThreadId();
            }

            // Uninstall the installed windows hook.
            public void Uninstall()
            {
                // Unhook...
                if (this.m_hHook != IntPtr.Zero)
                {
                    User32.UnhookWindowsHookEx(m_hHook);
                    m_hHook = IntPtr.Zero;
                }
            }

            #endregion

            #region IDisposable Members

            /// <summary>
            /// The finalizer unhooks as well, so a leaked instance does not leave a hook pointing
            /// at collected code.
            /// </summary>
            ~LocalWindowsHook()
            {
                this.Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                this.Uninstall();
            }

            #endregion

            protected void OnHookInvoked(HookEventArgs e)
            {
                if (HookInvoked != null)
                    HookInvoked(this, e);
            }
        }

        void HookEventHandler(object sender, HookEventArgs e)
        {
            //  Read the message from the structure lParam points to
            Msgs message = (Msgs)Marshal.ReadInt32(e.lParam, IntPtr.Size);

            switch (message)
            {
                case Msgs.WM_LBUTTONDOWN:
                case Msgs.WM_RBUTTONDOWN:
                case Msgs.WM_NCLBUTTONDOWN:
                    SetActiveWindow();
                    break;
            }
        }

        private DockingWindow GetPaneFromHandle(IntPtr hWnd)
        {
            //  Get Control from hWnd
            Control c = Control.FromChildHandle(hWnd);
            DockingWindow window = null;

            //  Scan up till we find the parent DockingWindow
            while (c != null)
            {
                window = c as DockingWindow;

                if (window != null)
                    break;

                c = c.Parent;
            }

            //  May be null if the parent pane can't be found
            return window;
        }


        #endregion
        #endregion
    }
}
