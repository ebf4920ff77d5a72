/*
 * Provides a dockable panel with a title bar, together with the title bar control itself. The
 * window raises FloatRequested when its title bar is double-clicked and CloseClicked when the
 * title bar's close image is clicked, and leaves the actual reparenting to subscribers.
 * SetDockingParent and SetFloatingParent only record where the window should go. SetDockedView and
 * SetFloatingView show or hide the title bar and shift the other children by its height, so they
 * must be called alternately. Enter, Leave and clicks become GotFocus and LostFocus on the window,
 * which Activate and Deactivate can answer by recoloring the title bar.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI {
	#region DockingWindow
	public class DockingWindow : System.Windows.Forms.Panel {
		#region Delegates
		#region CloseClicked
		public delegate void CloseClickedHandler(DockingWindow Sender);
		public event CloseClickedHandler CloseClicked;
		#endregion

		#region FloatRequested
		public delegate void FloatRequestedHandler(DockingWindow Sender);
		public event FloatRequestedHandler FloatRequested;
		#endregion
		#endregion

		#region WindowStates -enum
		/// <summary>
		/// Stored as a byte: Docked is 0 and Floating is 1.
		/// </summary>
		public enum WindowStates : byte {
			Docked   = System.Byte.MinValue,
			Floating = System.Byte.MinValue + 1
		}
		#endregion

		#region Variables

		private System.Windows.Forms.Control        m_dockingParent;
		private FloatingForm m_floatingParent;
		private WindowStates    m_windowState;

		private string _text;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer splitContainer;
		private Titlebar _titlebar;
		#endregion

		#region Constructor(s)/Destructor
		public DockingWindow() {
			// Double buffering with user painting reduces flicker, and ResizeRedraw repaints the
			// whole panel on every resize.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponent();
			m_windowState             = WindowStates.Docked;



			// Wires the title bar's own events to this window's FloatRequested and CloseClicked
			// events.
			_titlebar.DoubleClick      += new EventHandler(title_DoubleClick);
			_titlebar.CloseClicked     += new Titlebar.CloseClickedHandler(_titleBar_CloseClicked);

			// Adding the title bar runs its InitLayout, which sets its height to 17 and replaces
			// the height of 23 set in InitializeComponent.
			this.Controls.Add(_titlebar);
			this.MouseClick += new MouseEventHandler(DockingWindow_MouseClick);
			this.Enter += new EventHandler(DockingWindow_Enter);
			this.Leave += new EventHandler(DockingWindow_Leave);
		}
		#endregion

		#region Methods
		public void Deactivate() {
			_titlebar.Deactivate();
		}

		public void Activate() {
			_titlebar.Activate();
		}

		/// <summary>
		/// Shows the titlebar and adjusts the view so all controls have the correct position
		/// </summary>
		public void SetDockedView() {
			// Shifting by the title bar's height keeps children below it. For a 17-pixel bar, a
			// child at Top 0 moves to 17, and SetFloatingView moves it back to 0.
			_titlebar.Visible = true;
			foreach(Control c in this.Controls) {
				if(!c.Equals(_titlebar)) {
					c.Top += _titlebar.Height;
				}
			}
		}

		/// <summary>
		/// Hides the titlebar and adjusts the view so the controls still have the correct position relative to the top of this control
		/// </summary>
		public void SetFloatingView() {
			_titlebar.Visible = false;
			foreach(Control c in this.Controls) {
				if(!c.Equals(_titlebar)) {
					c.Top -= _titlebar.Height;
				}
			}
		}

		/// <summary>
		/// Stores the current parent so it can be restored later
		/// </summary>
		public void SetDockingParent() {
			// Records whatever Parent is at call time, so it must be called before the window is
			// moved into a FloatingForm.
			m_dockingParent = this.Parent;
		}

		/// <summary>
		/// Assigns and remembers the form that will displayed in floating mode
		/// </summary>
		public void SetFloatingParent(FloatingForm Parent) {
			m_floatingParent = Parent;
		}
		#endregion

		#region Properties

		#region Text
		/// <summary>
		/// The value is kept in a field instead of the base Text, and it reaches the title bar only
		/// in OnCreateControl.
		/// </summary>
		[Browsable(true)]
		public override string Text {
			get {
				return _text;
			}
			set {
				_text = value;
			}
		}
		#endregion


		#region ChildControls
		[Browsable(true)]
		public System.Windows.Forms.Control.ControlCollection ChildControls {
			get {
				return this.Controls;
			}
			set {
				// Adding a control to this collection removes it from its old parent's collection,
				// so the source is first copied to an array. The controls are appended to the
				// existing ones, not substituted for them.
				Control[] tmpControls = new Control[value.Count];
				value.CopyTo(tmpControls, 0);
				this.Controls.AddRange(tmpControls);
			}
		}
		#endregion

		#region State
		/// <summary>
		/// Gets or sets the docking state of the window (docked=0;  floating=1)
		/// </summary>
		public WindowStates State {
			get {
				return m_windowState;
			}
			// Only records the state; it neither moves the window nor calls SetDockedView or
			// SetFloatingView.
			set {
				m_windowState = value;
			} 
		}

		/// <summary>
		/// Returns True when the window is visible
		/// </summary>
		public bool IsShowing {
			get {
				return this.Visible;
			}
		}
		#endregion

		#region DockingParent
		/// <summary>
		/// Gets the Control that will be the parent of this window when docked
		///</summary>
		public Control DockingParent {
			get {
				return m_dockingParent;
			}
		}
		#endregion

		#region FloatingParent
		/// <summary>
		/// Gets the form that will be the parent of this window when floating
		/// </summary>
		public FloatingForm FloatingParent {
			get {
				return m_floatingParent;
			}
		}
		#endregion
		#endregion

		#region Event Handling

		#region Overrides
		protected override void InitLayout() {
			base.InitLayout ();
			// Runs when this window is added to a parent; docking the title bar to the top keeps
			// it full width above the other children.
			_titlebar.Dock = System.Windows.Forms.DockStyle.Top;
		}

		protected override void OnCreateControl() {
			base.OnCreateControl ();
			// Copies Text to the title bar once, when the control is first created.
			_titlebar.Text = _text;
		}
		#endregion

		#region Helpers
		private void Float() { 
			FloatRequested(this);
		}

		private void InvokeGotFocus() {
			// Raises GotFocus on this window with null event arguments, so handlers cannot rely on
			// e.
			base.InvokeGotFocus(this, null);
		}

		private void InvokeLostFocus() {
			base.InvokeLostFocus(this, null);
		}

		/// <summary>
		/// Subscribes the control and, recursively, every nested child present at the time of the
		/// call, so focus or a click anywhere inside reports focus for this window.
		/// </summary>
		private void RegisterControl(Control control) {
			control.Enter += new EventHandler(Control_Enter);
			control.GotFocus += new EventHandler(Control_GotFocus);
			control.Click += new EventHandler(control_Click);

			foreach(Control c in control.Controls) {
				RegisterControl(c);
			}
		}

		#endregion

		#region Events
		#region FocusEvents
		private void Control_GotFocus(object sender, EventArgs e) {
			InvokeGotFocus();
		}

		#region Control_Enter
		private void Control_Enter(object sender, EventArgs e) {
			InvokeGotFocus();
		}
		#endregion

		#region DockingWindow_MouseClick
		private void DockingWindow_MouseClick(object sender, MouseEventArgs e) {
			InvokeGotFocus();
		}
		#endregion

		private void DockingWindow_Enter(object sender, EventArgs e) {
			InvokeGotFocus();
		}

		/// <summary>
		/// Leaving this window or any of its children raises LostFocus on the window.
		/// </summary>
		private void DockingWindow_Leave(object sender, EventArgs e) {
			InvokeLostFocus();
		}

		private void control_Click(object sender, EventArgs e) {
			InvokeGotFocus();
		}
		#endregion

		private void title_DoubleClick(object sender, EventArgs e) {
			Float();
		}

		/// <summary>
		/// Forwards the title bar's close click, with this window as the sender.
		/// </summary>
		private void _titleBar_CloseClicked() {
			CloseClicked(this);
		}
		#endregion
		#endregion

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this._titlebar = new JalvoVan.Std.Application.UnifiedFormDesigner.GUI.Titlebar();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer.Panel1MinSize = 0;
			this.splitContainer.Size = new System.Drawing.Size(150, 100);
			this.splitContainer.SplitterWidth = 1;
			this.splitContainer.TabIndex = 0;
			// 
			// _titlebar
			// 
			this._titlebar.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._titlebar.Location = new System.Drawing.Point(0, 0);
			this._titlebar.Name = "_titlebar";
			this._titlebar.Size = new System.Drawing.Size(100, 23);
			this._titlebar.TabIndex = 0;
			this._titlebar.Text = "titlebar1";
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion

	#region Titlebar
	/// <summary>
	/// A Label used as a caption strip with a close image at its right edge. CloseClicked fires
	/// when the image is clicked, and Activate and Deactivate swap between the system's active and
	/// inactive caption colors.
	/// </summary>
	public class Titlebar : System.Windows.Forms.Label {
		#region CloseClickedHandler
		public delegate void CloseClickedHandler();
		public event CloseClickedHandler CloseClicked;
		#endregion

		private System.ComponentModel.IContainer components = null;
		private PictureBox imgClose;

		public Titlebar() {
			InitializeComponent();
		}

		/// <summary>
		/// Runs when the title bar is added to a parent, after InitializeComponent. It fixes the
		/// height at 17 and starts in the inactive colors.
		/// </summary>
		protected override void InitLayout() {
			base.InitLayout();

			this.AutoSize = false;
			this.Padding = new Padding(2, 2, 2, 2);
			this.Height = 17;

			this.Controls.Add(imgClose);
			// Centers the image vertically and places it 7 pixels from the right edge; for
			// example, a 9-pixel image gets Top (17 - 9) / 2 = 4. The Right anchor keeps it there
			// when the bar is resized.
			imgClose.Top = (this.Height - imgClose.Height) / 2;
			imgClose.Left = this.Width - imgClose.Width - 7;
			imgClose.Anchor = AnchorStyles.Right;

			imgClose.Click += new EventHandler(imgClose_Click);

			Deactivate();
		}

		private void imgClose_Click(object sender, EventArgs e)
		{
			CloseClicked();
		}

		public void Activate() {
			this.BackColor = SystemColors.ActiveCaption;
			this.ForeColor = SystemColors.ActiveCaptionText;
		}

		public void Deactivate() {
         this.BackColor = SystemColors.InactiveCaption;
			this.ForeColor = SystemColors.InactiveCaptionText;
		}

		
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
         this.imgClose = new PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.imgClose)).BeginInit();
         this.SuspendLayout();
         // 
         // imgClose
         // 
         this.imgClose.ClickImage = null;
         this.imgClose.Image = global::JalvoVan.Std.Application.UnifiedFormDesigner.GUI.Properties.Resources.ClosePanel;
         this.imgClose.Location = new System.Drawing.Point(0, 0);
         this.imgClose.MouseOverImage = global::JalvoVan.Std.Application.UnifiedFormDesigner.GUI.Properties.Resources.ClosePanel_Over;
         this.imgClose.Name = "imgClose";
         this.imgClose.Size = new System.Drawing.Size(100, 50);
         this.imgClose.TabIndex = 0;
         this.imgClose.TabStop = false;
         ((System.ComponentModel.ISupportInitialize)(this.imgClose)).EndInit();
         this.ResumeLayout(false);
		}
		#endregion
	}
	#endregion
}
