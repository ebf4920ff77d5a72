/*
 * Presents tabs as a vertical bar of clickable buttons on the left and a captioned canvas on the
 * right. AddTab turns each ITab into a bar item that keeps the tab in its Tag and its Name as the
 * item text. When the user picks an item, the caption is set, subscribers get the tab name, and
 * the item shows its pressed icon while the previously picked item gets its normal icon back.
 * Canvas wraps the inner panel, and SelectedTab is read back from the caption text.
 */
using DevExpress.XtraEditors;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using Pabo.MozBar;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using XtraEditors = DevExpress.XtraEditors;

namespace JalvoVan.Std.Bom.UI
{
    /// <summary>
    /// Bill of Material navigator tab holder.<br/>
    /// This control holds tabs (logically ITab instances) and hides the implementation.
    /// <br/>
    /// The control use Object Adapter pattern (see GoF) to alloc it's host to adapt to different styles.
    /// </summary>
    public class BomTabControl : XtraUserControl, IBomTabControlUI
    {
        #region UI Members

        private Container components = null;
        private XtraEditors.PanelControl pnlControl;
        private XtraEditors.PanelControl pnlTabsBarButtons;
        private XtraEditors.PanelControl pnlTabsBar;
        private XtraEditors.PanelControl pnlTabsCanvas;
        private Pabo.MozBar.MozPane mozTabsButtonsPanel;
        private XtraEditors.PanelControl pnlTabCanvasUp;
        private XtraEditors.LabelControl lblTabCanvasCaption;
        private XtraEditors.PanelControl pnlTabCanvasLeft;
        private XtraEditors.PanelControl pnlConcreteTabCanvas;

        #endregion

        /// <summary>
        /// Wraps pnlConcreteTabCanvas. It is built after InitializeComponent because that panel
        /// must already exist.
        /// </summary>
        PanelCanvas panelCanvas;
        /// <summary>
        /// The last picked item. It is used to give that item its normal icon back on the next
        /// pick.
        /// </summary>
        private Pabo.MozBar.MozItem currentMozItem;
        private Pabo.MozBar.MozItemEventArgs mozItemEventArgs;
        /// <summary>
        /// Stays false until the first pick, so the first pick has no earlier item whose icon needs
        /// restoring.
        /// </summary>
        private bool flagIconChange = false;

        #region Constructor

