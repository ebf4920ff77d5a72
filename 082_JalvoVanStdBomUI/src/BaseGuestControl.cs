/*
 * Wraps a DevExpress user control so it can be placed inside a native parent window known only by
 * its handle. The control is created once, through the abstract factory method, when the wrapper
 * is constructed; SetHostWindow then reparents it with the Win32 SetParent call, Resize sets its
 * size, and Dispose releases it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalvoVan.Std.Bom.Model.UI;
using JalvoVan.Std.Bom.UI.Logic;

namespace Jalvovan.Std.Bom.UI
{
    [ComVisible(false)]
    public abstract class BaseGuestControl : IDisposable
    {
        #region Ctor.

        /// <summary>
        /// CreateGuestControl runs from this base constructor, before any derived constructor body,
        /// so an override cannot rely on fields that body assigns.
        /// </summary>
        public BaseGuestControl()
        {
            guestControl = CreateGuestControl();
        }

        #endregion

        #region Data members

        private XtraUserControl guestControl;
        
        #endregion

        #region Methods

        protected abstract XtraUserControl CreateGuestControl();

        [DllImport("USER32.DLL")]
        private static extern IntPtr SetParent( IntPtr hWndChild, IntPtr hWndNewParent );

        #endregion

        public XtraUserControl GuestControl
        {
            get { return guestControl; }
        }

        public virtual void SetHostWindow( IntPtr parentWindowHandle )
        {
            MS_PRB_326219.DisableFPUExceptions();

            SetParent( guestControl.Handle, parentWindowHandle );
            guestControl.Dock = DockStyle.Fill;
        }

        public void Resize( int width, int height )
        {
            if (guestControl != null)
            {
                guestControl.Width = width;
                guestControl.Height = height;
            }
        }

        public virtual void Dispose()
        {
            if (guestControl != null)
            {
                guestControl.Dispose();
                guestControl = null;
            }
        }        
    }
}
