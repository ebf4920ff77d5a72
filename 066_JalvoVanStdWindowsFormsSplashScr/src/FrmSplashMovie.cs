/*
 * A borderless, initially invisible splash form that stacks a header label, an animation control
 * and a status label in three rows sized 15%, 60% and 25%, and paints a filled shape behind them
 * in the current background color. The form's TransparencyKey equals its BackColor,
 * SystemColors.Control, so any area left in that color is see-through. The constructor binds one
 * public delegate field to each setter and to base.Dispose.
 */
using System.Drawing;
using System.Windows.Forms;
using JalvoVan.Animation;

namespace JalvoVan.Std.Windows.Forms.SplashScreen
{
	public class FrmSplashMovie : System.Windows.Forms.Form
	{
		//form delegates
		public delegate void DlgSetSize(Size size);
		public delegate void DlgSetOpacity (double opacity);
		public delegate void DlgStop();
		public delegate void DlgSetText(string text);
		public delegate void DlgSetBackgroundColor(Color bgColor);

		/// <summary>
		/// Each field holds one delegate instance bound once in the constructor, so a caller can
		/// keep passing the same instance.
		/// </summary>
		public DlgSetOpacity dlgSetOpacity;
		public DlgSetSize dlgSetSize;
		public DlgSetText dlgHeader;
		public DlgSetText dlgStatus;
		public DlgSetText  dlgPlayMovie;
		public DlgStop  dlgStopMovie;
		public DlgStop  dlgDispose;
		public DlgSetBackgroundColor dlgSetBgColor;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Label lblStatus;
        private Label lblHeader;
		private STAnimation stAnimation;
        /// <summary>
        /// Starts equal to TransparencyKey, so the shape OnPaint fills stays see-through until
        /// SetBackgroundColor gives it another color.
        /// </summary>
        private Color BackgroundColor = SystemColors.Control;

		public FrmSplashMovie()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.dlgSetSize = new DlgSetSize(this.SetSize);
			this.dlgSetOpacity = new DlgSetOpacity(SetOpacity);
			this.dlgHeader = new DlgSetText(this.SetHeader);
			this.dlgStatus = new DlgSetText(this.SetStatus);
			this.dlgPlayMovie = new DlgSetText(this.PlayMovie);
			this.dlgStopMovie = new DlgStop(this.StopMovie);
            this.dlgSetBgColor = new DlgSetBackgroundColor(SetBackgroundColor);
			//override the base.Dispose destructor so it can be accesd from another thread
			this.dlgDispose = new DlgStop(base.Dispose);
		}
		public void SetSize(Size size)
		{
			// The table is docked to fill the form, so a new size rescales all three rows by their
			// percentages.
			this.Size = size;
		}
		public void SetOpacity(double opacity)
		{
			// The designer sets Opacity to 0, so the form stays invisible until this is called
			// with a value above zero.
			Opacity = opacity;
		}
		public void SetHeader(string text)
		{
			lblHeader.Text = text;
		}
		public void SetStatus(string text)
		{
			lblStatus.Text = text;
		}
		public void PlayMovie(string filePath)
		{
			stAnimation.FileName = filePath ;
			stAnimation.Play();
			
		}
		public void StopMovie()
		{
			stAnimation.Stop() ;
		}

        public void SetBackgroundColor(Color bgColor)
        {
            // Invalidate then Update forces an immediate repaint, so OnPaint fills with the new
            // color right away.
            stAnimation.BackColor = bgColor;
            BackgroundColor = bgColor;
            Invalidate();
            Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            SolidBrush solidBrush = new SolidBrush(BackgroundColor);

            ExtendedGraphics tp = new ExtendedGraphics(e.Graphics);
            // The fill is inset 2 pixels on every side: the 300 x 130 designer size gives a 296 x
            // 126 shape at (2, 2).
            tp.FillRoundRectangle(solidBrush, 2, 2, Width - 4, Height - 4, 5);

        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only a disposing call releases the designer container; a finalizer call goes
			// straight to the base class.
			if(disposing)
			{
				if(components != null)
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
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.stAnimation = new JalvoVan.Animation.STAnimation();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.lblStatus, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lblHeader, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.stAnimation, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanel.TabIndex = 17;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Location = new System.Drawing.Point(3, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(1, 1);
            this.lblStatus.TabIndex = 25;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblHeader.Location = new System.Drawing.Point(3, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1, 1);
            this.lblHeader.TabIndex = 24;
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // stAnimation
            // 
            this.stAnimation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stAnimation.FileName = null;
            this.stAnimation.Location = new System.Drawing.Point(3, 3);
            this.stAnimation.Name = "stAnimation";
            this.stAnimation.Size = new System.Drawing.Size(1, 1);
            this.stAnimation.TabIndex = 22;
            this.stAnimation.TabStop = false;
            // 
            // FrmSplashMovie
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            // The size ShowMovie gives it; under Mono a 0 x 0 form fails its first paint (GDI+ GenericError).
            this.ClientSize = new System.Drawing.Size(300, 130);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSplashMovie";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            

		}
		#endregion
	}
}
