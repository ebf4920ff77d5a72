/*
 * A tool-window form that hosts a DockingWindow while it floats. SetContent reparents the window
 * into the form and makes it fill the form. Closing is cancelled and reported as HideRequested, so
 * the form stays alive for reuse. Double-clicking the caption raises DockRequested with the hosted
 * window, in place of the default handling.
 */
using System.Drawing;
using System.Windows.Forms;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic.Win32;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI 
{
	#region DockingWindow_FloatingForm
	public class FloatingForm : System.Windows.Forms.Form
	{
		#region DockRequestedHandler
		public delegate void DockRequestedHandler(FloatingForm Parent, DockingWindow Content);
		public event DockRequestedHandler DockRequested;
		#endregion

		#region HideRequestedHandler
		public delegate void HideRequestedHandler(FloatingForm Form);
		public event HideRequestedHandler HideRequested;
		#endregion

		/// <summary>
		/// Win32 message ids for a non-client left double-click and for a hit test, and the
		/// hit-test result that means the caption.
		/// </summary>
		private const int WM_NCLBUTTONDBLCLK = 0xA3;
		private const int WM_NCHITTEST = 0x84;
		private const uint HTCAPTION = 2;

		private DockingWindow _content;

		private System.ComponentModel.IContainer components = null;

		public FloatingForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void SetContent(DockingWindow Content)
		{
			_content = Content;
			this.Controls.Add(_content);
			_content.Visible = true;
			_content.Dock = DockStyle.Fill;
		}

		public DockingWindow Content
		{
			get
			{
				return _content;
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
			// Cancelling keeps the form and its content alive; the HideRequested subscriber
			// decides what happens next.
			e.Cancel = true;
			HideRequested(this);
		}

		#region WndProc
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch(m.Msg)
			{
				case WM_NCLBUTTONDBLCLK:
					// Asks the form which part lies under the double-click. The message's lParam
					// holds the cursor's screen point, and the casts pass its bits through
					// unchanged.
					uint hitTest = User32.SendMessage(this.Handle, WM_NCHITTEST, 0u, (uint)(int)m.LParam);
            if (hitTest == HTCAPTION)
					{
						DockRequested(this, _content);
					}
					else
					{
						base.WndProc(ref m);
					}
					break;
				default:
					base.WndProc (ref m);
					break;
			} 
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(192, 344);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FloatingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FloatingForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