        public BomTabControl()
        {
            InitializeComponent();

            panelCanvas = new PanelCanvas(this.pnlConcreteTabCanvas);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region UI Implementation

        private void InitializeComponent()
        {
            this.pnlControl = new XtraEditors.PanelControl();
            this.pnlTabsCanvas = new XtraEditors.PanelControl();
            this.pnlConcreteTabCanvas = new XtraEditors.PanelControl();
            this.pnlTabCanvasLeft = new XtraEditors.PanelControl();
            this.pnlTabCanvasUp = new XtraEditors.PanelControl();
            this.lblTabCanvasCaption = new XtraEditors.LabelControl();
            this.pnlTabsBarButtons = new XtraEditors.PanelControl();
            this.pnlTabsBar = new XtraEditors.PanelControl();
            this.mozTabsButtonsPanel = new Pabo.MozBar.MozPane();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).BeginInit();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabsCanvas)).BeginInit();
            this.pnlTabsCanvas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlConcreteTabCanvas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabCanvasLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabCanvasUp)).BeginInit();
            this.pnlTabCanvasUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabsBarButtons)).BeginInit();
            this.pnlTabsBarButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabsBar)).BeginInit();
            this.pnlTabsBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mozTabsButtonsPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlControl.Appearance.Options.UseBackColor = true;
            this.pnlControl.BorderStyle = XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControl.Controls.Add(this.pnlTabsCanvas);
            this.pnlControl.Controls.Add(this.pnlTabsBarButtons);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControl.Location = new System.Drawing.Point(0, 0);
            this.pnlControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(456, 336);
            this.pnlControl.TabIndex = 4;
            // 
            // pnlTabsCanvas
            // 
            this.pnlTabsCanvas.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTabsCanvas.Appearance.Options.UseBackColor = true;
            this.pnlTabsCanvas.BorderStyle = XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTabsCanvas.Controls.Add(this.pnlConcreteTabCanvas);
            this.pnlTabsCanvas.Controls.Add(this.pnlTabCanvasLeft);
            this.pnlTabsCanvas.Controls.Add(this.pnlTabCanvasUp);
            this.pnlTabsCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabsCanvas.Location = new System.Drawing.Point(128, 0);
            this.pnlTabsCanvas.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlTabsCanvas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTabsCanvas.Name = "pnlTabsCanvas";
            this.pnlTabsCanvas.Size = new System.Drawing.Size(328, 336);
            this.pnlTabsCanvas.TabIndex = 5;
            // 
            // pnlConcreteTabCanvas
            // 
            this.pnlConcreteTabCanvas.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlConcreteTabCanvas.Appearance.Options.UseBackColor = true;
            this.pnlConcreteTabCanvas.BorderStyle = XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlConcreteTabCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConcreteTabCanvas.Location = new System.Drawing.Point(4, 24);
            this.pnlConcreteTabCanvas.Name = "pnlConcreteTabCanvas";
            this.pnlConcreteTabCanvas.Size = new System.Drawing.Size(324, 312);
            this.pnlConcreteTabCanvas.TabIndex = 5;
            // 
            // pnlTabCanvasLeft
            // 
            this.pnlTabCanvasLeft.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTabCanvasLeft.Appearance.Options.UseBackColor = true;
            this.pnlTabCanvasLeft.BorderStyle = XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTabCanvasLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTabCanvasLeft.Location = new System.Drawing.Point(0, 24);
            this.pnlTabCanvasLeft.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlTabCanvasLeft.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTabCanvasLeft.Name = "pnlTabCanvasLeft";
            this.pnlTabCanvasLeft.Size = new System.Drawing.Size(4, 312);
            this.pnlTabCanvasLeft.TabIndex = 4;
            // 
            // pnlTabCanvasUp
            // 
            this.pnlTabCanvasUp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTabCanvasUp.Appearance.Options.UseBackColor = true;
            this.pnlTabCanvasUp.BorderStyle = XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTabCanvasUp.Controls.Add(this.lblTabCanvasCaption);
            this.pnlTabCanvasUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabCanvasUp.Location = new System.Drawing.Point(0, 0);
            this.pnlTabCanvasUp.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlTabCanvasUp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTabCanvasUp.Name = "pnlTabCanvasUp";
            this.pnlTabCanvasUp.Size = new System.Drawing.Size(328, 24);
            this.pnlTabCanvasUp.TabIndex = 3;
            // 
            // lblTabCanvasCaption
            // 
            this.lblTabCanvasCaption.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblTabCanvasCaption.Appearance.BackColor2 = System.Drawing.SystemColors.ControlText;
            this.lblTabCanvasCaption.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblTabCanvasCaption.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblTabCanvasCaption.Appearance.Options.UseBackColor = true;
            this.lblTabCanvasCaption.Appearance.Options.UseFont = true;
            this.lblTabCanvasCaption.Appearance.Options.UseForeColor = true;
            this.lblTabCanvasCaption.Appearance.Options.UseTextOptions = true;
            this.lblTabCanvasCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblTabCanvasCaption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lblTabCanvasCaption.AutoSizeMode = XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblTabCanvasCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTabCanvasCaption.Location = new System.Drawing.Point(0, 0);
            this.lblTabCanvasCaption.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.lblTabCanvasCaption.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lblTabCanvasCaption.Name = "lblTabCanvasCaption";
            this.lblTabCanvasCaption.Size = new System.Drawing.Size(328, 23);
            this.lblTabCanvasCaption.TabIndex = 0;
            this.lblTabCanvasCaption.Text = "  label1";
            // 
            // pnlTabsBarButtons
            // 
            this.pnlTabsBarButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTabsBarButtons.Appearance.Options.UseBackColor = true;
            this.pnlTabsBarButtons.BorderStyle = XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTabsBarButtons.Controls.Add(this.pnlTabsBar);
            this.pnlTabsBarButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTabsBarButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlTabsBarButtons.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlTabsBarButtons.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTabsBarButtons.Name = "pnlTabsBarButtons";
            this.pnlTabsBarButtons.Size = new System.Drawing.Size(128, 336);
            this.pnlTabsBarButtons.TabIndex = 4;
            // 
            // pnlTabsBar
            // 
            this.pnlTabsBar.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTabsBar.Appearance.Options.UseBackColor = true;
            this.pnlTabsBar.BorderStyle = XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTabsBar.Controls.Add(this.mozTabsButtonsPanel);
            this.pnlTabsBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabsBar.Location = new System.Drawing.Point(0, 0);
            this.pnlTabsBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlTabsBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTabsBar.Name = "pnlTabsBar";
            this.pnlTabsBar.Size = new System.Drawing.Size(128, 336);
            this.pnlTabsBar.TabIndex = 4;
            // 
            // mozTabsButtonsPanel
            // 
            this.mozTabsButtonsPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mozTabsButtonsPanel.BorderColor = System.Drawing.SystemColors.HotTrack;
            this.mozTabsButtonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mozTabsButtonsPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mozTabsButtonsPanel.ImageList = null;
            this.mozTabsButtonsPanel.ItemBorderStyles.Focus = System.Windows.Forms.ButtonBorderStyle.Dotted;
            this.mozTabsButtonsPanel.ItemBorderStyles.Selected = System.Windows.Forms.ButtonBorderStyle.Dotted;
            this.mozTabsButtonsPanel.ItemColors.Background = System.Drawing.SystemColors.Window;
            this.mozTabsButtonsPanel.ItemColors.FocusBackground = System.Drawing.Color.FromArgb(((byte)(193)), ((byte)(210)), ((byte)(238)));
            this.mozTabsButtonsPanel.ItemColors.SelectedBackground = System.Drawing.SystemColors.Window;
            this.mozTabsButtonsPanel.ItemColors.SelectedBorder = System.Drawing.SystemColors.ActiveBorder;
            this.mozTabsButtonsPanel.ItemColors.SelectedText = System.Drawing.SystemColors.ControlText;
            this.mozTabsButtonsPanel.Location = new System.Drawing.Point(0, 0);
            this.mozTabsButtonsPanel.Name = "mozTabsButtonsPanel";
            this.mozTabsButtonsPanel.Size = new System.Drawing.Size(128, 336);
            this.mozTabsButtonsPanel.TabIndex = 0;
            this.mozTabsButtonsPanel.ItemSelected += new Pabo.MozBar.MozItemEventHandler(this.mozTabsButtonsPanel_ItemSelected);
            // 
            // BomTabControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.pnlControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "BomTabControl";
            this.Size = new System.Drawing.Size(456, 336);
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).EndInit();
            this.pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabsCanvas)).EndInit();
            this.pnlTabsCanvas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlConcreteTabCanvas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabCanvasLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabCanvasUp)).EndInit();
            this.pnlTabCanvasUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabsBarButtons)).EndInit();
            this.pnlTabsBarButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTabsBar)).EndInit();
            this.pnlTabsBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mozTabsButtonsPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region IBomTabControlUI implementation

        /// <summary>
        /// The item text is the tab Name, and SetVisibleTab and the selection handler match on that
        /// text, so tab names should be unique. The Tag carries the ITab for Tabs and for the icon
        /// swaps.
        /// </summary>
        public void AddTab(ITab tab)
        {
            Pabo.MozBar.MozItem item = new Pabo.MozBar.MozItem();
            item.Text = tab.Name;
            item.Images.NormalImage = tab.Icon.Icon;
            item.Tag = tab;
            item.TextAlign = Pabo.MozBar.MozTextAlign.Right;
            item.BackColor = this.mozTabsButtonsPanel.BackColor;
            item.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mozTabsButtonsPanel.Items.Add(item);
        }

        /// <summary>
        /// Selects the first item whose text exactly equals tabName. If no item matches, nothing
        /// happens.
        /// </summary>
        public void SetVisibleTab(string tabName)
        {
            foreach (MozItem mozItem in this.mozTabsButtonsPanel.Items)
            {
                if (mozItem.Text == tabName)
                {
                    mozItem.SelectItem();
                    return;
                }
            }
        }

        public event OnSetTabVisible onSetTabVisible;


        /// <summary>
        /// Tab holder canvas for tab organization.
        /// </summary>
        public ICanvas Canvas
        {
            get
            {
                return panelCanvas;
            }
        }

        /// <summary>
        /// Tab collection.
        /// </summary>
        public IEnumerable Tabs
        {
            get
            {
                // A new list is built on every read, in bar order, so changing it does not change
                // the bar.
                ArrayList tabs = new ArrayList();
                foreach (MozItem mozItem in this.mozTabsButtonsPanel.Items)
                {
                    tabs.Add(mozItem.Tag);
                }
                return tabs;
            }
        }

        /// <summary>
        /// The names of the tab that lastly selected.
        /// </summary>
        public string SelectedTab
        {
            get
            {
                // The caption holds two leading spaces plus the name, so "  Parts" trims to
                // "Parts". Spaces or colons at the ends of the name itself are trimmed too. Before
                // any pick, this returns the designer text "label1".
                return this.lblTabCanvasCaption.Text.Trim(new char[] { ' ', ':' });
            }
        }
        
        #endregion

        /// <summary>
        /// With no subscriber to onSetTabVisible, a pick changes neither the caption nor the icons.
        /// </summary>
        private void mozTabsButtonsPanel_ItemSelected(object sender, Pabo.MozBar.MozItemEventArgs e)
        {
            if (onSetTabVisible != null)
            {
                string tabName = e.MozItem.Text;
                // The caption is set before subscribers run, so they already see the new name in
                // SelectedTab.
                this.lblTabCanvasCaption.Text = "  " + tabName;
                
                onSetTabVisible(tabName);

                e.MozItem.Images.NormalImage = ((ITab)e.MozItem.Tag).IconPress.Icon; 
                if (this.flagIconChange)
                {
                    // Gives the item picked before this one its normal icon again, using the tab
                    // kept in the stored event args.
                    this.currentMozItem.Images.NormalImage = ((ITab)this.mozItemEventArgs.MozItem.Tag).Icon.Icon;
                }
                
                this.flagIconChange = true;
                this.mozItemEventArgs = e;
                this.currentMozItem = e.MozItem;
            }
        }

        #region IBomTabControlUI Members

        /// <summary>
        /// Passes the call on to the bar, which handles the scrolling.
        /// </summary>
        public void PressUpArrow()
        {
            this.mozTabsButtonsPanel.PressUpArrow();
        }

        public void PressDownArrow()
        {
            this.mozTabsButtonsPanel.PressDownArrow();
        }
        #endregion
    }
}
