/*
 * Draws its whole tab strip itself, with fixed-width tabs that each show a trimmed title and a
 * close image. OnPaint paints the strip background and border, then every tab through DrawTab. A
 * left click is hit-tested against GetCloseImageRect, which repeats DrawTab's geometry, and raises
 * TabCloseRequested without closing anything. Tabs close only through CloseTab, which disposes the
 * page and raises TabClosed. Hovering swaps between two keyed close images from a resource
 * ImageList, and each added TabPage gets the page back color and a tooltip that follows its title.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    /// <summary>
    /// A custom tab control
    /// </summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        /// <summary>
        /// Shared by every DrawTab call: left aligned, vertically centered, single line, and cut
        /// with an ellipsis when the title is wider than the space left beside the close image.
        /// </summary>
        private StringFormat stringFormat = new StringFormat();

        // Track where the close image was drawn for hit testing
        private Rectangle m_closeImageRect = Rectangle.Empty;

        /// <summary>
        /// Two-pixel gap between the close image and the tab's right edge; its Horizontal total of
        /// 4 is also used to narrow the text area.
        /// </summary>
        private static readonly Padding OuterPadding = new System.Windows.Forms.Padding(2);

        #region ImageKeys
        /// <summary>
        /// These keys are bound to image indexes 0 and 1 in InitializeComponent, so they must stay
        /// in step with the order of images in the resource stream.
        /// </summary>
        private const string _imageKeyClose = "close";
        private const string _imageKeyCloseOver = "close_over";
        #endregion

        //  Key of the close image currently shown
        private string _imageKey = _imageKeyClose;

        private IContainer components;
        private ImageList imageList;

        public delegate void TabCloseRequestedHandler(int TabIndex);

        public delegate void TabClosedHandler(int TabIndex);

        public TabControl()
        {
            InitializeComponent();
            ItemSize = new Size(160, ItemSize.Height);
            // Fixed mode makes every tab 160 pixels wide whatever its title length, which is why
            // titles are trimmed and also copied into tooltips.
            SizeMode = TabSizeMode.Fixed;
            ShowToolTips = true;
            // UserPaint hands all drawing to OnPaint. Double buffering reduces flicker, and
            // ResizeRedraw repaints whenever the size changes.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);

            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            stringFormat.LineAlignment = StringAlignment.Center;
            // Truncate with "..."
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;

            ControlAdded += new ControlEventHandler(CustomTabControl_ControlAdded);
        }

        [Browsable(true)]
        public event TabCloseRequestedHandler TabCloseRequested;

        [Browsable(true)]
        public event TabClosedHandler TabClosed;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Trace.WriteLine("OnMouseClick");

            // Each tab's close button is hit-tested, and a hit requests closing the tab under the mouse.
            if (e.Button == MouseButtons.Left)
            {
                for (int i = 0; i < this.TabCount; i++)
                {
                    if (this.GetCloseImageRect(i).Contains(e.Location))
                    {
                        if (this.TabCloseRequested != null)
                        {
                            // Only the request is raised, and the tab stays open until CloseTab is
                            // called. The loop stops at the first tab whose close image contains
                            // the click.
                            this.TabCloseRequested.Invoke(i);
                        }
                        break;
                    }
                }
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // m_closeImageRect is rewritten by each DrawTab call, so after a paint it holds the
            // close image of the highest-index tab. The key checks make SetImage and its Refresh
            // run only when the pointer crosses that rectangle's edge.
            if (this.m_closeImageRect.Contains(e.Location))
            {
                if (this._imageKey != _imageKeyCloseOver)
                    this.SetImage(_imageKeyCloseOver);
            }
            else
            {
                if (this._imageKey != _imageKeyClose)
                    this.SetImage(_imageKeyClose);
            }
            base.OnMouseMove(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = this.ClientRectangle;
            Rectangle r1 = this.ClientRectangle;

            // With no tabs, the whole control gets EmptyControlBackColor and a border, and
            // GetTabRect(0) below is never reached.
            if (this.TabCount == 0)
            {
                e.Graphics.FillRectangle(new SolidBrush(EmptyControlBackColor), this.ClientRectangle);

                Rectangle r2 = r1;
                r2.Inflate(-1, -1);
                e.Graphics.DrawRectangle(new Pen(BorderColor), r2);
                return;
            }

            // Leaves only the band above the page area; e.g. a client 200 pixels high with a
            // 170-pixel display rectangle gives a 30-pixel band filled with TabAreaBackColor.
            r1.Height -= this.DisplayRectangle.Height;
            // The inset of one keeps DrawRectangle's outline, which reaches one pixel right and
            // down, inside the client area.
            r.Inflate(-1, -1);

            e.Graphics.FillRectangle(new SolidBrush(TabAreaBackColor), r1);

            e.Graphics.DrawRectangle(new Pen(BorderColor), r);

            Rectangle r3 = this.GetTabRect(0);
            e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 2, r3.Bottom, this.Right, r3.Bottom);
            
            for (int i = 0; i < this.TabCount; i++)
            {
                this.DrawTab(e.Graphics, i);
            }
        }

        /// <summary>
        /// Records the new close image key and repaints. While SelectedIndex is below zero, only
        /// the key changes and the new image appears at the next paint.
        /// </summary>
        private void SetImage(string key)
        {
            // Cache the string representation of the image key.
            this._imageKey = key;

            // Nothing to repaint while no tab is selected
            if (this.SelectedIndex < 0)
                return;

            // Repaint the control
            this.Refresh();
        }


        private void DrawTab(Graphics g, int i)
        {
            Brush backBrush2;
            Rectangle bounds2 = GetTabRect(i);
            // The tab is moved down and right and shortened by one pixel. GetCloseImageRect
            // repeats these offsets so that click hit-testing lines up with what is drawn here.
            bounds2.Y += 1;
            bounds2.Height -= 1;

            bounds2.X += 3;
            backBrush2 = new SolidBrush((this.SelectedIndex == i) ? SystemColors.Window : SystemColors.Control);

            //Fill the window
            g.FillRectangle(backBrush2, bounds2);

            //Border
            g.DrawRectangle(new Pen(SystemColors.ControlDark), bounds2);

            if (this.SelectedIndex == i)
            {
                // Painting over the selected tab's bottom border in the window color joins it
                // visually to the page below.
                g.DrawLine(new Pen(SystemColors.Window), bounds2.Left, bounds2.Bottom, bounds2.Right, bounds2.Bottom);
            }

            backBrush2 = new SolidBrush(TabPages[i].ForeColor);

            //  Draw the Closed image
            this.m_closeImageRect = new Rectangle((bounds2.Right - this.CloseImage.Width) - OuterPadding.Right,
                bounds2.Y + (bounds2.Height / 2) - (this.CloseImage.Height / 2),
                this.CloseImage.Width, this.CloseImage.Height);
            // The close image sits OuterPadding.Right pixels inside the tab's right edge and is
            // centered vertically; e.g. Y 3, height 20 and a 16-pixel image give a top of 3 + 10 -
            // 8 = 5.
            g.DrawImage(this.CloseImage, this.m_closeImageRect);

            bounds2.X += OuterPadding.Left;
            // The text starts 2 pixels in, and TextBounds narrows it further so it does not run
            // under the close image.
            g.DrawString(TabPages[i].Text, Font, backBrush2, TextBounds(bounds2), this.stringFormat);

            backBrush2.Dispose();
        }

        private Rectangle GetCloseImageRect(int i)
        {
            Rectangle bounds = GetTabRect(i);
            bounds.Y += 1;
            bounds.Height -= 1;
            bounds.X += 3;
            return new Rectangle((bounds.Right - this.CloseImage.Width) - OuterPadding.Right,
                bounds.Y + (bounds.Height / 2) - (this.CloseImage.Height / 2),
                this.CloseImage.Width, this.CloseImage.Height);
        }

        /// <summary>
        /// The image is looked up from the current key on each use, so drawing, hit-testing and
        /// text layout all use the size of whichever image is active.
        /// </summary>
        private Image CloseImage
        {
            get
            {
                return imageList.Images[this._imageKey];
            }
        }
        private Rectangle TextBounds(Rectangle tab)
        {
            // Inflating by minus Horizontal shrinks the rectangle 4 pixels on each side; e.g. X 5
            // and width 160 become X 9 and width 152, before the close image width is taken off.
            tab.Inflate(-OuterPadding.Horizontal, 0);

            //  Align for the close image
            tab.Width -= this.CloseImage.Width;
            
            return tab;
        }

        public void CloseTab(int index)
        {
            // Indexes at or past the page count skip disposal, but TabClosed is still raised with
            // that index.
            if (this.TabPages.Count > index)
            {
                this.TabPages[index].Dispose();
            }

            if (this.TabClosed != null)
            {
                this.TabClosed.Invoke(index);
            }
        }

        private void CustomTabControl_ControlAdded(object sender, ControlEventArgs e)
        {
            // The check compares the exact type, so only plain TabPage instances get the back
            // color and the tooltip handler; subclasses are left unchanged.
            if (e.Control.GetType() != typeof(TabPage))
                return;

            e.Control.TextChanged += new EventHandler(Control_TextChanged);
            e.Control.BackColor = TabPageBackColor;
        }

        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (!(sender is TabPage))
                return;

            TabPage theTab = sender as TabPage;

            //  Set the tooltip text of the tab page so that we get tooltips for the tab page
            theTab.ToolTipText = theTab.Text;
        }

        #region Members

        /// <summary>
        /// All four colors are Color.Empty until assigned. OnPaint reads them at each paint, but
        /// TabPageBackColor is copied only when a page is added, so changing it later does not
        /// recolor existing pages.
        /// </summary>
        private Color m_backColor, m_tabPageBackColor, m_emptyBackColor, m_borderColor;

        #endregion
        #region Properties

        [Browsable(true)]
        public Color TabAreaBackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
            }
        }

        [Browsable(true)]
        public Color EmptyControlBackColor
        {
            get
            {
                return m_emptyBackColor;
            }
            set
            {
                m_emptyBackColor = value;
            }
        }

        [Browsable(true)]
        public Color TabPageBackColor
        {
            get
            {
                return m_tabPageBackColor;
            }
            set
            {
                m_tabPageBackColor = value;
            }
        }

        [Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the ImageList from the control's resources and names its first two images with the
        /// keys that CloseImage looks up.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TabControl));
            imageList = new ImageList(components);
            this.SuspendLayout();
            // 
            // imageList
            // 
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, _imageKeyClose);
            imageList.Images.SetKeyName(1, _imageKeyCloseOver);
            this.ResumeLayout(false);
        }
    }
}
