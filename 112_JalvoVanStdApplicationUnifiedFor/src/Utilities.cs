// The form designer's small helpers (missing from the checkout; written from the GUI's callers): NLS captions,
// logging, the user32 calls of the docking windows, key detection, messages and the input box.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>Captions from the NLS repository (namespace of the designer, appendix Captions).</summary>
    public static class NlsUtils
    {
        static Translator translator;
        static bool initialized;

        public static string GetCaption(string id, string defaultCaption)
        {
            try
            {
                if (!initialized)
                {
                    // tried once: with no NLS repository every caption stays as written in the form
                    initialized = true;
                    Translator t = new Translator();
                    t.Init("en");
                    translator = t;
                }
                string text = translator == null ? null : translator.GetMessage("JalvoVan.Std.Application.UnifiedFormDesigner", id, "Captions", null);
                return string.IsNullOrEmpty(text) ? defaultCaption : text;
            }
            catch (Exception)
            {
                return defaultCaption;
            }
        }
    }

    public static class LoggerUtilities
    {
        public static void LogDebug(string message) { Logger.Log(LogTypes.Debug, message); }
        public static void LogWarning(string message) { Logger.Log(LogTypes.Warning, message); }
        public static void LogError(string message) { Logger.Log(LogTypes.Error, message); }
    }

    /// <summary>Texts the designer logic shows.</summary>
    public static class Messages
    {
        public static string AttachToClassAndSetAttributes
        {
            get { return NlsUtils.GetCaption("AttachToClassAndSetAttributes", "The form is not attached to a class and some controls have no attribute. Attach the form to a class and set the attributes of its controls."); }
        }

        public static string AttributeIsNull
        {
            get { return NlsUtils.GetCaption("AttributeIsNull", "Some controls have no attribute. Set the attribute of every data control before saving."); }
        }
    }

    /// <summary>Asks the user for a line of text.</summary>
    public static class InputBox
    {
        /// <summary>The text entered, or null when the user cancels.</summary>
        public static string PromptForString(string caption, IWin32Window owner)
        {
            using (Form form = new Form())
            {
                TextBox text = new TextBox { Dock = DockStyle.Top, Name = "Input" };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                form.Text = caption;
                form.ClientSize = new System.Drawing.Size(300, 80);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.AddRange(new Control[] { text, cancel, ok });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK ? text.Text : null;
            }
        }
    }

    public class TabAlreadyExsistsException : Exception
    {
        public TabAlreadyExsistsException(string tabName) : base("A tab named \"" + tabName + "\" already exists.") { }
    }

    public class NoSelectionException : Exception
    {
        public NoSelectionException() : base("Nothing is selected.") { }
    }
}

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic.Win32
{
    public enum HookType
    {
        WH_JOURNALRECORD = 0, WH_JOURNALPLAYBACK = 1, WH_KEYBOARD = 2, WH_GETMESSAGE = 3, WH_CALLWNDPROC = 4,
        WH_CBT = 5, WH_SYSMSGFILTER = 6, WH_MOUSE = 7, WH_DEBUG = 9, WH_SHELL = 10, WH_CALLWNDPROCRET = 12
    }

    /// <summary>The window messages the docking windows' hook reads.</summary>
    public enum Msgs
    {
        WM_NCLBUTTONDOWN = 0x00A1,
        WM_LBUTTONDOWN = 0x0201,
        WM_RBUTTONDOWN = 0x0204
    }

    public static class User32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr hook);
        [DllImport("user32.dll")]
        public static extern uint SendMessage(IntPtr hWnd, int msg, uint wParam, uint lParam);

        /// <summary>The window of the focused control of this thread.</summary>
        public static IntPtr GetFocus()
        {
            Form form = Form.ActiveForm;
            Control c = form;
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
                c = ((ContainerControl)c).ActiveControl;
            return c == null ? IntPtr.Zero : c.Handle;
        }

#pragma warning disable 618
        public static uint GetCurrentThreadId() { return (uint)AppDomain.GetCurrentThreadId(); }
#pragma warning restore 618
    }

    public static class Utils
    {
        /// <summary>True when keyData is key, with any modifiers when allowModifiers is set, else with none.</summary>
        public static bool KeyModifierDetect(Keys keyData, Keys key, bool allowModifiers)
        {
            return (keyData & Keys.KeyCode) == key && (allowModifiers || (keyData & Keys.Modifiers) == Keys.None);
        }
    }
}
