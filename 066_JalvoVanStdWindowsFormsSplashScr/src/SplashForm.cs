using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
	internal class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Null when the parameterless constructor is used; every handler and drawing method then
		/// does nothing.
		/// </summary>
		private SplashScreen splashOwner;
		private string copyrightInformation;
		internal System.Windows.Forms.Label lblCaption;
		
		/// <summary>
		/// In semi-transparent mode this is the whole splash image, and DrawProgressBar draws
		/// straight onto it, so each call paints over what earlier calls left.
		/// </summary>
		private Bitmap StoreBitmap;
		/// <summary>
		/// A copy of the strip under the caption, taken on the first caption draw and drawn back
		/// before each new caption to cover the old text.
		/// </summary>
		private Bitmap TextBitmap;
		private bool isSemiTrasparent;
		private bool CaptionWasWritten;
		private bool CopyrightWasWritten;
		/// <summary>
		/// Set only in DoOnHideEvent, just before Close.
		/// </summary>
		private bool closeByOwner;
		public delegate void DlgFirstShown(Bitmap imgSplash);
		public DlgFirstShown dlgFirstShown;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="hWndChild"></param>
		/// <param name="hWndNewParent"></param>
		/// <returns></returns>
		[DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
		public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

		public SplashForm()
		{
			InitializeComponent();
			// A form font of 8.25 pt or larger gives the caption an 8 pt font, anything smaller 6
			// pt.
			if (this.Font.Size >= 8.25)
				lblCaption.Font = new Font("MS Shell DLG",8);
			else
				lblCaption.Font = new Font("MS Shell DLG",6);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="splash"></param>
		public SplashForm(SplashScreen splash) : this()
		{
			splashOwner		= splash;
			// Subscribing here means the owner's events reach this form from the moment it is
			// constructed.
			EventSubscriber();
			dlgFirstShown = new DlgFirstShown(this.FirstShown);
		}

		/// <summary>
		/// subscribing to events from splasOwner that will be called when they arise
		/// </summary>
		private void EventSubscriber()
		{
			if (splashOwner != null)
			{
				splashOwner.ProgressBarPropertiesChangedEvent	+= new EventHandler(SetProgressBarProperties);
				splashOwner.ParentWindowHandleChangedEvent		+= new EventHandler(SetParentWindowHandle);
				splashOwner.OnHideEvent							+= new EventHandler(this.DoOnHideEvent);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void SetProgressBarProperties(object sender, EventArgs args)
		{
			if (splashOwner != null)
			{
				// From another thread the handler calls itself again through Invoke with the same
				// arguments; Invoke blocks the caller until the UI thread has run it.
				if (this.InvokeRequired == false)
				{
					// A layered window shows only the bitmap passed to UpdateLayeredWindow, so the
					// bar is redrawn into that bitmap; otherwise Invalidate lets SplashForm_Paint
					// draw it.
					if (isSemiTrasparent == true)
					{
						DrawProgressBar();
					}
					else
					{
						this.Invalidate();
					}
				}
				else
				{
					EventHandler	handler	= new EventHandler(SetProgressBarProperties);
					this.Invoke(handler, new object[] {sender, args});
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private void SetParentWindowHandle(object sender, EventArgs args)
		{
			if (splashOwner != null)
			{
				IntPtr	parentHandle;
				if (this.InvokeRequired == false)
				{
					// The owner's handle value is wrapped as an IntPtr, and SetParent makes this
					// form a child of that window.
					parentHandle	= new IntPtr(splashOwner.ParentWindowHandle);
					SetParent(this.Handle, parentHandle);

					return;
				}
				
				EventHandler	handler	= new EventHandler(this.SetParentWindowHandle);
				this.Invoke(handler, new object[] {sender, args});
			}
		}

		private void DoOnHideEvent(object sender, EventArgs args)
		{
            if (this.InvokeRequired == false)
			{	
				// Resets the wait cursor that FirstShown sets.
				this.Cursor = Cursors.Default;
				this.Hide();
				// The owner's Hide ends the splash: the form leaves the owner's events, and WndProc
				// passes this Close's 0x0010, so the form and its message loop end.
				splashOwner.ProgressBarPropertiesChangedEvent	-= new EventHandler(SetProgressBarProperties);
				splashOwner.ParentWindowHandleChangedEvent		-= new EventHandler(SetParentWindowHandle);
				splashOwner.OnHideEvent							-= new EventHandler(this.DoOnHideEvent);
				// Must come before Close: without it WndProc drops the close message and the form
				// stays open, hidden.
				this.closeByOwner = true;
				this.Close();
				return;
			}
			EventHandler	handler	= new EventHandler(this.DoOnHideEvent);
			this.Invoke (handler, new object[] {sender, args});
		}
		//
		// PROPERTIES =================================================================================
		//
		/// <summary>
		/// Draws background image.
		/// </summary>
		/// <param name="backgroundImage">Image to be drawn.</param>
		public void SetBackgroundImage(Image backgroundImage)
		{
			this.BackgroundImage = backgroundImage;
		}

		/// <summary>
		/// Set/get form's backgroung copyright informations.
		/// </summary>
		public string CopyrightInformation
		{
			get{return this.copyrightInformation;}
			set{this.copyrightInformation = value;}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.lblCaption = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// lblCaption
			// 
			this.lblCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblCaption.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.lblCaption.Location = new System.Drawing.Point(400, 328);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(100, 16);
			this.lblCaption.TabIndex = 0;
			this.lblCaption.Visible = false;
			// 
			// SplashForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.LightGray;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ClientSize = new System.Drawing.Size(512, 358);
			this.ControlBox = false;
			this.Controls.Add(this.lblCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SplashForm_Paint);
			this.ResumeLayout(false);
		}
		#endregion 

		#region sytem events
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Runs once a second; while the owner's progress bar is off it pumps the queued
			// messages with Application.DoEvents.
			if ( splashOwner != null 
					&& splashOwner.EnableProgressBar == false)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
		    //to eliminate Alt+F4
			if (m.Msg != 0x0010 || closeByOwner)
			{
				// Every message except 0x0010 reaches the base handler, and 0x0010 too once the
				// owner's Hide closes the form.
				base.WndProc (ref m);
			}
		}
		#endregion sytem events
		//
		// ========================================================================================
		//				; SEMI TRANSPARENT FORM
		// ========================================================================================
		//
		private Pen GetPenWithProgressBarColor(ProgressBarColor PenColor)
		{
			// Unmatched values fall back to White. Green and BlueSky build a new Pen on each call;
			// the other cases return stock pens.
			Pen aPen = System.Drawing.Pens.White;
			switch(PenColor)
			{
				case ProgressBarColor.Black:	aPen = System.Drawing.Pens.Black;	break;
				case ProgressBarColor.Blue:		aPen = System.Drawing.Pens.Blue;	break;
				case ProgressBarColor.Gray:		aPen = System.Drawing.Pens.Gray;	break;
				case ProgressBarColor.Red:		aPen = System.Drawing.Pens.Red;		break;
				case ProgressBarColor.White:	aPen = System.Drawing.Pens.White;	break;
				case ProgressBarColor.Yellow:	aPen = System.Drawing.Pens.Yellow;	break;
				case ProgressBarColor.Green:	aPen = new Pen(Color.FromArgb(255,59,199,74));	break;
				case ProgressBarColor.BlueSky:	aPen = new Pen(Color.FromArgb(255,79,152,172));	break;
			}
			return aPen;
		}

		private System.Drawing.Brush GetBrushWithProgressBarColor(ProgressBarColor BrushColor)
		{
			// Same mapping as the pen method except that Green and BlueSky map to the stock
			// MediumSeaGreen and SkyBlue brushes.
			Brush aBrush = System.Drawing.Brushes.White;
			switch(BrushColor)
			{
				case ProgressBarColor.Black:	aBrush = System.Drawing.Brushes.Black;		break;
				case ProgressBarColor.Blue:		aBrush = System.Drawing.Brushes.Blue;		break;
				case ProgressBarColor.Gray:		aBrush = System.Drawing.Brushes.Gray;		break;
				case ProgressBarColor.Red:		aBrush = System.Drawing.Brushes.Red;		break;
				case ProgressBarColor.White:	aBrush = System.Drawing.Brushes.White;		break;
				case ProgressBarColor.Yellow:	aBrush = System.Drawing.Brushes.Yellow;		break;
				case ProgressBarColor.Green:	aBrush = System.Drawing.Brushes.MediumSeaGreen;		break;
				case ProgressBarColor.BlueSky:	aBrush = System.Drawing.Brushes.SkyBlue;		break;
			}
			return aBrush;
		}

		public bool IsSemiTrasparent
		{
			get	{return this.isSemiTrasparent;}
			set	{this.isSemiTrasparent = value;}
		}

		public void SetBitmap(Bitmap bitmap)
		{
			// Keeps the bitmap as StoreBitmap for later progress-bar drawing; UpdateBitmap pushes
			// a bitmap without replacing StoreBitmap.
			StoreBitmap = bitmap;
			SetBitmap(bitmap,255);
		}
		public void UpdateBitmap(Bitmap bitmap)
		{
			SetBitmap(bitmap,255);
		}

		public void SetBitmap(Bitmap bitmap,byte opacity)
		{
		    IntPtr screenDc	= SplashWin32.GetDC(IntPtr.Zero);
			IntPtr memDc	= SplashWin32.CreateCompatibleDC(screenDc);
			IntPtr hBitmap	= IntPtr.Zero;
			IntPtr oldBitmap= IntPtr.Zero;           

			try
			{
				 // Transparent black is passed as the background color; the handle is a GDI object
				 // released in the finally block.
				 hBitmap	= bitmap.GetHbitmap(Color.FromArgb(0));  // grab a GDI handle from this GDI+ bitmap
				 oldBitmap	= SplashWin32.SelectObject(memDc, hBitmap);
				 
				// Centers the window in the primary screen's working area: a 1920 x 1040 area and
				// a 512 x 358 bitmap give Left 704 and Top 341.
				this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - bitmap.Width / 2;
				this.Top =  Screen.PrimaryScreen.WorkingArea.Height / 2 - bitmap.Height / 2;

				 SplashWin32.Size newSize		= new SplashWin32.Size(bitmap.Width, bitmap.Height);
				 SplashWin32.Point sourceLocation= new SplashWin32.Point(0, 0);
				 SplashWin32.Point newLocation	= new SplashWin32.Point(this.Left, this.Top);	
				 SplashWin32.BLENDFUNCTION blend = new SplashWin32.BLENDFUNCTION();
				 blend.BlendOp					= SplashWin32.AC_SRC_OVER;
				 blend.BlendFlags				= 0;
				 // The constant alpha scales every pixel; 255, which both one-argument callers
				 // pass, keeps each pixel's own alpha.
				 blend.SourceConstantAlpha		= opacity;
				 blend.AlphaFormat				= SplashWin32.AC_SRC_ALPHA;

				SplashWin32.UpdateLayeredWindow(this.Handle, screenDc, ref newLocation, ref newSize, memDc, ref sourceLocation, 0, ref blend, SplashWin32.ULW_ALPHA);
			}
			finally
			{
				// The old bitmap is selected back into memDc before hBitmap is deleted, so the GDI
				// object is no longer selected when it is destroyed.
				SplashWin32.ReleaseDC(IntPtr.Zero, screenDc);
				
				if (hBitmap != IntPtr.Zero)
				{
					SplashWin32.SelectObject(memDc, oldBitmap);
					SplashWin32.DeleteObject(hBitmap);
				}
				SplashWin32.DeleteDC(memDc);
			}
		}

		protected override CreateParams CreateParams 
		{
			get 
			{
				const int WS_EX_LAYERED = 0x00080000;
				CreateParams cp = base.CreateParams;

				// Read when the window handle is created, so changing IsSemiTrasparent afterwards
				// does not change the window style.
				if (this.isSemiTrasparent)
					cp.ExStyle |= WS_EX_LAYERED;
				return cp;
			}
 		}

		public void DrawProgressBar()
		{
			try
			{
				if ( splashOwner != null 
					&& splashOwner.EnableProgressBar == true)
				{
					Pen		barPen		= GetPenWithProgressBarColor(splashOwner.ProgressBarBorderColor);
					Brush	barBrush	= GetBrushWithProgressBarColor(splashOwner.ProgressBarBackColor);
					Brush	barTextBrush= GetBrushWithProgressBarColor(splashOwner.ProgressBarTextColor);

					Graphics	myGraphics = Graphics.FromImage(StoreBitmap);    
					// The first caption clones a 14-pixel-high strip from ProgressBarX to the
					// right edge; if Clone throws, the empty catch below skips the rest of this
					// call's drawing.
					if (splashOwner.ProgressBarCaption != "")
					{
						if(CaptionWasWritten == false)							
						{
							Rectangle ClonedRct = new Rectangle(splashOwner.ProgressBarX,splashOwner.ProgressBarY,StoreBitmap.Width-splashOwner.ProgressBarX,14);
							System.Drawing.Imaging.PixelFormat PF = StoreBitmap.PixelFormat;
							TextBitmap = StoreBitmap.Clone(ClonedRct,PF);
						}
						Font drawFont = new Font("Ariel", 8, System.Drawing.FontStyle.Bold);
						if (TextBitmap != null)
							myGraphics.DrawImage(TextBitmap, splashOwner.ProgressBarX,splashOwner.ProgressBarY);
						myGraphics.DrawString(splashOwner.ProgressBarCaption, drawFont, barTextBrush, splashOwner.ProgressBarX, splashOwner.ProgressBarY );
						CaptionWasWritten = true;
					}
					// The border starts 15 pixels below ProgressBarY, under the caption line.
					myGraphics.DrawRectangle(barPen, 
						splashOwner.ProgressBarX,
						splashOwner.ProgressBarY+15,
						splashOwner.ProgressBarWidth,
						splashOwner.ProgressBarHeight);
					if (splashOwner.ProgressBarStyle == ProgressBarStyles.Flat)
					{
						// Flat style fills in proportion to position: width 200 and position 40
						// give 80, filled from one pixel inside the border as 79 wide.
						float unit			= splashOwner.ProgressBarWidth / 100f * splashOwner.ProgressBarPosition;
						myGraphics.FillRectangle(barBrush,
							splashOwner.ProgressBarX + 1,
							splashOwner.ProgressBarY + 16,
							unit - 1,
							splashOwner.ProgressBarHeight - 1);
					}
					else
					{
						int			squareCount	= 20;
						// The division is integer before the float conversion: width 250 gives 238
						// / 20 = 11, and position 47 gives 9 blocks, each 12 pixels further right.
						float		squareWidth	= (splashOwner.ProgressBarWidth-2-10)/ squareCount;
						int			unitCount	= (int)((splashOwner.ProgressBarPosition*(float)squareCount)/100.0);
						int			startAt		= splashOwner.ProgressBarX + 2;

						for(int i=0; i<unitCount; i++)
						{
							myGraphics.FillRectangle(barBrush,
								startAt,
								splashOwner.ProgressBarY + 17,
								squareWidth,
								splashOwner.ProgressBarHeight - 3);
							startAt		+= (int)squareWidth + 1;
						}
						// At 100 the gap up to the right border is filled: width 250 leaves
						// startAt at X + 242, so a 7-pixel strip is added.
						if(splashOwner.ProgressBarPosition == 100 && startAt<splashOwner.ProgressBarX + splashOwner.ProgressBarWidth - 1)
						{
							myGraphics.FillRectangle(barBrush,
								startAt,
								splashOwner.ProgressBarY + 17,
								splashOwner.ProgressBarX + splashOwner.ProgressBarWidth - 1 - startAt,
								splashOwner.ProgressBarHeight - 3);
						}
						}

					// Drawn only once because StoreBitmap keeps it; exactly 8.25 pt gives an 8 pt
					// font, anything else 6 pt.
					if(this.CopyrightInformation != "")
						{
						if(CopyrightWasWritten == false)
						{
							Font f;
							if (this.Font.Size == 8.25)
								f = new Font("MS Shell DLG",8);
							else
								f = new Font("MS Shell DLG",6);
						
							myGraphics.DrawString(this.CopyrightInformation,f,barTextBrush,
								38, this.Height-19);
							CopyrightWasWritten = true;
						}
					}
					// Pushes the changed StoreBitmap to the layered window at full constant alpha.
					UpdateBitmap(StoreBitmap);
				}
			}
			catch
			{
			}
		}

		#region win2000 and above events
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SplashForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				if (	splashOwner != null 
						&& splashOwner.EnableProgressBar == true)
				{
					Pen		barPen		= GetPenWithProgressBarColor(splashOwner.ProgressBarBorderColor);
					Brush	barBrush	= GetBrushWithProgressBarColor(splashOwner.ProgressBarBackColor);
					Brush	barTextBrush= GetBrushWithProgressBarColor(splashOwner.ProgressBarTextColor);
					
					if(splashOwner.ProgressBarCaption != "")
						{
						lblCaption.Left = splashOwner.ProgressBarX;
						lblCaption.Top = splashOwner.ProgressBarY;
						lblCaption.Width = splashOwner.ProgressBarWidth;
						lblCaption.ForeColor = Color.White;
						lblCaption.Text = splashOwner.ProgressBarCaption;
						lblCaption.Show();
					}
					e.Graphics.DrawRectangle(barPen, 
						splashOwner.ProgressBarX,
						splashOwner.ProgressBarY+15,
						splashOwner.ProgressBarWidth,
						splashOwner.ProgressBarHeight);
					if (splashOwner.ProgressBarStyle == ProgressBarStyles.Flat)
					{
						float unit			= splashOwner.ProgressBarWidth / 100f * splashOwner.ProgressBarPosition;
						e.Graphics.FillRectangle(barBrush,
							splashOwner.ProgressBarX + 1,
							splashOwner.ProgressBarY + 16,
							unit - 1,
							splashOwner.ProgressBarHeight - 1);
					}
					else
					{
						int			squareCount	= 20;
						float		squareWidth	= (splashOwner.ProgressBarWidth-2-10)/ squareCount;
						int			unitCount	= (int)((splashOwner.ProgressBarPosition*(float)squareCount)/100.0);
						int			startAt		= splashOwner.ProgressBarX + 2;

						for(int i=0; i<unitCount; i++)
						{
							e.Graphics.FillRectangle(barBrush,
								startAt,
								splashOwner.ProgressBarY + 17,
								squareWidth,
								splashOwner.ProgressBarHeight - 3);
							startAt		+= (int)squareWidth + 1;
						}
						if(splashOwner.ProgressBarPosition == 100 && startAt<splashOwner.ProgressBarX + splashOwner.ProgressBarWidth - 1)
						{
							e.Graphics.FillRectangle(barBrush,
								startAt,
								splashOwner.ProgressBarY + 17,
								splashOwner.ProgressBarX + splashOwner.ProgressBarWidth - 1 - startAt,
								splashOwner.ProgressBarHeight - 3);
						}
					}

					if(this.CopyrightInformation != "")
						{
						Font f;
						if (this.Font.Size == 8.25)
							f = new Font("MS Shell DLG",8);
						else
							f = new Font("MS Shell DLG",6);
						
						e.Graphics.DrawString(this.CopyrightInformation,f,barTextBrush,
							40, this.Height-19);
					}
				}
			}
			catch
			{
			}
		}
		#endregion win2000 and above events

		#region Public Methods
		public void FirstShown(Bitmap imgSplash)
		{
			// The image becomes StoreBitmap in layered mode and the background image otherwise;
			// only layered mode draws the bar now, as Paint draws it in the other.
			if (IsSemiTrasparent)
				SetBitmap(imgSplash);
			else
				SetBackgroundImage(imgSplash);

			this.Cursor = Cursors.WaitCursor;
			if (IsSemiTrasparent)
			{
				DrawProgressBar();
			}
		}
		#endregion
	}
}
